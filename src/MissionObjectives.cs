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
		var temp = textSource.text.Split('?');
		
		var lebel = GetComponent(typeof(UILabel)) as UILabel;
		lebel.text = temp[index];
		
		var uiSprite = levelImage.GetComponent(typeof(UITexture)) as UITexture;			
		uiSprite.mainTexture= levelClips[index];
	}
}
