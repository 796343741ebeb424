using UnityEngine;

[System.Serializable]
public class SitDown : MonoBehaviour {
	public GUITexture DownButton;
	public static bool DownOk;
	
	public virtual void  Update (){
		// True while a touch that has not ended lies on DownButton.
		DownOk = false;
		for(int fi = 0;fi < Input.touchCount; fi++)
		{
			Touch t = Input.GetTouch(fi);
			if (t.phase != TouchPhase.Ended && DownButton.HitTest (t.position))
				DownOk = true;
		}
	}
}
