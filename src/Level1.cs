using UnityEngine;

[System.Serializable]
public class Level1 : MonoBehaviour {
	
	// Set in each stage scene to that stage's number.
	public int StageLevel;
	public static int level;
	
	public virtual void  Start (){
		level = StageLevel;
	}
}
