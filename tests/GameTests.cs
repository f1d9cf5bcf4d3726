/*
 * Boots the game afresh for each test and drives it with the same text commands a player script
 * would send: clicks on named handlers, waits, keys, buttons, aims, slides and touches. Each test
 * then checks the resulting scene index, saved prefs, time scale and the objects that are active.
 * The constructor sends console output into a buffer, so messages printed for opened pages and ad
 * calls can be asserted as text. Scene indices as the tests use them: 0 is the main menu, 1 comes
 * straight after choosing a contract and gives way to 2 (the level) after a 0.1 s wait, 3 is level
 * completed, 4 is level failed and 5 is the practice range.
 */
using System;
using System.IO;
using System.Linq;
using AppTrackerUnitySDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh with prefs of its own and plays it through the example's scenes
/// and commands.
/// </summary>
public class GameTests : IDisposable {

	/// <summary>
	/// Collects everything the game writes to the console during one test, since a new instance is
	/// made per test.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests () {
		// Set before the game starts, so nothing printed during startup escapes the buffer.
		Console.SetOut (output);
		// With the ready set emptied, no ad counts as ready unless a test adds a name to it, as
		// the ad-fallback test does.
		AppTrackerAndroid.ready.Clear ();
		// A fresh temp file is empty, so every test begins from a first launch with the default
		// prefs written.
		Program.Start (Path.GetTempFileName ());
	}

	public void Dispose () {
		// Removes the prefs file so that no saved progress is left behind.
		File.Delete (PlayerPrefs.path);
	}

	static void Do (params string[] commands) {
		foreach (string command in commands) Program.Do (command);
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so an Assert.Null on this means the object is hidden
	/// or gone, not only that it never existed.
	/// </summary>
	static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	/// <summary>
	/// Throws if the object is inactive or has no Text, which makes the test fail instead of
	/// reading stale text.
	/// </summary>
	static string Text (string name) {
		return Find (name).GetComponent<Text> ().text;
	}

	static int Scene {
		get { return SceneManager.GetActiveScene ().buildIndex; }
	}

	/// <summary>
	/// Unlocks contract n and then opens, selects and starts it. The 0.1 s wait lets scene 1 hand
	/// over to the level (scene 2), and Continue dismisses the briefing so the player has control.
	/// </summary>
	static void Contract (int n) {
		PlayerPrefs.SetInt ("level" + n + "Locked", 0);
		Do ("click MainMenuUIManager PlayPressed", "click MainMenuUIManager LevelSelected " + n, "click MainMenuUIManager SelectLevelButtonPressed", "wait 0.1", "click UIManager ContinueButtonPressed");
	}

	static void Win () {
		// Shooting the only target in level 1 wins, and the completed screen (scene 3) is expected
		// only after about five seconds, hence the 5.1 s wait.
		Do ("aim Target", "click UIManager Shoot", "wait 5.1");
	}

	[Fact]
	public void FirstLaunchWritesTheDefaultsOnceAndALaterLaunchKeepsWhatWasSaved () {
		// Only contract 1 starts open, and contract 20 is the last one still locked.
		Assert.Equal (0, PlayerPrefs.GetInt ("level1Locked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level20Locked"));
		Assert.Equal (60f, PlayerPrefs.GetFloat ("Level3Time"));
		Assert.Equal ("SCAN THE ROOFTOPS.", PlayerPrefs.GetString ("Level6Hint"));
		PlayerPrefs.SetInt ("level2Locked", 0);
		// Saved first so that the restart below reads the changed value back from the file and not
		// the defaults.
		PlayerPrefs.Save ();
		Program.Start (PlayerPrefs.path);
		Assert.Equal (0, PlayerPrefs.GetInt ("level2Locked"));
	}

	[Fact]
	public void MainMenuShowsContractsRefusesALockedOneAndGoesBackOnEscape () {
		Do ("click MainMenuUIManager PlayPressed");
		Assert.Equal ("CONTRACT NUMBER: 1", Text ("ContractNumber"));
		Assert.NotNull (Find ("SelectLevelButton"));
		// Contract 4 is locked by default, so its details show but the select button is hidden.
		Do ("click MainMenuUIManager LevelSelected 4");
		Assert.Equal (PlayerPrefs.GetString ("Level4Desc"), Text ("ContractDesc"));
		Assert.Equal (PlayerPrefs.GetString ("Level4Hint"), Text ("HintDesc"));
		Assert.Equal ("Contract4", Find ("ContractImage").GetComponent<Image> ().sprite.name);
		Assert.Null (Find ("SelectLevelButton"));
		Do ("click MainMenuUIManager UnavailableButtonPressed");
		Assert.Equal ("Sorry", Text ("PopUpHeading"));
		// The first Escape closes the Sorry popup and returns to the main menu, and only a second
		// Escape asks to quit.
		Do ("key Escape");
		Assert.NotNull (Find ("MainMenu"));
		Assert.Null (Find ("QuitPopUp"));
		Do ("key Escape");
		Assert.NotNull (Find ("QuitPopUp"));
	}

	[Fact]
	public void SelectingAnOpenContractLoadsItsLevel () {
		PlayerPrefs.SetInt ("level5Locked", 0);
		Do ("click MainMenuUIManager PlayPressed", "click MainMenuUIManager LevelSelected 5", "click MainMenuUIManager SelectLevelButtonPressed");
		Assert.Equal (5, PlayerPrefs.GetInt ("levelSelected"));
		// The load takes effect after the frame, so scene 1 shows first and the level (scene 2)
		// only after a short wait.
		Assert.Equal (1, Scene);
		Do ("wait 0.1");
		Assert.Equal (2, Scene);
		Assert.NotNull (Find ("Level_5"));
	}

	[Fact]
	public void ContractStartsOnItsLevelWithItsBriefingAndContinueGivesControl () {
		// Starting without picking a contract plays contract 1, the default selection.
		Do ("click MainMenuUIManager PlayPressed", "click MainMenuUIManager SelectLevelButtonPressed", "wait 0.1");
		Assert.Single (GameObject.FindGameObjectsWithTag ("Target"));
		Assert.NotNull (Find ("Level_1"));
		// Compared as text, which avoids testing each float coordinate on its own.
		Assert.Equal ("(0.0, 10.0, 0.0)", Find ("Player").transform.position.ToString ());
		Assert.Equal ("CONTRACT NUMBER: 1", Text ("ContractNumber"));
		Assert.Equal (PlayerPrefs.GetString ("Level1Hint"), Text ("ContractHint"));
		Assert.Equal ("Contract1", Find ("ContractImage").GetComponent<Image> ().sprite.name);
		Assert.Equal ("DaySkybox", RenderSettings.skybox.name);
		Assert.Null (Find ("SpotLight1"));
		Assert.False (Find ("MusicManager").GetComponent<AudioSource> ().isPlaying);
		// The player stays disabled while the briefing is up.
		Assert.False (Find ("Player").GetComponent<FPSInputControllerMobile> ().enabled);
		Do ("click UIManager ContinueButtonPressed");
		Assert.Null (Find ("ContractDetails"));
		Assert.True (Find ("Player").GetComponent<FPSInputControllerMobile> ().enabled);
	}

	[Fact]
	public void CountdownWarnsUnder15SecondsAndLosesAtZero () {
		// Contract 3 has 60 s. After 44 s, 16 remain, so there is no warning; at 46 s, 14 remain
		// and the warning shows.
		Contract (3);
		Do ("wait 44");
		Assert.Null (Find ("HurryUp"));
		Do ("wait 2");
		Assert.NotNull (Find ("HurryUp"));
		// By 51 s the warning is expected to be inactive again even though time is still running
		// out.
		Do ("wait 5");
		Assert.Null (Find ("HurryUp"));
		// At 64 s the 60 s limit has passed and the failed screen (scene 4) gives the timeout
		// reason.
		Do ("wait 13");
		Assert.Equal (4, Scene);
		Assert.Equal ("YOU RAN OUT OF TIME", Text ("FailedText"));
	}

	[Fact]
	public void TargetReachingTheEscapePointLosesTheContract () {
		Contract (1);
		// At 85 s the target is still on its way; by 92 s it has reached the escape point.
		Do ("wait 85");
		Assert.Equal (2, Scene);
		Do ("wait 7");
		Assert.Equal (4, Scene);
		Assert.Equal ("THE TARGET ESCAPED", Text ("FailedText"));
	}

	[Fact]
	public void ZoomSliderSetsTheGunZoomAndTheCameraFieldOfView () {
		Contract (1);
		Camera camera = Find ("Camera").GetComponent<Camera> ();
		// Slider steps map to field of view as 1 to 40, 4 to 15 and 0 back to 60.
		Do ("slide 1");
		Assert.True (Find ("Rifle").GetComponent<Gun> ().Zooming);
		Assert.Equal (40, camera.fieldOfView);
		Do ("slide 4");
		Assert.Equal (15, camera.fieldOfView);
		Do ("slide 0");
		Assert.Equal (60, camera.fieldOfView);
	}

	[Fact]
	public void CrosshairIsRedOverATargetAndGreenOverAnythingElse () {
		Contract (1);
		Gun rifle = Find ("Rifle").GetComponent<Gun> ();
		// Aiming points the player at a named object so that the crosshair colour reflects what
		// the ray hits.
		Do ("aim Target");
		Assert.Equal ("RedCrosshair", rifle.CrosshairImg.name);
		Do ("aim EscapePoint");
		Assert.Equal ("GreenCrosshair", rifle.CrosshairImg.name);
	}

	[Fact]
	public void KillingTheLastTargetWinsAndUnlocksTheNextContract () {
		Contract (1);
		Win ();
		Assert.Equal (3, Scene);
		Assert.Equal (0, PlayerPrefs.GetInt ("level2Locked"));
	}

	[Fact]
	public void ShootingTheBystanderSpendsARoundAndAlertsTheTargetWhichThenRuns () {
		Contract (1);
		Gun rifle = Find ("Rifle").GetComponent<Gun> ();
		TargetLogic target = Find ("Target").GetComponent<TargetLogic> ();
		Do ("aim Bystander", "click UIManager Shoot");
		// One round spent from a full magazine of five leaves four.
		Assert.Equal (4, rifle.AmmoIn);
		Assert.Null (Find ("Bystander"));
		Assert.True (target.isAlerted);
		// After ten seconds an alerted target runs, yet the contract is still in play (scene 2).
		Do ("wait 10");
		Assert.True (target.shouldRun);
		Assert.Equal (2, Scene);
	}

	[Fact]
	public void LevelCompletedButtons () {
		Contract (1);
		Win ();
		Do ("click LevelCompleted moreAppsClicked");
		// Each button on the completed screen is tried in turn; replay reloads the same contract
		// and needs Continue again.
		Assert.Contains ("OpenURL https://play.google.com/store/apps/dev?id=0000000000000000001", output.ToString ());
		Do ("click LevelCompleted replayClicked", "wait 0.1", "click UIManager ContinueButtonPressed");
		Assert.NotNull (Find ("Level_1"));
		Win ();
		Do ("click LevelCompleted mainMenuClicked");
		Assert.Equal (0, Scene);
		Contract (1);
		Win ();
		Do ("click LevelCompleted nextMissionClicked", "wait 0.1");
		Assert.NotNull (Find ("Level_2"));
	}

	[Fact]
	public void NextMissionStaysAtContract20 () {
		// Next mission from the last contract keeps the selection at 20 instead of moving past it.
		Contract (20);
		Win ();
		Do ("click LevelCompleted nextMissionClicked");
		Assert.Equal (20, PlayerPrefs.GetInt ("levelSelected"));
	}

	[Fact]
	public void SpendingEveryPracticeRoundLosesAndTheFailedScreenShowsTheSavedReason () {
		// Set before playing, this saved reason is what the failed screen is expected to show
		// after practice ends.
		PlayerPrefs.SetString ("FailedText", "THE TARGET ESCAPED");
		Do ("click MainMenuUIManager PracticePressed", "wait 0.1");
		// Six unaimed shots empty the practice gun, so the aimed shot after them leaves Enemy1
		// standing.
		for (int shot = 0; shot < 6; shot++) Do ("click GunHanddle Shoot");
		Do ("aim Enemy1", "click GunHanddle Shoot");
		Assert.NotNull (Find ("Enemy1"));
		Do ("wait 2");
		Assert.Equal (4, Scene);
		Assert.Equal ("THE TARGET ESCAPED", Text ("FailedText"));
		Do ("click LevelFailed moreAppsClicked");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/dev?id=0000000000000000001", output.ToString ());
		Do ("click LevelFailed replayClicked", "wait 0.1");
		// Replay from a failed practice run returns to the practice range (scene 5), not to a
		// contract.
		Assert.Equal (5, Scene);
		for (int shot = 0; shot < 6; shot++) Do ("click GunHanddle Shoot");
		Do ("wait 2.1", "click LevelFailed mainMenuClicked");
		Assert.Equal (0, Scene);
	}

	[Fact]
	public void PauseStopsTimeAndThePlayerUntilResumeAndLeavingRunsTimeAgain () {
		Contract (1);
		FPSInputControllerMobile control = Find ("Player").GetComponent<FPSInputControllerMobile> ();
		// Bullet time is switched on just before pausing, so the later asserts show that pausing
		// and leaving restore the normal time scale.
		Do ("button Fire1", "key Escape");
		Assert.NotNull (Find ("PauseCanvas"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (control.enabled);
		// With the time scale at 0, 130 s of waiting does not bring the escape at about 92 s, and
		// the contract goes on.
		Do ("wait 130");
		Assert.Equal (2, Scene);
		Do ("click UIManager resumeClicked");
		Assert.Equal (1, Time.timeScale);
		// The fixed step goes back to 0.02 s, compared to six places because it is a float.
		Assert.Equal (0.02f, Time.fixedDeltaTime, 6);
		Assert.True (control.enabled);
		Do ("button Fire1", "click UIManager pauseClicked", "click UIManager replayClicked");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, Scene);
		Do ("wait 0.1", "click UIManager pauseClicked", "click UIManager mainMenuClicked");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0.02f, Time.fixedDeltaTime, 6);
		Assert.Equal (0, Scene);

		// The practice range has its own pause, checked the same way as the contract pause.
		Do ("click MainMenuUIManager PracticePressed", "wait 0.1", "key Escape");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Find ("Player").GetComponent<FPSInputControllerMobile> ().enabled);
		Do ("click PracticeUIManager resumeClicked");
		Assert.Equal (1, Time.timeScale);
		Do ("click PracticeUIManager pauseClicked", "click PracticeUIManager mainMenuClicked");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, Scene);
	}

	[Fact]
	public void ClearingThePracticeRangeUnlocksContract1AndPlaysIt () {
		PlayerPrefs.SetInt ("level1Locked", 1);
		Do ("click MainMenuUIManager PracticePressed", "wait 0.1");
		Assert.Equal ("0/5 SNIPED", Text ("KillCounter"));
		for (int n = 1; n <= 5; n++) Do ("aim Enemy" + n, "click GunHanddle Shoot");
		Assert.Equal ("5/5 SNIPED", Text ("KillCounter"));
		Assert.NotNull (Find ("PopUp"));
		Assert.Equal (0, PlayerPrefs.GetInt ("level1Locked"));
		Do ("click PracticeModeLogic PlayNextLevelPressed", "wait 0.1");
		Assert.NotNull (Find ("Level_1"));
	}

	[Fact]
	public void RatingPopupShowsFiveMinutesAfterTheFirstLaunchUntilRated () {
		Assert.Null (Find ("RatingPopUp"));
		// A first launch six minutes back is past the five-minute mark, so the restart shows the
		// popup.
		PlayerPrefs.SetString ("oldDateTime", DateTime.Now.AddMinutes (-6).ToString ());
		PlayerPrefs.Save ();
		Program.Start (PlayerPrefs.path);
		Assert.NotNull (Find ("RatingPopUp"));
		Do ("click PopUpManager rateNowPressed");
		Assert.Contains ("OpenURL market://details?id=com.Company.ProductName", output.ToString ());
		Assert.Null (Find ("RatingPopUp"));
		// Once rated, a restart with the same old time no longer shows it.
		PlayerPrefs.SetString ("oldDateTime", DateTime.Now.AddMinutes (-6).ToString ());
		PlayerPrefs.Save ();
		Program.Start (PlayerPrefs.path);
		Assert.Null (Find ("RatingPopUp"));
	}

	[Fact]
	public void MoreGamesRateUsAndAppOfTheDayWithNoAdReady () {
		// With nothing ready, App of the Day falls back to a message popup.
		Do ("click MainMenuUIManager MoreGamesPressed", "click MainMenuUIManager RateUsPressed", "click MainMenuUIManager AppOfTheDayPressed");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/dev?id=0000000000000000001", output.ToString ());
		Assert.Contains ("OpenURL market://details?id=com.Company.ProductName", output.ToString ());
		Assert.Equal ("No Game Available. Please try again later!", Text ("PopUpMessage"));
	}

	[Fact]
	public void AdsFallBackInOrderToTheNetworkThatIsReady () {
		// With only video ready, it is shown and no fallback popup appears.
		AppTrackerAndroid.ready.Add ("video");
		Do ("click MainMenuUIManager AppOfTheDayPressed");
		Assert.Contains ("Leadbolt: show video", output.ToString ());
		Assert.Null (Find ("PopUp"));

		AppTrackerAndroid.ready.Add ("inapp");
		output.GetStringBuilder ().Clear ();
		Do ("click AdsInappManager showInterstitialAd");
		// Showing the interstitial ad prints a show line and then a cache line for the same ad
		// name.
		Assert.Equal ("Leadbolt: show inapp\nLeadbolt: cache inapp\n", output.ToString ().Replace ("\r", ""));
		output.GetStringBuilder ().Clear ();
		Do ("click AdsInappManager showInterstitialAd");
		// The second call prints only a cache line for video, so nothing is shown this time.
		Assert.Equal ("Leadbolt: cache video\n", output.ToString ().Replace ("\r", ""));
	}

	[Fact]
	public void BulletTimeTogglesSlowMotionWhichEndsByItself () {
		Contract (1);
		// Slow motion scales the fixed step with time: 0.02 × 0.1 = 0.002.
		Do ("button Fire1", "wait 15");
		Assert.Equal (0.1f, Time.timeScale);
		Assert.Equal (0.002f, Time.fixedDeltaTime, 6);
		Do ("button Fire1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0.02f, Time.fixedDeltaTime, 6);
		// Still slow after 19 s but back to normal by 21 s, so slow motion ends by itself
		// somewhere in between.
		Do ("button Fire1", "wait 19");
		Assert.Equal (0.1f, Time.timeScale);
		Do ("wait 2");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0.02f, Time.fixedDeltaTime, 6);
	}

	[Fact]
	public void TouchOnTheHintPopupHidesItAndBringsTheControlsBack () {
		Contract (1);
		// A touch at (700, 100) is not meant to close the hint and must not throw; one at (100,
		// 100) closes it.
		Do ("wait 1", "touch 700 100");
		Assert.DoesNotContain ("Exception", output.ToString ());
		Assert.NotNull (Find ("HintPopup"));
		Assert.Null (Find ("ShootButton"));
		Do ("touch 100 100");
		Assert.Null (Find ("HintPopup"));
		Assert.Null (Find ("HintText"));
		Assert.NotNull (Find ("ShootButton"));
	}

	[Fact]
	public void LevelCompletedFiresThreeShots07SecondsApartWithBloodOnTheFirst () {
		Contract (1);
		Win ();
		// Instantiate names copies with "(Clone)" after the source, so this counts the muzzle
		// flashes that have been spawned.
		Func<int> shots = () => Engine.objects.Count (o => o.name == "Muzzle(Clone)");
		Assert.Equal (0, shots ());
		Assert.Null (Find ("Blood"));
		Do ("wait 0.7");
		Assert.Equal (1, shots ());
		Assert.NotNull (Find ("Blood"));
		Do ("wait 0.7");
		Assert.Equal (2, shots ());
		Do ("wait 0.7");
		Assert.Equal (3, shots ());
		// Two more seconds bring no fourth shot.
		Do ("wait 2");
		Assert.Equal (3, shots ());
	}

	[Fact]
	public void MusicPausesInPlayAndResumesOnLeavingButtonsClickAndPersistentObjectsStaySingle () {
		AudioSource music = Find ("MusicManager").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.False (Find ("SoundManager").GetComponent<AudioSource> ().isPlaying);
		Contract (1);
		Assert.True (Find ("SoundManager").GetComponent<AudioSource> ().isPlaying);
		Assert.False (music.isPlaying);
		Do ("click UIManager mainMenuClicked", "wait 0.1");
		Assert.True (music.isPlaying);
		// These objects survive scene loads, and a reload must not add a second copy of any of
		// them.
		foreach (string name in new[] { "GlobalGameObject", "SoundManager", "AdsInAppManager", "MusicManager" })
			Assert.Single (Engine.objects, o => o.name == name);
	}
}
