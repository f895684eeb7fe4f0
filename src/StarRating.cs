/*
 * Shows a star rating by switching on the first one, two or three child objects to match the
 * current level's star count, which is read once at start.
 */
using UnityEngine;

[System.Serializable]
public class StarRating : MonoBehaviour
{
	public Transform StarParent;
	public int Stars;

	void Awake()
	{
		// This replaces any parent set in the inspector, so the star icons must be this object's
		// own first three children.
		StarParent = this.transform;
	}

	// Use this for initialization
	void Start ()
	{
		Stars = GlobalFunctions.GameControl.currentStars;
		CheckStarStatus(Stars);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public virtual void CheckStarStatus (int Stars)
	{
		// A count of 0 leaves every star as the scene set it. A count of 2 turns on children 0 and
		// 1. Counts such as 4 or -1 turn the first three off.
		if(Stars != 0)
		{
			switch(Stars)
			{
			case 1:
				StarParent.GetChild(0).gameObject.SetActive(true);
				break;
				
			case 2:
				StarParent.GetChild(0).gameObject.SetActive(true);
				StarParent.GetChild(1).gameObject.SetActive(true);
				break;
				
			case 3:
				StarParent.GetChild(0).gameObject.SetActive(true);
				StarParent.GetChild(1).gameObject.SetActive(true);
				StarParent.GetChild(2).gameObject.SetActive(true);
				break;
				
			default:
				StarParent.GetChild(0).gameObject.SetActive(false);
				StarParent.GetChild(1).gameObject.SetActive(false);
				StarParent.GetChild(2).gameObject.SetActive(false);
				break;
			}
		}
	}
}
