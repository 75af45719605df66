/*
 * Runs the in-game pause menu and camera switching. Pausing, by button or Escape, disables the
 * current car's controller, shows the pause image and sets Time.timeScale to 0. Resume undoes all
 * three, and replay and main menu reset timeScale before loading a scene. cameraClicked cycles
 * through four views, with distances and offsets chosen by the saved carSelected value.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGameUIManager : MonoBehaviour {
	


	public Image pauseGameObject;
	/// <summary>
	/// View index from 1 to 4; Start sets it to 1, and each handled cameraClicked moves it one
	/// step, wrapping from 4 back to 1.
	/// </summary>
	private int cameraPosition;

	// Use this for initialization
	void Start () {


		cameraPosition = 1;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Escape only pauses; pressing it again while paused runs pauseClicked again rather than
		// resuming.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			pauseClicked();
		}
		
	}



	public void pauseClicked()
	{


		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

		GameObject.Find("ScriptManager").GetComponent<GameLogic>().currentCar.GetComponent<RCCCarControllerV2>().enabled = false;


		pauseGameObject.gameObject.SetActive (true);

		// Stops time-scaled updates and physics; the car controller is disabled too, so its Update
		// no longer runs while paused.
		Time.timeScale = 0f;


		// Showing ads
		GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showInterstitialAd();
		GameObject.Find("AdsInappManager").GetComponent<AdsInappManager>().showVideoAd();


	}

	public void resumeClicked()
	{


		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

		GameObject.Find("ScriptManager").GetComponent<GameLogic>().currentCar.GetComponent<RCCCarControllerV2>().enabled = true;

		Time.timeScale = 1f;
		pauseGameObject.gameObject.SetActive (false);
	}


	public void replayClicked()
	{

		GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled = true;

		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

		// Time.timeScale is global and survives a scene load, so it must be set back to 1 here or
		// the reloaded level would start frozen.
		Time.timeScale = 1f;

		Application.LoadLevel (1);
	}

	public void mainMenuClicked()
	{

		GameObject.Find("MusicManager").GetComponent<AudioSource>().enabled = true;

		GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();

		//Cross Promotion
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();

		// Restored before loading for the same reason as in replayClicked.
		Time.timeScale = 1f;

		Application.LoadLevel (0);
	}

	public void cameraClicked()
	{


		//CAR->0
		if (PlayerPrefs.GetInt ("carSelected") == 0) {

			// Views 1 and 2 keep the follow camera and change only its distance and height, while
			// views 3 and 4 disable it and place the camera directly; e.g. clicks starting from
			// view 1 go to 2, 3, 4, then back to 1.
			if (cameraPosition == 1){
				cameraPosition = 2;
				
				Camera.main.GetComponent<RCCCarCamera>().distance = 17.6f;
				Camera.main.GetComponent<RCCCarCamera>().height = 8f;
			}else if (cameraPosition == 2){
				cameraPosition = 3;
				
				Camera.main.GetComponent<RCCCarCamera>().enabled = false;
				
				// These are local values, taken relative to the camera's parent transform.
				Camera.main.transform.localPosition = new Vector3(-0.44f, 2.1f, 0.06f);
				Camera.main.transform.localEulerAngles = new Vector3(18f,0,0);
			}else if (cameraPosition == 3){
				cameraPosition = 4;
				
				Camera.main.GetComponent<RCCCarCamera>().enabled = false;
				
				Camera.main.transform.localPosition = new Vector3(0f, 6.5f, 13.85f);
				// Shared by all three cars: offset along local +Z and turned 180 degrees about Y.
				Camera.main.transform.localEulerAngles = new Vector3(23.1f,180f,1.1f);
			}else if (cameraPosition == 4){
				cameraPosition = 1;
				
				// Re-enabling the follow camera returns to view 1, using this car's view-1
				// distance and height set just below.
				Camera.main.GetComponent<RCCCarCamera>().enabled = true;
				
				Camera.main.GetComponent<RCCCarCamera>().distance = 10.19f;
				Camera.main.GetComponent<RCCCarCamera>().height = 5.3f;
				
			}

		}else if (PlayerPrefs.GetInt ("carSelected") == 1) {

			if (cameraPosition == 1){
				cameraPosition = 2;
				
				Camera.main.GetComponent<RCCCarCamera>().distance = 16f;
				Camera.main.GetComponent<RCCCarCamera>().height = 7.9f;
			}else if (cameraPosition == 2){
				cameraPosition = 3;
				
				Camera.main.GetComponent<RCCCarCamera>().enabled = false;
				
				Camera.main.transform.localPosition = new Vector3(0f, 1.88f, 1.3f);
				Camera.main.transform.localEulerAngles = new Vector3(18f,0,0);
			}else if (cameraPosition == 3){
				cameraPosition = 4;
				
				Camera.main.GetComponent<RCCCarCamera>().enabled = false;
				
				Camera.main.transform.localPosition = new Vector3(0f, 6.5f, 13.85f);
				Camera.main.transform.localEulerAngles = new Vector3(23.1f,180f,1.1f);
			}else if (cameraPosition == 4){
				cameraPosition = 1;
				
				Camera.main.GetComponent<RCCCarCamera>().enabled = true;
				
				Camera.main.GetComponent<RCCCarCamera>().distance = 7.28f;
				Camera.main.GetComponent<RCCCarCamera>().height = 4f;
				
			}

		} else if (PlayerPrefs.GetInt ("carSelected") == 2) {

			if (cameraPosition == 1){
				cameraPosition = 2;
				
				Camera.main.GetComponent<RCCCarCamera>().distance = 19.2f;
				Camera.main.GetComponent<RCCCarCamera>().height = 5.96f;
			}else if (cameraPosition == 2){
				cameraPosition = 3;
				
				Camera.main.GetComponent<RCCCarCamera>().enabled = false;
				
				Camera.main.transform.localPosition = new Vector3(0, 2.65f, 2.07f);
				Camera.main.transform.localEulerAngles = new Vector3(18f,0,0);
			}else if (cameraPosition == 3){
				cameraPosition = 4;
				
				Camera.main.GetComponent<RCCCarCamera>().enabled = false;
				
				Camera.main.transform.localPosition = new Vector3(0f, 6.5f, 13.85f);
				Camera.main.transform.localEulerAngles = new Vector3(23.1f,180f,1.1f);
			}else if (cameraPosition == 4){
				cameraPosition = 1;
				
				Camera.main.GetComponent<RCCCarCamera>().enabled = true;
				
				Camera.main.GetComponent<RCCCarCamera>().distance = 12.8f;
				Camera.main.GetComponent<RCCCarCamera>().height = 5.96f;
				
			}
		}




	}

	

}
