/*
 * Holds the settings screen's panels behind a static instance. Awake finds the panels by name and
 * sets the opening layout. Each public setter hides everything and reshows the menu, then sets its
 * one panel.
 */
using UnityEngine;

[System.Serializable]
public class UIMenu_Settings : MonoBehaviour
{
	public GameObject pauseScreen;
	public GameObject controlScreen;
	public GameObject volumeScreen;
	public GameObject tutorialScreen;
	public GameObject shareScreen;
	[System.NonSerialized]
	public static UIMenu_Settings MenuScreenSettings;

	void Awake ()
	{
		if(MenuScreenSettings == null)
		{
			MenuScreenSettings = this;
		}
		else if(MenuScreenSettings != this)
		{
			// Destroy takes effect at the end of the frame, so a duplicate still runs the lookups
			// below.
			Destroy (gameObject);
		}
		
		// Panels are found by name on every Awake, which overwrites any inspector references.
		// SettingsContainer must be active for GameObject.Find to see it.
		pauseScreen = this.transform.FindChild("SettingsMenu").gameObject;
		GameObject settingsContainer = GameObject.Find("SettingsContainer");
		controlScreen = settingsContainer.transform.FindChild ("ControlScreen").gameObject;
		volumeScreen = settingsContainer.transform.FindChild ("VolumeScreen2").gameObject;
		tutorialScreen = settingsContainer.transform.FindChild ("StaticTutorialScreen").gameObject;
		shareScreen = settingsContainer.transform.FindChild ("ShareScreen").gameObject;
		
		// The menu opens with the controls panel showing and volume, tutorial and share hidden.
		pauseScreen.SetActive(true);
		controlScreen.SetActive(true);
		volumeScreen.SetActive(false);
		tutorialScreen.SetActive(false);
		shareScreen.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public virtual void HideAllScreens ()
	{
		pauseScreen.SetActive(false);
		controlScreen.SetActive(false);
		volumeScreen.SetActive(false);
		shareScreen.SetActive(false);
		tutorialScreen.SetActive(false);
	}

	public virtual void PauseScreen (bool status)
	{
		HideAllScreens();
		pauseScreen.SetActive(status);
	}
	
	public virtual void ControlScreen (bool status)
	{
		HideAllScreens();
		// The menu stays visible under any subpanel, and at most one subpanel shows:
		// VolumeScreen(true) leaves only the menu and volume active. Passing false leaves just the
		// menu.
		pauseScreen.SetActive(true);
		controlScreen.SetActive(status);
	}
	
	public virtual void VolumeScreen (bool status)
	{
		HideAllScreens();
		pauseScreen.SetActive(true);
		volumeScreen.SetActive(status);
	}
	
	public virtual void ShareScreen (bool status)
	{
		HideAllScreens();
		pauseScreen.SetActive(true);
		shareScreen.SetActive(status);
	}
	
	public virtual void StaticTuorialScreen (bool status)
	{
		HideAllScreens();
		pauseScreen.SetActive(true);
		tutorialScreen.SetActive(status);
	}
}
