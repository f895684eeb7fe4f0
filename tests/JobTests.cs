/*
 * Drives the whole game end to end through GameTest: each test gets its own save folder and a
 * fresh launch from the splash, settled on the intro, before its body runs. Input is scripted as
 * command strings passed to Player.Run, such as clicks, keys, waits, touches, tilts, moves,
 * network and focus changes and pushes. Results are read back from the loaded scene, from whether
 * named objects are active, from UI labels and sliders, from fields of the global GlobalFunctions
 * and from the lines in EngineHost.Records. Tests run one at a time, as the assembly disables
 * parallel runs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
	[Fact]
	public void LaunchCreatesSaveDataOnceAndKeepsOneGlobal()
	{
		// Kept so the test can show later that a duplicate global leaves this instance in place
		// and that a relaunch replaces it.
		GlobalFunctions first = G;
		Assert.Equal("38_GameIntro", Scene);
		// A new save opens only level 1 of its 30 entries and writes both files into Dir, the
		// folder GameTest points PERSISTENT_DATA_PATH at.
		Assert.Equal(new[] { 1 }, G.levelData.Where(l => !l.isLocked).Select(l => l.level));
		Assert.Equal(30, G.levelData.Count);
		Assert.True(File.Exists(Path.Combine(Dir, "playerData.dat")) && File.Exists(Path.Combine(Dir, "levelData.dat")));
		Assert.True(G.audio.isPlaying && G.audio.clip == G.ui_bg_music);
		// The phone banner is created before the last HideBanner, so the intro ends with it
		// hidden, as the next line checks.
		Assert.InRange(EngineHost.Records.IndexOf("ads CreateBanner YOUR_MOPUB_PHONE_BANNER_AD_UNIT_ID"), 0, EngineHost.Records.LastIndexOf("ads HideBanner") - 1);
		Assert.False(MoPubEvents.bannerVisible);
		Assert.True(On("HighDetail") && !On("LowDetail"));
		// A duplicate global object: after one frame only one GlobalVar_Object remains and G is
		// still the first instance.
		new GameObject("GlobalVar_Object").AddComponent<GlobalFunctions>();
		Run("wait 0.04");
		Assert.Single(EngineHost.Objects, o => o.name == "GlobalVar_Object");
		Assert.Same(first, G);
		// These values are saved so the relaunch below must bring them back: 777 points and level
		// 5 (index 4) open beside level 1.
		G.points = 777;
		G.levelData[4].isLocked = false;
		G.SavePlayerData();
		G.SaveLevelData();
		// The relaunch skips the settling wait so the splash's device text can still be read; dpi
		// goes back to 320 in finally, so later tests get it even when an assertion throws.
		Screen.dpi = 160;
		try {
			Start(false);
			Assert.StartsWith("Device: ", C<GUIText>("DeviceInfoGO").text);
			Run("wait 0.1");
		}
		finally {
			Screen.dpi = 320;
		}
		Assert.NotSame(first, G);
		Assert.Equal(777, G.points);
		Assert.Equal(new[] { 1, 5 }, G.levelData.Where(l => !l.isLocked).Select(l => l.level));
		// At 160 dpi the game counts as a tablet and creates the tablet banner.
		Assert.True(G.isTab);
		Assert.Contains("ads CreateBanner YOUR_MOPUB_TABLET_BANNER_AD_UNIT_ID", EngineHost.Records);
	}

	[Fact]
	public void IntroQuitsOnConfirmationOpensMoreGamesAndPlaysFirstRun()
	{
		Run("key Escape");
		Assert.True(On("QuitConfirmationScreen"));
		Run("click Btn_QuitNo");
		Assert.False(On("QuitConfirmationScreen"));
		// Quit is only recorded, so the test goes on; offline, More Games shows an alert and opens
		// nothing, and back online it opens the page once.
		Run("wait 0.3", "key Escape", "click Btn_QuitYes", "online off", "click Btn_MoreGames");
		Assert.Contains("quit", EngineHost.Records);
		Assert.Contains("alert Not Connected: Network not available! [OK]", EngineHost.Records);
		Assert.Equal(0, Count("open url"));
		Run("online on", "click Btn_MoreGames");
		Assert.Equal(1, Count("open url http://www.moregames.example/"));
		// With playedBefore unset, Play leads to the first-run controls scene, not the level
		// selection.
		Run("click Btn_Play");
		Assert.Equal("35_ControlsandStatic", Scene);
	}

	[Fact]
	public void FirstRunControlsAreChosenAndSaved()
	{
		Run("click Btn_Play");
		Assert.True(On("GetYouStartedScreen") && !On("ControlScreen"));
		Run("click Btn_LoadControlScreen", "click Toggle_LH", "slide Slider_TiltSense 1", "click Btn_LoadYourChoiceScreen");
		Assert.True(On("GreatChoiceScreen") && !On("ControlScreen"));
		Assert.Contains("flurry firstControlSelected(Touch Left)", EngineHost.Records);
		Run("click Btn_StaticTutorial", "click RArrowSprite");
		Assert.True(On("StaticTutorialScreen") && On("LArrowSprite"));
		Assert.Equal(0.5f, C<UISlider>("pageSlider").value);
		// The fields are zeroed and then reloaded, so the values read next must come from the
		// save: Touch Left gives 2 and the slider at its end gives 3.
		G.controllerSelection = 0;
		G.tiltSensitivity = 0;
		G.LoadPlayerData();
		Assert.Equal(2, G.controllerSelection);
		Assert.Equal(3f, G.tiltSensitivity);
		Run("click Btn_CloseTut");
		Assert.Equal("02_Level_Selection", Scene);
		Assert.Contains("flurry finishTutorial()", EngineHost.Records);
	}

	[Fact]
	public void LevelSelectionShowsLocksAndStarsAndOpensOnlyOpenLevels()
	{
		G.levelData[0].starsObtained = 2;
		Select();
		Assert.Equal("02_Level_Selection", Scene);
		Transform one = O("Btn_Level01").transform, two = O("Btn_Level02").transform;
		// With 2 stars on level 1, the first two and the last of the six children under Stars are
		// active.
		Assert.Equal(new[] { true, true, false, false, false, true }, Enumerable.Range(0, 6).Select(i => one.Find("Stars").GetChild(i).gameObject.activeSelf));
		// Level 2 is still locked: it shows its lock instead of its number, and the click below
		// leaves the scene unchanged.
		Assert.True(two.Find("Lock").gameObject.activeSelf && !two.Find("Number").gameObject.activeSelf);
		Assert.Equal("UI_multi_level_icon_locked_bg", two.GetComponent<UISprite>().spriteName);
		Assert.Null(O("PanelSlideFix"));
		Run("click Btn_Level02", "click RArrowSprite");
		Assert.Equal("02_Level_Selection", Scene);
		Assert.Equal(0.5f, C<UISlider>("pageSlider").value);
		Run("key Escape");
		Assert.Equal("38_GameIntro", Scene);
		Run("click Btn_Play", "click Btn_Level01");
		Assert.Equal("03_LoadingScene", Scene);
		Assert.Equal(1, G.currentLevel);
	}

	[Fact]
	public void LoadingShowsObjectiveAndTipThenOpensTheLevel()
	{
		Select(2);
		Run("click Btn_Level02");
		// Level 2's picture is levelClips[1], because levels count from 1 and the list from 0.
		Assert.Equal("Park in each marked spot in order, as fast as you can. Avoid the radiation zone.", Label("MissionObjectives"));
		Assert.Same(C<MissionObjectives>("MissionObjectives").levelClips[1], C<UITexture>("LevelImage").mainTexture);
		Assert.Equal("A crater destroys the rover: keep well away from its rim.", Label("GameTips"));
		// The switch to Level02 comes between 2.5 and 3.1 seconds into the loading scene.
		Run("wait 2.5");
		Assert.Equal("03_LoadingScene", Scene);
		Run("wait 0.6");
		Assert.Equal("Level02", Scene);
	}

	[Fact]
	public void PedalsSteeringAndTiltDriveTheRover()
	{
		G.controllerSelection = 1;
		Level(2, false);
		Run("click Btn_StartMission", "wait 1", "move ROVER 0 0 0 0 2", "wait 1");
		// Level(2, false) left out the pedal click, so the rover is still asleep; the Physics stub
		// holds a sleeping body in place, so z stays 0 until Dummy_Pedal wakes it.
		Assert.Equal(0f, O("ROVER").transform.position.z);
		Run("click Dummy_Pedal", "wait 0.5");
		Assert.True(O("ROVER").transform.position.z > 0.9f);
		Run("move ROVER 0 0 0 0 0");
		roverScript rover = C<roverScript>("ROVER");
		WheelCollider lf = C<WheelCollider>("Wheel_LF_Collider"), rf = C<WheelCollider>("Wheel_RF_Collider");
		// Two touches give torque, steering and tire dust; one touch at x 950 gives torque -1 and
		// centres the wheels.
		Run("touch 1180 120 400 100", "wait 0.1");
		Assert.Equal(100f, lf.motorTorque);
		Assert.Equal(23.33f, rf.steerAngle, 0.01f);
		Assert.True(C<ParticleEmitter>("TireDust_L").emit);
		Run("touch 950 120", "wait 0.1");
		Assert.Equal(-1f, rover.torque);
		Assert.Equal(0f, rf.steerAngle);
		// Motor torque is read again after each move: -45 here, then 50, where the engine pitch
		// must also be above 1.5.
		Run("move ROVER 0 0 0 0 -5", "wait 0.1");
		Assert.Equal(-45f, lf.motorTorque);
		Run("touch 1180 120", "move ROVER 0 0 0 0 5", "wait 0.1");
		Assert.Equal(50f, lf.motorTorque);
		Assert.True(O("ROVER").audio.pitch > 1.5f);
		Run("untouch", "wait 0.1");
		Assert.False(C<ParticleEmitter>("TireDust_L").emit);
		// Controller 2 makes a touch at x 100 give forward torque, and controller 0 steers from
		// the tilt.
		G.controllerSelection = 2;
		Run("touch 100 120", "wait 0.1");
		Assert.Equal(1f, rover.torque);
		G.controllerSelection = 0;
		Run("touch 1180 120", "tilt 1", "wait 1");
		Assert.InRange(rf.steerAngle, 10f, 35f);
	}

	[Fact]
	public void ParkingEachSpotInOrderWinsTheLevel()
	{
		Level(3);
		// The first spot takes its parked texture and opens spot 2 only, and nextParking points at
		// spot 2's beam.
		Run("move ROVER 0 0 15 0 0", "wait 0.1");
		Assert.Same(C<ParkingTrigger>("ParkingSpot1").parkedTexture, C<MeshRenderer>("ParkingSpot1").material.mainTexture);
		Assert.True(On("ParkingSpot2") && On("ParkingAchievedScreen") && !On("ParkingSpot3"));
		Assert.Same(O("ParkingSpot2").transform.Find("parking_beam"), G.nextParking);
		// The 2.1 s wait covers the LevelSuccess camera fade, as in Win; 450 of 500 XP shows as
		// 0.9 on the slider.
		Run("move ROVER 0 0 30 0 0", "wait 0.1", "move ROVER 0 0 45 0 0", "wait 2.1");
		Assert.True(On("LevelSuccessScreen") && On("RatingStar3") && !On("levelUp"));
		Assert.True(G.levelData[2].completed && !G.levelData[3].isLocked);
		Assert.Equal(3, G.levelData[2].starsObtained);
		Assert.Equal(450, G.points);
		Assert.Equal(new[] { "3200", "450", "0" }, new[] { "LevelScore", "LevelXP", "PrevXP" }.Select(Label));
		Assert.Equal("450 / 500", Label("XPProgress"));
		Assert.Equal(0.9f, C<UISlider>("XP_points").value);
		Run("click Btn_PlayNextLevel");
		Assert.Equal("03_LoadingScene", Scene);
		Assert.Equal(4, G.currentLevel);
	}

	[Fact]
	public void RadiationDamagesAndAHealthLossFailsTheLevel()
	{
		roverHealth h = Level(2);
		// 1.6 s in the radiation zone leaves cc at 2, shown as 0.2 on the health bar.
		Run("move ROVER -40 0 0 0 0", "wait 1.6");
		Assert.Equal(2, h.cc);
		Assert.Equal(0.2f, C<UISlider>("HUD_HealthBar").value);
		Assert.True(On("DamageParticles1"));
		// Health reaches 0 at once, but the failed screen only comes after another 2.1 s.
		Run("move ROVER 40 0 30 0 0", "wait 0.1");
		Assert.Equal(0, h.cc);
		Assert.False(On("LevelFailedScreen"));
		Run("wait 2.1");
		Assert.True(On("LevelFailedScreen"));
		Assert.Equal("ROVER DESTROYED", Label("Label_Mission_Failed"));
		Assert.Contains("flurry onloseLevel(2, Health Nil, 3, 3)", EngineHost.Records);
		Assert.Equal(50, G.points);
	}

	[Fact]
	public void PauseResumeAndThePauseMenu()
	{
		Level(2);
		Run("click Btn_Pause");
		Assert.True(G.isPause && On("PauseScreen"));
		// Pause stops time; Escape toggles pause, with 0.3 s left between presses, and losing and
		// regaining focus pauses as well.
		Assert.Equal(0f, Time.timeScale);
		Run("click Btn_Resume");
		Assert.False(G.isPause || On("PauseScreen"));
		Run("wait 0.3", "key Escape");
		Assert.True(G.isPause);
		Run("wait 0.3", "key Escape");
		Assert.False(G.isPause);
		Run("focus off", "focus on");
		Assert.True(G.isPause && On("PauseScreen"));
		Run("click Btn_ControlsFromPauseMenu", "click Btn_VolumeFromPauseMenu", "click Btn_ExitLevel", "click Btn_RestartConfirm");
		Assert.True(On("ControlScreen") && On("VolumeScreen") && On("ExitScreen") && On("RestartScreen"));
		Run("click Btn_Replay");
		Assert.True(On("MissionStartScreen") && !On("PauseScreen"));
		Run("click Btn_Pause", "click Btn_ExitLevel", "click Btn_Home");
		Assert.Equal("38_GameIntro", Scene);
	}

	[Fact]
	public void TutorialFollowsTheInputToTheWin()
	{
		G.controllerSelection = 1;
		Level(1);
		Assert.True(On("Tutorial0Screen") && !On("Parkings"));
		Run("touch 1180 120", "wait 0.4", "untouch", "wait 1.2");
		Assert.True(On("Tutorial1Screen"));
		Assert.Equal(50f, C<WheelCollider>("Wheel_LF_Collider").brakeTorque);
		Run("touch 950 120", "wait 1.6", "untouch", "wait 2");
		Assert.True(On("Tutorial3Screen"));
		Assert.StartsWith("PRESS THE FRONT PEDAL AND TURN", Label("Tutorial3Screen"));
		Run("touch 1180 120 400 100", "wait 1.6", "untouch", "wait 2");
		Assert.True(On("Tutorial6Screen") && On("Parkings"));
		Run("wait 1", "move ROVER 0 0 15 0 0", "wait 10");
		Assert.True(On("LevelSuccessScreen") && G.levelData[0].completed);
		// Where keeps the order of the records, so equality needs each step exactly once and in
		// this order.
		string[] steps = { "flurry firstForwardStep()", "flurry firstBackwardStep()", "flurry firstTurningMove()", "flurry firstParking()", "flurry onwinLevel(1, 3, 450)" };
		Assert.Equal(steps, EngineHost.Records.Where(steps.Contains));
	}

	[Fact]
	public void SettingsChangeVolumeControlsAndResetProgress()
	{
		G.points = 900;
		Select(5);
		Run("click Btn_Settings");
		Assert.Equal("36_Settings", Scene);
		Assert.True(On("ControlScreen") && !On("VolumeScreen2"));
		// Mute and SFX 0.8 are checked again after LoadPlayerData below, which shows they were
		// saved.
		Run("click Btn_Volume", "click MuteMusicIcon", "slide SFXSlider 0.8");
		Assert.True(On("VolumeScreen2") && G.isMusic && G.audio.mute);
		Assert.Equal("UI_menu_sound_off", C<UISprite>("MuteMusicIcon").spriteName);
		Assert.Equal(0f, C<UISlider>("VolumeSlider").value);
		Assert.Equal(0.8f, AudioListener.volume);
		Run("click Btn_Controls", "click Toggle_LH", "click Btn_Share", "click Btn_ShareViaFB", "click Btn_ShareViaTwitter", "click Btn_ShareViaEmail", "click Btn_StaticTutorial", "click Btn_AchievementsFromSettings");
		Assert.True(On("StaticTutorialScreen") && !On("ShareScreen"));
		// Subset only requires each analytics line to appear, in any order and any number of
		// times.
		Assert.Subset(EngineHost.Records.ToHashSet(), new[] { "flurry openSounds(Settings Tab)", "flurry muteMusic()", "flurry enterShare()", "flurry fbShare()", "flurry twitterShare()", "flurry emailShare()", "flurry enterTutorial()", "flurry openAchievements(Settings Tab)" }.ToHashSet());
		G.LoadPlayerData();
		Assert.True(G.isMusic);
		Assert.Equal(0.8f, G.sfxLevel);
		Assert.Equal(2, G.controllerSelection);
		// Reset Levels takes the points to 0 and locks every level but the first.
		Run("click Btn_ResetLevels");
		Assert.Equal(0, G.points);
		Assert.Equal(new[] { 1 }, G.levelData.Where(l => !l.isLocked).Select(l => l.level));
		Run("click Btn_BackfromSettings");
		Assert.Equal("02_Level_Selection", Scene);
		Run("click Btn_Settings", "wait 0.3", "key Escape");
		Assert.Equal("02_Level_Selection", Scene);
	}

	[Fact]
	public void GarageUpgradesUpToTenAndBuysRevives()
	{
		// Battery already stands at 10, so its click spends nothing; health takes one of the two
		// points, reaching 4 with a bar of 0.4, and of the next two health clicks only one lands,
		// at 5 with no points left.
		G.points = 1200;
		G.roverBattery = 10;
		Select();
		Run("click Btn_Garage");
		Assert.Equal("x 2", Label("UpgradePoints"));
		Assert.Equal(0.3f, C<UISlider>("HealthBar").value);
		Run("click Btn_UpgradeBattery", "click Btn_UpgradeHealth");
		Assert.Equal(10f, G.roverBattery);
		Assert.Equal(4, G.roverHealth);
		Assert.Equal("x 1", Label("UpgradePoints"));
		Assert.Equal(0.4f, C<UISlider>("HealthBar").value);
		Run("click Btn_UpgradeHealth", "click Btn_UpgradeHealth");
		Assert.Equal(5, G.roverHealth);
		Assert.Equal("x 0", Label("UpgradePoints"));
		Run("click Btn_BuyRevive", "click Btn_Purchase2Revives", "click Btn_BuyRevive", "click Btn_Purchase5Revives");
		// 2 and 5 revives bought add up to 7.
		Assert.Equal(7, G.RevivesPurchased);
		Assert.Equal("x 7", Label("RevivePoints"));
		Assert.False(On("BuyReviveScreen"));
		G.LoadPlayerData();
		Assert.Equal(5, G.roverHealth);
		Run("click Btn_BackfromGarage");
		Assert.Equal("02_Level_Selection", Scene);
	}

	[Fact]
	public void FreeUpgradeOnceThenRateUsAndTheReviewPrompt()
	{
		// With winCount at 3 the first win offers the free upgrade behind Rate Us; offline the
		// offer stays, online it is used once and opens the store page.
		PlayerPrefs.SetInt("winCount", 3);
		Level(1);
		Win();
		Run("click Btn_RateUs");
		Assert.True(On("FreeUpgradeScreen"));
		Run("online off", "click Btn_FreeUpgrade");
		Assert.True(G.freeUpgradeQualify && On("FreeUpgradeScreen"));
		Run("online on", "click Btn_FreeUpgrade");
		Assert.False(G.freeUpgradeQualify || On("FreeUpgradeScreen"));
		Assert.True(On("FreeUpgradeCompleteScreen"));
		Assert.Equal(1, Count("open url market://details?id="));
		Assert.Equal(0, Count("review prompt"));
		Run("click Btn_FreeUpgradeDone", "click Btn_Replay", "click Btn_StartMission");
		Win();
		// The second win shows RATE US and one review prompt, and Rate Us then opens the store
		// page directly.
		Assert.Equal("RATE US", Label("Label_RateUs"));
		Assert.Equal(1, Count("review prompt Rate Us!"));
		Run("click Btn_RateUs");
		Assert.False(On("FreeUpgradeScreen"));
		Assert.Equal(2, Count("open url market://details?id="));
	}

	[Fact]
	public void TwisterSceneryAndCameraFollowTheirTargets()
	{
		Level(2);
		Run("wait 2.5");
		Vector3 twister = O("Twister").transform.position;
		Assert.Equal(0f, twister.y);
		// After 2.5 s the twister is on the ground between x -80 and -60; 7 s later it is at y
		// -500.
		Assert.InRange(twister.x, -80f, -60f);
		Run("wait 7");
		Assert.Equal(-500f, O("Twister").transform.position.y);
		Assert.True(C<AudioSource>("DustStorm").oneShots > 2);
		Assert.True(C<MeshRenderer>("Clouds").material.GetTextureOffset("_MainTex").x > 0.4f);
		Run("move ROVER 5 0 5 90 0", "tilt 0.5 0.5", "wait 1");
		Assert.Equal(new Vector3(5, 0, 5), O("MainCamera").transform.position);
		// A dot product of 1 within 0.001 means Look_at faces the rover's new place.
		Assert.Equal(1f, Vector3.Dot(O("Look_at").transform.forward, (new Vector3(5, 0, 5) - O("Look_at").transform.position).normalized), 0.001f);
		Assert.NotEqual(0f, C<Camera>("MainCamera").projectionMatrix[2, 1]);
		Assert.True(C<Rigidbody>("RollABall").velocity.z > 0.5f && C<Rigidbody>("RollABall").velocity.x < -0.5f);
		Assert.True(C<AudioListener>("HUDCamera").enabled && !C<AudioListener>("MainCamera").enabled);
	}

	[Fact]
	public void PushRegistersOpensTheUrlOnceAndShowsTheBadge()
	{
		Assert.Contains("push register YOUR_GCM_SENDER_ID", EngineHost.Records);
		Assert.Single(EngineHost.Records, r => r.StartsWith("www http://androidpns.pushservice.example/android_devices/add?registration_id=YOUR_GCM_SENDER_ID-") && r.EndsWith("&app_id=YOUR_PNS_APP_ID&app_version=1.0&apns_env=production"));
		// A push's url opens only on regaining focus, once, and its count shows on the badge; a
		// later push updates the badge without opening its url.
		Run("push 3 http://news.example/offer", "wait 0.1");
		Assert.False(On("Badge"));
		Run("focus off", "focus on");
		Assert.Equal(1, Count("open url http://news.example/offer"));
		Assert.True(On("Badge"));
		Assert.Equal("3", Label("Badge"));
		Run("push 5 http://news.example/second", "focus off", "focus on");
		Assert.Equal("5", Label("Badge"));
		Assert.Equal(0, Count("open url http://news.example/second"));
	}

	[Fact]
	public void BannerPerScreenInterstitialEveryIntFreqEndAndAnalytics()
	{
		// With IntFreq 2 the first level end only requests an interstitial and the second shows
		// it; the banner is hidden during play and shown on each end screen.
		PlayerPrefs.SetInt("IntFreq", 2);
		Level(2);
		Assert.False(MoPubEvents.bannerVisible);
		Assert.Contains("flurry onstartLevel(2, 3, 3)", EngineHost.Records);
		Win();
		Assert.True(MoPubEvents.bannerVisible);
		Assert.Contains("flurry onwinLevel(2, 3, 450)", EngineHost.Records);
		Assert.Equal(1, Count("ads RequestInterstitial YOUR_MOPUB_PHONE_INTERSTITIAL_AD_UNIT_ID"));
		Assert.Equal(0, Count("ads ShowInterstitial"));
		Run("click Btn_Replay", "click Btn_StartMission", "click Dummy_Pedal");
		Assert.False(MoPubEvents.bannerVisible);
		Run("move ROVER 40 0 30 0 0", "wait 2.1");
		Assert.True(MoPubEvents.bannerVisible);
		Assert.Contains("flurry onloseLevel(2, Health Nil, 3, 3)", EngineHost.Records);
		Assert.Equal(1, Count("ads ShowInterstitial"));
	}

	[Fact]
	public void DebugLevelsStarButtonsStatsAndMenuBox()
	{
		Select();
		// Debug Levels opens all 30 levels; a Star2 win in Level30 ends with controllerSelection 1
		// after starting from 0.
		Run("click Btn_DebugLevels");
		Assert.All(G.levelData, l => Assert.False(l.isLocked));
		Assert.False(C<SendLevelInfo>("Btn_Level30").levellocked);
		Run("click Btn_Level30", "click Btn_StartMission", "click Btn_StartMission");
		Assert.Equal("Level30", Scene);
		Assert.Equal(new Vector2(640, 700), C<GUIText>("FPS").pixelOffset);
		Assert.True(GUI.Calls > 0);
		G.controllerSelection = 0;
		Run("click Star2", "wait 2.1");
		Assert.True(On("LevelSuccessScreen") && G.playedBefore);
		Assert.Equal(1, G.controllerSelection);
	}
}
