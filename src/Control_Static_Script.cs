/*
 * Steps through the first-run setup screens. Awake finds them by name and Start hides all but the
 * get-started screen. Each handler hides the current screen and shows the next: get-started, then
 * controls, then confirmation, then tutorial.
 */
using System;

using UnityEngine;

[Serializable]
public class Control_Static_Script : MonoBehaviour {
	public GameObject getYouStartedScreen;
	public GameObject controlScreen;
	public GameObject greatChoiceScreen;
	public GameObject tutorialScreen;

	public virtual void Awake() {
		// GameObject.Find only returns active objects, so these lookups must come before Start
		// deactivates three of the screens.
		this.controlScreen = GameObject.Find("ControlScreen");
		this.tutorialScreen = GameObject.Find("StaticTutorialScreen");
		this.getYouStartedScreen = GameObject.Find("GetYouStartedScreen");
		this.greatChoiceScreen = GameObject.Find("GreatChoiceScreen");
	}

	public virtual void Start() {
		this.controlScreen.SetActive(false);
		this.greatChoiceScreen.SetActive(false);
		this.tutorialScreen.SetActive(false);
	}

	public virtual void LoadControlScreen() {
		this.getYouStartedScreen.SetActive(false);
		this.controlScreen.SetActive(true);
	}

	public virtual void LoadYourChoiceScreen() {
		this.controlScreen.SetActive(false);
		this.greatChoiceScreen.SetActive(true);
		string controlSel = "Tilt";
		// Any value other than 1 or 2 keeps the default label "Tilt" for the report.
		int selection = GlobalFunctions.GameControl.controllerSelection;
		if (selection == 0) {
			controlSel = "Tilt";
		}
		else if (selection == 1) {
			controlSel = "Touch Right";
		}
		else if (selection == 2) {
			controlSel = "Touch Left";
		}
		FlurryManagerOSS.firstControlSelected(controlSel);
	}

	public virtual void StaticTutorial() {
		this.greatChoiceScreen.SetActive(false);
		this.tutorialScreen.SetActive(true);
		FlurryManagerOSS.startTutuorial();
	}
}
