/*
 * Maps each menu button's inspector-chosen action to its effect. OnClick forwards btn_Action to
 * ExecuteEvent, and one switch there does the work. Most cases load a scene, toggle a panel
 * through the static UIMenu, UIMenu_Settings or UIMenu_RoverLab instances, or change counters on
 * GlobalFunctions.GameControl. After a counter change the player data is saved, then loaded again.
 * Settings and garage screens can be stacked additively on the current scene; the shared
 * additiveLoad flag tells the Back actions whether to destroy the overlay's root object or load
 * level selection.
 */
using UnityEngine;

[System.Serializable]
public class UIBtn_Control : MonoBehaviour
{
	/// <summary>
	/// Set per button in the inspector; OnClick passes it to ExecuteEvent.
	/// </summary>
	public ui_events btn_Action;
	private PurchaseScript controlScript;
	private int levelToStart;

	// Use this for initialization
	void Start ()
	{
		// Only the three upgrade-point purchase cases use this reference; the object named
		// GlobalVar_Object must exist and be active when Start runs.
		controlScript = (PurchaseScript)GameObject.Find("GlobalVar_Object").GetComponent(typeof(PurchaseScript));
	}
	
	// Update is called once per frame
	void Update ()
	{
	}	

	public virtual void ExecuteEvent (ui_events action)
	{
		switch (action)
		{
		case ui_events.Home:
			Application.LoadLevel("38_GameIntro");
			break;
			
		case ui_events.LevelSelect:
			// The first trip to level selection, while playedBefore is still false, sends the
			// tutorial-finished analytics event.
			if(!GlobalFunctions.GameControl.playedBefore)
			{
				FlurryManagerOSS.finishTutorial();
			}
			MoPubEvents.HideBanner();
			// Time.timeScale persists across scene loads, so it is reset to 1 before leaving.
			Time.timeScale = 1f;
			Application.LoadLevel("02_Level_Selection");
			break;
			
		case ui_events.Play:
			// The level's build index is miscLevels plus currentLevel: with 5 and 3, scene 8
			// loads.
			levelToStart = GlobalFunctions.GameControl.miscLevels + GlobalFunctions.GameControl.currentLevel;
			Application.LoadLevel(levelToStart);
			break;
			
		case ui_events.StartMission:
			// Starting a mission resumes play, clears endGame on the ROVER object's roverHealth,
			// and hides this button's parent panel. It also turns music back on and restarts every
			// particle system tagged particles.
			GlobalFunctions.GameControl.UnPauseGame();
			((roverHealth)GameObject.Find("ROVER").GetComponent(typeof(roverHealth))).endGame = false;
			this.transform.parent.gameObject.SetActive(false);
			GlobalFunctions.GameControl.BackgroundMusicChange(true);
			GameObject[] particles = GameObject.FindGameObjectsWithTag("particles");
			for(int i = 0; i < particles.Length; i++)
			{
				particles[i].particleSystem.Play();
			}
			break;
			
		case ui_events.ExitLevel:
			UIMenu.MenuScreen.ExitToHomeScreen(true);
			break;
			
		case ui_events.Replay:
			MoPubEvents.HideBanner();
			// Reloads the active scene by its build index, which restarts the level from scratch.
			Application.LoadLevel(Application.loadedLevel);
			break;

		case ui_events.Pause:
			GlobalFunctions.GameControl.PauseGame();
			UIMenu.MenuScreen.PauseScreen(true);
			GlobalFunctions.GameControl.BackgroundMusicChange(false);
			break;
			
		case ui_events.Resume:
			// Player data is written and read back before the game unpauses.
			GlobalFunctions.GameControl.SavePlayerData();
			GlobalFunctions.GameControl.LoadPlayerData();
			GlobalFunctions.GameControl.UnPauseGame();
			UIMenu.MenuScreen.PauseScreen(false);
			GlobalFunctions.GameControl.BackgroundMusicChange(true);
			break;
			
		case ui_events.Controls:
			UIMenu_Settings.MenuScreenSettings.ControlScreen(true);
			break;
			
		case ui_events.Garage:
			MoPubEvents.HideBanner();
			Application.LoadLevel("37_Garage");
			break;
			
		case ui_events.Settings:
			MoPubEvents.HideBanner();
			FlurryManagerOSS.openSettings("Level Select");
			Application.LoadLevel("36_Settings");
			break;

		case ui_events.DebugLevels:
			// Wipes the stored data, builds the debug level set, then reloads this scene so its
			// screens rebuild from the new data.
			GlobalFunctions.GameControl.ClearData();
			GlobalFunctions.GameControl.CreateDebugLevelData();
			Application.LoadLevel(Application.loadedLevel);
			break;
			
		case ui_events.PlayNextLevel:
			// Below level 30, the next entry in levelData is checked. With currentLevel 4 and
			// currLevelIndex 3, it checks levelData[4]; if that level is unlocked, the values
			// become 5 and 4 and the loading scene opens. A locked next level makes the button do
			// nothing.
			if(GlobalFunctions.GameControl.currentLevel < 30)
			{
				int nextLevelIndex = GlobalFunctions.GameControl.currLevelIndex + 1;
				if(!GlobalFunctions.GameControl.levelData[nextLevelIndex].isLocked)
				{
					MoPubEvents.HideBanner();
					GlobalFunctions.GameControl.currentLevel++;
					GlobalFunctions.GameControl.currLevelIndex++;
					Application.LoadLevel("03_LoadingScene");
				}
			}
			else
			{
				Time.timeScale = 1f;
				Application.LoadLevel("02_Level_Selection");
			}
			break;
			
		case ui_events.Volume:
			FlurryManagerOSS.openSounds("Settings Tab");
			UIMenu_Settings.MenuScreenSettings.VolumeScreen(true);
			break;
			
		case ui_events.ResetLevels:
			// A full reset rebuilds the level data, zeroes points and every upgrade and revive
			// counter, and puts health and battery back at 3. It saves, then reloads this scene.
			GlobalFunctions.GameControl.ClearData();
			GlobalFunctions.GameControl.CreateLevelData();
			GlobalFunctions.GameControl.LoadLevelData();
			
			GlobalFunctions.GameControl.points = 0;
			GlobalFunctions.GameControl.playedBefore = false;
			GlobalFunctions.GameControl.UpgradesPurchased = 0;
			GlobalFunctions.GameControl.UpgradesUsed = 0;
			GlobalFunctions.GameControl.RevivesEarned = 0;
			GlobalFunctions.GameControl.RevivesPurchased = 0;
			GlobalFunctions.GameControl.RevivesUsed = 0;
			GlobalFunctions.GameControl.roverHealth = 3;
			GlobalFunctions.GameControl.roverBattery = 3;
			
			GlobalFunctions.GameControl.SavePlayerData();
			GlobalFunctions.GameControl.LoadPlayerData();
			// Set after the save and load pair above.
			GlobalFunctions.GameControl.tutorialParked = false;
			
			Application.LoadLevel(Application.loadedLevel);
			break;
			
		case ui_events.RestartConfirm:
			UIMenu.MenuScreen.RestartConfirmScreen(true);
			break;
			
		case ui_events.Share:
			FlurryManagerOSS.enterShare();
			UIMenu_Settings.MenuScreenSettings.ShareScreen(true);
			break;
			
		case ui_events.StaticTutorial:
			FlurryManagerOSS.enterTutorial();
			UIMenu_Settings.MenuScreenSettings.StaticTuorialScreen(true);
			break;
			
		case ui_events.UpgradeHealth:
			// Needs at least one spare upgrade point, and health below the cap of 10. At 9 one
			// press makes it 10 and later presses change nothing, but the save, load and refresh
			// still run.
			if(GlobalFunctions.GameControl.UpgradeTotal() > 0 && GlobalFunctions.GameControl.roverHealth < 10)
			{
				FlurryManagerOSS.upgradeHealth();
				GlobalFunctions.GameControl.UpgradesUsed++;
				GlobalFunctions.GameControl.roverHealth++;
			}
			GlobalFunctions.GameControl.SavePlayerData();
			GlobalFunctions.GameControl.LoadPlayerData();
			// Empty in this class; it is virtual so a derived button can redraw the garage after a
			// change.
			RefreshGarageScreen();
			break;	
			
		case ui_events.UpgradeBattery:
			if(GlobalFunctions.GameControl.UpgradeTotal() > 0 && GlobalFunctions.GameControl.roverBattery < 10)
			{
				FlurryManagerOSS.upgradeBattery();
				GlobalFunctions.GameControl.UpgradesUsed++;
				GlobalFunctions.GameControl.roverBattery++;
			}
			GlobalFunctions.GameControl.SavePlayerData();
			GlobalFunctions.GameControl.LoadPlayerData();
			RefreshGarageScreen();
			break;
			
		case ui_events.BuyUpgrade:
			FlurryManagerOSS.viewUpgradePoints();
			UIMenu_RoverLab.MenuScreenRoverLab.BuyUpgradeScreen(true);
			break;
			
		case ui_events.BuyUpgradeClose:
			UIMenu_RoverLab.MenuScreenRoverLab.BuyUpgradeScreen(false);
			break;
			
		case ui_events.BuyRevive:
			FlurryManagerOSS.viewRevives();
			UIMenu_RoverLab.MenuScreenRoverLab.BuyReviveScreen(true);
			break;
			
		case ui_events.BuyReviveClose:
			UIMenu_RoverLab.MenuScreenRoverLab.BuyReviveScreen(false);
			break;
			
		case ui_events.Purchase2UpgradePoints:
			FlurryManagerOSS.getTwoUpgradePoints();
			// The PurchaseScript purchase flow handles the point counters; this case only logs and
			// starts it.
			controlScript.purchase2coins();
			break;
			
		case ui_events.Purchase5UpgradePoints:
			FlurryManagerOSS.getFiveUpgradePoints();
			controlScript.purchase5coins();
			break;
			
		case ui_events.Purchase10UpgradePoints:
			FlurryManagerOSS.getTenUpgradePoints();
			controlScript.purchase10coins();
			break;
			
		case ui_events.Purchase1Revive:
			FlurryManagerOSS.OneVideoRevive();
			// These revive options add directly to RevivesPurchased, then save, close the revive
			// panel and refresh.
			GlobalFunctions.GameControl.RevivesPurchased++;
			
			GlobalFunctions.GameControl.SavePlayerData();
			GlobalFunctions.GameControl.LoadPlayerData();
			UIMenu_RoverLab.MenuScreenRoverLab.BuyReviveScreen(false);
			RefreshGarageScreen();
			break;
			
		case ui_events.Purchase2Revives:
			FlurryManagerOSS.TwoVideoRevive();
			GlobalFunctions.GameControl.RevivesPurchased = GlobalFunctions.GameControl.RevivesPurchased + 2;
			
			GlobalFunctions.GameControl.SavePlayerData();
			GlobalFunctions.GameControl.LoadPlayerData();
			UIMenu_RoverLab.MenuScreenRoverLab.BuyReviveScreen(false);
			RefreshGarageScreen();
			break;
			
		case ui_events.Purchase5Revives:
			FlurryManagerOSS.getFiveRevives();
			GlobalFunctions.GameControl.purchaseSuccessful = false;
			GlobalFunctions.GameControl.purchaseSuccessful = true;
			
			// When the flag reads true, five revives are added, saved and shown, and the panel
			// closes.
			if (GlobalFunctions.GameControl.purchaseSuccessful)
			{
				FlurryManagerOSS.buyFiveRevives();
				GlobalFunctions.GameControl.RevivesPurchased = GlobalFunctions.GameControl.RevivesPurchased + 5;
				
				GlobalFunctions.GameControl.SavePlayerData();
				GlobalFunctions.GameControl.LoadPlayerData();
				UIMenu_RoverLab.MenuScreenRoverLab.BuyReviveScreen(false);
				RefreshGarageScreen();
			}
			break;
			
		case ui_events.Purchase10Revives:
			FlurryManagerOSS.getTenRevives();
			GlobalFunctions.GameControl.purchaseSuccessful = false;
			GlobalFunctions.GameControl.purchaseSuccessful = true;
			
			// Same flow as the five-revive case, adding ten.
			if (GlobalFunctions.GameControl.purchaseSuccessful)
			{
				FlurryManagerOSS.buyTenRevives();
				GlobalFunctions.GameControl.RevivesPurchased = GlobalFunctions.GameControl.RevivesPurchased + 10;
				
				GlobalFunctions.GameControl.SavePlayerData();
				GlobalFunctions.GameControl.LoadPlayerData();
				UIMenu_RoverLab.MenuScreenRoverLab.BuyReviveScreen(false);
				RefreshGarageScreen();
			}
			break;
			
		case ui_events.SettingsfromPauseScreen:
			MoPubEvents.HideBanner();
			FlurryManagerOSS.openSettings("Pause Menu");
			Application.LoadLevel("36_Settings");
			break;
			
		case ui_events.SettingsfromEndScreen:
			MoPubEvents.HideBanner();
			FlurryManagerOSS.openSettings("End Screen");
			// The settings scene is loaded on top of the end screen, and additiveLoad is set so
			// BackfromSettings later destroys the Settings root instead of changing scene.
			GlobalFunctions.GameControl.additiveLoad = true;
			Application.LoadLevelAdditive("36_Settings");
			break;
			
		case ui_events.VolumeFromPauseMenu:
			FlurryManagerOSS.openSounds("Pause Screen");
			UIMenu.MenuScreen.VolumeScreen(true);
			break;			
			
		case ui_events.ShareViaFB:
			FlurryManagerOSS.fbShare();
			break;
			
		case ui_events.ShareViaTwitter:
			FlurryManagerOSS.twitterShare();
			break;
			
		case ui_events.ShareViaEmail:
			FlurryManagerOSS.emailShare();
			break;
			
		case ui_events.AchievementsFromSettings:
			FlurryManagerOSS.openAchievements("Settings Tab");
			break;
			
		case ui_events.AchievementsFromEndScreen:
			FlurryManagerOSS.openAchievements("End Screen");
			break;
			
		case ui_events.MoreGames:
			// Without an internet connection this button does nothing.
			if(GlobalFunctions.GameControl.InternetAvailable())
			{
				PNS.isBadgeClcked = true;
				Application.OpenURL("http://www.moregames.example/en/android-games/android-game-apps.asp?utm_source=game&utm_medium=parking_frenzy_android&utm_campaign=android_more_games");
				FlurryManagerOSS.openMoreGames();
			}
			break;	
			
		case ui_events.RateUs:		
			// A player who qualifies for a free upgrade sees that offer on the ROVER object
			// instead of the store page.
			if(GlobalFunctions.GameControl.freeUpgradeQualify)
			{
				((roverHealth)GameObject.Find("ROVER").GetComponent(typeof(roverHealth))).FreeUpgradePopup();
			}
			else
			{
				if(GlobalFunctions.GameControl.InternetAvailable())
				{
					Application.OpenURL("market://details?id=com.ralnovan.marsrover");
					FlurryManagerOSS.rateUs();
				}
			}
			break;
			
		case ui_events.LevelUpLater:
			FlurryManagerOSS.xpUpgradeLater();
			MoPubEvents.ShowBanner();
			this.transform.parent.gameObject.SetActive(false);
			break;
			
		case ui_events.GarageFromLevelUp:
			MoPubEvents.HideBanner();
			FlurryManagerOSS.xpUpgradeNow();
			// The level-up popup is destroyed before the garage loads on top, so it does not stay
			// behind the garage.
			Destroy(GameObject.Find("levelUp"));
			GlobalFunctions.GameControl.additiveLoad = true;
			Application.LoadLevelAdditive("37_Garage");
			break;
			
		case ui_events.BackfromSettings:
			if(GlobalFunctions.GameControl.additiveLoad)
			{
				GlobalFunctions.GameControl.additiveLoad = false;
				MoPubEvents.ShowBanner();
				Destroy(GameObject.Find("Settings"));
			}
			else
				Application.LoadLevel("02_Level_Selection");
			break;
			
		case ui_events.ControlsFromPauseMenu:
			UIMenu.MenuScreen.ControlScreen(true);
			break;
			
		case ui_events.SettingsfromGarage:
			// Inside an additive stack, the settings scene is added and the garage root is
			// destroyed. additiveLoad stays true, so Back from settings still returns to the scene
			// underneath.
			if(GlobalFunctions.GameControl.additiveLoad)
			{
				Application.LoadLevelAdditive("36_Settings");
				Destroy(GameObject.Find("Rover_Lab"));
			}
			else
				Application.LoadLevel("36_Settings");
			break;
			
		case ui_events.GarageFromSettings:
			// Mirror of SettingsfromGarage: the garage is added and the Settings root is
			// destroyed.
			if(GlobalFunctions.GameControl.additiveLoad)
			{
				Application.LoadLevelAdditive("37_Garage");
				Destroy(GameObject.Find("Settings"));
			}
			else
				Application.LoadLevel("37_Garage");
			break;
			
		case ui_events.BackfromGarage:
			// Clearing additiveLoad here ends the stack, so the next Back from either screen loads
			// level selection.
			if(GlobalFunctions.GameControl.additiveLoad)
			{
				GlobalFunctions.GameControl.additiveLoad = false;
				MoPubEvents.ShowBanner();
				Destroy(GameObject.Find("Rover_Lab"));
			}
			else
				Application.LoadLevel("02_Level_Selection");
			break;
			
		case ui_events.GarageFromEndScreen:
			MoPubEvents.HideBanner();
			GlobalFunctions.GameControl.additiveLoad = true;
			Application.LoadLevelAdditive("37_Garage");
			break;
			
		case ui_events.FreeUpgrade:
			// Claiming the free upgrade clears freeUpgradeQualify and saves it, so later RateUs
			// presses go straight to the store. Without a connection nothing changes.
			if(GlobalFunctions.GameControl.InternetAvailable())
			{
				Application.OpenURL("market://details?id=com.ralnovan.marsrover");
				FlurryManagerOSS.rateUs();
				GlobalFunctions.GameControl.freeUpgradeQualify = false;
				GlobalFunctions.GameControl.SavePlayerData();
				((roverHealth)GameObject.Find("ROVER").GetComponent(typeof(roverHealth))).FreeUpgradeCompletePopup();
				this.transform.parent.gameObject.SetActive(false);
			}
			break;	

		case ui_events.RateUsNotNow:
			MoPubEvents.ShowBanner();
			this.transform.parent.gameObject.SetActive(false);
			break;

		case ui_events.QuitYes:
			Application.Quit();
			break;

		case ui_events.QuitNo:
			// GameObject.Find returns only active objects; this works because the confirmation
			// screen is showing while its No button can be pressed.
			GameObject.Find("QuitConfirmationScreen").SetActive(false);
			break;

		case ui_events.SelectAction:
			Debug.Log("Select One of the Actions Below");
			break;
			
		default:
			Debug.Log("Select One of the Actions Below");
			break;
		}
	}

	/// <summary>
	/// The button's click entry point; it runs the action chosen in the inspector.
	/// </summary>
	public virtual void OnClick ()
	{
		ExecuteEvent(btn_Action);
	}

	public virtual void RefreshGarageScreen ()
	{

	}

}
