/*
 * Tracks the rover's health (cc, shown out of 10) and battery during a level and decides the
 * outcome. Update drains battery while torque is applied, checks for toppling, refreshes the HUD
 * bars and damage looks, and fails the level once health or battery reaches 0. Collision, particle
 * and trigger callbacks subtract damage with a cooldown per source and add it to roverDamage.
 * LevelFailed and LevelSuccess pause the game, write results and XP to
 * GlobalFunctions.GameControl, then fade the camera, whose completion calls Reload or LevelSelect
 * to show the result screens.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class roverHealth : MonoBehaviour {
	public LayerMask collisionLayer;
	/// <summary>
	/// Drained by BatteryDrain and clamped at 0; the HUD shows batteryLife / 10, so 10 fills the
	/// bar.
	/// </summary>
	public float batteryLife = 10;
	/// <summary>
	/// Current health; every damage path clamps it at 0, and 0 fails the level.
	/// </summary>
	public int cc = 10;
	/// <summary>
	/// Total damage taken this level; LevelScore charges 100 points for each unit.
	/// </summary>
	private int roverDamage;
	public float batteryDrainInterval = 1f;
	public float batteryDrainValue = 1f;
	private float startTime;
	private float torque;
	private float torquePrevious;
	private float batteryDrain;
	public int rockDamage = 1;
	public float rocksLowSpeed = 1f;
	public float rocksHighSpeed = 4f;
	private float rocksInterval = 1f;
	/// <summary>
	/// Time of the last counted rock hit; a new hit counts only when more than rocksInterval
	/// seconds have passed since it.
	/// </summary>
	private float rocksHitTime = 1f;
	public int radiationDamage = 1;
	public float radiationDrainInterval = 1.5f;
	private float radiationInTime;
	private float roverSpeed;
	[HideInInspector]
	public bool endGame;
	private GameObject roverObject;
	private roverScript controlScript;
	public float particleDamage = 1f;
	public float particleCollInterval = 1.5f;
	private float particleHitTime = 1f;
	/// <summary>
	/// Reused buffer for GetCollisionEvents, which fills at most 16 events per call.
	/// </summary>
	private ParticleSystem.CollisionEvent[] collisionEvents = new ParticleSystem.CollisionEvent[16];
	public int damageStatesHealth = 1;
	public Material damageStatesMaterial1;
	public GameObject damageParticles1;
	public Material damageStatesMaterial2;
	public GameObject damageParticles2;
	[HideInInspector]
	public int currIndex;
	[HideInInspector]
	public int idealScore;
	[HideInInspector]
	public int currentXP;
	[HideInInspector]
	public GameObject HUD_HealthBar;
	[HideInInspector]
	public GameObject HUD_BatteryBar;
	public int HUD_BatteryBarStep;
	public int HUD_HealthBarStep;
	public GameObject LevelSuccessScreen;
	public GameObject LevelFailedScreen;
	public GameObject LevelUpScreen;
	public GameObject ParkingAchievedScreen;
	public GameObject FreeUpgradeScreen;
	public GameObject FreeUpgradeCompleteScreen;
	[HideInInspector]
	public GameObject parkingIndicator;
	public Material indicatorMat;
	public AudioSource rockHitAudioSource;
	public AudioClip rockHitClip;

	public virtual void Start() {
		this.roverObject = this.gameObject;
		this.HUD_HealthBar = GameObject.Find("HUD_HealthBar");
		this.HUD_BatteryBar = GameObject.Find("HUD_BatteryBar");
		this.parkingIndicator = GameObject.Find("ParkingIndicator");
		// The rover starts with the health and battery that the garage upgrades.
		this.cc = GlobalFunctions.GameControl.roverHealth;
		this.batteryLife = GlobalFunctions.GameControl.roverBattery;
		this.currIndex = GlobalFunctions.GameControl.currLevelIndex;
		// levelData needs an entry at currLevelIndex; its levelScore becomes the ideal score used
		// by LevelScore and StarRating.
		this.idealScore = GlobalFunctions.GameControl.levelData[this.currIndex].levelScore;
		Debug.Log("CurrIndex:" + this.currIndex);
		this.controlScript = (roverScript)this.GetComponent(typeof(roverScript));
		this.IgnoreCollisions();
		// endGame starts true, so the failure check in Update and the throttle in roverScript stay
		// off until other code clears it.
		this.endGame = true;
		this.damageParticles1.SetActive(false);
		this.damageParticles2.SetActive(false);
		((UISlider)this.HUD_BatteryBar.GetComponent(typeof(UISlider))).numberOfSteps = this.HUD_BatteryBarStep;
		((UISlider)this.HUD_HealthBar.GetComponent(typeof(UISlider))).numberOfSteps = this.HUD_HealthBarStep;
		this.currentXP = GlobalFunctions.GameControl.points;
		// Stores the XP level before this run so LevelUpPopup can tell whether the run's XP raised
		// it.
		GlobalFunctions.GameControl.PrevXPLevel = GlobalFunctions.GameControl.XPLevel();
		this.rockHitAudioSource.clip = this.rockHitClip;
	}

	/// <summary>
	/// Each frame: battery, topple, HUD bars, damage looks and the parking indicator; an empty
	/// health or battery fails the level once.
	/// </summary>
	public virtual void Update() {
		this.roverSpeed = this.rigidbody.velocity.magnitude;
		// torquePrevious holds last frame's throttle, which BatteryDrain reads to tell whether the
		// rover was driving.
		this.torquePrevious = this.torque;
		this.torque = this.controlScript.torque;
		this.BatteryDrain();
		// startTime is taken after BatteryDrain, so on the next frame Time.time - startTime is
		// that frame's length.
		this.startTime = Time.time;
		this.Check_Rover_Topple();
		((UISlider)this.HUD_HealthBar.GetComponent(typeof(UISlider))).value = this.cc / 10f;
		((UISlider)this.HUD_BatteryBar.GetComponent(typeof(UISlider))).value = this.batteryLife / 10f;
		// Health at or below damageStatesHealth switches to the heavy-damage material and
		// particles once; any loss below the starting health switches to the light-damage look
		// once.
		if (this.cc <= this.damageStatesHealth) {
			if (!this.damageParticles2.activeSelf) {
				this.ChangeMaterial(this.damageStatesMaterial2);
				this.damageParticles1.SetActive(false);
				this.damageParticles2.SetActive(true);
			}
		}
		else if (this.cc < GlobalFunctions.GameControl.roverHealth && !this.damageParticles1.activeSelf) {
			this.ChangeMaterial(this.damageStatesMaterial1);
			this.damageParticles1.SetActive(true);
		}
		if (GlobalFunctions.GameControl.nextParking) {
			this.parkingIndicator.transform.LookAt(GlobalFunctions.GameControl.nextParking);
		}
		// Comparing with exactly 0 works because every damage path and BatteryDrain clamp to 0.
		if (!this.endGame && (this.cc == 0 || this.batteryLife == 0)) {
			this.endGame = true;
			this.LevelFailed();
		}
	}

	public virtual void BatteryDrain() {
		// Frame time accumulates only while torque was applied last frame; once the total passes
		// batteryDrainInterval it resets and batteryDrainValue is taken. With both at their
		// default of 1, about one unit is lost per second of driving.
		if (this.batteryDrain > this.batteryDrainInterval) {
			this.batteryDrain = 0;
			this.batteryLife -= this.batteryDrainValue;
			if (this.batteryLife < 0) {
				this.batteryLife = 0;
			}
		}
		else if (this.torquePrevious != 0) {
			this.batteryDrain += Time.time - this.startTime;
		}
	}

	public virtual void OnCollisionEnter(Collision col) {
		// Hits within rocksInterval seconds of the last counted one, or at speeds at or below
		// rocksLowSpeed, cost nothing; above rocksHighSpeed they cost double. With defaults, speed
		// 5 costs 2 health, speed 2 costs 1 and speed 0.5 costs nothing.
		if (col.gameObject.tag == "rocks" && (Time.time - this.rocksHitTime) > this.rocksInterval) {
			if (this.roverSpeed > this.rocksHighSpeed) {
				this.cc -= 2 * this.rockDamage;
				this.roverDamage += 2 * this.rockDamage;
				this.rocksHitTime = Time.time;
				this.rockHitAudioSource.PlayOneShot(this.rockHitClip, 0.5f);
				Handheld.Vibrate();
			}
			else if (this.roverSpeed > this.rocksLowSpeed) {
				this.cc -= this.rockDamage;
				this.roverDamage += this.rockDamage;
				this.rocksHitTime = Time.time;
				this.rockHitAudioSource.PlayOneShot(this.rockHitClip, 0.5f);
				Handheld.Vibrate();
			}
			if (this.cc < 0) {
				this.cc = 0;
			}
		}
	}

	public virtual void OnParticleCollision(GameObject other) {
		if (other.gameObject.tag == "particles") {
			ParticleSystem particle = (ParticleSystem)other.GetComponent(typeof(ParticleSystem));
			// count is the number of collision events against this rover; zero events, or a hit
			// within particleCollInterval seconds of the last counted one, does nothing.
			int count = particle.GetCollisionEvents(base.gameObject, this.collisionEvents);
			if (count == 0 || (Time.time - this.particleHitTime) <= this.particleCollInterval) {
				return ;
			}
			this.particleHitTime = Time.time;
			// particleDamage is a float and the cast drops the fraction: cc 7 with damage 1.5
			// gives 5.
			this.cc = (int)(this.cc - this.particleDamage);
			this.roverDamage = (int)(this.roverDamage + this.particleDamage);
			if (this.cc < 0) {
				this.cc = 0;
			}
		}
	}

	public virtual void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == "radiation") {
			// Staying in radiation costs radiationDamage every radiationDrainInterval seconds;
			// because OnTriggerEnter sets the timer, the first loss comes one interval after
			// entering.
			if (Time.time - this.radiationInTime < this.radiationDrainInterval) {
				return ;
			}
			this.radiationInTime = Time.time;
			this.cc -= this.radiationDamage;
			this.roverDamage += this.radiationDamage;
			if (this.cc < 0) {
				this.cc = 0;
			}
		}
	}

	public virtual void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "radiation") {
		}
	}

	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "radiation") {
			this.radiationInTime = Time.time;
		}
		if (other.gameObject.tag == "craterCollision") {
			Handheld.Vibrate();
			// Entering a crater zeroes health, which Update then treats as a failure.
			this.cc = 0;
		}
	}

	public virtual void Check_Rover_Topple() {
		// Euler angles come back in 0 to 360, so 55 to 305 means tilted more than 55 degrees
		// either way about z or x, which counts as toppled.
		if ((this.transform.localEulerAngles.z > 55 && this.transform.localEulerAngles.z < 305) || (this.transform.localEulerAngles.x > 55 && this.transform.localEulerAngles.x < 305)) {
			this.cc = 0;
		}
	}

	public virtual void ChangeMaterial(Material newMat) {
		Component[] childRenderers = this.GetComponentsInChildren(typeof(MeshRenderer));
		for (int index = 0; index < childRenderers.Length; index++) {
			Renderer rend = (Renderer)childRenderers[index];
			rend.material = newMat;
		}
	}

	public virtual void IgnoreCollisions() {
		// Takes log2 of the mask to get a layer index; a mask with one bit set gives that layer
		// exactly, such as 256 giving 8.
		float layerValue = Mathf.Log(this.collisionLayer.value) / Mathf.Log(2);
		int roverLayer = this.gameObject.layer;
		Physics.IgnoreLayerCollision(roverLayer, (int)Mathf.Round(layerValue), true);
	}

	public virtual void LevelFailed() {
		this.roverObject.rigidbody.Sleep();
		GlobalFunctions.GameControl.isPause = true;
		this.ParkingAchievedScreen.SetActive(false);
		GlobalFunctions.GameControl.LastLevelFailReason = true;
		// The flag ends true when health ran out and false otherwise, such as when only the
		// battery emptied.
		if (this.cc != 0) {
			GlobalFunctions.GameControl.LastLevelFailReason = false;
		}
		int failXp = this.XperiencePointsOnLevelFail();
		// A failed run still adds 50 XP to the XP held at Start before LimitXPPointsToMaxValue is
		// applied and the data saved.
		GlobalFunctions.GameControl.points = this.currentXP + failXp;
		GlobalFunctions.GameControl.LimitXPPointsToMaxValue();
		GlobalFunctions.GameControl.SavePlayerData();
		iTween.CameraFadeAdd();
		// After a one-second delay the camera fades to half, then iTween calls Reload on this
		// object by name, so that method name must stay as it is.
		iTween.CameraFadeTo(iTween.Hash("amount", 0.5f, "delay", 1, "onComplete", "Reload", "onCompleteTarget", base.gameObject));
	}

	public virtual void LevelUpPopup() {
		int xpLevel = GlobalFunctions.GameControl.XPLevel();
		if (xpLevel > GlobalFunctions.GameControl.PrevXPLevel) {
			FlurryManagerOSS.xpLevelUp();
			this.LevelUpScreen.SetActive(true);
		}
	}

	public virtual void FreeUpgradePopup() {
		this.FreeUpgradeScreen.SetActive(true);
	}

	public virtual void FreeUpgradeCompletePopup() {
		for (int count = 0; count < 60; count++) {
		}
		this.FreeUpgradeCompleteScreen.SetActive(true);
	}

	public virtual IEnumerator ParkingAchievedPopup() {
		// Only on currentLevel 3 the screen shows for three seconds and then hides; callers must
		// run this as a coroutine for the wait to work.
		if (GlobalFunctions.GameControl.currentLevel == 3) {
			this.ParkingAchievedScreen.SetActive(true);
			yield return new WaitForSeconds(3);
			this.ParkingAchievedScreen.SetActive(false);
		}
	}

	public virtual void Reload() {
		GlobalFunctions.GameControl.BackgroundMusicChange(false);
		GlobalFunctions.GameControl.PauseGame();
		this.LevelFailedScreen.SetActive(true);
		// LevelUpPopup compares the XP level now with the one saved in Start.
		this.LevelUpPopup();
	}

	public virtual void StopRoverVelocity() {
		Vector3 stopVelo = this.gameObject.rigidbody.velocity * 0.01f;
		while (this.gameObject.rigidbody.velocity.x > stopVelo.x) {
			this.gameObject.rigidbody.velocity = this.gameObject.rigidbody.velocity * 0.95f;
		}
	}

	public virtual void LevelSuccess() {
		this.endGame = true;
		this.roverObject.rigidbody.Sleep();
		GlobalFunctions.GameControl.isPause = true;
		this.parkingIndicator.SetActive(false);
		float curScore = this.LevelScore();
		int xppoints = this.XperiencePointsOnLevelSuccess();
		int rating = this.StarRating();
		int prevScore = GlobalFunctions.GameControl.levelData[this.currIndex].playerScore;
		GlobalFunctions.GameControl.playedBefore = true;
		GlobalFunctions.GameControl.isComplete = true;
		GlobalFunctions.GameControl.LastLevelTime = this.PlayerTime();
		GlobalFunctions.GameControl.LastLevelScore = this.LevelScore();
		GlobalFunctions.GameControl.LastLevelXP = xppoints;
		GlobalFunctions.GameControl.PrevXP = this.currentXP;
		GlobalFunctions.GameControl.LastLevelStars = rating;
		if (this.currIndex > 30) {
			GlobalFunctions.GameControl.lockedNext = false;
		}
		// currentScore is this run's score only when it beats the stored best; otherwise the stored
		// best, so that a score left from an earlier run is never saved for this level.
		if (curScore > prevScore) {
			GlobalFunctions.GameControl.currentScore = (int)curScore;
		}
		else {
			GlobalFunctions.GameControl.currentScore = prevScore;
		}
		GlobalFunctions.GameControl.points = this.currentXP + xppoints;
		GlobalFunctions.GameControl.LimitXPPointsToMaxValue();
		GlobalFunctions.GameControl.currentStars = rating;
		iTween.CameraFadeAdd();
		// Like the failure path, the fade ends by calling LevelSelect by name.
		iTween.CameraFadeTo(iTween.Hash("amount", 0.5f, "delay", 1, "onComplete", "LevelSelect", "onCompleteTarget", base.gameObject));
	}

	public virtual void LevelSelect() {
		GlobalFunctions.GameControl.BackgroundMusicChange(false);
		// Level data is updated and the next level unlocked before saving; level and player data
		// are then saved and reloaded before the success screen appears.
		GlobalFunctions.GameControl.UpdateLevelData();
		GlobalFunctions.GameControl.UnlockNextLevel();
		GlobalFunctions.GameControl.SaveLevelData();
		GlobalFunctions.GameControl.LoadLevelData();
		GlobalFunctions.GameControl.SavePlayerData();
		GlobalFunctions.GameControl.LoadPlayerData();
		this.LevelSuccessScreen.SetActive(true);
		this.LevelUpPopup();
		GlobalFunctions.GameControl.PauseGame();
	}

	/// <summary>
	/// Starts from idealScore, adds 100 points per second under one percent of idealScore, takes
	/// 100 per damage unit, then clamps to 0..idealScore. With idealScore 5000 and damage 2: time
	/// 40 gives 5000 + 1000 − 200 = 5800, clamped to 5000; time 70 gives 5000 − 2000 − 200 = 2800.
	/// </summary>
	public virtual float LevelScore() {
		int currentRoverDamagePoints = this.roverDamage * 100;
		float stopTime = this.PlayerTime();
		float onePercentTime = this.idealScore * 0.01f;
		float possiblePoints = this.idealScore + (onePercentTime - stopTime) * 100 - currentRoverDamagePoints;
		if (possiblePoints > this.idealScore) {
			possiblePoints = this.idealScore;
		}
		if (possiblePoints < 0) {
			possiblePoints = 0;
		}
		return possiblePoints;
	}

	public virtual int StarRating() {
		// Percentage of the ideal score: below 60 gives 1 star, below 90 gives 2, otherwise 3;
		// 2800 of 5000 is 56, so one star.
		float finalScore = this.LevelScore() / this.idealScore * 100;
		int numberOfStars;
		if (finalScore < 60) {
			numberOfStars = 1;
		}
		else if (finalScore < 90) {
			numberOfStars = 2;
		}
		else {
			numberOfStars = 3;
		}
		return numberOfStars;
	}

	public virtual int XperiencePointsOnLevelSuccess() {
		int levelStars = this.StarRating();
		// One to three stars give 250, 350 or 450 XP.
		int points = 150 + 100 * levelStars;
		return points;
	}

	public virtual int XperiencePointsOnLevelFail() {
		return 50;
	}

	public virtual float PlayerTime() {
		// Level 1 counts as zero time, which gives the largest time bonus in LevelScore.
		if (GlobalFunctions.GameControl.currentLevel == 1) {
			return 0;
		}
		// Seconds since the scene loaded, so time spent before driving starts also counts.
		return Time.timeSinceLevelLoad;
	}
}
