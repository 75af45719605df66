/*
 * Runs when a level is won. It adds the level's reward to the saved cash and unlocks the next
 * level in PlayerPrefs, then shows ads. Its buttons lead to the menu, a replay or the next level.
 * Start must run before nextMissionClicked, because only Start sets levelCleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleted : MonoBehaviour {
	
	public Text rewardText;
	public Text currentBucksText;

	/// <summary>
	/// Holds the level index read from levelSelected, then that index plus one once Start finishes,
	/// which nextMissionClicked saves as the next selection.
	/// </summary>
	private int levelCleared;

	// Use this for initialization
	void Start () {



	
		GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled = true;



		levelCleared = PlayerPrefs.GetInt ("levelSelected");


		rewardText.text = "REWARD: " + PlayerPrefs.GetInt ("Level" + levelCleared + "Reward");

		//Save Bucks

		int currentCash = PlayerPrefs.GetInt ("CurrentCash");
		// A missing key reads as 0, so a level with no stored reward adds nothing; e.g. cash 1000
		// and Level3Reward 500 save 1500.
		currentCash +=  PlayerPrefs.GetInt ("Level" + levelCleared + "Reward");

		PlayerPrefs.SetInt ("CurrentCash", currentCash);
		PlayerPrefs.Save ();

		currentBucksText.text = "" + currentCash;


		// From here on this names the next level: clearing level 3 writes Level4Locked = 0.
		levelCleared += 1;

		PlayerPrefs.SetInt ("Level" + levelCleared + "Locked" , 0);
		PlayerPrefs.Save ();




		//Cross Promotion
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPInterstatial();


		// Showing video ads
		GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showVideoAd();

		

		
		
	}


	public void mainMenuClicked()
	{
		
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		
		//Cross Promotion
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

		Application.LoadLevel (0);
	}

	
	public void replayClicked()
	{
		
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
		
		

		// levelSelected is left as it was, so scene 1 reloads the level just cleared.
		Application.LoadLevel (1);
	}

	

	public void nextMissionClicked()
	{



		// Caps the next selection at 20: after clearing level 20 the value is 21, which becomes
		// 20, so that level plays again.
		if (levelCleared > 20) {

			levelCleared = 20;
		}


		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();


		PlayerPrefs.SetInt ("levelSelected", levelCleared);
		PlayerPrefs.Save ();
		
		
		Application.LoadLevel (1);
	}

	

}
