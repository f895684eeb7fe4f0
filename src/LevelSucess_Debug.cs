/*
 * Lets a star button simulate a finished level. Start sets a random score. OnClick takes the star
 * count from the object's name, marks the game as played, adds 100 points and saves player data,
 * then sends LevelSuccess up from the ROVER object.
 */
using UnityEngine;

[System.Serializable]
public class LevelSucess_Debug : MonoBehaviour {

		
	public virtual void  Start (){
		// Int Random.Range excludes its upper bound, so the score lies between 1000 and 4999.
		GlobalFunctions.GameControl.currentScore = Random.Range(1000,5000);
	}
	
	public virtual void  Update (){
	}
	
	public virtual void  OnClick (){
		switch(name)
		{
			case "Star1" :
					GlobalFunctions.GameControl.currentStars = 1;
					break;
			case "Star2" :
					GlobalFunctions.GameControl.currentStars = 2;
					break;
			case "Star3" :
					GlobalFunctions.GameControl.currentStars = 3;
					break;
			default : 
					GlobalFunctions.GameControl.currentStars = 0;
					break;
		}
		CurentGameData();
		CurrentLevelData();	
		Debug.Log(name);
		GameObject.Find("ROVER").SendMessageUpwards("LevelSuccess");
		
	}

	public virtual void  CurentGameData (){
	
		GlobalFunctions.GameControl.playedBefore = true;
		GlobalFunctions.GameControl.points +=100;
		
		GlobalFunctions.GameControl.controllerSelection = 1;

		GlobalFunctions.GameControl.SavePlayerData();
		
	}
	
	public virtual void  CurrentLevelData (){
		
	}
}
