/*
 * Fills four child labels, taken by child order 0 to 3, with the last level's time, score and XP
 * and the XP held before it, as whole numbers; time and score are truncated, so 12.9 seconds shows
 * as 12.
 */
using System;

using UnityEngine;

[Serializable]
public class Debug_Level_End : MonoBehaviour {

	public virtual void Start() {
		UILabel timeText = (UILabel)this.transform.GetChild(0).gameObject.GetComponent(typeof(UILabel));
		int levelTime = (int)GlobalFunctions.GameControl.LastLevelTime;
		timeText.text = levelTime.ToString();
		UILabel scoreText = (UILabel)this.transform.GetChild(1).gameObject.GetComponent(typeof(UILabel));
		int levelScore = (int)GlobalFunctions.GameControl.LastLevelScore;
		scoreText.text = levelScore.ToString();
		UILabel xpText = (UILabel)this.transform.GetChild(2).gameObject.GetComponent(typeof(UILabel));
		int levelXP = GlobalFunctions.GameControl.LastLevelXP;
		xpText.text = levelXP.ToString();
		UILabel prevXPText = (UILabel)this.transform.GetChild(3).gameObject.GetComponent(typeof(UILabel));
		int prevXP = GlobalFunctions.GameControl.PrevXP;
		prevXPText.text = prevXP.ToString();
	}
}
