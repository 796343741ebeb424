/// <summary>
/// Fills the screen with a background texture and loads the "MainMenu" scene once the streamed
/// player reports that scene can be loaded.
/// </summary>
[System.Serializable]
public class PreloadStart : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUISkin PreLoadSkin;
	public UnityEngine.Vector2 LabelPos;
	public UnityEngine.Vector2 LabelSize;
	public UnityEngine.Vector2 ButtonPos;
	public UnityEngine.Vector2 ButtonSize;
	public UnityEngine.Texture BackGround;
	public PreloadStart ()
	{
		this.LabelPos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.LabelSize = new UnityEngine.Vector2 (300, 800);
		this.ButtonPos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.ButtonSize = new UnityEngine.Vector2 (100, 40);
	}
	private int Percent;
	public virtual void Awake ()
	{
	}
	public virtual void OnGUI ()
	{
		UnityEngine.GUI.skin = this.PreLoadSkin;
		UnityEngine.GUI.DrawTexture (new UnityEngine.Rect (0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), this.BackGround);
		// This is tested from OnGUI, so it repeats on every GUI event until it passes; until then
		// only the background is drawn.
		if(UnityEngine.Application.CanStreamedLevelBeLoaded ("MainMenu"))
		{
			UnityEngine.Application.LoadLevel ("MainMenu");
		}
	}
}
