using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Checked every frame until level 2 has fully streamed in.
		if (Application.GetStreamProgressForLevel(2) == 1) { //if the Application is done loading the city scene
			// timeScale is global and carries into the loaded scene.
			Time.timeScale = 1.0F;
			Application.LoadLevel(2);//change current map to city
		}
		
	}
}
