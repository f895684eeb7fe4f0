/*
 * Shows a tip and a matching picture for the current level. Start reads currLevelIndex, loads the
 * gameTips text resource split into lines and asks SetGameTip for a line number. That one number
 * picks both the label text and the texture from levelClips, so the tip lines and levelClips must
 * stay in the same order. For index 0 it instead hides the tip sprite, label, background and
 * itself.
 */
using UnityEngine;

[System.Serializable]
public class GameTips : MonoBehaviour {

	/// <summary>
	/// Replaced in Start by the resource load, so any inspector value is overwritten.
	/// </summary>
	public TextAsset textSource;
	
	public GameObject levelImage;
	/// <summary>
	/// Indexed with the same number as the tip lines, so it needs an entry for the highest number
	/// SetGameTip can return.
	/// </summary>
	public Texture[] levelClips ;
		
	public virtual void  Start (){
		
		var index = GlobalFunctions.GameControl.currLevelIndex;
		if(index != 0)
		{
			//Loading TextFile for Game Tips 
			textSource = Resources.Load("gameTips", typeof(TextAsset))as TextAsset;
			// Tips are numbered by line position, starting at zero.
			var tips = textSource.text.Split('\n');
			
			var setIndex = SetGameTip(index);
			
			var label = GetComponent(typeof(UILabel)) as UILabel;
			label.text = tips[setIndex];
			
			var uiTexture = levelImage.GetComponent(typeof(UITexture)) as UITexture;			
			uiTexture.mainTexture= levelClips[setIndex];
		}
		else
		{
			// Level index 0 shows no tip: sibling objects found by name under the parent are
			// hidden along with this one.
			var parent = transform.parent;
			var tipSprite = parent.transform.FindChild("Sprite_GameTips").gameObject;
			var tipLabel = parent.transform.FindChild("Label_GameTips").gameObject;
			var background = parent.transform.FindChild("Texture_bg").gameObject;
			
			tipSprite.SetActive(false);
			tipLabel.SetActive(false);
			background.SetActive(false);
			gameObject.SetActive(false);
		}
	}

	
	/// <summary>
	/// Maps a level index to a tip line number, either fixed or drawn from a per-level array.
	/// Random.Range with int arguments excludes its upper bound, so Range(0, Length-1) picks index
	/// 0 to Length-2; for {6,5,1,6,5,1} that yields one of 6, 5, 1, 6, 5. Indexes with no case,
	/// such as 30 or above, return 0.
	/// </summary>
	public virtual int  SetGameTip ( int index   ){
				var i = 0;
				switch(index)
				
				{
				// Index 0 maps to itself, giving 0, the same result as an unmatched index.
				case 0: 
					i = index;
					break;
					
				case 1: 
					i = 6;
					break;
					
				case 2: 
					
					var level2 = new int[] {6,5,1,6,5,1};
					
					i = level2[Random.Range(0,level2.Length-1)];
					break;
					
				case 3: 
					
					var level3 = new int[] {6,5,1,6,5,1};
					
					i = level3[Random.Range(0,level3.Length-1)];
					break;
					
				case 4: 
					
					i = 8 ;
					break;
					
				case 5: 
					
					i = 7 ;
					break;
					
				case 6: 
					
					i = 5 ;
					break;
					
				case 7: 
					
					i = 2 ;
					break;
					
				case 8: 
					
					i = 9 ;
					break;
					
				case 9: 
					
					var level9 = new int[] {9,8,1,9,8,1};
					
					i = level9[Random.Range(0,level9.Length-1)];
		
					break;
					
				case 10: 
					
					var level10 = new int[] {8,1,5,4,2,8,1,5,4,2};
					
					i = level10[Random.Range(0,level10.Length-1)];
		
					break;
				
				case 11: 
					
					var level11 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level11[Random.Range(0,level11.Length-1)];
		
					break;
					
				case 12: 
					
					var level12 = new int[] {6,8,7,2,6,8,7,2};
					
					i = level12[Random.Range(0,level12.Length-1)];
		
					break;
					
				case 13: 
					
					i = 4 ;
					break;
					
				case 14: 
					
					var level14 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level14[Random.Range(0,level14.Length-1)];
		
					break;
					
				case 15:

					var level15 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level15[Random.Range(0,level15.Length-1)];
		
					break;
					
				case 16: 
					
					var level16 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level16[Random.Range(0,level16.Length-1)];
		
					break;
					
				case 17: 
					
					var level17 = new int[] {6,8,5,4,2,6,8,5,4,2};
					
					i = level17[Random.Range(0,level17.Length-1)];
		
					break;
					
				case 18: 
					
					var level18 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level18[Random.Range(0,level18.Length-1)];
		
					break;
					
				case 19: 
					
					var level19 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level19[Random.Range(0,level19.Length-1)];
		
					break;
					
				case 20: 
					
					var level20 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level20[Random.Range(0,level20.Length-1)];
		
					break;
					
				case 21: 
					
					var level21 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level21[Random.Range(0,level21.Length-1)];
		
					break;
					
				case 22: 
					
					var level22 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level22[Random.Range(0,level22.Length-1)];
		
					break;
					
				case 23: 
					
					var level23 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level23[Random.Range(0,level23.Length-1)];
		
					break;
					
				case 24:
					
					var level24 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level24[Random.Range(0,level24.Length-1)];
		
					break;
					
				case 25: 
					
					var level25 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level25[Random.Range(0,level25.Length-1)];
		
					break;
					
				case 26: 
					
					var level26 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level26[Random.Range(0,level26.Length-1)];
		
					break;
					
				case 27: 
					
					var level27 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level27[Random.Range(0,level27.Length-1)];
		
					break;
					
				case 28: 
					
					var level28 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level28[Random.Range(0,level28.Length-1)];
		
					break;	
				
				case 29: 
					
					var level29 = new int[] {8,1,5,4,7,8,1,5,4,7};
					
					i = level29[Random.Range(0,level29.Length-1)];
		
					break;
				}
				return i;
	}
}
