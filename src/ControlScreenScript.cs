/*
 * Settings screen that shows and edits the player's control scheme and tilt sensitivity, which are
 * held on GlobalFunctions.GameControl. Awake ticks the toggle that matches the stored
 * controllerSelection, and Start places the slider from the stored sensitivity. The Set* handlers
 * and TiltSense write each change back and save player data at once.
 */
using System;

using UnityEngine;

[Serializable]
public class ControlScreenScript : MonoBehaviour {
	public GameObject tiltCheckBox;
	public GameObject tiltSlider;
	public GameObject RH_CheckBox;
	public GameObject LH_CheckBox;
	/// <summary>
	/// Both bounds are overwritten with 1 and 3 in Start, so Inspector values are ignored and
	/// TiltSense relies on Start having run first.
	/// </summary>
	public float minSensitivity;
	public float maxSensitivity;

	public virtual void Awake() {
		int control = GlobalFunctions.GameControl.controllerSelection;
		this.PlayerControls(control);
	}

	public virtual void Start() {
		this.minSensitivity = 1f;
		this.maxSensitivity = 3f;
		((UISlider)this.tiltSlider.GetComponent(typeof(UISlider))).value = (GlobalFunctions.GameControl.tiltSensitivity - this.minSensitivity) / (this.maxSensitivity - this.minSensitivity);
	}

	public virtual void Update() {
	}

	public virtual void PlayerControls(int select) {
		// Codes: 0 is tilt, 1 is right-hand touch, 2 is left-hand touch; any other value falls
		// back to the right-hand box.
		if (select == 0) {
			((UIToggle)this.tiltCheckBox.GetComponent(typeof(UIToggle))).value = true;
		}
		else if (select == 1) {
			((UIToggle)this.RH_CheckBox.GetComponent(typeof(UIToggle))).value = true;
		}
		else if (select == 2) {
			((UIToggle)this.LH_CheckBox.GetComponent(typeof(UIToggle))).value = true;
		}
		else {
			((UIToggle)this.RH_CheckBox.GetComponent(typeof(UIToggle))).value = true;
		}
	}

	public virtual void SetTiltControl() {
		// Runs on both ticking and unticking; only the ticked state changes, saves and reports the
		// selection.
		if (((UIToggle)this.tiltCheckBox.GetComponent(typeof(UIToggle))).value) {
			GlobalFunctions.GameControl.controllerSelection = 0;
			Debug.Log(GlobalFunctions.GameControl.controllerSelection);
			GlobalFunctions.GameControl.SavePlayerData();
			FlurryManagerOSS.controlChanges("Tilt");
		}
	}

	public virtual void SetRHSteerControl() {
		if (((UIToggle)this.RH_CheckBox.GetComponent(typeof(UIToggle))).value) {
			GlobalFunctions.GameControl.controllerSelection = 1;
			Debug.Log(GlobalFunctions.GameControl.controllerSelection);
			GlobalFunctions.GameControl.SavePlayerData();
			FlurryManagerOSS.controlChanges("Touch Right");
		}
	}

	public virtual void SetLHSteerControl() {
		if (((UIToggle)this.LH_CheckBox.GetComponent(typeof(UIToggle))).value) {
			GlobalFunctions.GameControl.controllerSelection = 2;
			Debug.Log(GlobalFunctions.GameControl.controllerSelection);
			GlobalFunctions.GameControl.SavePlayerData();
			FlurryManagerOSS.controlChanges("Touch Left");
		}
	}

	public virtual void TiltSense() {
		float sliderVal = ((UISlider)this.tiltSlider.GetComponent(typeof(UISlider))).value;
		// Inverse of the mapping in Start: slider 0.5 gives 2 × 0.5 + 1 = 2, and the filter factor
		// becomes (1/60) / 2 ≈ 0.0083, so higher sensitivity gives a smaller factor.
		GlobalFunctions.GameControl.tiltSensitivity = (this.maxSensitivity - this.minSensitivity) * sliderVal + this.minSensitivity;
		GlobalFunctions.GameControl.tiltLowPassFilterFactor = (1f / 60f) / GlobalFunctions.GameControl.tiltSensitivity;
		GlobalFunctions.GameControl.SavePlayerData();
	}
}
