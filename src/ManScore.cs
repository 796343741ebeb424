/// <summary>
/// Adds points when the character's trigger enters tagged objects while it is alive: 10 for Trash,
/// Hr and RoadCon, 20 for Phone, and 50 with a sound for Coner and Car. Start resets the static
/// Scores total, and ScoreGui reads it.
/// </summary>
[System.Serializable]
public class ManScore : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip DeadSound2;
	public UnityEngine.AudioClip DeadSound3;
	[System.NonSerialized]
	public static int Scores;
	public virtual void Start ()
	{
		Scores = 0;
	}
	public virtual void Update ()
	{
		UnityEngine.MonoBehaviour.print (Scores);
	}
	public virtual void OnTriggerEnter ( UnityEngine.Collider other  )
	{
		if(!(ManAn.DeadAn))
		{
			if(other.gameObject.tag == "Trash")
			Scores += 10;
			if(other.gameObject.tag == "Hr")
			Scores += 10;
			if(other.gameObject.tag == "Phone")
			Scores += 20;
			if(other.gameObject.tag == "RoadCon")
			Scores += 10;
			if(other.gameObject.tag == "Coner")
			{
				Scores += 50;
				this.audio.PlayOneShot (this.DeadSound3);
			}
			if(other.gameObject.tag == "Car")
			{
				Scores += 50;
				this.audio.PlayOneShot (this.DeadSound2);
			}
		}
	}
}
