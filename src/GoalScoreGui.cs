/*
 * Shows Goal.GoalS as this object's GUIText every frame.
 */
using UnityEngine;

[System.Serializable]
public class GoalScoreGui : MonoBehaviour {
	
	
	public virtual void  Start (){
		
	}
	
	public virtual void  Update (){
		GetComponent<GUIText>().text = "" + Goal.GoalS;
	}
}
