// The game's six scenes as the example builds them, in place of Unity's scene files: only the objects,
// components and inspector values that the scripts look up or use. Art is a named blank placeholder.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Runs as scene 0 inside Engine.Load, which calls Awake and OnEnable only after this builder
	/// returns, and only on behaviours not yet awoken whose objects are active in the hierarchy. So
	/// the fields set here after AddComponent are already in place when those calls come.
	/// </summary>
	public static void MainMenu () {
		// The persistent objects. SoundManager and CrossPromotion persist with GlobalGameObject, their parent.
		GameObject global = Make ("GlobalGameObject");
		global.AddComponent<GlobalGameObject> ();
		// PopUpManager.closePopUp finds this object by the name "SoundManager", and playSound
		// plays the AudioSource on the same object, so the two components must stay together.
		GameObject sound = Make ("SoundManager", global);
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundManager> ();
		Make ("CrossPromotion", global).AddComponent<CrossPromotion> ();
		// The name must stay "AdsInAppManager", since PopUpManager.rateNowPressed looks the object
		// up by that name.
		AdsInappManager ads = Make ("AdsInAppManager").AddComponent<AdsInappManager> ();
		ads.BraviTix = true;
		ads.LeadboltAndroidID = "YOUR_LEADBOLT_ID";
		ads.UnityAndroidID = "YOUR_UNITY_ADS_ID";
		GameObject music = Make ("MusicManager");
		// Play runs at build, so isPlaying is true from the start and MusicManager.resumeMusic
		// leaves the track running instead of starting it over.
		music.AddComponent<AudioSource> ().Play ();
		music.AddComponent<MusicManager> ();

		// The three popups start inactive, and PopUpManager's show methods switch them on. Their
		// labels are active children, so they show together with their popup.
		PopUpManager popups = Make ("PopupCanvas").AddComponent<PopUpManager> ();
		popups.popUp = Make ("PopUp", popups.gameObject, false);
		popups.popUpHeadingText = Label ("PopUpHeading", popups.popUp);
		popups.popUpMessageText = Label ("PopUpMessage", popups.popUp);
		popups.quitPopUp = Make ("QuitPopUp", popups.gameObject, false);
		popups.ratingPopUp = Make ("RatingPopUp", popups.gameObject, false);

		MainMenuUIManager menu = Make ("MainMenuCanvas").AddComponent<MainMenuUIManager> ();
		menu.mainMenu = Make ("MainMenu", menu.gameObject);
		menu.selectLevel = Make ("SelectLevel", menu.gameObject, false);
		menu.contractNumber_txt = Label ("ContractNumber", menu.selectLevel);
		menu.contractDesc_txt = Label ("ContractDesc", menu.selectLevel);
		menu.hintDesc_txt = Label ("HintDesc", menu.selectLevel);
		menu.contractImage = Make ("ContractImage", menu.selectLevel).AddComponent<Image> ();
		menu.contractImgSprites = Sprites ();
		menu.selectLevelButton = Make ("SelectLevelButton", menu.selectLevel);
		menu.unavailableButton = Make ("UnavailableButton", menu.selectLevel);
		Make ("RatingManager").AddComponent<RatingManager> ();
	}

	public static void Loading () {
		Make ("Loading").AddComponent<Loading> ();
	}

	public static void Contract () {
		GameObject player = Make ("Player");
		player.AddComponent<AudioSource> ();
		// The controller starts disabled, so the example's aim command answers that the player has
		// no control until something enables it.
		player.AddComponent<FPSInputControllerMobile> ().enabled = false;
		GameObject camera = Make ("Camera", player);
		camera.AddComponent<Raycast> ();
		// 5 rounds with 2 spare clips gives Gun.Shoot 5 + 2 × 5 = 15 shots before it stops firing.
		Gun rifle = Rifle ("Rifle", player, camera.AddComponent<Camera> (), 5, 2);

		// Hit_Body.Hit finds this object by the name "ScriptManager". It has a GameLogic here, so
		// a kill alerts people and checks targets rather than counting practice kills.
		GameObject scripts = Make ("ScriptManager");
		scripts.AddComponent<AudioSource> ();
		scripts.AddComponent<BulletTime> ();
		GameLogic game = scripts.AddComponent<GameLogic> ();
		game.player = player;
		game.levelsContainer = Make ("Levels");
		// Twenty inactive levels, one for each of the twenty sprites that Sprites makes.
		for (int n = 1; n <= 20; n++) Level (n, game.levelsContainer);
		Make ("SpotLight1").tag = "SpotLight";
		Make ("SpotLight2").tag = "SpotLight";

		UIManager ui = scripts.AddComponent<UIManager> ();
		ui.player = player;
		ui.rifle = rifle.gameObject;
		ui.canvas = Make ("Canvas");
		// The order matters: index 1 is ZoomSlider, and its Slider becomes zoomSlider, which the
		// example's slide command sets.
		ui.UIControls = new[] { Make ("ShootButton", ui.canvas, false), Make ("ZoomSlider", ui.canvas, false), Make ("PauseButton", ui.canvas, false) };
		ui.zoomSlider = ui.UIControls [1].AddComponent<Slider> ();
		ui.crosshairZoom = Make ("CrosshairZoom", ui.canvas, false);
		ui.hurryUpImg = Make ("HurryUp", ui.canvas, false);
		ui.pauseCanvas = Make ("PauseCanvas", null, false);
		ui.daySkybox = new Material { name = "DaySkybox" };
		ui.nightSkybox = new Material { name = "NightSkybox" };
		ui.greenCrosshair = new Texture2D { name = "GreenCrosshair" };
		ui.redCrosshair = new Texture2D { name = "RedCrosshair" };
		rifle.CrosshairImg = ui.greenCrosshair;
		ui.contractDetails = Make ("ContractDetails", ui.canvas);
		ui.contractImage = Make ("ContractImage", ui.contractDetails).AddComponent<Image> ();
		ui.contractSprites = Sprites ();
		ui.contractNumber_txt = Label ("ContractNumber", ui.contractDetails);
		ui.contractDesc_txt = Label ("ContractDesc", ui.contractDetails);
		ui.contractHint_txt = Label ("ContractHint", ui.contractDetails);

		// The hint popup covers the controls at the bottom left of a 1280 x 720 screen.
		GameObject hint = Make ("HintPopup", ui.canvas);
		// HitTest uses Rect.Contains, whose right and top edges are excluded: a touch at (100,
		// 100) hits, and one at (640, 100) misses.
		hint.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 640, 240);
		// HintText sits under the canvas beside the popup, not inside it.
		hint.AddComponent<DisablePopup> ().hintText = Make ("HintText", ui.canvas);
	}

	/// <summary>
	/// The player looks down from (0, 10, 0). The target walks 88 units to the escape point at 1 unit a
	/// second, so it escapes after 88 s: within level 1's 120 s, after level 3's 60 s.
	/// </summary>
	static void Level (int n, GameObject levels) {
		// The level is inactive, so its behaviours are not woken at scene load.
		GameObject level = Make ("Level_" + n, levels, false);
		At (Make ("SpawnPoint", level), 0, 10, 0);
		GameObject escape = At (Make ("EscapePoint", level), 45, 0, 60);
		// Engine.Triggers fires when the distance is at most the sum of the radii, here 1.5 + 0.5
		// = 2. The target starts 90 units away at x = -45, so it enters after walking 88 units.
		Body (escape, 1.5f, true);
		escape.AddComponent<EscapePointLogic> ();
		GameObject people = Make ("People", level);
		Person ("Target", people, -45, 60).tag = "Target";
		TargetLogic bystander = Person ("Bystander", people, 0, 40).GetComponent<TargetLogic> ();
		// Each point is 10 units to one side of the bystander at (0, 0, 40). Its trigger meets the
		// bystander at 1 + 0.5 = 1.5 units.
		bystander.targetPoints = new[] { At (Make ("PointA", level), -10, 0, 40).transform, At (Make ("PointB", level), 10, 0, 40).transform };
		foreach (Transform point in bystander.targetPoints) {
			point.gameObject.tag = "TargetPoint";
			Body (point.gameObject, 1, true);
		}
	}

	static GameObject Person (string name, GameObject people, float x, float z) {
		GameObject person = At (Make (name, people), x, 0, z);
		person.AddComponent<Animation> ();
		Body (person, 0.5f, false);
		// The collider and Hit_Body share an object. Gun.Shoot reads Hit_Body from the collider it
		// hits, and RootObject being the person means the person is destroyed.
		person.AddComponent<Hit_Body> ().RootObject = person;
		TargetLogic logic = person.AddComponent<TargetLogic> ();
		logic.shouldWalk = true;
		logic.walkSpeed = 1;
		logic.runSpeed = 3;
		return person;
	}

	public static void LevelCompleted () {
		Make ("LevelCompleted").AddComponent<LevelCompleted> ();
		GameObject gun = Make ("GunModel");
		gun.AddComponent<Animation> ();
		gun.AddComponent<AudioSource> ();
		AnimationLogic shots = gun.AddComponent<AnimationLogic> ();
		// A prefab: kept under an inactive object, out of the scene, while its copies show.
		shots.muzzle = Make ("Muzzle", Make ("Prefabs", null, false));
		shots.shellOut = Make ("ShellOut", gun).transform;
		shots.fireSound = new AudioClip { name = "Fire" };
		shots.blood = Make ("Blood", null, false);
	}

	public static void LevelFailed () {
		LevelFailed failed = Make ("LevelFailed").AddComponent<LevelFailed> ();
		failed.failedText = Label ("FailedText", failed.gameObject);
	}

	public static void Practice () {
		GameObject player = Make ("Player");
		// Left enabled, unlike in the contract scene, so aim works at once.
		player.AddComponent<FPSInputControllerMobile> ();
		GameObject fpsCamera = Make ("FPSCamera", player);
		// 3 rounds and 1 spare clip give 3 + 3 = 6 shots.
		Gun sniper = Rifle ("Sniper", player, fpsCamera.AddComponent<Camera> (), 3, 1);
		GameObject gunView = Make ("GunView");
		gunView.AddComponent<Camera> ().enabled = false;
		for (int n = 1; n <= 5; n++) {
			// The enemies stand at x = -20, -10, 0, 10 and 20, all at z = 40.
			GameObject enemy = At (Make ("Enemy" + n), 10 * n - 30, 0, 40);
			Body (enemy, 0.5f, false);
			enemy.AddComponent<Hit_Body> ().RootObject = enemy;
		}

		GameObject scripts = Make ("ScriptManager");
		PracticeModeLogic practice = scripts.AddComponent<PracticeModeLogic> ();
		practice.player = player;
		practice.sniper = sniper.gameObject;
		practice.FPSCamera = fpsCamera;
		practice.gunView = gunView;
		practice.killCounter = Label ("KillCounter", null);
		practice.popUp = Make ("PopUp", null, false);
		PracticeUIManager ui = scripts.AddComponent<PracticeUIManager> ();
		ui.player = player;
		ui.pauseCanvas = Make ("PauseCanvas", null, false);
	}

	/// <summary>
	/// The player's rifle, held in front of its camera, with six zoomed fields of view.
	/// </summary>
	static Gun Rifle (string name, GameObject player, Camera camera, int rounds, int clips) {
		Gun gun = Make (name, player).AddComponent<Gun> ();
		// The player's GunHanddle is what the example's "click GunHanddle Shoot" reaches, and it
		// passes the call on to this gun.
		player.AddComponent<GunHanddle> ().CurrentGun = gun;
		gun.NormalCamera = camera;
		// Gun.Update indexes this list with IndexZoom while zooming: index 0 gives 40 degrees, and
		// index 5 gives 5.
		gun.ZoomFOVLists = new float[] { 40, 30, 20, 15, 10, 5 };
		// The gun starts with a full clip in.
		gun.AmmoIn = gun.ClipSize = rounds;
		gun.Clip = clips;
		return gun;
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		// The parent is set before SetActive, so an inactive parent makes the child inactive in
		// the hierarchy.
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	static GameObject At (GameObject go, float x, float y, float z) {
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static void Body (GameObject go, float radius, bool trigger) {
		// The collider is a sphere of that radius. Engine.Triggers pairs it with another only when
		// at least one of the two is a trigger.
		Collider body = go.AddComponent<Collider> ();
		body.radius = radius;
		body.isTrigger = trigger;
	}

	static Text Label (string name, GameObject parent) {
		return Make (name, parent).AddComponent<Text> ();
	}

	static Sprite[] Sprites () {
		// Index 0 is Contract1, so level n's sprite is at index n - 1.
		return Enumerable.Range (1, 20).Select (n => new Sprite { name = "Contract" + n }).ToArray ();
	}
}
