/*
 * Each test sets game state, plays scripted input through Run (waits, moves, touches, clicks,
 * axes, keys) and then checks stored level data, points, visible screens and logged platform
 * calls. Move steps give the rover's position and then two more values, with the last one taken as
 * speed in the rock tests; a sixth value tilts the rover.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	/// <summary>
	/// The rows put the first threshold at 500 points, since 499 is level 0 and 500 is level 1. At
	/// 20000 points the level is 10 and the points are cut to 13500.
	/// </summary>
	[Theory]
	[InlineData(499, 0, 499)]
	[InlineData(500, 1, 500)]
	[InlineData(20000, 10, 13500)]
	public void XPLevelCountsTheThresholdsReachedAndPointsStopAtTheLast(int points, int level, int kept)
	{
		G.points = points;
		Assert.Equal(level, G.XPLevel());
		G.LimitXPPointsToMaxValue();
		Assert.Equal(kept, G.points);
	}

	// Level 2's ideal score lowered to 300: the time (about 2 s of fade included) decides the score.
	[Theory]
	[InlineData(0, 300, 300, 3)]
	[InlineData(1.7, 180, 269, 2)]
	[InlineData(4.5, 0, 0, 1)]
	public void LevelScoreGivesTheStarsAndTheStarsTheXp(float wait, int min, int max, int stars)
	{
		G.levelData[1].levelScore = 300;
		Level(2);
		// The wait delays parking, so a longer wait gives a lower score: 4.5 s leaves 0 and one
		// star.
		Run("wait " + wait, "move ROVER 0 0 15 0 0", "wait 2.1");
		Assert.InRange(G.LastLevelScore, min, max);
		Assert.Equal(stars, G.levelData[1].starsObtained);
		// A win adds 150 plus 100 per star, so two stars give 350 points.
		Assert.Equal(150 + 100 * stars, G.points);
		Assert.Equal(stars, new[] { "RatingStar1", "RatingStar2", "RatingStar3" }.Count(On));
	}

	[Fact]
	public void UpdateLevelDataStoresTheFirstRunThenKeepsTheBestScoreAndStars()
	{
		G.currLevelIndex = 1;
		G.currentLevel = 2;
		G.isComplete = true;
		(int, int)[] runs = { (2000, 2), (1500, 3), (2500, 1) };
		var stored = new List<(int, int)>();
		foreach ((int score, int stars) in runs) {
			G.currentScore = score;
			G.currentStars = stars;
			G.UpdateLevelData();
			stored.Add((G.levelData[1].playerScore, G.levelData[1].starsObtained));
		}
		Assert.Equal(new[] { (2000, 2), (2000, 3), (2500, 3) }, stored);
		Assert.True(G.levelData[1].completed && !G.levelData[1].isLocked);
		Assert.Equal(3100, G.levelData[1].levelScore);
	}

	// A run under the ideal score is stored as it is; a higher currentScore left from another run is not saved.
	[Fact]
	public void AWinStoresTheRunsScoreAndKeepsABetterEarlierOne()
	{
		G.levelData[1].levelScore = 300;
		Level(2);
		Run("wait 1.7", "move ROVER 0 0 15 0 0", "wait 2.1");
		Assert.InRange(G.levelData[1].playerScore, 180, 269);
		G.levelData[1].playerScore = 3200;
		// The 9999 is set after the replay starts, so the assert shows that it is not saved over
		// the stored 3200.
		Run("click Btn_Replay", "click Btn_StartMission", "click Dummy_Pedal");
		G.currentScore = 9999;
		Run("move ROVER 0 0 15 0 0", "wait 2.1");
		Assert.True(On("LevelSuccessScreen"));
		Assert.Equal(3200, G.levelData[1].playerScore);
	}

	[Fact]
	public void TheLastLevelDrivesByKeyboardAndItsWinOpensNothingPastIt()
	{
		Level(30);
		Run("axis Vertical 1", "axis Horizontal 1", "wait 0.1");
		// Full axis input gives a torque of 1 and a steer angle of 35.
		Assert.Equal(1f, C<roverScript>("ROVER").torque);
		Assert.Equal(35f, C<WheelCollider>("Wheel_RF_Collider").steerAngle);
		Run("axis Vertical 0", "move ROVER 0 0 15 0 0", "wait 2.1");
		LevelInfo last = G.levelData[29];
		Assert.Equal(30, G.levelData.Count);
		Assert.True(last.level == 30 && last.completed && !last.isLocked);
		Assert.Equal((5900, 3), (last.playerScore, last.starsObtained));
		// Level 30 is the last of the 30 entries, so the next-level button goes back to the
		// selection scene.
		Run("click Btn_PlayNextLevel");
		Assert.Equal("02_Level_Selection", Scene);
	}

	[Fact]
	public void UpgradeTotalIsTheXpLevelPlusPurchasedLessUsedPlusTheFreeOne()
	{
		G.points = 1200;
		G.UpgradesPurchased = 5;
		G.UpgradesUsed = 3;
		// At 1200 points the total is 4, which is XP level 2 plus 5 less 3. Clearing
		// freeUpgradeQualify adds the free one, for 5.
		Assert.Equal(4, G.UpgradeTotal());
		G.freeUpgradeQualify = false;
		Assert.Equal(5, G.UpgradeTotal());
	}

	[Fact]
	public void ASaveFileHoldingAnotherTypeIsRefused()
	{
		// Writing a List<string> in place of the player data makes LoadPlayerData throw instead of
		// loading it.
		using (FileStream file = File.Create(Path.Combine(Dir, "playerData.dat")))
			new BinaryFormatter().Serialize(file, new List<string> { "x" });
		Assert.Throws<SerializationException>(() => G.LoadPlayerData());
	}

	[Fact]
	public void TheInterstitialIsRequestedOneCallBeforeItShows()
	{
		PlayerPrefs.SetInt("IntFreq", 3);
		string seen = "";
		for (int i = 0; i < 6; i++) {
			G.ShowInterstitialAd();
			// Each pair is the request count, then the show count, after a call. With IntFreq 3,
			// the requests come on calls 2 and 5 and the ads show on calls 3 and 6.
			seen += Count("ads RequestInterstitial") + "" + Count("ads ShowInterstitial") + " ";
		}
		Assert.Equal("00 10 11 11 21 22 ", seen);
	}

	[Fact]
	public void TheBatteryDrainsOnlyWhileDrivingAndEmptyFailsWithBatteryDrained()
	{
		roverHealth h = Level(2);
		h.batteryDrainInterval = 0.5f;
		// Standing still for a second with a 0.5 s drain interval leaves the battery at 3.
		Run("wait 1");
		Assert.Equal(3f, h.batteryLife);
		// Holding the touch for 0.6 s uses one unit, and at 2 units the bar reads 0.2.
		Run("touch 1180 120", "wait 0.6", "untouch", "wait 1");
		Assert.Equal(2f, h.batteryLife);
		Assert.Equal(0.2f, C<UISlider>("HUD_BatteryBar").value);
		// Another 1.2 s empties the battery, and the extra 2.1 s lets the failed screen and the
		// analytics call appear.
		Run("touch 1180 120", "wait 1.2", "wait 2.1");
		Assert.Equal(0f, h.batteryLife);
		Assert.True(On("LevelFailedScreen"));
		Assert.Equal("BATTERY DRAINED", Label("Label_Mission_Failed"));
		Assert.Contains("flurry onloseLevel(2, Energy Nil, 3, 3)", EngineHost.Records);
	}

	[Theory]
	[InlineData(5f, 1, "DamageParticles2")]
	[InlineData(2f, 2, "DamageParticles1")]
	[InlineData(0.5f, 3, null)]
	public void ARockCostsHealthBySpeed(float speed, int cc, string look)
	{
		roverHealth h = Level(2);
		// From 3, h.cc falls to 1 at speed 5 and to 2 at speed 2, and each of these vibrates. At
		// speed 0.5 it stays at 3, with no particles.
		Run("wait 2", "move ROVER 37 0 0 90 " + speed, "wait 1.5");
		Assert.Equal(cc, h.cc);
		Assert.Equal(cc < 3, EngineHost.Records.Contains("vibrate"));
		foreach (string looks in new[] { "DamageParticles1", "DamageParticles2" })
			Assert.Equal(looks == look, On(looks));
	}

	[Fact]
	public void ASecondRockHitWithinASecondIsNotCharged()
	{
		G.roverHealth = 10;
		roverHealth h = Level(2);
		// The second hit comes 0.6 s after the first and is not charged. The third comes about 1.2
		// s after the first and takes h.cc from 8 to 6.
		Run("wait 2", "move ROVER 37 0 0 90 5", "wait 0.3");
		Assert.Equal(8, h.cc);
		Run("move ROVER 37 0 0 90 5", "wait 0.3");
		Assert.Equal(8, h.cc);
		Run("wait 0.6", "move ROVER 37 0 0 90 5", "wait 0.3");
		Assert.Equal(6, h.cc);
	}

	[Theory]
	[InlineData("-40 0 30 0 0", 2)]
	[InlineData("0 0 -20 0 0 60", 0)]
	public void TheDustStormAndTopplingCostHealth(string place, int cc)
	{
		roverHealth h = Level(2);
		// The place at x -40 leaves h.cc at 2. A tilt of 60 leaves it at 0.
		Run("wait 2.5", "move ROVER " + place, "wait 1");
		Assert.Equal(cc, h.cc);
	}

	// Levels 5, 2, 3 and 4 have the types inBounds, inAligned, Both and none.
	[Theory]
	[InlineData(5, "0 0 13.5 0 0", "0 0 15 30 0")]
	[InlineData(2, "0 0 15 30 0", "1.2 0 15 5 0")]
	[InlineData(3, "0 0 15 30 0", "0 0 15 5 0")]
	[InlineData(3, "0 0 13.5 0 0", "0 0 15 -5 0")]
	[InlineData(4, "0 0 15 0 1", "0 0 15 90 0")]
	public void EachParkingTypeParksOnlyWhenItsTestPasses(int level, string notParked, string parked)
	{
		Level(level);
		ParkingTrigger spot = C<ParkingTrigger>("ParkingSpot1");
		Run("move ROVER " + notParked, "wait 0.2");
		Assert.False(spot.roverParked);
		Run("move ROVER " + parked, "wait 0.1");
		Assert.True(spot.roverParked);
	}

	[Fact]
	public void TutorialStepsTakeOnlyTheirOwnInputAndMessage()
	{
		G.controllerSelection = 1;
		Level(1);
		// The touch at 950 is not this step's input, so the first tutorial screen stays up.
		Run("touch 950 120", "wait 1.6");
		Assert.True(On("Tutorial0Screen"));
		O("IngameTutorial").SendMessage("SoFarSoGood");
		Run("touch 1180 120", "wait 1.6", "touch 950 120", "wait 1.6", "untouch", "wait 2", "touch 1180 120 400 100", "wait 1.6", "untouch");
		Assert.True(On("Tutorial5Screen"));
		Run("wait 2");
		Assert.True(On("Tutorial6Screen"));
	}

	[Fact]
	public void AnUnpaidPurchaseAddsNothingAndAPaidOneAddsItsPointsOnceConsumed()
	{
		Select();
		// The unpaid request is logged with "(unpaid)" and adds no points.
		Run("click Btn_Garage", "click Btn_BuyUpgrade", "click Btn_Purchase2UpgradePoints", "wait 0.1");
		Assert.Contains(EngineHost.Records, r => r.StartsWith("billing purchaseProduct") && r.EndsWith(".2coins (unpaid)"));
		Assert.Equal(0, G.UpgradesPurchased);
		// After approval, the five-point product is consumed, adds 5 once and logs one analytics
		// event.
		GoogleIAB.approveNextPurchase();
		Run("click Btn_Purchase5UpgradePoints", "wait 0.1");
		Assert.Contains(EngineHost.Records, r => r.StartsWith("billing consumeProduct") && r.EndsWith(".5coins"));
		Assert.Equal(5, G.UpgradesPurchased);
		Assert.Equal(1, Count("flurry buyFiveUpgradePoints()"));
		Assert.Equal("x 5", Label("UpgradePoints"));
	}

	[Fact]
	public void LoadingLevelOneHidesTheTipAndAMissingSceneFallsBackToTheSelection()
	{
		Select();
		Run("click Btn_Level01");
		Assert.False(On("GameTips") || On("Sprite_GameTips") || On("Label_GameTips") || On("Texture_bg"));
		// Level 40 is past the 30 levels, so starting the mission logs a load error and returns to
		// the selection.
		G.currentLevel = 40;
		Run("click Btn_StartMission");
		Assert.Equal("02_Level_Selection", Scene);
		Assert.Contains(EngineHost.Errors, e => e.Contains("couldn't be loaded"));
	}

	[Fact]
	public void GarageAndSettingsOverTheEndScreenCloseBackToIt()
	{
		G.points = 100;
		Level(2);
		Win();
		// Each overlay opened from another one replaces it, while the end screen stays underneath.
		Run("click Btn_GarageFromLevelUp");
		Assert.True(On("RoverLabScreen") && On("LevelSuccessScreen") && O("levelUp") == null);
		Run("click Btn_SettingsfromGarage");
		Assert.True(On("SettingsMenu") && O("Rover_Lab") == null);
		Run("click Btn_GarageFromSettings", "click Btn_BackfromGarage");
		Assert.True(O("Rover_Lab") == null && O("Settings") == null && On("LevelSuccessScreen") && MoPubEvents.bannerVisible);
		// Escape closes the settings, clears additiveLoad and keeps Level02 as the scene.
		Run("click Btn_SettingsfromEndScreen", "click Btn_BackfromSettings", "click Btn_SettingsfromEndScreen", "key Escape", "wait 0.1");
		Assert.True(O("Settings") == null && !G.additiveLoad && On("LevelSuccessScreen"));
		Assert.Equal("Level02", Scene);
	}
}
