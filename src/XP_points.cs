/*
 * At start, fills an XP bar. It reads points and level from GameControl, looks up that level's
 * threshold, and shows points over threshold both as text and as the slider fill.
 */
using System;
using UnityEngine;

[Serializable]
public class XP_points : MonoBehaviour
{
    private int xpPoints = 0;
    private int xpLevel = 0;

    public virtual void Start()
    {
        UISlider slider = (UISlider)GetComponent(typeof(UISlider));
        // Child 0 must hold the level label and child 1 the points label.
        UILabel levelText = (UILabel)transform.GetChild(0).gameObject.GetComponent(typeof(UILabel));
        UILabel pointText = (UILabel)transform.GetChild(1).gameObject.GetComponent(typeof(UILabel));


        xpPoints = GlobalFunctions.GameControl.points;
        xpLevel = GlobalFunctions.GameControl.XPLevel();

        float lvl = 0;
        // When the level is past the last entry of xpLevel, the final threshold is reused.
        if (GlobalFunctions.GameControl.xpLevel.Length > xpLevel)
            lvl = GlobalFunctions.GameControl.xpLevel[xpLevel];
        else
            lvl = GlobalFunctions.GameControl.xpLevel[xpLevel - 1];


        pointText.text = xpPoints + " / " + lvl;
        levelText.text = xpLevel.ToString();
        // This is float division because lvl is a float. For example, 150 points against 300 gives
        // 0.5.
        float value = xpPoints / lvl;
        slider.value = value;
    }
}
