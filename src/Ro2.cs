/*
 * Eases the rotation toward Euler angles built from the device's sideways tilt, like Ro, but takes
 * the tilt unnegated. Its x and y angles turn the opposite way to Ro's, while its z angle matches
 * Ro's.
 */
using System;

[System.Serializable]
public class Ro2 : UnityEngine.MonoBehaviour
{
	public float smooth = 2;
	public float tiltAngle = 30;
	public int speed;
	public int speed2;
	public bool menu;
	public int speed3;
	public virtual void Update ()
	{
	}
	public virtual void FixedUpdate ()
	{
		UnityEngine.Vector3 _dir = UnityEngine.Vector3.zero;
		_dir.x = -UnityEngine.Input.acceleration.x;
		_dir.y = UnityEngine.Input.acceleration.x;
		if(_dir.sqrMagnitude > 1)
		_dir.Normalize ();
		_dir *= UnityEngine.Time.deltaTime;
		UnityEngine.Quaternion _rot = UnityEngine.Quaternion.Euler (_dir.y * speed3, _dir.y * speed, _dir.y * speed2);
		this.transform.rotation = UnityEngine.Quaternion.Slerp (this.transform.rotation, _rot, UnityEngine.Time.deltaTime * smooth);
	}
}
