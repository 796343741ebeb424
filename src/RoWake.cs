/*
 * Spins the object about its y axis by tilt times deltaTime times speed each physics step, so a
 * held tilt keeps it turning instead of settling at an angle.
 */
using System;

[System.Serializable]
public class RoWake : UnityEngine.MonoBehaviour
{
	public float smooth = 2;
	public float tiltAngle = 30;
	public int speed;
	public bool menu;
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
		this.transform.Rotate (0, _dir.y * speed, 0);
	}
}
