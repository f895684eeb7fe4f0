/*
 * Polls the Android back key every frame and runs the back action chosen for this screen. Settings
 * and garage either drop their additive overlay or load level selection. Level select returns to
 * the intro.
 */
using UnityEngine;

[System.Serializable]
public class UIHomeAndBack : MonoBehaviour
{
	/// <summary>
	/// Back presses at or before this unscaled time are ignored. A press at 10.0 is ignored until
	/// just after 10.25.
	/// </summary>
	private float nextClick = 0f;
	private float clickInterval;

	public UIHomeAndBack ()
	{
		// Minimum gap between handled back presses, in seconds.
		clickInterval = 0.25f;
	}

	public ui_events_onbackbuttonpressed btn_Action;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		DeviceBackButtonPressed();
	}

	public virtual void ExecuteEvent (ui_events_onbackbuttonpressed action)
	{
		switch (action)
		{
		case ui_events_onbackbuttonpressed.onSettings:
			if(GlobalFunctions.GameControl.additiveLoad)
			{
				GlobalFunctions.GameControl.additiveLoad = false;
				MoPubEvents.ShowBanner();
				Destroy(GameObject.Find("Settings"));
			}
			else
				Application.LoadLevel("02_Level_Selection");
			// Input.GetKey stays true while the key is held, so without this gap one long press
			// would repeat the action every frame.
			nextClick = Time.unscaledTime + clickInterval;
			break;
			
		case ui_events_onbackbuttonpressed.onGarage:
			if(GlobalFunctions.GameControl.additiveLoad)
			{
				GlobalFunctions.GameControl.additiveLoad = false;
				MoPubEvents.ShowBanner();
				Destroy(GameObject.Find("Rover_Lab"));
			}
			else
				Application.LoadLevel("02_Level_Selection");
			nextClick = Time.unscaledTime + clickInterval;
			break;
			
		case ui_events_onbackbuttonpressed.onLevelSelect:
			Application.LoadLevel("38_GameIntro");
			nextClick = Time.unscaledTime + clickInterval;
			break;
			
		case ui_events_onbackbuttonpressed.onStartup:
			// Leaves nextClick unchanged, so the start screen takes no action here.
			return;
			
		case ui_events_onbackbuttonpressed.onLevelEnd:
			// The delay is set before the overlay check, so a press taken by an overlay is not
			// handled again here in the next frames.
			nextClick = Time.unscaledTime + clickInterval;
			// A settings or garage screen over the end screen takes the back press itself.
			if(GameObject.Find("Settings") || GameObject.Find("Rover_Lab"))
				return;
			Application.LoadLevel("02_Level_Selection");
			break;
			
		case ui_events_onbackbuttonpressed.SelectAction:
			// SelectAction and unknown values do not set nextClick, so a held key logs this every
			// frame.
			Debug.Log("Select One of the Actions Below");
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
		// Unscaled time keeps the debounce working while the game is paused with a time scale of
		// 0.
		if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape) && !(Time.unscaledTime <= nextClick))
		{
			ExecuteEvent(btn_Action);
		}
	}
}
