/*
 * Holds the garage's buy-upgrade and buy-revive panels behind a static instance, so UIBtn_Control
 * can open and close them. Each setter only toggles its own panel.
 */
using UnityEngine;

[System.Serializable]
public class UIMenu_RoverLab : MonoBehaviour
{
	public GameObject pauseScreen = null;
	public GameObject buyUpgradeScreen;
	public GameObject buyReviveScreen;
	[System.NonSerialized]
	public static UIMenu_RoverLab MenuScreenRoverLab;
	
	void Awake ()
	{
		// The first instance becomes the shared one. A later duplicate destroys its own object,
		// unless the first has already been destroyed.
		if(MenuScreenRoverLab == null)
		{
			MenuScreenRoverLab = this;
		}
		else if(MenuScreenRoverLab != this)
		{
			Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public virtual void PauseScreen (bool status)
	{
		pauseScreen.SetActive(status);
	}

	public virtual void BuyUpgradeScreen (bool status)
	{
		buyUpgradeScreen.SetActive(status);
	}

	public virtual void BuyReviveScreen (bool status)
	{
		buyReviveScreen.SetActive(status);
	}
}
