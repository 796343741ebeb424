/*
 * Walks a CharacterController through the waypoint transforms in order, facing each target and
 * moving at speed units per second. It starts again from the first waypoint when loop is set.
 */
using System;

[System.Serializable]
public class RoWake1 : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform[] waypoint;
	public float speed = 50;
	private int currentWaypoint;
	public bool loop = true;
	public float speeds;
	public UnityEngine.Transform player;
	private UnityEngine.CharacterController character;
	public virtual void Start ()
	{
		this.character = this.GetComponent<UnityEngine.CharacterController> ();
	}
	public UnityEngine.Vector3 dir = UnityEngine.Vector3.zero;
	public virtual void FixedUpdate ()
	{
		// Without loop, currentWaypoint stays at Length after the last waypoint and the object
		// stops. An empty array leaves it standing still.
		if(currentWaypoint < waypoint.Length)
		{
			UnityEngine.Vector3 _targetpoint = this.waypoint[this.currentWaypoint].position;
			UnityEngine.Vector3 _moveDirection = _targetpoint - this.transform.position;
			// Within 1 unit the object snaps onto the waypoint and goes on to the next.
			if(!(_moveDirection.magnitude >= 1))
			{
				this.transform.position = _targetpoint;
				this.currentWaypoint++;
			}
			else
			{
				this.transform.LookAt (_targetpoint);
				// Move takes a per-step displacement, so with speed 50 and a 0.02 s step each move
				// is 1 unit.
				this.character.Move (_moveDirection.normalized * this.speed * UnityEngine.Time.deltaTime);
			}
		}
		else
		{
			if(loop)
			{
				this.currentWaypoint = 0;
			}
		}
	}
}
