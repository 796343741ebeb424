/// <summary>
/// Shows the static ManScore.Scores total as this object's GUIText every frame.
/// </summary>
[System.Serializable]
public class ScoreGui : UnityEngine.MonoBehaviour
{
	public virtual void Start ()
	{
	}
	public virtual void Update ()
	{
		this.guiText.text = string.Empty + ManScore.Scores;
	}
}
