using UnityEngine;

/// <summary>
/// Race logic on the "ScriptManager" object: holds the car being driven, whose controller the
/// race menu turns off while paused.
/// </summary>
public class GameLogic : MonoBehaviour {
	public GameObject currentCar;
}
