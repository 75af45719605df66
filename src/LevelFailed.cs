/*
 * Runs when a level is lost. It turns the music back on, shows the saved cash total without
 * changing it, shows ads, and offers buttons to return to the menu (scene 0) or replay (scene 1).
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFailed : MonoBehaviour {

	public Text currentBucksText;

	// Use this for initialization
	void Start () {

		
		
		GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled = true;
		

		int currentCash = PlayerPrefs.GetInt ("CurrentCash");
		currentBucksText.text = "" + currentCash;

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
		
		
		
		// The saved levelSelected is untouched, so scene 1 reloads the same level.
		Application.LoadLevel (1);
	}

	
	
}
