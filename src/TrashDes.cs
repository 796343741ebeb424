using UnityEngine;

[System.Serializable]
public class TrashDes : MonoBehaviour {
	
	// Set when the rider runs into this trash; ManAn consumes it to play "Down".
	public static bool TrushA;
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "Man")
			TrushA = true;
	}
}
