/*
 * Each physics step pushes the rigidbody up at an offset point while that point sits less than
 * floatHeight above waterLevel, unless Jump.JumpOk is true.
 */
using System;
using UnityEngine;

[Serializable]
public class jsfloater_166 : MonoBehaviour
{
	public float waterLevel;
	public float floatHeight;
	public Vector3 buoyancyCentreOffset;
	public float bounceDamp;

	public virtual void FixedUpdate()
	{
		Vector3 buoyancyCentre = transform.position + transform.TransformDirection(buoyancyCentreOffset);
		// E.g. a centre 0.5 below waterLevel with floatHeight 1 gives submersion 1.5.
		float submersion = 1 - (buoyancyCentre.y - waterLevel) / floatHeight;
		if ((!(submersion <= 0)) && (!Jump.JumpOk))
		{
			// Upward velocity, scaled by bounceDamp, reduces the lift, which damps bobbing.
			Vector3 uplift = -Physics.gravity * (submersion - rigidbody.velocity.y * bounceDamp);
			rigidbody.AddForceAtPosition(uplift, buoyancyCentre);
		}
	}

	public virtual void Main()
	{
	}
}
