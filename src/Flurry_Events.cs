/*
 * Runs one chosen UI or analytics action when its object starts. Start passes the inspector-set
 * Flurry_Action to ExecuteEvent, and the matching case reports the event through FlurryManagerOSS
 * and shows or hides the MoPubEvents banner. It also changes labels or visibility on this object,
 * using state read from GlobalFunctions.GameControl. Some cases also load a scene, show an
 * interstitial or trigger the rating prompt.
 */
using UnityEngine;

[System.Serializable]
public class Flurry_Events : MonoBehaviour {

	
	/// <summary>
	/// Set per object in the inspector; it decides which single case of ExecuteEvent runs at Start.
	/// </summary>
	public flurry_events Flurry_Action;
	
	
	public virtual void  Awake (){
		
	
	}
		
	public virtual void  Start (){
		ExecuteEvent(Flurry_Action);
		
	}
	
	public virtual void  Update (){
	}
	
	public virtual void  ExecuteEvent ( flurry_events action   ){
		
				switch(action)
				
				{
	
				case flurry_events.onGameStart:
					

					FlurryManagerOSS.onGameStart();
					Application.LoadLevel("38_GameIntro");
		
					break;
					
				case flurry_events.onstartLevel:
					
					FlurryManagerOSS.onstartLevel(GlobalFunctions.GameControl.currentLevel,GlobalFunctions.GameControl.roverBattery.ToString(),GlobalFunctions.GameControl.roverHealth.ToString());
					//Advertisment Management
					MoPubEvents.HideBanner();
				
					break;
				
				case flurry_events.onloseLevel:
					// LastLevelFailReason true means health ran out and false means battery ran
					// out; the default string covers true and is replaced only for false, and the
					// label below reads the same flag.
					var reason = "Health Nil";
					if(GlobalFunctions.GameControl.LastLevelFailReason == false)
						reason = "Energy Nil";
					
					FlurryManagerOSS.onloseLevel(GlobalFunctions.GameControl.currentLevel,reason,GlobalFunctions.GameControl.roverBattery.ToString(),GlobalFunctions.GameControl.roverHealth.ToString());
					MoPubEvents.ShowBanner();
					GlobalFunctions.GameControl.ShowInterstitialAd();
					
					var uiLabel = transform.FindChild("Label_Mission_Failed").gameObject.GetComponent(typeof(UILabel)) as UILabel;
					if(GlobalFunctions.GameControl.LastLevelFailReason)
						uiLabel.text = "ROVER DESTROYED";
					else
						uiLabel.text = "BATTERY DRAINED";
					
					
					break;
					
				case flurry_events.onwinLevel:
					
				
					FlurryManagerOSS.onwinLevel(GlobalFunctions.GameControl.currentLevel, GlobalFunctions.GameControl.LastLevelStars.ToString(), GlobalFunctions.GameControl.LastLevelXP.ToString());
					MoPubEvents.ShowBanner();
					GlobalFunctions.GameControl.ShowInterstitialAd();
					GlobalFunctions.GameControl.RateUs();
				
					break;
					
				case flurry_events.openGarage:

					FlurryManagerOSS.openGarage();
		
					break;
					
				case flurry_events.onNextButtonLoad:
				
					// Below level 30 the next entry is read; at level 30 or above the lookup is
					// skipped. If the next level is still locked, this button object hides itself.
					if(GlobalFunctions.GameControl.currentLevel<30)
					{
						var nextLevelIndex = GlobalFunctions.GameControl.currLevelIndex + 1;
							
						if(GlobalFunctions.GameControl.levelData[nextLevelIndex].isLocked)
							gameObject.SetActive(false);
						
					}
					
					break;
					
				case flurry_events.onFreeUpgradeButtonLoad:
					// When the player does not qualify for a free upgrade, the first child label
					// is retitled so the button serves as a rating prompt.
					if(GlobalFunctions.GameControl.freeUpgradeQualify == false)
					{
						var rateUsLabel = transform.GetChild(0).gameObject.GetComponent(typeof(UILabel)) as UILabel;
						rateUsLabel.text = "RATE US";
					}
					
					break;
				
				case flurry_events.onLevelSelectLoad:
				
					MoPubEvents.HideBanner();
					break;
				
				case flurry_events.onControlandSettingsLoad:
				
					MoPubEvents.HideBanner();
					break;
					
				default: 
					
					Debug.Log("Select One of the Actions Below");
					break;
				}
	}
}
