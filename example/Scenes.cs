// The build list and a builder for each scene: only the objects, names, tags, children, components
// and inspector values that the game's scripts look up or read. No art: blank textures, clips and
// materials. Buttons are named after what they do ("Btn_" + action or method).
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Built once when the class is first used. The order is the build index: 0 splash, 1 level
	/// selection, 2 loading, 3 to 32 for Level01 to Level30, and 33 to 36 for the last four, 37
	/// scenes in all.
	/// </summary>
	public static readonly string[] List = BuildList();

	static string[] BuildList()
	{
		List<string> list = new List<string> { "01_Splash", "02_Level_Selection", "03_LoadingScene" };
		for (int level = 1; level <= 30; level++)
			list.Add(LevelName(level));
		list.AddRange(new[] { "35_ControlsandStatic", "36_Settings", "37_Garage", "38_GameIntro" });
		return list.ToArray();
	}

	static string LevelName(int level)
	{
		// Always two digits, so level 5 gives "Level05" and level 30 gives "Level30"; Build reads
		// that number back.
		return "Level" + level.ToString("00");
	}

	public static void Build(string scene)
	{
		switch (scene) {
		case "01_Splash": Splash(); break;
		case "02_Level_Selection": LevelSelection(); break;
		case "03_LoadingScene": Loading(); break;
		case "35_ControlsandStatic": ControlsAndStatic(); break;
		case "36_Settings": Settings(); break;
		case "37_Garage": Garage(); break;
		case "38_GameIntro": Intro(); break;
		// Any other name is taken as a level. Substring(5) drops "Level", so "Level07" builds
		// level 7; a name without a number there makes int.Parse throw.
		default: Level(int.Parse(scene.Substring(5))); break;
		}
	}

	static void Splash()
	{
		// First, so that DeviceManager.Start sets the tablet flag before GlobalFunctions.Start reads it.
		GameObject device = Obj(null, "DeviceInfoGO");
		// DeviceManager gets a GUIText on its own object as its sysInfo.
		device.AddComponent<DeviceManager>().sysInfo = device.AddComponent<GUIText>();

		GameObject global = Obj(null, "GlobalVar_Object");
		GlobalFunctions g = global.AddComponent<GlobalFunctions>();
		g.idealTimes = new int[30];
		// Level i + 1 gets 30 + i, so level 1 gets 30 and level 30 gets 59.
		for (int i = 0; i < 30; i++)
			g.idealTimes[i] = 30 + i;
		g.xpLevel = new[] { 500, 1200, 2000, 3000, 4200, 5600, 7200, 9000, 11000, 13500 };
		// tiltSensitivity is not set here, so the value GlobalFunctions starts with is used. This
		// line must follow AddComponent.
		g.tiltLowPassFilterFactor = EngineHost.FrameTime / g.tiltSensitivity;
		g.ui_bg_music = new AudioClip("ui_bg_music");
		g.ingame_bg_music = new AudioClip("ingame_bg_music");
		global.AddComponent<AudioSource>();
		global.AddComponent<PurchaseScript>();

		GameObject pns = Obj(null, "PNS");
		PNS push = pns.AddComponent<PNS>();
		// The badge starts hidden; its UILabel is stored as badgeID.
		push.badgeObject = Hidden(Obj(pns, "Badge"));
		push.badgeID = push.badgeObject.AddComponent<UILabel>();

		Flurry(Obj(null, "SplashEvents"), flurry_events.onGameStart);
	}

	static void Intro()
	{
		// Tapping the play button sends LoadTheLevel to the NextLevelLoad on the same object,
		// through ButtonMessage.
		GameObject play = Obj(null, "Btn_Play");
		play.AddComponent<NextLevelLoad>();
		Wire(play, play, "LoadTheLevel");
		Obj(null, "UIHomeAndBackOnStart").AddComponent<UIHomeAndBackOnStart>().btn_Action = ui_events_onbackbuttonpressedonstart.onStartup;
		// Buttons puts Btn_QuitYes and Btn_QuitNo under the confirmation screen.
		Buttons(Obj(null, "QuitConfirmationScreen"), ui_events.QuitYes, ui_events.QuitNo);
		// Placed at the root and named Btn_MoreGames by Button's default.
		Button(null, ui_events.MoreGames);
		// The splash lasts one frame, so the backdrop with two levels of detail is here.
		GameObject lod = Obj(null, "LOD");
		Obj(lod, "HighDetail");
		Obj(lod, "LowDetail");
		lod.AddComponent<LODScript>();
	}

	static void ControlsAndStatic()
	{
		// Every button in this scene sends its method to the Control_Static_Script on this one
		// object.
		GameObject screens = Obj(null, "Control_Static");
		screens.AddComponent<Control_Static_Script>();
		Wired(Obj(null, "GetYouStartedScreen"), "Btn_LoadControlScreen", screens, "LoadControlScreen");
		// ControlScreen returns the screen, so the button to the next screen is added under it
		// like the others.
		Wired(ControlScreen(null), "Btn_LoadYourChoiceScreen", screens, "LoadYourChoiceScreen");
		Wired(Obj(null, "GreatChoiceScreen"), "Btn_StaticTutorial", screens, "StaticTutorial");
		// This screen closes with Btn_CloseTut, which carries ui_events.LevelSelect.
		TutorialScreen(null);
		Flurry(Obj(null, "ControlsEvents"), flurry_events.onControlandSettingsLoad);
	}

	static void LevelSelection()
	{
		// Three pages of ten. Button n goes on page (n - 1) / 10, so 10 lands on Page1 (index 0)
		// and 11 on Page2 (index 1).
		GameObject grid = Grid(null, 3);
		for (int n = 1; n <= 30; n++) {
			// The buttons are named Btn_Level01 to Btn_Level30, so "click Btn_Level05" taps level
			// 5.
			GameObject button = Obj(grid.transform.GetChild((n - 1) / 10).gameObject, "Btn_" + LevelName(n));
			Label(button, "Number", n.ToString());
			Obj(button, "Lock");
			GameObject stars = Obj(button, "Stars");
			for (int s = 0; s < 6; s++)
				Hidden(Obj(stars, (s < 3 ? "StarFull" : "StarEmpty") + (s % 3 + 1)));
			button.AddComponent<UISprite>();
			// SendLevelInfo makes each one a button in show's listing. It is given the loading
			// scene's name.
			button.AddComponent<SendLevelInfo>().loadScene = "03_LoadingScene";
		}
		// The pager reads the grid's UICenterOnChild, which Grid added.
		PagerFor(null, grid);
		Obj(null, "PanelSlideFix").AddComponent<PanelSlideFix>();
		Obj(null, "UIHomeAndBack").AddComponent<UIHomeAndBack>().btn_Action = ui_events_onbackbuttonpressed.onLevelSelect;
		// Btn_Settings, Btn_Garage and Btn_DebugLevels go at the root.
		Buttons(null, ui_events.Settings, ui_events.Garage, ui_events.DebugLevels);
		Flurry(Obj(null, "LevelSelectEvents"), flurry_events.onLevelSelectLoad);
	}

	static void Loading()
	{
		// Label returns the UILabel, so MissionObjectives goes on that label's object.
		MissionObjectives mission = Label(null, "MissionObjectives").gameObject.AddComponent<MissionObjectives>();
		mission.levelImage = Obj(null, "LevelImage");
		mission.levelImage.AddComponent<UITexture>();
		mission.levelClips = Blanks(30);

		GameObject panel = Obj(null, "GameTipsPanel");
		Obj(panel, "Sprite_GameTips");
		Label(panel, "Label_GameTips", "GAME TIP");
		Obj(panel, "Texture_bg");
		// GameTips sits on its own label's object, and its image is a child of that object.
		GameTips tips = Label(panel, "GameTips").gameObject.AddComponent<GameTips>();
		tips.levelImage = Obj(tips.gameObject, "TipImage");
		tips.levelImage.AddComponent<UITexture>();
		tips.levelClips = Blanks(10);

		Obj(null, "UIAuto_Load").AddComponent<UIAuto_Load>().delayBeforeLoading = 3;
		GameObject start = Obj(null, "Btn_StartMission");
		start.AddComponent<StartLevel>();
		// Tapping the button sends StartMission to the StartLevel on the same object.
		Wire(start, start, "StartMission");
	}

	// The rover at the origin facing +z, the spots ahead of it at z = 15, 30, 45, the hazards and
	// scenery off to the sides at x = -80..40, and the screens of the level.
	static void Level(int level)
	{
		GameObject rover = Obj(null, "ROVER");
		// Besides the tag, the rover's transform is given to the camera's FollowTransform and to
		// Look_at below.
		rover.tag = "Player";
		rover.AddComponent<Rigidbody>();
		// A solid 2 by 1 by 3 box, with half extents of 1, 0.5 and 1.5.
		Box(rover, new Vector3(2, 1, 3), false);
		rover.AddComponent<AudioSource>();
		Renderer(Obj(rover, "Body"));
		GameObject wheels = Obj(rover, "Wheel_Colliders");
		foreach (string wheel in new[] { "LF", "RF", "LM", "RM", "LR", "RR" })
			Obj(wheels, "Wheel_" + wheel + "_Collider").AddComponent<WheelCollider>();
		// Positions are local to the rover, so Rover_bottom sits 0.5 below its center, on the
		// box's bottom face.
		Obj(rover, "Rover_bottom", 0, -0.5f, 0);
		GameObject bounds = Obj(rover, "Bounds");
		// The corners at x ±0.9 and z ±1.2 lie just inside the box's half extents of 1 and 1.5.
		Obj(bounds, "Corner_LF", -0.9f, 0, 1.2f);
		Obj(bounds, "Corner_RF", 0.9f, 0, 1.2f);
		Obj(bounds, "Corner_LR", -0.9f, 0, -1.2f);
		Obj(bounds, "Corner_RR", 0.9f, 0, -1.2f);
		foreach (string side in new[] { "L", "R" }) {
			// Left dust at x -1, right at x 1, both 0.5 down and 1.5 back: the box's rear bottom
			// corners.
			GameObject dust = Obj(rover, "TireDust_" + side, side == "L" ? -1 : 1, -0.5f, -1.5f);
			dust.tag = "tiredust";
			dust.AddComponent<ParticleEmitter>();
		}
		roverScript drive = rover.AddComponent<roverScript>();
		drive.GearRatio = new[] { 1f, 2f };
		// The last level is built for the keyboard's axes, as in the editor.
		drive.isKeyboardCtrl = level == 30;
		roverHealth health = rover.AddComponent<roverHealth>();
		// 1 << 8 is 256, the mask bit of layer 8, which is the layer RollABall is put on below.
		health.collisionLayer = 1 << 8;
		health.batteryDrainInterval = 10;
		health.HUD_BatteryBarStep = 11;
		health.HUD_HealthBarStep = 11;
		// Blank materials; no art is loaded.
		health.damageStatesMaterial1 = new Material();
		health.damageStatesMaterial2 = new Material();
		health.damageParticles1 = Obj(rover, "DamageParticles1");
		health.damageParticles2 = Obj(rover, "DamageParticles2");
		health.rockHitAudioSource = Obj(rover, "RockHitAudio").AddComponent<AudioSource>();
		health.rockHitClip = Clip();
		UIManager controls = rover.AddComponent<UIManager>();
		// Boxes run from min to max. The forward pedal spans x 1080 to 1280 and the reverse pedal
		// x 880 to 1060, both y 0 to 240, leaving a gap of 20 between them. Steering spans x 0 to
		// 480, y 0 to 360.
		controls.forwardPedal = Area(1080, 0, 1280, 240);
		controls.reversePedal = Area(880, 0, 1060, 240);
		controls.steeringArea = Area(0, 0, 480, 360);

		GameObject parkings = Obj(null, "Parkings");
		ParkingScript parking = parkings.AddComponent<ParkingScript>();
		parking.fadeToTexture = new Texture2D(1, 1);
		// Level 3 has three parking spots; every other level has one.
		parking.parkingSpots = new GameObject[level == 3 ? 3 : 1];
		for (int i = 0; i < parking.parkingSpots.Length; i++) {
			// Spot i + 1 sits at z = 15 × (i + 1), giving 15, 30 and 45, straight ahead of the
			// rover.
			GameObject spot = Obj(parkings, "ParkingSpot" + (i + 1), 0, 0, 15 * (i + 1));
			Obj(spot, "parking_beam");
			Obj(spot, "ParkingMarker");
			// A unit trigger box, so the rover enters the spot instead of colliding with it.
			Box(spot, Vector3.one, true);
			Renderer(spot);
			ParkingTrigger trigger = spot.AddComponent<ParkingTrigger>();
			// The type cycles with the level: (level - 1) % 4 gives 0 for level 1, 3 for level 4
			// and 0 again for level 5.
			trigger.type = (parkingTypes)((level - 1) % 4);
			trigger.parkingCenter = spot.transform;
			trigger.boundingPoints = new Transform[4];
			trigger.parkedTexture = new Texture2D(1, 1);
			trigger.angleVariance = 10;
			parking.parkingSpots[i] = spot;
		}

		GameObject hud = Obj(null, "HUD");
		GameObject hudCamera = Obj(hud, "HUDCamera");
		hudCamera.AddComponent<Camera>();
		hudCamera.AddComponent<AudioListener>();
		// The health and battery bars are sliders with no change target.
		Slider(hud, "HUD_HealthBar");
		Slider(hud, "HUD_BatteryBar");
		Obj(hud, "ParkingIndicator");
		Button(hud, ui_events.Pause);
		Obj(hud, "Dummy_Pedal").AddComponent<Dummy_Pedal>();

		// The start screen is active when the level loads; its Btn_StartMission carries
		// ui_events.StartMission.
		GameObject start = Obj(null, "MissionStartScreen");
		Flurry(start, flurry_events.onstartLevel);
		Button(start, ui_events.StartMission);

		GameObject pause = Obj(null, "PauseMenu");
		UIMenu menu = pause.AddComponent<UIMenu>();
		// Buttons returns the screen, so the screen and its six buttons are built, hidden and
		// stored in one expression. Every screen of the pause menu starts hidden.
		menu.pauseScreen = Hidden(Buttons(Obj(pause, "PauseScreen"), ui_events.Resume, ui_events.ControlsFromPauseMenu, ui_events.VolumeFromPauseMenu,
			ui_events.SettingsfromPauseScreen, ui_events.ExitLevel, ui_events.RestartConfirm));
		menu.controlScreen = Hidden(ControlScreen(pause));
		menu.volumeScreen = Hidden(VolumeScreen(pause, "VolumeScreen"));
		menu.exitScreen = Hidden(Buttons(Obj(pause, "ExitScreen"), ui_events.Home));
		menu.restartScreen = Hidden(Buttons(Obj(pause, "RestartScreen"), ui_events.Replay));
		Obj(null, "HomeAndBackOnRover").AddComponent<HomeAndBackOnRover>();

		// Hidden until needed. It is filled first and stored in health.LevelSuccessScreen after
		// its contents exist.
		GameObject success = Hidden(Obj(null, "LevelSuccessScreen"));
		Flurry(success, flurry_events.onwinLevel);
		success.AddComponent<UIHomeAndBack>().btn_Action = ui_events_onbackbuttonpressed.onLevelEnd;
		GameObject stars = Obj(success, "StarRating");
		for (int i = 1; i <= 3; i++)
			Hidden(Obj(stars, "RatingStar" + i));
		stars.AddComponent<StarRating>();
		GameObject figures = Obj(success, "Debug_Level_End");
		// Four empty labels under Debug_Level_End, one per figure.
		foreach (string figure in new[] { "LevelTime", "LevelScore", "LevelXP", "PrevXP" })
			Label(figures, figure);
		figures.AddComponent<Debug_Level_End>();
		GameObject xp = Slider(success, "XP_points");
		Label(xp, "XPLevel");
		Label(xp, "XPProgress");
		xp.AddComponent<XP_points>();
		// Button returns the button itself, so the event component goes on the button rather than
		// on the screen.
		Flurry(Button(success, ui_events.PlayNextLevel), flurry_events.onNextButtonLoad);
		Button(success, ui_events.Replay);
		GameObject rate = Button(success, ui_events.RateUs);
		Label(rate, "Label_RateUs", "FREE UPGRADE");
		Flurry(rate, flurry_events.onFreeUpgradeButtonLoad);
		Buttons(success, ui_events.GarageFromEndScreen, ui_events.SettingsfromEndScreen, ui_events.AchievementsFromEndScreen, ui_events.Home);
		health.LevelSuccessScreen = success;

		// Built with Btn_Replay and Btn_Home, hidden and stored in one expression; its label is
		// added on the next line.
		health.LevelFailedScreen = Hidden(Buttons(Obj(null, "LevelFailedScreen"), ui_events.Replay, ui_events.Home));
		Label(health.LevelFailedScreen, "Label_Mission_Failed");
		Flurry(health.LevelFailedScreen, flurry_events.onloseLevel);
		health.LevelUpScreen = Hidden(Buttons(Obj(null, "levelUp"), ui_events.LevelUpLater, ui_events.GarageFromLevelUp));
		health.ParkingAchievedScreen = Hidden(Obj(null, "ParkingAchievedScreen"));
		health.FreeUpgradeScreen = Hidden(Buttons(Obj(null, "FreeUpgradeScreen"), ui_events.FreeUpgrade, ui_events.RateUsNotNow));
		health.FreeUpgradeCompleteScreen = Hidden(Obj(null, "FreeUpgradeCompleteScreen"));
		// The explicit name keeps it apart from FreeUpgradeScreen's Btn_RateUsNotNow, which
		// carries the same action, so each can be found by name.
		Button(health.FreeUpgradeCompleteScreen, ui_events.RateUsNotNow, "Btn_FreeUpgradeDone");

		// Hazards: the rover ignores layer 8 (roverHealth.collisionLayer), where the ball rolls.
		Box(Tagged(Obj(null, "Rock", 40, 0, 0), "rocks"), new Vector3(2, 2, 2), false);
		// The radiation zone, crater and dust storm are triggers, unlike the solid rock; each
		// carries the tag it is given.
		Box(Tagged(Obj(null, "RadiationZone", -40, 0, 0), "radiation"), new Vector3(10, 4, 10), true);
		Box(Tagged(Obj(null, "Crater", 40, 0, 30), "craterCollision"), new Vector3(6, 4, 6), true);
		GameObject storm = Tagged(Obj(null, "DustStorm", -40, 0, 30), "particles");
		Box(storm, new Vector3(6, 4, 6), true);
		storm.AddComponent<ParticleSystem>().startLifetime = 2;
		storm.AddComponent<AudioSource>();
		storm.AddComponent<ParticleSound>().particleClip = Clip();
		GameObject paths = Obj(null, "TwisterPaths");
		// Two three-node paths, mirror images about x = -70, each with its object's name as
		// pathName.
		Path(paths, "TwisterPath1", new Vector3(-60, 0, -20), new Vector3(-80, 0, 0), new Vector3(-60, 0, 20));
		Path(paths, "TwisterPath2", new Vector3(-80, 0, 20), new Vector3(-60, 0, 0), new Vector3(-80, 0, -20));
		TwisterScript twister = Obj(null, "Twister", -70, -500, 0).AddComponent<TwisterScript>();
		// The twister is given the parent that holds both paths.
		twister.twisterPaths = paths.transform;
		twister.twisterStartTime = 2;
		twister.twisterSpawnInterval = 3;

		// Scenery and camera.
		Renderer(Obj(null, "Clouds", 0, 50, 0)).gameObject.AddComponent<Animate_Mat>();
		GameObject camera = Obj(null, "MainCamera");
		// "MainCamera" is the tag Unity's Camera.main looks for.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		camera.AddComponent<AudioListeners>();
		camera.AddComponent<FollowTransform>().targetTransform = rover.transform;
		// The clip plane is its own object, one unit below the origin.
		camera.AddComponent<ObliqueNear>().plane = Obj(null, "ClipPlane", 0, -1, 0).transform;
		Obj(null, "Look_at", 0, 10, -20).AddComponent<Look_at>().target = rover.transform;
		GameObject ball = Obj(null, "RollABall", -40, 0, -30);
		// Layer 8 matches the bit in health.collisionLayer.
		ball.layer = 8;
		ball.AddComponent<Rigidbody>();
		Box(ball, Vector3.one, false);
		ball.AddComponent<RollABall>().speed = 100;

		// Debug tools.
		GameObject debug = Obj(null, "LevelSucess_Debug");
		for (int i = 1; i <= 3; i++)
			Obj(debug, "Star" + i).AddComponent<LevelSucess_Debug>();
		Obj(null, "Debug_Stats").AddComponent<Debug_Stats>();
		Obj(null, "FPS").AddComponent<GUIText>();
		Obj(null, "StartMenu").AddComponent<StartMenuScript>();

		// Only level 1 gets the in-game tutorial.
		if (level == 1)
			Tutorial();
	}

	// Ten steps of four instructions each; step 3 has the label the script writes, and steps 2, 5
	// and 7 send the messages that their animations send in Unity.
	static void Tutorial()
	{
		GameObject tutorial = Obj(null, "IngameTutorial");
		for (int i = 0; i < 10; i++) {
			// Steps Tutorial0Screen to Tutorial9Screen all start hidden, each with Instruction0 to
			// Instruction3 under it.
			GameObject step = Hidden(Obj(tutorial, "Tutorial" + i + "Screen"));
			for (int k = 0; k < 4; k++)
				Obj(step, "Instruction" + k);
			if (i == 3)
				step.AddComponent<UILabel>();
			// Step 2 sends AllSystemsChecked, step 5 SoFarSoGood and step 7 Excellent; the other
			// steps get no StepAnimationEvent.
			string message = i == 2 ? "AllSystemsChecked" : i == 5 ? "SoFarSoGood" : i == 7 ? "Excellent" : null;
			if (message != null)
				step.AddComponent<StepAnimationEvent>().message = message;
		}
		IngameTutorialScript script = tutorial.AddComponent<IngameTutorialScript>();
		script.displayTime = 1;
		script.NextSlideWait = 0.5f;
	}

	// The root holds everything, so that closing the screen over a level (Destroy "Settings") removes it.
	static void Settings()
	{
		GameObject root = Obj(null, "Settings");
		// Eight buttons go under SettingsMenu.
		Buttons(Obj(root, "SettingsMenu"), ui_events.Controls, ui_events.Volume, ui_events.Share, ui_events.StaticTutorial,
			ui_events.AchievementsFromSettings, ui_events.ResetLevels, ui_events.BackfromSettings, ui_events.GarageFromSettings);
		// The control, volume, tutorial and share screens all sit under this one container.
		GameObject container = Obj(root, "SettingsContainer");
		ControlScreen(container);
		// Named VolumeScreen2, unlike the pause menu's VolumeScreen.
		VolumeScreen(container, "VolumeScreen2");
		TutorialScreen(container);
		Buttons(Obj(container, "ShareScreen"), ui_events.ShareViaFB, ui_events.ShareViaTwitter, ui_events.ShareViaEmail);
		root.AddComponent<UIMenu_Settings>();
		root.AddComponent<UIHomeAndBack>().btn_Action = ui_events_onbackbuttonpressed.onSettings;
		Flurry(root, flurry_events.onControlandSettingsLoad);
	}

	static void Garage()
	{
		GameObject root = Obj(null, "Rover_Lab");
		UIMenu_RoverLab lab = root.AddComponent<UIMenu_RoverLab>();
		// lab.pauseScreen holds RoverLabScreen and its six buttons. It is not hidden, so the lab
		// opens on it.
		lab.pauseScreen = Buttons(Obj(root, "RoverLabScreen"), ui_events.UpgradeHealth, ui_events.UpgradeBattery, ui_events.BuyUpgrade,
			ui_events.BuyRevive, ui_events.BackfromGarage, ui_events.SettingsfromGarage);
		// The counts live on the lab screen. Label returns a UILabel, so its gameObject is what
		// the two point fields store.
		UI_Upgrade_Revive counts = lab.pauseScreen.AddComponent<UI_Upgrade_Revive>();
		counts.healthBar = Slider(lab.pauseScreen, "HealthBar");
		counts.energyBar = Slider(lab.pauseScreen, "EnergyBar");
		counts.upgradePoints = Label(lab.pauseScreen, "UpgradePoints").gameObject;
		counts.revivePoints = Label(lab.pauseScreen, "RevivePoints").gameObject;
		// Both purchase screens start hidden.
		lab.buyUpgradeScreen = Hidden(Buttons(Obj(root, "BuyUpgradeScreen"), ui_events.Purchase2UpgradePoints, ui_events.Purchase5UpgradePoints,
			ui_events.Purchase10UpgradePoints, ui_events.BuyUpgradeClose));
		lab.buyReviveScreen = Hidden(Buttons(Obj(root, "BuyReviveScreen"), ui_events.Purchase1Revive, ui_events.Purchase2Revives,
			ui_events.Purchase5Revives, ui_events.Purchase10Revives, ui_events.BuyReviveClose));
		root.AddComponent<UIHomeAndBack>().btn_Action = ui_events_onbackbuttonpressed.onGarage;
		Flurry(root, flurry_events.openGarage);
	}

	// Shared screens.

	static GameObject ControlScreen(GameObject parent)
	{
		// The same builder serves the controls scene, the pause menu and the settings container,
		// each time under a different parent.
		GameObject screen = Obj(parent, "ControlScreen");
		ControlScreenScript controls = screen.AddComponent<ControlScreenScript>();
		// The three toggles share group 1 under one parent, so through ChangeMessage checking one
		// unchecks the other two. Each notifies the screen with its own method.
		controls.tiltCheckBox = Toggle(screen, "Toggle_Tilt", "SetTiltControl");
		controls.RH_CheckBox = Toggle(screen, "Toggle_RH", "SetRHSteerControl");
		controls.LH_CheckBox = Toggle(screen, "Toggle_LH", "SetLHSteerControl");
		// The tilt slider sends TiltSense to the screen, outside any group.
		controls.tiltSlider = Slider(screen, "Slider_TiltSense", screen, "TiltSense");
		return screen;
	}

	// VolumeControl finds its icons and sliders by name.
	static GameObject VolumeScreen(GameObject parent, string name)
	{
		GameObject screen = Obj(parent, name);
		screen.AddComponent<VolumeControl>();
		// Wired returns the icon's own object, which then gets a UISprite.
		Wired(screen, "MuteMusicIcon", screen, "ToggleMusicMute").AddComponent<UISprite>();
		Wired(screen, "MuteSFXIcon", screen, "ToggleSFXMute").AddComponent<UISprite>();
		Slider(screen, "VolumeSlider", screen, "MusicVolume");
		Slider(screen, "SFXSlider", screen, "SFXVolume");
		return screen;
	}

	static GameObject TutorialScreen(GameObject parent)
	{
		GameObject screen = Obj(parent, "StaticTutorialScreen");
		// The grid and the pager both go under the screen. Btn_CloseTut sits under the pager and
		// carries ui_events.LevelSelect.
		Button(PagerFor(screen, Grid(screen, 3)), ui_events.LevelSelect, "Btn_CloseTut");
		return screen;
	}

	static GameObject Grid(GameObject parent, int pages)
	{
		// Always named LevelGrid. Its direct children Page1 to PageN are the pages that
		// ScrollBarFollow counts.
		GameObject grid = Obj(parent, "LevelGrid");
		grid.AddComponent<UICenterOnChild>();
		for (int i = 1; i <= pages; i++)
			Obj(grid, "Page" + i);
		return grid;
	}

	static GameObject PagerFor(GameObject parent, GameObject grid)
	{
		GameObject pager = Obj(parent, "Pager");
		// ScrollBarFollow reads the grid's UICenterOnChild, so the grid must have come from Grid.
		Slider(pager, "pageSlider").AddComponent<ScrollBarFollow>().grid = grid.GetComponent<UICenterOnChild>();
		Wired(pager, "LArrowSprite", pager, "ScrollLeftTap");
		Wired(pager, "RArrowSprite", pager, "ScrollRightTap");
		// Pager goes on the same object that the arrows send ScrollLeftTap and ScrollRightTap to.
		pager.AddComponent<Pager>();
		return pager;
	}

	// Shapes.

	static GameObject Obj(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// With no parent, the object sits at the scene root.
		if (parent != null)
			go.transform.parent = parent.transform;
		// Set after parenting, so x, y and z are relative to the parent. A rover corner at (-0.9,
		// 0, 1.2) moves with the rover.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Hidden(GameObject go)
	{
		// Returns the same object, so any builder call can be hidden in place.
		go.SetActive(false);
		return go;
	}

	static GameObject Tagged(GameObject go, string tag)
	{
		go.tag = tag;
		return go;
	}

	static GameObject Button(GameObject parent, ui_events action, string name = null)
	{
		// By default the name is "Btn_" plus the action's enum name, so ui_events.Pause gives
		// "Btn_Pause". A given name overrides it.
		GameObject go = Obj(parent, name ?? "Btn_" + action);
		go.AddComponent<UIBtn_Control>().btn_Action = action;
		return go;
	}

	static GameObject Buttons(GameObject parent, params ui_events[] actions)
	{
		foreach (ui_events action in actions)
			Button(parent, action);
		// Returns the parent, not a button, so a screen can be filled and then hidden or stored in
		// one expression.
		return parent;
	}

	static GameObject Wire(GameObject go, GameObject target, string method)
	{
		// A tap on go sends method to target.
		ButtonMessage message = go.AddComponent<ButtonMessage>();
		message.target = target;
		message.functionName = method;
		return go;
	}

	static GameObject Wired(GameObject parent, string name, GameObject target, string method)
	{
		return Wire(Obj(parent, name), target, method);
	}

	static UILabel Label(GameObject parent, string name, string text = "")
	{
		UILabel label = Obj(parent, name).AddComponent<UILabel>();
		// The text defaults to empty, and show leaves empty labels off its labels line.
		label.text = text;
		return label;
	}

	static GameObject Slider(GameObject parent, string name, GameObject target = null, string method = null)
	{
		GameObject go = Obj(parent, name);
		go.AddComponent<UISlider>();
		// Without a target the slider notifies nothing. With one it gets group 0, so it is never
		// part of a radio group.
		if (target != null)
			Notify(go, target, method, 0);
		return go;
	}

	// A toggle of the parent's radio group that notifies the parent.
	static GameObject Toggle(GameObject parent, string name, string method)
	{
		GameObject go = Obj(parent, name);
		go.AddComponent<UIToggle>();
		// Group 1 ties this toggle to its siblings in the same group.
		Notify(go, parent, method, 1);
		return go;
	}

	static void Notify(GameObject go, GameObject target, string method, int group)
	{
		ChangeMessage change = go.AddComponent<ChangeMessage>();
		change.target = target;
		change.functionName = method;
		// Group 0 means no radio group; any other value links siblings that share it.
		change.group = group;
	}

	static void Flurry(GameObject go, flurry_events action)
	{
		// The event component goes on go itself.
		go.AddComponent<Flurry_Events>().Flurry_Action = action;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		// A trigger reports overlaps instead of blocking bodies.
		box.isTrigger = trigger;
		return box;
	}

	static Renderer Renderer(GameObject go)
	{
		return go.AddComponent<MeshRenderer>();
	}

	static void Path(GameObject parent, string name, params Vector3[] nodes)
	{
		iTweenPath path = Obj(parent, name).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = new List<Vector3>(nodes);
	}

	static Boundary Area(float minX, float minY, float maxX, float maxY)
	{
		return new Boundary { min = new Vector2(minX, minY), max = new Vector2(maxX, maxY) };
	}

	static AudioClip Clip()
	{
		return new AudioClip();
	}

	static Texture[] Blanks(int count)
	{
		Texture[] textures = new Texture[count];
		for (int i = 0; i < count; i++)
			textures[i] = new Texture2D(1, 1);
		return textures;
	}
}
