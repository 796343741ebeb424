/*
 * Slides the object along its local x axis each frame from accelerometer tilt.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveLeftRight : MonoBehaviour
{
	public float speed = 10f;
	[NonSerialized]
	public static bool CanMove = true;
	
	// move the computer left-right with the accelarometer
	public void Update()
	{
		Vector3 tilt = Vector3.zero;
		tilt.x = Input.acceleration.x;
		tilt.y = Input.acceleration.y;
        // Caps tilt length at one so shakes can't exceed full-tilt speed.
        if(tilt.sqrMagnitude > 1.0f) tilt.Normalize();
		
        tilt *= Time.deltaTime;
        transform.Translate(tilt.y*speed, 0.0f, 0.0f);
	}
}
