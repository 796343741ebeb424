using UnityEngine;

[System.Serializable]
public class GameStart : MonoBehaviour {
	
	public float StartDelay = 3;
	public static bool StartCanGo;
	private float Waited;
	
	/// <summary>
	/// Statics outlive a scene load, so each stage start holds the rider until the delay has passed.
	/// </summary>
	public virtual void  Start (){
		StartCanGo = false;
	}
	
	public virtual void  Update (){
		this.Waited += Time.deltaTime;
		if (this.Waited >= StartDelay)
			StartCanGo = true;
	}
}
