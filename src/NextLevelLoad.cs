/*
 * Sends the player to the controls scene on first play and to level selection afterwards.
 * LoadTheLevel reads playedBefore again at click time because it may have changed since Start.
 */
using UnityEngine;

[System.Serializable]
public class NextLevelLoad : MonoBehaviour {

	bool isPlayedBefore;
	public string levelToLoad;
	
	public virtual void  Start (){
		isPlayedBefore = GlobalFunctions.GameControl.playedBefore;
	}
	
	public virtual void  Update (){
				
		
	}
	
	public virtual void  LoadTheLevel (){
		isPlayedBefore = GlobalFunctions.GameControl.playedBefore;
		if(!isPlayedBefore)
			Application.LoadLevel("35_ControlsandStatic");
		else
			Application.LoadLevel("02_Level_Selection");
		
	}
}
