/*
 * Draws a start menu panel with a custom GUI skin. Start sizes the buttons as fractions of the
 * screen, and each OnGUI call applies the skin and draws one empty box sized from those button
 * sizes.
 */
using UnityEngine;

[System.Serializable]
public class StartMenuScript : MonoBehaviour {
	
	public GUISkin newSkin;
	
	private int margin = 15;
	
	private GUITexture background;
	
	#region LayoutVariables
	
	public float btnWidthRatio;
	public float btnHeightRatio;
	
	private int btnHeight;
	private int btnWidth;
	
	public float marginratio= 0.2f;
	
	#endregion
	
	#region DefaultFunctions
	
	// Awake is called when the script instance is being loaded.
    public virtual void Awake() 
    {
	}
	
	// Use this for initialization
	public virtual void Start () 
    {
		
		btnWidthRatio = 0.25f;
		btnHeightRatio = 0.15f;
		
		
		// These sizes are set only in Start, so resizing the screen later does not change them.
		btnHeight = (int)(Screen.height * btnHeightRatio);
		btnWidth = (int)(Screen.width * btnWidthRatio); 
		
	}
	
	// Update is called once per frame
	public virtual void Update () 
    {
		
	}
	
	#endregion
	

	#region myFunctions
	
    public virtual void StartMenu () 
    {		
		GUI.BeginGroup(new Rect (0,0,Screen.width,Screen.height));
		
		// With a 1000x600 screen, btnHeight is 90 and btnWidth is 250, so the box starts 9 px in
		// and is 536 px wide and 591 px tall.
		GUI.Box (new Rect (0.5f*marginratio*btnHeight,
						   0.5f*marginratio*btnHeight,
						   btnWidth*2+marginratio*btnHeight*2,
						   Screen.height-0.5f*marginratio*btnHeight)
			,"");
		
		GUI.EndGroup();	

	}
	#endregion
	
	
	#region EventFunctions
	
    public virtual void OnGUI()
    {
    
        GUI.skin = newSkin;
        StartMenu();	
			
	}	   
	
	#endregion
}
