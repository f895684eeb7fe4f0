/*
 * Holds the in-level pause panels through a static instance that UIBtn_Control uses. The panels
 * form a chain: pause, controls, volume, exit, restart. Each setter shows or hides its own panel
 * and hides every panel after it in that chain.
 */
using UnityEngine;

[System.Serializable]
public class UIMenu : MonoBehaviour
{
	public GameObject pauseScreen = null;
	public GameObject controlScreen;
	public GameObject volumeScreen;
	public GameObject exitScreen;
	public GameObject restartScreen;
	[System.NonSerialized]
	public static UIMenu MenuScreen;

	void Awake ()
	{
		// When the first instance's object is destroyed, Unity's overloaded == treats the stored
		// reference as null, so the next scene's instance takes over.
		if(MenuScreen == null)
		{
			MenuScreen = this;
		}
		else if(MenuScreen != this)
		{
			// A second instance destroys its own object, leaving the first as the one used.
			Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public virtual void PauseScreen (bool status)
	{
		// PauseScreen(true) shows pause with the other four hidden; PauseScreen(false) hides all
		// five.
		pauseScreen.SetActive(status);
		ControlScreen (false);
		VolumeScreen (false);
		ExitToHomeScreen (false);
		RestartConfirmScreen(false);
	}

	public virtual void ControlScreen (bool status)
	{
		// Opening controls hides volume, exit and restart, but leaves the pause panel as it is.
		controlScreen.SetActive(status);
		VolumeScreen (false);
		ExitToHomeScreen (false);
		RestartConfirmScreen(false);
	}

	public virtual void VolumeScreen (bool status)
	{
		volumeScreen.SetActive(status);
		ExitToHomeScreen (false);
		RestartConfirmScreen(false);
	}

	public virtual void ExitToHomeScreen (bool status)
	{
		exitScreen.SetActive(status);
		RestartConfirmScreen(false);
	}

	public virtual void RestartConfirmScreen (bool status)
	{
		restartScreen.SetActive(status);
	}
}
