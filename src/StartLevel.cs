/*
 * Logs the current level on start. StartMission loads the scene at build index miscLevels plus
 * currentLevel, and falls back to level selection if no load is in progress.
 */
using UnityEngine;

[System.Serializable]
public class StartLevel : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Debug.Log(GlobalFunctions.GameControl.currentLevel);
	}
	
	public virtual void StartMission ()
	{
		int levelToStart = GlobalFunctions.GameControl.miscLevels + GlobalFunctions.GameControl.currentLevel;
		Debug.Log(levelToStart);
		Application.LoadLevel(levelToStart);
		if(!Application.isLoadingLevel)
		{
			Application.LoadLevel("02_Level_Selection");
			Debug.Log("Scene Doesn't Exist");
		}
	}
}
