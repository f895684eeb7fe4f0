using UnityEngine;

public class Debug_Stats : MonoBehaviour {

	// Use this for initialization
	public GUIText TestText;
	/// <summary>
	/// Needs a scene object named "FPS" that has a GUIText.
	/// </summary>
	void Start () {
			// Find the Distance Text GUIText
			TestText = GameObject.Find("FPS").guiText;
			
			// Set the position
		
			TestText.pixelOffset = new Vector2(Screen.width/2, TestText.pixelOffset.y);
			// Puts the text 20 pixels below the top edge of the screen.
			TestText.pixelOffset = new Vector2(TestText.pixelOffset.x, Screen.height - 20);

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
