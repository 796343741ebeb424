using System;
using UnityEngine;

[Serializable]
public class jsfloater_166 : MonoBehaviour
{
	public float waterLevel;
	public float floatHeight;
	public Vector3 buoyancyCentreOffset;
	public float bounceDamp;
	public jsfloater_166()
	{
	}

	public virtual void FixedUpdate()
	{
		Vector3 vector = transform.position + transform.TransformDirection(buoyancyCentreOffset);
		// One at waterLevel, zero at waterLevel + floatHeight; floatHeight 2, one unit above water
		// gives 0.5.
		float num = 1 - (vector.y - waterLevel) / floatHeight;
		if ((!(num <= 0)) && (!Jump.JumpOk))
		{
			Vector3 vector2 = -Physics.gravity * (num - rigidbody.velocity.y * bounceDamp);
			rigidbody.AddForceAtPosition(vector2, vector);
		}
		return;
	}

	public virtual void Main()
	{
		return;
	}
}
