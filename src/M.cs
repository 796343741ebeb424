/*
 * Launches the body upward by setting its vertical velocity to speed when a jump is requested
 * while it stands on an object tagged "Floor". The static flags isFalling and JumpJ share grounded
 * and jumping state with other scripts.
 */
using System;

[System.Serializable]
public class M : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static bool isFalling = true;
	public float speed;
	public virtual void Start ()
	{
		shake = false;
		JumpJ = false;
	}
	public virtual void FixedUpdate ()
	{
		if((Jump.JumpOk) && (!isFalling) && (!ManAn.DeadAn) && (!Goal.GoalIn) && (!ManAn.GoalFail))
		{
			UnityEngine.Vector3 _vect = this.rigidbody.velocity;
			_vect.y = speed;
			this.rigidbody.velocity = _vect;
			JumpJ = true;
		}
		Jump.JumpOk = false;
		// Assumes the body is airborne until OnCollisionStay with a Floor clears this again, so
		// floor contact must be renewed every physics step.
		isFalling = true;
	}
	public virtual void OnCollisionStay ( UnityEngine.Collision collisionInfo  )
	{
		if(collisionInfo.gameObject.tag == "Floor")
		{
			isFalling = false;
			JumpJ = false;
		}
	}
	private UnityEngine.CollisionFlags collisionFlags;
	public virtual void OnControllerColliderHit ( UnityEngine.ControllerColliderHit hit  )
	{
	}
	[System.NonSerialized]
	public static bool JumpJ;
	[System.NonSerialized]
	public static bool shake;
}
