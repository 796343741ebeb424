/*
 * Slides the object sideways from the device's tilt until death, a goal or a failed goal stops it,
 * and pushes it up and forward once when death begins.
 */
using System;

[System.Serializable]
public class Move2 : UnityEngine.MonoBehaviour
{
	public float smooth = 2;
	public float tiltAngle = 30;
	public int speed;
	public bool menu;
	public UnityEngine.Vector3 dir = UnityEngine.Vector3.zero;
	public UnityEngine.GameObject Man;
	public float FlyLimitX;
	[System.NonSerialized]
	public static bool wallin;
	public bool DeadBow;
	public virtual void Update ()
	{
	}
	public virtual void FixedUpdate ()
	{
		dir.x = -UnityEngine.Input.acceleration.x;
		dir.y = UnityEngine.Input.acceleration.x;
		if(dir.sqrMagnitude > 1)
		dir.Normalize ();
		// Scaling by deltaTime makes the slide a rate: a tilt of 0.5 at a 0.02 s step with speed
		// 10 moves 0.1 units.
		dir *= UnityEngine.Time.deltaTime;
		if(!(ManAn.DeadOk) && GameStart.StartCanGo && !(Goal.GoalIn) && !(ManAn.GoalFail))
		{
			this.transform.Translate (dir.y * speed, 0, 0);
		}
		if(ManAn.DeadAn && !(DeadBow))
		{
			DeadBow = true;
			this.transform.Translate (0, 10, 10);
			UnityEngine.MonoBehaviour.print ("DDDDDDDDDDDDDDDDD");
		}
	}
}
