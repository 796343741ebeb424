/*
 * A component holding only a static flag, jumping, shared by every instance.
 */
using UnityEngine;

[System.Serializable]
public class ThidTry : MonoBehaviour {
	
	public static bool jumping;
}
