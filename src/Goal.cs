/*
 * Decides win or failure when an object tagged "Man" enters this trigger, by comparing GoalScore
 * with ManScore.Scores. Results go out through static flags that Start resets and other scripts
 * read. Update copies GoalScore into GoalS each frame and passes ManAn.DeadAn on to CarDeads. A
 * win shows WinCom, plays its sounds once and unlocks the next level through LevelGo; a failure
 * shows FailCom and plays its sound once.
 */
using UnityEngine;

[System.Serializable]
public class Goal : MonoBehaviour {
	
	public int GoalScore;
	public static int GoalS;
	public static bool GoalIn;
	public static bool WinOk;
	public AudioClip WinSound;
	public AudioClip WinSound2;
	public AudioClip FailSound;
	public static bool FailOk;
	public static bool CarDead;
	public static bool WinSOk;
	public GameObject WinCom;
	public GameObject FailCom;
	
	
	public virtual void  Start (){
		GoalIn = false;
		GoalS = 0;
		FailOk = false;
		WinOk = false;
		WinSOk = false;
		CarDead = false; 
	}
	
	public virtual void  Update (){
		// Copied every frame so that readers of the static value, such as GoalScoreGui, see this
		// instance's inspector value.
		GoalS = GoalScore;
		
		// CarDeads sets CarDead only while FailOk is still false, so this check stops repeat calls
		// only in that case.
		if (ManAn.DeadAn && !CarDead) {
			
			CarDeads ();
		}
	}
	
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "Man") {
			// Reaching the goal exactly counts as a win: with GoalScore 10, a Scores of 10 wins
			// and a Scores of 9 fails. The two tests exclude each other.
			if (GoalScore <= ManScore.Scores) {
				WinOk = true;
				WinComGo ();
				GoalIn = true;
			}
			if (GoalScore > ManScore.Scores) {
				ManAn.GoalFail = true;
				FailComGo ();
			}
		}
	}
	
	public virtual void  WinComGo (){
		WinCom.SetActiveRecursively (true);
		// WinSOk limits the sounds and the level unlock to the first win, while WinCom is
		// activated again on every entry.
		if (!WinSOk) {
			GetComponent<AudioSource>().PlayOneShot(WinSound);   
			GetComponent<AudioSource>().PlayOneShot(WinSound2);
			WinSOk = true;
			LevelGo ();  
		}
		
	}
	
	public virtual void  FailComGo (){
		FailCom.SetActiveRecursively (true);
		if (!FailOk) {
			GetComponent<AudioSource>().PlayOneShot(FailSound);   
			FailOk = true;
			GetComponent<AudioSource>().PlayOneShot(WinSound);
		}
	}
	
	public virtual void  CarDeads (){
		FailCom.SetActiveRecursively (true);
		// If a failure was already handled, CarDead stays false here.
		if (!FailOk) {
			CarDead = true;
			GetComponent<AudioSource>().PlayOneShot(WinSound);
		}
	}
	
	/// <summary>
	/// Unlocks the level after the current one: level N sets the LoadStage flag for N+1, so level 7
	/// sets level8go. Levels outside 1 to 35 unlock nothing.
	/// </summary>
	public virtual void  LevelGo (){
		if (Level1.level == 1)
			LoadStage.level2go = 1;
		if (Level1.level == 2)
			LoadStage.level3go = 1;
		if (Level1.level == 3)
			LoadStage.level4go = 1;
		if (Level1.level == 4)
			LoadStage.level5go = 1;
		if (Level1.level == 5)
			LoadStage.level6go = 1;
		if (Level1.level == 6)
			LoadStage.level7go = 1;
		if (Level1.level == 7)
			LoadStage.level8go = 1;
		if (Level1.level == 8)
			LoadStage.level9go = 1;
		if (Level1.level == 9)
			LoadStage.level10go = 1;
		if (Level1.level == 10)
			LoadStage.level11go = 1;
		if (Level1.level == 11)
			LoadStage.level12go = 1;
		if (Level1.level == 12)
			LoadStage.level13go = 1;
		if (Level1.level == 13)
			LoadStage.level14go = 1;
		if (Level1.level == 14)
			LoadStage.level15go = 1;
		if (Level1.level == 15)
			LoadStage.level16go = 1;
		if (Level1.level == 16)
			LoadStage.level17go = 1;
		if (Level1.level == 17)
			LoadStage.level18go = 1;
		if (Level1.level == 18)
			LoadStage.level19go = 1;
		if (Level1.level == 19)
			LoadStage.level20go = 1;
		if (Level1.level == 20)
			LoadStage.level21go = 1;
		if (Level1.level == 21)
			LoadStage.level22go = 1;
		if (Level1.level == 22)
			LoadStage.level23go = 1;
		if (Level1.level == 23)
			LoadStage.level24go = 1;
		if (Level1.level == 24)
			LoadStage.level25go = 1;
		if (Level1.level == 25)
			LoadStage.level26go = 1;
		if (Level1.level == 26)
			LoadStage.level27go = 1;
		if (Level1.level == 27)
			LoadStage.level28go = 1;
		if (Level1.level == 28)
			LoadStage.level29go = 1;
		if (Level1.level == 29)
			LoadStage.level30go = 1;
		if (Level1.level == 30)
			LoadStage.level31go = 1;
		if (Level1.level == 31)
			LoadStage.level32go = 1;
		if (Level1.level == 32)
			LoadStage.level33go = 1;
		if (Level1.level == 33)
			LoadStage.level34go = 1;
		if (Level1.level == 34)
			LoadStage.level35go = 1;
		if (Level1.level == 35)
			LoadStage.level36go = 1;
	}
}
