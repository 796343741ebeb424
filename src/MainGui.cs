/*
 * Draws the main menu with immediate-mode GUI buttons laid out on an 800 by 480 design canvas,
 * which Awake scales once to the real screen. The four labelled buttons share StartSkin and
 * Button1Size, and they load the "Menu" scene, open store pages or quit. Two unlabelled buttons
 * drawn with other skins open further store pages.
 */
using System;

[System.Serializable]
public class MainGui : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUISkin StartSkin;
	public UnityEngine.Texture BackGround;
	public UnityEngine.GUISkin StartSkin2;
	public UnityEngine.GUISkin StartSkin3;
	public UnityEngine.GUISkin StartSkin4;
	public UnityEngine.Vector2 Button1Pos;
	public UnityEngine.Vector2 Button2Pos;
	public UnityEngine.Vector2 Button3Pos;
	public UnityEngine.Vector2 Button4Pos;
	public UnityEngine.Vector2 Button5Pos;
	public UnityEngine.Vector2 ButtoncPos;
	public UnityEngine.Vector2 ButtoncSize;
	public UnityEngine.Vector2 Button1Size;
	public UnityEngine.Vector2 Button2Size;
	public UnityEngine.Vector2 Button3Size;
	public UnityEngine.Vector2 Button4Size;
	public UnityEngine.Vector2 ButtonnewSize;
	public UnityEngine.Vector2 ButtonnewPos;
	public UnityEngine.Vector2 ButtonmPos;
	public UnityEngine.Vector2 ButtonmSize;
	private float baseW;
	private float baseH;
	private UnityEngine.Vector2 scale;
	private bool Preload;
	/// <summary>
	/// Positions default to (0.5, 0.5) design pixels, so unless they are set in the Inspector every
	/// button is centred near the top-left corner.
	/// </summary>
	public MainGui ()
	{
		this.Button1Pos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.Button2Pos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.Button3Pos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.Button4Pos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.Button5Pos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.ButtoncPos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.ButtoncSize = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.Button1Size = new UnityEngine.Vector2 (100, 40);
		this.Button2Size = new UnityEngine.Vector2 (100, 40);
		this.Button3Size = new UnityEngine.Vector2 (100, 40);
		this.Button4Size = new UnityEngine.Vector2 (100, 40);
		this.ButtonnewSize = new UnityEngine.Vector2 (100, 40);
		this.ButtonnewPos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.ButtonmPos = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.ButtonmSize = new UnityEngine.Vector2 (0.5f, 0.5f);
		this.baseW = 800;
		this.baseH = 480;
	}
	public virtual void Awake ()
	{
		// The scale is computed once, so a later change of screen size is not picked up; a 1600 by
		// 960 screen gives a scale of (2, 2).
		this.scale = new UnityEngine.Vector2 (UnityEngine.Screen.width / this.baseW, UnityEngine.Screen.height / this.baseH);
	}
	public virtual void Start ()
	{
	}
	public virtual void OnGUI ()
	{
		// Scaling around the origin puts every following rect in design coordinates, so this must
		// come before the buttons.
		UnityEngine.GUIUtility.ScaleAroundPivot (this.scale, UnityEngine.Vector2.zero);
		UnityEngine.GUI.skin = this.StartSkin;
		// Pos is the button's centre, so the rect starts half a size left and up: a centre of
		// (400, 240) with a size of 100 by 40 gives a rect at (350, 220).
		if(UnityEngine.GUI.Button(new UnityEngine.Rect (Button1Pos.x - Button1Size.x / 2, Button1Pos.y - Button1Size.y / 2, Button1Size.x, Button1Size.y), "START"))
		{
			this.Preload = true;
			// The scene is loaded by name, so "Menu" has to be in the build's scene list.
			UnityEngine.Application.LoadLevel ("Menu");
		}
		if(UnityEngine.GUI.Button(new UnityEngine.Rect (Button2Pos.x - Button1Size.x / 2, Button2Pos.y - Button1Size.y / 2, Button1Size.x, Button1Size.y), "Rate"))
		{
			UnityEngine.Application.OpenURL ("market://details?id=com.example.Wake");
		}
		if(UnityEngine.GUI.Button(new UnityEngine.Rect (Button3Pos.x - Button1Size.x / 2, Button3Pos.y - Button1Size.y / 2, Button1Size.x, Button1Size.y), "MoreGames"))
		{
			UnityEngine.Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games");
		}
		if(UnityEngine.GUI.Button(new UnityEngine.Rect (Button4Pos.x - Button1Size.x / 2, Button4Pos.y - Button1Size.y / 2, Button1Size.x, Button1Size.y), "Exit"))
		{
			UnityEngine.Application.Quit ();
		}
		UnityEngine.GUI.skin = this.StartSkin2;
		// The empty label leaves the button's look to StartSkin2, and ButtonnewSize sets its size
		// instead of Button1Size.
		if(UnityEngine.GUI.Button(new UnityEngine.Rect (Button5Pos.x - ButtonnewSize.x / 2, Button5Pos.y - ButtonnewSize.y / 2, ButtonnewSize.x, ButtonnewSize.y), string.Empty))
		{
			UnityEngine.Application.OpenURL ("market://details?id=com.example.Zom2");
		}
		UnityEngine.GUI.skin = this.StartSkin3;
		if(UnityEngine.GUI.Button(new UnityEngine.Rect (ButtoncPos.x - ButtonnewSize.x / 2, ButtoncPos.y - ButtonnewSize.y / 2, ButtonnewSize.x, ButtonnewSize.y), string.Empty))
		{
			UnityEngine.Application.OpenURL ("market://details?id=com.example.KnifeBoss");
		}
	}
}
