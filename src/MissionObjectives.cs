/*
 * Shows the current level's objective text and picture. The missionObjectives resource is split on
 * '?', and both that piece and levelClips are indexed by currLevelIndex, so entry n of each must
 * belong to the same level.
 */
using UnityEngine;

[System.Serializable]
public class MissionObjectives : MonoBehaviour {

	public TextAsset textSource;
	
	public GameObject levelImage;
	public Texture[] levelClips ;
		
	public virtual void  Start (){
		
		var index = GlobalFunctions.GameControl.currLevelIndex;
		
		//Loading TextFile for Game Tips 
		textSource = Resources.Load("missionObjectives", typeof(TextAsset))as TextAsset;
		var objectives = textSource.text.Split('?');
		
		var label = GetComponent(typeof(UILabel)) as UILabel;
		label.text = objectives[index];
		
		var uiTexture = levelImage.GetComponent(typeof(UITexture)) as UITexture;			
		uiTexture.mainTexture= levelClips[index];
	}
}
