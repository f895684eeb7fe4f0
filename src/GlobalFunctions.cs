/*
 * Holds the persistent game state in one surviving GlobalFunctions object: player settings and
 * counters, a 30-entry list of level progress, audio setup, and ad and review prompts. Start
 * resets fields to defaults, then overwrites them from playerData.dat and levelData.dat through
 * BinaryFormatter, creating either file when it is absent. Level results arrive in currentLevel,
 * currLevelIndex, currentScore, currentStars and isComplete, which UpdateLevelData and
 * UnlockNextLevel fold into levelData in memory. Callers then persist them with SaveLevelData or
 * SavePlayerData. Every read goes through SaveDataBinder, which admits only the save types.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


/// <summary>
/// A per-level record in levelData. CreateLevelData sets levelScore to the level's ideal time times
/// 100, and UpdateLevelData replaces whole records rather than editing them in place.
/// </summary>
[System.Serializable]
public class LevelInfo{
	[HideInInspector]
	public int level; // Level number
	[HideInInspector]
	public int starsObtained; // Stars Obtained
	[HideInInspector]
	public int levelScore; // Max score the can be achieved allows calculation of stars
	[HideInInspector]
	public int playerScore; // Actual score achieved
	[HideInInspector]
	public bool completed; // Player passed or failed
	[HideInInspector]
	public bool isLocked; //Locked for the user, camera buttons
}

/// <summary>
/// A snapshot of player settings and counters. SavePlayerData and LoadPlayerData copy each field to
/// and from the matching GlobalFunctions field, so a new field needs a line in both.
/// </summary>
[System.Serializable]
public class PlayerInfo
{
	[HideInInspector]
	public int xpPoints; // Available Player Points
	[HideInInspector]
	public int controls; // Player control Info 
	[HideInInspector]
	public bool isPlayedBefore; // Played before
	[HideInInspector]
	public float tiltSensitivity;	// Tilt Sensitivity
	[HideInInspector]
	public float musicLevel; //Music Level
	[HideInInspector]
	public bool isMusic; //Music On or Off
	[HideInInspector]
	public float sfxLevel; // SFX Level
	[HideInInspector]
	public bool isSFX; //SFX On or Off
	[HideInInspector]
	public int UpgradesPurchased;
	[HideInInspector]
	public int UpgradesUsed;
	[HideInInspector]
	public int RevivesEarned;
	[HideInInspector]
	public int RevivesPurchased;
	[HideInInspector]
	public int RevivesUsed;
	[HideInInspector]
	public int roverHealth;
	[HideInInspector]
	public float roverBattery;
	[HideInInspector]
	public bool freeUpgradeQualify;

	
}

// Only lets the save data types through when reading saved files
sealed class SaveDataBinder : SerializationBinder
{
	/// <summary>
	/// Compares the requested type name with the full names of the save types. The
	/// List&lt;LevelInfo&gt; case matches by prefix because its serialized name carries the
	/// element's assembly details after the comma. Any other name throws, which stops
	/// deserialization at the first unexpected type.
	/// </summary>
	public override System.Type BindToType(string assemblyName, string typeName)
	{
		if (typeName == typeof(PlayerInfo).FullName) return typeof(PlayerInfo);
		if (typeName == typeof(LevelInfo).FullName) return typeof(LevelInfo);
		if (typeName == typeof(LevelInfo).FullName + "[]") return typeof(LevelInfo[]);
		if (typeName.StartsWith("System.Collections.Generic.List`1[[" + typeof(LevelInfo).FullName + ",")) return typeof(List<LevelInfo>);
		throw new SerializationException("Unexpected type in save data: " + typeName);
	}
}

[System.Serializable]
public class GlobalFunctions : MonoBehaviour {
	
	/// <summary>
	/// Set by the first instance's Awake. Other scripts, such as DeviceManager, reach the shared
	/// state through it.
	/// </summary>
	[System.NonSerialized]
	public static GlobalFunctions  GameControl ;
	
	[HideInInspector]
	public int[] levelSetInfo; // Does not need to Serialized

	// 	Global Variables
	//Checks LOD enableLOD
	[HideInInspector]
	public bool enflag;
	[HideInInspector]
	public bool isPause;
	[HideInInspector]
	public int points;
	[HideInInspector]
	public bool playedBefore;
	
	[HideInInspector]
	public int controllerSelection;
	[HideInInspector]
	public int currentLevel;
	[HideInInspector]
	public int currLevelIndex;

	public int miscLevels = 1;

	[HideInInspector]
	public bool isComplete;
	[HideInInspector]
	public int currentStars;
	[HideInInspector]
	public int currentScore;
	
	[HideInInspector]
	public List<LevelInfo> levelData = new List<LevelInfo>();	// Serializable
	
	[HideInInspector]
	public LevelInfo entry = new LevelInfo();
	
	[HideInInspector]
	public bool lockedNext = true;
	/// <summary>
	/// Cumulative XP thresholds that XPLevel reads in order. The last entry becomes maxXPPoints in
	/// Start.
	/// </summary>
	public int[] xpLevel;

	/// <summary>
	/// CreateLevelData and CreateDebugLevelData index this from 0 to 29, so it needs at least 30
	/// entries or those loops throw.
	/// </summary>
	public int[] idealTimes;
	
	[HideInInspector]
	public  float LastLevelTime;
	[HideInInspector]
	public  float LastLevelScore;
	[HideInInspector]
	public  int LastLevelXP;
	[HideInInspector]
	public  int PrevXP;
	[HideInInspector]
	public  int LastLevelStars;
	[HideInInspector]
	public  bool LastLevelFailReason = true;
	
	[HideInInspector]
	public  int PrevXPLevel;
	[HideInInspector]
	public  int maxXPPoints;
	[HideInInspector]
	public  int UpgradesEarned;
	[HideInInspector]
	public	int UpgradesPurchased;
	[HideInInspector]
	public	int UpgradesUsed;
	[HideInInspector]
	public	int RevivesEarned;
	[HideInInspector]
	public	int RevivesPurchased;
	[HideInInspector]
	public	int RevivesUsed;
	public	int roverHealth=3;
	public	float roverBattery=3;
	[HideInInspector]
	public	bool purchaseSuccessful;
	[HideInInspector]
	public	int purchaseType=1;
	[HideInInspector]
	public	bool roverStarted;
	[HideInInspector]
	public	bool additiveLoad;
	
	[HideInInspector]
	public	bool showAd;
	[HideInInspector]
	public	int interstitialInterval;
	[HideInInspector]
	public	int rateUsInterval;
	[HideInInspector]
	public	bool isTab;
	[HideInInspector]
	public	bool freeUpgradeQualify=true;
	//Music
	public AudioClip ui_bg_music;
	public AudioClip ingame_bg_music;
	public float tiltSensitivity=1.5f;
	public float tiltLowPassFilterFactor;
	public float musicLevel=0.5f;
	[HideInInspector]
	public bool isMusic;
	public float sfxLevel=0.5f;
	[HideInInspector]
	public bool isSFX;
	[HideInInspector]
	public bool tutorialParked;
	[HideInInspector]
	public Transform nextParking;
	
	
	
	void Awake(){

		miscLevels = 2;

		// The first instance survives scene loads and becomes GameControl. Any later copy destroys
		// its own GameObject, so only one instance keeps the state.
		if (GameControl == null){
			DontDestroyOnLoad(gameObject);
			GameControl = this;
		}
		else if (GameControl != this) Destroy (gameObject);

		// Runs on every instance and copies enableLOD from the DeviceManager on the object named
		// DeviceInfoGO. If that object or component is missing, the lookup throws.
		EnableLOD ();
	}
	
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// These defaults stand only when no save exists. LoadPlayerData below replaces them from
		// the file, or otherwise saves them as the first file.
		points = 0;

		controllerSelection = 0;
		playedBefore = false;
		isMusic = false;
		isSFX = false;

		tiltSensitivity = 1.5f;
		musicLevel = 0.5f;
		sfxLevel = 0.5f;

		UpgradesPurchased = 0;
		UpgradesUsed = 0;
		RevivesEarned = 0;
		RevivesPurchased = 0;
		RevivesUsed = 0;
		roverHealth = 3;
		roverBattery = 3;
		freeUpgradeQualify = true;


		LoadPlayerData ();
		
		LoadLevelData ();
		
		// This check also catches an empty saved list, such as the one ClearData writes, which is
		// rebuilt here into fresh entries.
		if (levelData.Count<1)
			CreateLevelData ();
		
		Debug.Log (levelData.Count);
		
		
		// music handling
		if (isMusic == true)
		{
			musicLevel=	0;
		}
		
		if (isSFX == true )
		{
			sfxLevel = 0;
		}
		
		//do not remove following 2 lines
		// for BG Music for UI and Ingame
		audio.ignoreListenerVolume = true;
		audio.clip = ui_bg_music;
		
		//ends here
		
		audio.volume = musicLevel;
		audio.Play();
		
		//for Fx
		AudioListener.volume = sfxLevel;
		// AudioListener.volume scales every other source, while ignoreListenerVolume keeps the
		// music on its own volume. NGUI's sound volume follows the same SFX level.
		NGUITools.soundVolume = sfxLevel;
		
		// Computed once from the first frame's delta time. For example, 0.02 seconds and a
		// sensitivity of 1.5 give about 0.0133.
		tiltLowPassFilterFactor  = Time.deltaTime/tiltSensitivity;
		
		if (xpLevel.Length > 0)
			maxXPPoints = xpLevel[xpLevel.Length-1];
		

		//Ad Stuff
		if(GameControl.isTab == true)
		{
			MoPubEvents.CreateBanner("YOUR_MOPUB_TABLET_BANNER_AD_UNIT_ID");
		}
		else
		{
			MoPubEvents.CreateBanner("YOUR_MOPUB_PHONE_BANNER_AD_UNIT_ID");
		}
		
		
		// The handler unsubscribes itself, so only the first loaded ad hides the banner.
		MoPubAndroidManager.onAdLoadedEvent += onAdLoadedEvent;


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public bool EnableLOD(){
		enflag = (GameObject.Find ("DeviceInfoGO").GetComponent(typeof(DeviceManager)) as DeviceManager).enableLOD;
		return enflag;

	}
	
	
	#region Binary Utility methods To Save Level and Player DATA
	
	// Note: We have to call these functions after we modify our serialized class
	// in this case PlayerInfo and LevelInfo
	
	public void SavePlayerData()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create truncates any existing save, so each call writes a full snapshot of the
		// fields below.
		FileStream file = File.Create(Application.persistentDataPath + "/playerData.dat");
		
		PlayerInfo data = new PlayerInfo ();
		
		data.xpPoints = points;
		data.controls = controllerSelection;
		data.isPlayedBefore = playedBefore;
		data.isMusic = isMusic;
		data.isSFX = isSFX;
		data.tiltSensitivity = tiltSensitivity;
		data.musicLevel = musicLevel;
		data.sfxLevel = sfxLevel;
		data.UpgradesPurchased = UpgradesPurchased;
		data.UpgradesUsed = UpgradesUsed;
		data.RevivesEarned = RevivesEarned;
		data.RevivesPurchased = RevivesPurchased;
		data.RevivesUsed = RevivesUsed;
		data.roverHealth = roverHealth;
		data.roverBattery = roverBattery;
		data.freeUpgradeQualify = freeUpgradeQualify;

		
		bf.Serialize (file, data);
		file.Close ();
	}
	
	public void LoadPlayerData()
	{
		// When called from Start with no file present, the just-reset defaults are written out so
		// that later runs find a file.
		if (File.Exists(Application.persistentDataPath + "/playerData.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new SaveDataBinder ();
			
			FileStream file = File.Open (Application.persistentDataPath + "/playerData.dat", FileMode.Open);
			
			PlayerInfo data = new PlayerInfo ();
			
			// The binder limits which types the file may produce. Anything else throws
			// SerializationException, after the file is closed.
			try
			{
				data = (PlayerInfo)bf.Deserialize (file);
			}
			finally
			{
				file.Close ();
			}
			
			// Fields are copied only after a successful read; an exception from Deserialize leaves
			// every field as it was.
			playedBefore = data.isPlayedBefore;
			points = data.xpPoints;
			controllerSelection = data.controls;
			musicLevel = data.musicLevel;
			sfxLevel = data.sfxLevel;
			tiltSensitivity = data.tiltSensitivity;
			isMusic = data.isMusic;
			isSFX = data.isSFX;
			UpgradesPurchased = data.UpgradesPurchased;
			UpgradesUsed = data.UpgradesUsed;
			RevivesEarned = data.RevivesEarned;
			RevivesPurchased = data.RevivesPurchased;
			RevivesUsed = data.RevivesUsed;
			roverHealth = data.roverHealth;
			roverBattery = data.roverBattery;
			freeUpgradeQualify = data.freeUpgradeQualify;

			
		}
		else
			SavePlayerData();
		
	}
	
	
	
	// Saving/Loading LevelData to Memory
	public void SaveToMemory()
	{
		
		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream file = new MemoryStream();
		
		bf.Serialize(file, levelData);
		
		// Stores the serialized list as Base64 text under the PlayerPrefs key levelData, where
		// LoadFromMemory reads it back.
		PlayerPrefs.SetString("levelData",System.Convert.ToBase64String(file.GetBuffer()));
	}
	
	public void LoadFromMemory()
	{
		string data = PlayerPrefs.GetString("levelData");
		// An absent key yields an empty string, which leaves levelData unchanged.
		if (!string.IsNullOrEmpty(data))
		{
			BinaryFormatter bf = new BinaryFormatter();	
			bf.Binder = new SaveDataBinder();
			MemoryStream file = new MemoryStream(System.Convert.FromBase64String(data));
			
			levelData = bf.Deserialize(file) as List<LevelInfo>;
		}
	}
	
	
	
	// Saving/Loading LevelData to File
	public void SaveLevelData()
	{
		
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/levelData.dat");
		
		bf.Serialize(file, levelData);
		file.Close();
	}
	
	public void LoadLevelData()
	{
		// Without a file, a fresh level list is built and saved, so Start's Count check then finds
		// it filled.
		if (File.Exists(Application.persistentDataPath + "/levelData.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new SaveDataBinder();
			FileStream file = File.Open(Application.persistentDataPath + "/levelData.dat", FileMode.Open);
			
			try
			{
				levelData = bf.Deserialize(file) as List<LevelInfo>;
			}
			finally
			{
				file.Close();
			}
		}
		else
		{
			
			Debug.Log ("Create a New LevelData File");
			CreateLevelData ();
		}
	}
	
	#endregion
	
	public void CreateLevelData()
	{
		// init data field here;
		levelSetInfo = new int[30];
		
		// Builds levels 1 to 30 at indices 0 to 29, and only level 1 starts unlocked. For example,
		// idealTimes[0] of 45 gives a levelScore of 4500. Entries are appended, so an existing
		// list grows rather than being replaced.
		for(int i=0;i < levelSetInfo.Length ;i++ )
		{
			int gotScore= (idealTimes[i]) * 100;
			
			entry = new LevelInfo();
			entry.level = i+1;
			
			entry.completed = false;
			
			if (i == 0) entry.isLocked = false;
			else entry.isLocked = true;
			
			entry.starsObtained = 0;
			entry.playerScore =0;
			entry.levelScore = gotScore ;
			
			levelData.Add( entry );
		}
		
		SaveLevelData();
		Debug.Log ("Level Info Created");
	}
	
	//clears data
	public void ClearData()
	{
		// The emptied list is saved at once, and the next Start sees a Count below 1 and rebuilds
		// the defaults.
		if (levelData.Count > 0) levelData.Clear();
		SaveLevelData();
	}
	
	/// <summary>
	/// Counts the thresholds met from the start of xpLevel and stops at the first unmet one. For
	/// example, thresholds 100, 300 and 600 with 350 points give 2, and under 100 points gives 0.
	/// </summary>
	public int XPLevel(){
		int rtnValue =0;
		for (int i=0; i < xpLevel.Length; i++)
		{
			if (points  >= xpLevel[i]) rtnValue = i + 1;
			else break;
		}
		return rtnValue;
	}
	
	//Update Level DATA
	public void UpdateLevelData() {
		LevelInfo data = new LevelInfo();
		
		//if levelData is Complede update only if score is higher
		if (levelData[currLevelIndex].completed) {
			data.level = levelData[currLevelIndex].level;
			data.levelScore = levelData[currLevelIndex].levelScore;
			data.isLocked = levelData[currLevelIndex].isLocked;
			data.completed = levelData[currLevelIndex].completed;
			if(levelData[currLevelIndex].playerScore < currentScore)data.playerScore = currentScore;
			else data.playerScore = levelData[currLevelIndex].playerScore;
			
			if(levelData[currLevelIndex].starsObtained < currentStars) data.starsObtained = currentStars;
			else data.starsObtained = levelData[currLevelIndex].starsObtained;
			
			levelData.RemoveAt(currLevelIndex);
			levelData.Insert(currLevelIndex, data);
		}else
		{
			//if levelData is Not complete update the score and state
			int myScore =  levelData[currLevelIndex].levelScore;
			levelData.RemoveAt(currLevelIndex);
			data.level = currentLevel;
			data.starsObtained = currentStars;
			data.playerScore = currentScore;
			data.levelScore = myScore;
			data.isLocked = false;
			data.completed = isComplete;
			levelData.Insert(currLevelIndex, data);
			
		}
	}
	
	//Unlock next level
	public void UnlockNextLevel() {
		// The clamp keeps the index inside the 30 entries. An already completed next level is left
		// as it is; otherwise it is replaced with an unlocked, zero-star, uncompleted record that
		// keeps its target score.
		int nextIndex = currLevelIndex + 1;
		
		if (nextIndex > 29)
			nextIndex = 29;
		if(levelData[nextIndex].completed == false){
			LevelInfo data = new LevelInfo();
			int myScore =  levelData[nextIndex].levelScore;
			levelData.RemoveAt(nextIndex);
			data.level = currentLevel + 1;
			data.starsObtained = 0;
			data.levelScore = myScore;
			data.isLocked =false;
			data.completed = false;
			levelData.Insert(nextIndex, data);
		}
	}

	/// <summary>
	/// Builds the same 30 entries as CreateLevelData, but with every level completed and unlocked,
	/// appended to the current list and then saved.
	/// </summary>
	public void CreateDebugLevelData()
	{
		// init data field here;
		levelSetInfo = new int[30];

		
		for(int i=0;i < levelSetInfo.Length ;i++ )
		{
			int gotScore= (idealTimes[i]) * 100;
			
			
			
			entry = new LevelInfo();
			entry.level = i+1;
			
			
			
			entry.completed = true;
			
			entry.isLocked = false;
			
			entry.starsObtained = 0;
			entry.playerScore =0;
			entry.levelScore = gotScore ;
			
			levelData.Add( entry );
		}
		
		SaveLevelData();
		
		
	}
	
	
	/// <summary>
	/// A zero time scale makes Time.deltaTime 0, which halts frame-time motion such as
	/// Animate_Mat's texture scrolling until UnPauseGame restores it.
	/// </summary>
	public void PauseGame(){
		isPause = true;
		Time.timeScale = 0;
	}
	
	public void UnPauseGame(){
		isPause = false;
		Time.timeScale = 1;
	}
	
	
	//Changes background Music to ingame and Back
	public void BackgroundMusicChange(bool change)
	{
		// Stopping first and playing after the swap restarts the chosen clip from its beginning.
		// True picks the in-game track and false the UI track.
		audio.Stop ();
		if (change == true)
		{
			audio.clip = ingame_bg_music;
			
		}else
		{
			audio.clip = ui_bg_music;
			
		}
		audio.Play ();
		
	}
	public int UpgradeTotal()
	{
		int rtnValue = 0;
		// Available upgrades are the XP level plus purchases minus uses, plus one once
		// freeUpgradeQualify is false. For example, level 3, 2 bought, 4 used and the free upgrade
		// spent give 2.
		UpgradesEarned = XPLevel ();
		rtnValue = UpgradesEarned + UpgradesPurchased - UpgradesUsed;

		//calculates if freeUpgradeQualify has been used
		if(freeUpgradeQualify == false)
			rtnValue += 1;

		return rtnValue;
	}
	
	public int ReviveTotal()
	{
		int rtnValue = 0;
		// For example, 2 earned, 1 bought and 1 used give 2.
		rtnValue = RevivesEarned + RevivesPurchased - RevivesUsed;
		return rtnValue;
	}

	
	public void ShowAdBanner()
	{
		//Display add
		MoPubEvents.ShowBanner();

	}

	public void HideAdBanner()
	{
		//hide Add
		MoPubEvents.HideBanner();
	}
	public void ShowInterstitialAd()
	{
		// The counter lives only in memory and advances on each call. With an IntFreq of 5, calls
		// 1 to 3 do nothing, call 4 requests an ad, and call 5 shows it and resets the count to 0.
		int intFreq = PlayerPrefs.GetInt ("IntFreq");
		Debug.Log ("intFreq"+intFreq);
		Debug.Log ("interstitialInterval"+interstitialInterval);
		
		interstitialInterval ++; 
		
		if(interstitialInterval == (intFreq-1))
		{
			Debug.Log("RequestInterstitial");
			//Request ad
			if(GameControl.isTab == true)
			{
				MoPubEvents.RequestInterstitial("YOUR_MOPUB_TABLET_INTERSTITIAL_AD_UNIT_ID");
			}
			else
			{
				MoPubEvents.RequestInterstitial("YOUR_MOPUB_PHONE_INTERSTITIAL_AD_UNIT_ID");
			}
			
		}else if (interstitialInterval == intFreq)
		{
			//Show ad
			Debug.Log("ShowInterstitial");
			MoPubEvents.ShowInterstitial();
			interstitialInterval = 0;
		}
	}


	public void RateUs ()
	{
		// winCount persists in PlayerPrefs across sessions and grows on each call. From the fifth
		// call on, every call asks for a review.
		int rateUsFreq = PlayerPrefs.GetInt ("winCount");
		Debug.Log ("RateUsFreq"+rateUsFreq);
		
		rateUsFreq ++;
		PlayerPrefs.SetInt ("winCount", rateUsFreq);
		
		if(rateUsFreq > 4)
		{
			EtceteraAndroid.askForReview( 0, 0, 24, "Rate Us!", "Please rate us!", false );
		}
	}
	
	//To correct larger values estimated
	public void LimitXPPointsToMaxValue()
	{
		if (points > maxXPPoints)
			points = maxXPPoints;
		
	}
	
	
	
	public bool InternetAvailable() 
	{
		bool network = false;														
		// Besides returning false, an unreachable network shows an alert dialog each time this is
		// called.
		if (Application.internetReachability != NetworkReachability.NotReachable) 
			{
				network = true;
			} 
			else 
			{
				network = false;
				EtceteraAndroid.showAlert("Not Connected", "Network not available!", "OK");
			}
		return network;			
	}

	
	public void onAdLoadedEvent()
	{
		
		//Hide the banner
		MoPubAndroidManager.onAdLoadedEvent -= onAdLoadedEvent;
		MoPubEvents.HideBanner();
	}
	
	
}
