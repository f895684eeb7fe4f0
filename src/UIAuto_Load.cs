/*
 * Waits, then loads the scene at build index miscLevels plus currentLevel. Level 1 waits only a
 * tenth of delayBeforeLoading, so 2 seconds becomes 0.2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UIAuto_Load : MonoBehaviour
{
	private int levelToStart;
	public float delayBeforeLoading;

	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		Resources.UnloadUnusedAssets();
		levelToStart = GlobalFunctions.GameControl.miscLevels + GlobalFunctions.GameControl.currentLevel;
		// WaitForSeconds counts scaled time, so a time scale of 0 left over from a pause would
		// stall the wait forever.
		Time.timeScale = 1f;
		if(GlobalFunctions.GameControl.currentLevel == 1)
		{
			yield return new WaitForSeconds(delayBeforeLoading * 0.1f);
			Application.LoadLevel(levelToStart);
		}
		else
		{
			yield return new WaitForSeconds(delayBeforeLoading);
			Application.LoadLevel(levelToStart);
		}
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
