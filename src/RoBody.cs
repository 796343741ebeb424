/*
 * Rolls the object about its z axis toward an angle proportional to the device's sideways tilt,
 * turning at most deltaTime times smooth degrees per step.
 */
using System;

[System.Serializable]
public class RoBody : UnityEngine.MonoBehaviour
{
	public float smooth = 2;
	public float tiltAngle = 30;
	public int speed;
	public bool menu;
	public int speed3;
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
		// A tilt of 0.5, a 0.02 s step and speed 100 give dir.y of -0.01, so the target roll is 1
		// degree.
		UnityEngine.Quaternion _rot = UnityEngine.Quaternion.Euler (0, 0, - _dir.y * speed);
		this.transform.rotation = UnityEngine.Quaternion.RotateTowards (this.transform.rotation, _rot, UnityEngine.Time.deltaTime * smooth);
	}
}
