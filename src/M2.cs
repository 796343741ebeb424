/*
 * Moves a rigidbody character from the Horizontal and Vertical input axes and pulls it down with
 * its own gravity force each physics step once GameStart.StartCanGo is set. It steers only while
 * grounded. Grounded state is rebuilt every step: FixedUpdate clears it and any OnCollisionStay
 * sets it again.
 */
using System;

[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.Rigidbody), typeof(UnityEngine.CapsuleCollider))]
public class M2 : UnityEngine.MonoBehaviour
{
	public float speed = 10;
	public float gravity = 10;
	public float maxVelocityChange = 10;
	public bool canJump = true;
	public float jumpHeight = 2;
	[System.NonSerialized]
	public static bool grounded = false;
	[System.NonSerialized]
	public static bool JumpJump;
	public virtual void Awake ()
	{
		// Engine gravity is off because FixedUpdate adds a mass-scaled downward force itself, and
		// frozen rotation keeps collisions from tipping the capsule.
		this.rigidbody.freezeRotation = true;
		this.rigidbody.useGravity = false;
	}
	public virtual void Start ()
	{
		grounded = false;
	}
	public virtual void FixedUpdate ()
	{
		if(GameStart.StartCanGo)
		{
			if(grounded)
			{
				//Calculate how fast we should be moving
				UnityEngine.Vector3 _targetVelocity = new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Horizontal"),0,UnityEngine.Input.GetAxis("Vertical"));
				_targetVelocity = this.transform.TransformDirection(_targetVelocity);
				_targetVelocity *= speed;
				//Apply a force that attempts to reach our target velocity
				UnityEngine.Vector3 _velocity = this.rigidbody.velocity;
				UnityEngine.Vector3 _velocityChange = (_targetVelocity - _velocity);
				// Clamping x and z limits how much velocity one step can add. For example, a
				// target of 10 against a current 0 with maxVelocityChange 4 adds only 4.
				_velocityChange.x = UnityEngine.Mathf.Clamp(_velocityChange.x,-maxVelocityChange,maxVelocityChange);
				_velocityChange.z = UnityEngine.Mathf.Clamp(_velocityChange.z,-maxVelocityChange,maxVelocityChange);
				_velocityChange.y = 0;
				if(!(ManAn.DeadAn))
				this.rigidbody.AddForce(_velocityChange,UnityEngine.ForceMode.VelocityChange);
			}
			//We apply gravity manually for more tuning control
			this.rigidbody.AddForce(new UnityEngine.Vector3 (0, -gravity * this.rigidbody.mass, 0));
			JumpJump = true;
			grounded = false;
		}
	}
	public virtual void OnCollisionStay ()
	{
		JumpJump = false;
		grounded = true;
	}
	public virtual float CalculateJumpVerticalSpeed ()
	{
		// Gives the launch speed that rises jumpHeight under this gravity: jumpHeight 2 and
		// gravity 10 return sqrt(40), about 6.32.
		return UnityEngine.Mathf.Sqrt (2 * jumpHeight * gravity);
	}
}
