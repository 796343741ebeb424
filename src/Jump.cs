/*
 * Tracks whether StopButton is being touched and exposes the result through static JumpOk, which
 * Start clears.
 */
using UnityEngine;


[System.Serializable]
public class Jump : MonoBehaviour {
    public GUITexture StopButton;
    public static bool JumpOk;
    
    public virtual void  Start (){
        JumpOk = false;
    }
	
    public virtual void  Update (){
        int i = Input.touchCount;
        if (i > 0) {
            // Touches are checked in index order, so a later touch overrides an earlier one. A
            // touch that ends on the button in this frame leaves JumpOk false.
            for(int fi = 0;fi < i; fi++)
            { 				
                Touch t = Input.GetTouch(fi);  
                if (StopButton.HitTest (t.position)) { 
                    JumpOk = true; 
                } 
                // Any touch on StopButton sets JumpOk; a touch ending clears it.
                if (t.phase == TouchPhase.Ended) {
                    JumpOk = false;
                    print ("NoStop");
                }
            }
        }
    
    }
}
