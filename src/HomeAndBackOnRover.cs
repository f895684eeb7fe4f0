/*
 * Toggles pause when the Android back key is pressed and forces pause when the app loses focus.
 * Both happen only while the ROVER object's roverHealth reports that the game has not ended. Each
 * toggle switches GameControl pause, the pause screen and background music together.
 */
using UnityEngine;
using System;

[System.Serializable]
public class HomeAndBackOnRover : MonoBehaviour {

	/// <summary>
	/// Earliest unscaled time at which the back key may toggle again. Unscaled time keeps running
	/// while paused, so the 0.25 second clickInterval still expires.
	/// </summary>
	float nextClick    = 0.0f;
	float clickInterval = 0f;
	
	public HomeAndBackOnRover (){
		clickInterval = 0.25f;
	}
	
	
	public virtual void  Start (){}
	
	public virtual void  Update (){
		
		DeviceBackButtonPressed();
		
	}
	
	public virtual void  DeviceBackButtonPressed (){
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				if ((Time.unscaledTime > nextClick)&&(!(GameObject.Find("ROVER").GetComponent(typeof(roverHealth))as roverHealth).endGame)) 
				{
					if( GlobalFunctions.GameControl.isPause == false)
					{
						GlobalFunctions.GameControl.PauseGame();
						UIMenu.MenuScreen.PauseScreen(true);
						GlobalFunctions.GameControl.BackgroundMusicChange(false);
					}
					else
					{
						GlobalFunctions.GameControl.UnPauseGame();
						UIMenu.MenuScreen.PauseScreen(false);
						GlobalFunctions.GameControl.BackgroundMusicChange(true);
					}
					
					nextClick = Time.unscaledTime + clickInterval;
				}
			}
		}
		else
		{
			return;
		}	
	}
	
	public virtual void  OnApplicationFocus ( bool focusStatus   ){
		if((!(GameObject.Find("ROVER").GetComponent(typeof(roverHealth))as roverHealth).endGame))
		{
			if(focusStatus)
				return;
			
			if( GlobalFunctions.GameControl.isPause == false)
			{
				GlobalFunctions.GameControl.PauseGame();
				UIMenu.MenuScreen.PauseScreen(true);
				GlobalFunctions.GameControl.BackgroundMusicChange(false);
			}
		}
	}
}
