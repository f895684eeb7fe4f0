/*
 * Draws the rover's health and battery levels as sliders, and its upgrade and revive totals as
 * labels. The values come from GlobalFunctions.GameControl. Update repeats the Start code every
 * frame, so upgrades and purchases made through UIBtn_Control appear without any explicit refresh.
 */
using UnityEngine;

[System.Serializable]
public class UI_Upgrade_Revive : MonoBehaviour
{
	public GameObject healthBar;
	public GameObject energyBar;
	public GameObject upgradePoints;
	public GameObject revivePoints;
	private int healthLevel;
	private int energyLevel;

	// Use this for initialization
	void Start ()
	{
		// Assumes healthBar carries a UISlider; with no component the cast gives null and the
		// assignment below throws.
		UISlider healthSlider = (UISlider)healthBar.GetComponent(typeof(UISlider));
		healthLevel = GlobalFunctions.GameControl.roverHealth;
		// The level is divided by 10 to get the slider fraction: health 7 gives 0.7, and 10 fills
		// the bar.
		float actualPercentage = healthLevel / 10f;
		if(actualPercentage <= 10)
		{
			healthSlider.value = actualPercentage;
		}
		else
		{
			healthSlider.value = 10;
		}
		
		UISlider energySlider = (UISlider)energyBar.GetComponent(typeof(UISlider));
		// The battery value is cast to int, so only whole levels reach the bar; 4 gives 0.4.
		energyLevel = (int)GlobalFunctions.GameControl.roverBattery;
		float energyActPercentage = energyLevel / 10f;
		if(energyActPercentage <= 10)
		{
			energySlider.value = energyActPercentage;
		}
		else
		{
			energySlider.value = 10;
		}
		
		//Upgrade & Revive Points
		UILabel upgradeLabel = (UILabel)upgradePoints.gameObject.GetComponent(typeof(UILabel));
		// The label shows the upgrade total with an x prefix, for example x 3.
		upgradeLabel.text = ("x " + GlobalFunctions.GameControl.UpgradeTotal().ToString());
		
		UILabel reviveLabel = (UILabel)revivePoints.gameObject.GetComponent (typeof(UILabel));
		reviveLabel.text = ("x " + GlobalFunctions.GameControl.ReviveTotal().ToString());
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The same reads and writes as Start run every frame, keeping the bars and labels in step
		// with GameControl.
		UISlider healthSlider = (UISlider)healthBar.GetComponent(typeof(UISlider));
		healthLevel = GlobalFunctions.GameControl.roverHealth;
		float actualPercentage = healthLevel / 10f;
		if(actualPercentage <= 10)
		{
			healthSlider.value = actualPercentage;
		}
		else
		{
			healthSlider.value = 10;
		}
		
		UISlider energySlider = (UISlider)energyBar.GetComponent(typeof(UISlider));
		energyLevel = (int)GlobalFunctions.GameControl.roverBattery;
		// Same scaling as health: battery 10 fills the bar.
		float energyActPercentage = energyLevel / 10f;
		if(energyActPercentage <= 10)
		{
			energySlider.value = energyActPercentage;
		}
		else
		{
			energySlider.value = 10;
		}
		
		//Upgrade & Revive Points
		UILabel upgradeLabel = (UILabel)upgradePoints.gameObject.GetComponent(typeof(UILabel));
		upgradeLabel.text = ("x " + GlobalFunctions.GameControl.UpgradeTotal().ToString());
		
		UILabel reviveLabel = (UILabel)revivePoints.gameObject.GetComponent (typeof(UILabel));
		// Revive total, rebuilt as text each frame.
		reviveLabel.text = ("x " + GlobalFunctions.GameControl.ReviveTotal().ToString());
	}
}
