/*
 * On the start screen, the Android back key shows a quit confirmation screen. It uses the same
 * 0.25 second debounce on unscaled time as UIHomeAndBack. The Yes and No buttons in UIBtn_Control
 * then quit the app or hide the screen again.
 */
using UnityEngine;

[System.Serializable]
public class UIHomeAndBackOnStart : MonoBehaviour
{
	private float nextClick = 0f;
	private float clickInterval;
	private GameObject QuitConfirmationScreen;

	public UIHomeAndBackOnStart ()
	{
		clickInterval = 0.25f;
	}

	public ui_events_onbackbuttonpressedonstart btn_Action;
	// Use this for initialization
	void Start ()
	{
		// GameObject.Find only sees active objects, so the screen must be active when the scene
		// starts. It is cached here because it cannot be found by name once hidden.
		QuitConfirmationScreen = GameObject.Find("QuitConfirmationScreen");
		QuitConfirmationScreen.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		DeviceBackButtonPressed();
	}

	public virtual void ExecuteEvent (ui_events_onbackbuttonpressedonstart action)
	{
		switch (action)
		{
		case ui_events_onbackbuttonpressedonstart.onStartup:
			// Holding the key keeps the screen shown without running this again within 0.25
			// seconds.
			nextClick = Time.unscaledTime + clickInterval;
			QuitConfirmationScreen.SetActive(true);
			break;
			
		default:
			Debug.Log("Select One of the Actions Below");
			break;
		}
	}

	public virtual void OnClick ()
	{
	}

	public virtual void DeviceBackButtonPressed ()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape) && !(Time.unscaledTime <= nextClick))
		{
			ExecuteEvent(btn_Action);
		}
	}
}
