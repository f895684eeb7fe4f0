/*
 * Drives one button on the level-select grid. Awake parses the level number from the first child's
 * label. Start loads level data, copies that index's lock, star and completion state, and calls
 * CheckStatus to set the sprite and child visibility. Clicking an unlocked button stores the level
 * in GameControl and loads loadScene.
 */
using UnityEngine;

[System.Serializable]
public class SendLevelInfo : MonoBehaviour {

	[HideInInspector]
	public int levelIndex;
	[HideInInspector]
	public int levelNumber;
	[HideInInspector]
	public bool levellocked;
	[HideInInspector]
	public int levelStars; 
	[HideInInspector]
	public bool levelComplete;
	
	public string loadScene;

			
	public virtual void  Awake (){
		
		var number = transform.GetChild(0);
		
		// The first child's label must hold a plain integer or int.Parse throws; a label of "5"
		// gives levelNumber 5 and levelIndex 4 into levelData.
		levelNumber = int.Parse((number.GetComponent(typeof(UILabel))as UILabel).text);
		levelIndex = levelNumber - 1;
	
	}
	
	public virtual void  Start (){
		 
		GlobalFunctions.GameControl.LoadLevelData();
		levellocked = GlobalFunctions.GameControl.levelData[levelIndex].isLocked;
		levelStars = GlobalFunctions.GameControl.levelData[levelIndex].starsObtained;
		levelComplete = GlobalFunctions.GameControl.levelData[levelIndex].completed;
		
		CheckStatus();
		
	}
	
	public virtual void  OnClick (){
		if(!levellocked){
			GlobalFunctions.GameControl.currentLevel = levelNumber;
			GlobalFunctions.GameControl.currLevelIndex = levelIndex;
			Debug.Log(levelNumber);
			LoadScene();
		}else{
			Debug.Log("Please Complete the Previous levels");
		}
	}

	public virtual void  CheckStatus (){
		
		// Child 0 is the number label, child 1 is shown only when locked, and child 2 holds six
		// star objects. Each star count activates its own set: one star activates children 0, 4
		// and 5; two activate 0, 1 and 5; three activate 0, 1 and 2. Any other count hides 0 to 2
		// and shows 3 to 5.
		var uiStars = transform.GetChild(2).transform;
		
		if(!levellocked)
		{
			(GetComponent(typeof(UISprite))as UISprite).spriteName = "UI_multi_level_icon_bg";
			transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(false);
			
			
			switch(levelStars)
			{
				case 1:
						
						uiStars.GetChild(0).gameObject.SetActive(true);
						uiStars.GetChild(4).gameObject.SetActive(true);
						uiStars.GetChild(5).gameObject.SetActive(true);
						break;
						
				case 2:
						uiStars.GetChild(0).gameObject.SetActive(true);
						uiStars.GetChild(1).gameObject.SetActive(true);
						uiStars.GetChild(5).gameObject.SetActive(true);
						break;
						
				case 3:
						uiStars.GetChild(0).gameObject.SetActive(true);
						uiStars.GetChild(1).gameObject.SetActive(true);
						uiStars.GetChild(2).gameObject.SetActive(true);
						break;
						
				
				default:
						
						uiStars.GetChild(0).gameObject.SetActive(false);
						uiStars.GetChild(1).gameObject.SetActive(false);
						uiStars.GetChild(2).gameObject.SetActive(false);
						
						//Generates The Stars
						uiStars.GetChild(3).gameObject.SetActive(true);
						uiStars.GetChild(4).gameObject.SetActive(true);
						uiStars.GetChild(5).gameObject.SetActive(true);
						break;
			}
		}else
		{
			(GetComponent(typeof(UISprite))as UISprite).spriteName = "UI_multi_level_icon_locked_bg";
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(true);
		}
	}
	
	public virtual void LoadScene (){
	
		Application.LoadLevel(loadScene);
	}
}
