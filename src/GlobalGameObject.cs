/*
 * Keeps one object alive across scene loads that writes default save data to PlayerPrefs on first
 * run and changes the stored cash balance. Awake keeps a single instance through a static field
 * and destroys any later copy. Start writes level times, rewards, lock flags, car prices and
 * mission prices only when its marker key is missing, then saves them. addBucks and removeBucks
 * play a clip through the scene object named "SoundManager", then read, change and save
 * "CurrentCash".
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour {
	public AudioClip clickSound;
	public AudioClip bucksSpentAudio;
	public AudioClip bucksAddedAudio;
	/// <summary>
	/// Holds the first surviving instance; Awake only tests it for presence, and OnDestroy clears
	/// it.
	/// </summary>
	private static GlobalGameObject instance = null;
	void Awake()
	{
		
		// A destroyed Unity object tests false here, so once the registered instance is gone the
		// next copy to wake becomes the instance; while it lives, every new copy is removed at
		// once.
		if (instance){
			DestroyImmediate(gameObject);
		}
		else{
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
	}
	// Use this for initialization
	void Start () {
		// Once the marker key exists, none of the defaults below are written again, so editing
		// these values does not change an existing save unless the marker key is missing.
		if (PlayerPrefs.HasKey ("settingsDone9029"))
		{
			
		}
		else
		{
			PlayerPrefs.SetInt ("settingsDone9029", 2000);
			// The starting balance is 100, which addBucks and removeBucks later adjust.
			PlayerPrefs.SetInt ("CurrentCash", 100);
			
			//set the times needed to collect the bucks at lvl 1,2,3 etc
			PlayerPrefs.SetFloat("Level1Time", 80);
			PlayerPrefs.SetFloat("Level2Time", 100);
			PlayerPrefs.SetFloat("Level3Time",105);			
			PlayerPrefs.SetFloat("Level4Time", 115);
			PlayerPrefs.SetFloat("Level5Time", 120);
			PlayerPrefs.SetFloat("Level6Time",130);			
			PlayerPrefs.SetFloat("Level7Time", 150);
			PlayerPrefs.SetFloat("Level8Time", 140);
			PlayerPrefs.SetFloat("Level9Time",135);			
			PlayerPrefs.SetFloat("Level10Time", 140);
			PlayerPrefs.SetFloat("Level11Time", 145);
			PlayerPrefs.SetFloat("Level12Time",155);			
			PlayerPrefs.SetFloat("Level13Time", 160);
			PlayerPrefs.SetFloat("Level14Time", 165);
			PlayerPrefs.SetFloat("Level15Time",190);			
			PlayerPrefs.SetFloat("Level16Time", 180);
			PlayerPrefs.SetFloat("Level17Time",70);
			PlayerPrefs.SetFloat("Level18Time",200);
			PlayerPrefs.SetFloat("Level19Time",210);
			PlayerPrefs.SetFloat("Level20Time",220);
			
			//pay out for completing the mission once you've collected the required amount of bucks	
			PlayerPrefs.SetInt("Level1Reward", 100);
			PlayerPrefs.SetInt("Level2Reward", 150);
			PlayerPrefs.SetInt("Level3Reward",250);			
			PlayerPrefs.SetInt("Level4Reward", 275);
			PlayerPrefs.SetInt("Level5Reward", 325);
			PlayerPrefs.SetInt("Level6Reward",400);			
			PlayerPrefs.SetInt("Level7Reward", 445);
			PlayerPrefs.SetInt("Level8Reward", 500);
			PlayerPrefs.SetInt("Level9Reward",525);			
			PlayerPrefs.SetInt("Level10Reward", 535);
			PlayerPrefs.SetInt("Level11Reward", 550);
			PlayerPrefs.SetInt("Level12Reward",575);			
			PlayerPrefs.SetInt("Level13Reward", 600);
			PlayerPrefs.SetInt("Level14Reward", 625);
			PlayerPrefs.SetInt("Level15Reward",675);			
			PlayerPrefs.SetInt("Level16Reward", 700);
			PlayerPrefs.SetInt("Level17Reward",750);
			PlayerPrefs.SetInt("Level18Reward", 825);
			PlayerPrefs.SetInt("Level19Reward",900);
			PlayerPrefs.SetInt("Level20Reward",1000);
			
			// sets 1 for defaulted locked and 0 for unlocked (0=false 1=true)			
			PlayerPrefs.SetInt("Level1Locked",0);
			// Only level 1 starts playable; every level from 2 to 20 starts with flag 1.
			PlayerPrefs.SetInt("Level2Locked",1);
			PlayerPrefs.SetInt("Level3Locked",1);
			PlayerPrefs.SetInt("Level4Locked",1);
			PlayerPrefs.SetInt("Level5Locked",1);
			PlayerPrefs.SetInt("Level6Locked",1);
			PlayerPrefs.SetInt("Level7Locked",1);
			PlayerPrefs.SetInt("Level8Locked",1);
			PlayerPrefs.SetInt("Level9Locked",1);
			PlayerPrefs.SetInt("Level10Locked",1);
			PlayerPrefs.SetInt("Level11Locked",1);
			PlayerPrefs.SetInt("Level12Locked",1);
			PlayerPrefs.SetInt("Level13Locked",1);
			PlayerPrefs.SetInt("Level14Locked",1);
			PlayerPrefs.SetInt("Level15Locked",1);
			PlayerPrefs.SetInt("Level16Locked",1);
			PlayerPrefs.SetInt("Level17Locked",1);
			PlayerPrefs.SetInt("Level18Locked",1);
			PlayerPrefs.SetInt("Level19Locked",1);
			PlayerPrefs.SetInt("Level20Locked",1);	
			
			//sets car prices
			PlayerPrefs.SetInt("Car2Price",5000);
			PlayerPrefs.SetInt("Car3Price",8000);
			
			// 0=unlocked 1=locked
			PlayerPrefs.SetInt("car1Locked",0);
			PlayerPrefs.SetInt("car2Locked",1);
			PlayerPrefs.SetInt("car3Locked",1);
			
			// sets the cost of the missions
			PlayerPrefs.SetInt("Mission2Price",200);
			PlayerPrefs.SetInt("Mission3Price",500);
			PlayerPrefs.SetInt("Mission4Price",600);
			PlayerPrefs.SetInt("Mission5Price",750);
			PlayerPrefs.SetInt("Mission6Price",850);
			PlayerPrefs.SetInt("Mission7Price",900);
			PlayerPrefs.SetInt("Mission8Price",1200);
			PlayerPrefs.SetInt("Mission9Price",1500);
			PlayerPrefs.SetInt("Mission10Price",1650);
			PlayerPrefs.SetInt("Mission11Price",1850);
			PlayerPrefs.SetInt("Mission12Price",2100);
			PlayerPrefs.SetInt("Mission13Price",2450);
			PlayerPrefs.SetInt("Mission14Price",2600);
			PlayerPrefs.SetInt("Mission15Price",2800);
			PlayerPrefs.SetInt("Mission16Price",2950);
			PlayerPrefs.SetInt("Mission17Price",3100);
			PlayerPrefs.SetInt("Mission18Price",3425);
			PlayerPrefs.SetInt("Mission19Price",3750);
			PlayerPrefs.SetInt("Mission20Price",4000);
			
			PlayerPrefs.Save ();
		}
			
		DontDestroyOnLoad (gameObject);
	}
	
	void OnDestroy() {
		// Only the registered instance clears the field, so a copy destroyed in Awake leaves the
		// original registered.
		if (instance == this) {
			instance = null;
		}
	}
	
	public void addBucks(int amount)
	{
		
		// The object is looked up by name on every call; if none is found, this line throws before
		// the balance changes. The clip is set, played, then reset to clickSound.
		GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = bucksAddedAudio;
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound ();
		GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;
		// GetInt gives 0 for a missing key; adding 250 to a balance of 100 stores 350.
		int currentTotal = PlayerPrefs.GetInt("CurrentCash");
		currentTotal += amount;
		PlayerPrefs.SetInt("CurrentCash", currentTotal);
		PlayerPrefs.Save();
		
	}
	
	public void removeBucks(int amount)
	{
		
		GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = bucksSpentAudio;
		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound ();
		GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;
		// The result is not clamped: removing 200 from 100 stores -100, so any check for enough
		// cash has to happen before this call.
		int currentTotal = PlayerPrefs.GetInt("CurrentCash");
		currentTotal -= amount;
		PlayerPrefs.SetInt("CurrentCash", currentTotal);
		PlayerPrefs.Save();
		
	}
}
