/*
 * Drives the game's scripts through the Player harness, which builds scenes and replays string
 * commands, then checks the PlayerPrefs save, UI text, loaded scene index, time scale and camera.
 * Each test starts from an emptied save and normal time and ends by destroying every GameObject,
 * so nothing carries into the next test. Commands of the form key=value set a saved int, and
 * numeric commands open the screen the later assertions read, such as the win screen after "3".
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests of the save data, screens and buttons, through the scripts as the example's player
/// builds and runs them. The engine's state is static, so the tests share one class and run one
/// at a time.
/// </summary>
public class Tests : IDisposable {
	public Tests()
	{
		// Clears the save so Player.Start takes the first-run path; a leftover settings flag would
		// skip the seeding the first test checks.
		PlayerPrefs.DeleteAll();
		// Pause tests set timeScale to 0, so it is reset here for the next test.
		Time.timeScale = 1;
	}

	public void Dispose()
	{
		// ToList takes a copy first, so destroying objects cannot change the collection being
		// enumerated.
		foreach (var obj in GameObject.all.ToList()) UnityEngine.Object.DestroyImmediate(obj);
	}

	/// <summary>
	/// Looks the object up by the given name or, without one, by the component type's name, so
	/// Get&lt;LevelCompleted&gt;() finds an object called LevelCompleted.
	/// </summary>
	static T Get<T>(string name = null) => GameObject.Find(name ?? typeof(T).Name).GetComponent<T>();

	static AudioSource Music => Get<AudioSource>("MusicManager");

	[Fact]
	public void FirstRunSeedsTheSaveAndKeepsOneGlobalGameObject()
	{
		Player.Start();
		Assert.Equal(100, PlayerPrefs.GetInt("CurrentCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level1Locked"));
		for (int level = 1; level <= 20; level++) {
			Assert.True(PlayerPrefs.HasKey("Level" + level + "Time") && PlayerPrefs.HasKey("Level" + level + "Reward"));
			Assert.Equal(level > 1 ? 1 : 0, PlayerPrefs.GetInt("Level" + level + "Locked"));
			Assert.Equal(level > 1, PlayerPrefs.HasKey("Mission" + level + "Price"));
		}
		// Car 1 starts unlocked and the other two start locked, priced 5000 and 8000.
		Assert.Equal(new[] { 0, 1, 1, 5000, 8000 }, new[] { "car1Locked", "car2Locked", "car3Locked", "Car2Price", "Car3Price" }.Select(PlayerPrefs.GetInt));

		var first = Get<GlobalGameObject>();
		// Re-entering scene 0 must keep the same GlobalGameObject alive and create no second copy.
		Player.Act("0");
		Assert.True(first);
		Assert.Single(GameObject.all, g => g.name == "GlobalGameObject");
	}

	[Fact]
	public void StartWithASavedGameKeepsTheCash()
	{
		// With the settings flag already set, Start skips seeding, so the cash stays 7 and no
		// level reward key is written.
		PlayerPrefs.SetInt("settingsDone9029", 1);
		PlayerPrefs.SetInt("CurrentCash", 7);
		Player.Start();
		Assert.Equal(7, PlayerPrefs.GetInt("CurrentCash"));
		Assert.False(PlayerPrefs.HasKey("Level1Reward"));
	}

	[Fact]
	public void AddAndRemoveBucksSaveTheCashWithTheirSound()
	{
		Player.Start();
		var output = new StringWriter();
		// Captures console output so the printed sound messages can be compared.
		Console.SetOut(output);
		Player.Act("addBucks 50");
		Assert.Equal(150, PlayerPrefs.GetInt("CurrentCash"));
		Player.Act("removeBucks 200");
		// Removing 200 from 150 leaves -50, so the cash is not clamped at zero.
		Assert.Equal(-50, PlayerPrefs.GetInt("CurrentCash"));
		// Carriage returns are stripped so the check holds with either newline convention.
		Assert.Equal("sound: bucks added\nsound: bucks spent\n", output.ToString().Replace("\r", ""));
		// The save is also written to PlayerPrefs.txt as lines of key, type and value.
		Assert.Contains("CurrentCash int -50", File.ReadAllLines("PlayerPrefs.txt"));
		Assert.Equal("click", Get<SoundManager>().soundToPlay.name);
	}

	[Fact]
	public void WinScreenPaysTheRewardAndUnlocksTheNextLevel()
	{
		Player.Start();
		// Music is turned off here so the test can see the win screen turn it back on.
		Music.enabled = false;
		Player.Act("levelSelected=5");
		Player.Act("3");
		var win = Get<LevelCompleted>();
		// Level 5 pays 325, which added to the starting 100 gives the 425 shown and saved.
		Assert.Equal("REWARD: 325", win.rewardText.text);
		Assert.Equal("425", win.currentBucksText.text);
		Assert.Equal(425, PlayerPrefs.GetInt("CurrentCash"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level6Locked"));
		Assert.True(Music.enabled);
		win.nextMissionClicked();
		Assert.Equal((6, 1), (PlayerPrefs.GetInt("levelSelected"), Application.loadedLevel));

		// Level 20 is the last level, so Next Mission leaves levelSelected at 20.
		Player.Act("levelSelected=20");
		Player.Act("3");
		Get<LevelCompleted>().nextMissionClicked();
		Assert.Equal(20, PlayerPrefs.GetInt("levelSelected"));
		Player.Act("3");
		Get<LevelCompleted>().mainMenuClicked();
		Assert.Equal(0, Application.loadedLevel);
		Player.Act("3");
		Get<LevelCompleted>().replayClicked();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LoseScreenShowsTheCashAndLeavesIt()
	{
		Player.Start();
		Player.Act("levelSelected=5");
		Player.Act("4");
		// Losing pays nothing, so the screen shows the starting 100.
		Assert.Equal("100", Get<LevelFailed>().currentBucksText.text);
		Assert.Equal(100, PlayerPrefs.GetInt("CurrentCash"));
		Get<LevelFailed>().replayClicked();
		Assert.Equal((5, 1), (PlayerPrefs.GetInt("levelSelected"), Application.loadedLevel));
		Player.Act("4");
		Get<LevelFailed>().mainMenuClicked();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LoadingScreenLoadsTheRaceAfterOneFrame()
	{
		Player.Start();
		Application.LoadLevel(1);
		Player.Build(1);
		// Time is stopped here to show that the loading screen restores it.
		Time.timeScale = 0;
		MonoBehaviour.RunFrame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EscapeAndPauseStopTheRaceAndResumeGoesOn()
	{
		Player.Start();
		Player.Act("2");
		var car = Get<GameLogic>("ScriptManager").currentCar.GetComponent<RCCCarControllerV2>();
		// Both the Escape key and the pause button must disable the car controller, show Pause and
		// stop time, and resume must undo all three.
		foreach (var pause in new[] { "Escape", "pauseClicked" }) {
			Player.Act(pause);
			Assert.Equal((false, true, 0f), (car.enabled, (bool)GameObject.Find("Pause"), Time.timeScale));
			Player.Act("resumeClicked");
			Assert.Equal((true, false, 1f), (car.enabled, (bool)GameObject.Find("Pause"), Time.timeScale));
		}
	}

	[Fact]
	public void RaceMenuReplayAndMainMenuRestartTimeAndMusic()
	{
		Player.Start();
		foreach (var (button, scene) in new (Action<MainGameUIManager>, int)[] { (menu => menu.replayClicked(), 1), (menu => menu.mainMenuClicked(), 0) }) {
			Player.Act("2");
			// Time and music are stopped by hand so each button is seen restoring both.
			Time.timeScale = 0;
			Music.enabled = false;
			button(Get<MainGameUIManager>());
			Assert.Equal((1f, true, scene), (Time.timeScale, Music.enabled, Application.loadedLevel));
		}
	}

	[Fact]
	public void CameraButtonStepsThroughEachCarsViews()
	{
		Player.Start();
		Player.Act("carSelected=0");
		Player.Act("2");
		var follow = Camera.main.GetComponent<RCCCarCamera>();
		var pose = Camera.main.transform;
		Player.Act("cameraClicked");
		Assert.Equal((true, 17.6f, 8f), (follow.enabled, follow.distance, follow.height));
		// The second and third views turn following off and fix the camera's local pose, and the
		// fourth click follows again at another distance.
		Player.Act("cameraClicked");
		Assert.Equal((false, new Vector3(-0.44f, 2.1f, 0.06f), new Vector3(18f, 0, 0)), (follow.enabled, pose.localPosition, pose.localEulerAngles));
		Player.Act("cameraClicked");
		Assert.Equal((false, new Vector3(0f, 6.5f, 13.85f), new Vector3(23.1f, 180f, 1.1f)), (follow.enabled, pose.localPosition, pose.localEulerAngles));
		Player.Act("cameraClicked");
		Assert.Equal((true, 10.19f, 5.3f), (follow.enabled, follow.distance, follow.height));

		// Each car has its own first follow view, and car 3 expects a distance and height of 0.
		foreach (var (car, distance, height) in new[] { (1, 16f, 7.9f), (2, 19.2f, 5.96f), (3, 0f, 0f) }) {
			Player.Act("carSelected=" + car);
			Player.Act("2");
			follow = Camera.main.GetComponent<RCCCarCamera>();
			Player.Act("cameraClicked");
			Assert.Equal((true, distance, height), (follow.enabled, follow.distance, follow.height));
		}
	}
}
