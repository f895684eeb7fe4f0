using System;

using UnityEngine;

[Serializable]
public class Debug_Level_End : MonoBehaviour {

	public virtual void Start() {
		// Expects the first four children, in order, to hold labels for time, score, XP gained and
		// previous XP.
		UILabel scoreText = (UILabel)this.transform.GetChild(0).gameObject.GetComponent(typeof(UILabel));
		// Time and score are truncated to whole numbers for display.
		int levelTime = (int)GlobalFunctions.GameControl.LastLevelTime;
		scoreText.text = levelTime.ToString();
		UILabel scoreText2 = (UILabel)this.transform.GetChild(1).gameObject.GetComponent(typeof(UILabel));
		int levelScore = (int)GlobalFunctions.GameControl.LastLevelScore;
		scoreText2.text = levelScore.ToString();
		UILabel scoreText3 = (UILabel)this.transform.GetChild(2).gameObject.GetComponent(typeof(UILabel));
		int levelXP = GlobalFunctions.GameControl.LastLevelXP;
		scoreText3.text = levelXP.ToString();
		UILabel scoreText4 = (UILabel)this.transform.GetChild(3).gameObject.GetComponent(typeof(UILabel));
		int prevXP = GlobalFunctions.GameControl.PrevXP;
		scoreText4.text = prevXP.ToString();
	}
}
