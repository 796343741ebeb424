/*
 * Eases the object's rotation toward Euler angles taken from the device's sideways tilt, with
 * speed3, speed and speed2 weighting the x, y and negated z angles.
 */
using System;

[System.Serializable]
public class Ro : UnityEngine.MonoBehaviour
{
	public float smooth = 2;
	public float tiltAngle = 30;
	public int speed;
	public int speed2;
	public bool menu;
	public int speed3;
	[System.NonSerialized]
	public static bool ChanTran;
	public virtual void Start ()
	{
	}
	public virtual void Update ()
	{
	}
	public virtual void FixedUpdate ()
	{
		UnityEngine.Vector3 _dir = UnityEngine.Vector3.zero;
		_dir.x = -UnityEngine.Input.acceleration.x;
		_dir.y = -UnityEngine.Input.acceleration.x;
		if(_dir.sqrMagnitude > 1)
		_dir.Normalize ();
		_dir *= UnityEngine.Time.deltaTime;
		UnityEngine.Quaternion _rot = UnityEngine.Quaternion.Euler (_dir.y * speed3, _dir.y * speed, - _dir.y * speed2);
		// Slerp with deltaTime times smooth covers a fixed fraction of the remaining angle each
		// step, for example 0.04 at a 0.02 s step with smooth 2.
		this.transform.rotation = UnityEngine.Quaternion.Slerp (this.transform.rotation, _rot, UnityEngine.Time.deltaTime * smooth);
	}
}
