/*
 * Leads the player through parking spots in order. Awake hides every spot but the first, and
 * ParkedSpots moves nextSpot on. Update shows the next spot's child and points
 * GameControl.nextParking at a parking_beam. Once nextSpot equals the spot count, Update sets
 * tutorialParked on level 1 or sends LevelSuccess to ROVER, and does so again every frame.
 */
using System;

[Serializable]
public class ParkingScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] parkingSpots;

    public UnityEngine.Texture2D fadeToTexture;

    private int nextSpot;

    [UnityEngine.HideInInspector]
    public bool isComplete;

    private roverHealth controlScript;

    public virtual void Awake()
    {
        for (int i = 1; i < this.parkingSpots.Length; i++)
        {
            this.parkingSpots[i].SetActive(false);
        }
        this.controlScript = UnityEngine.GameObject.Find("ROVER").GetComponent<roverHealth>();
    }

    public virtual void Start()
    {
        iTween.CameraFadeAdd(this.fadeToTexture, 200);
        this.isComplete = false;
        GlobalFunctions.GameControl.nextParking = UnityEngine.GameObject.Find("parking_beam").transform;
        
    }

    public virtual void Update()
    {
        // Example: with three spots and three calls to ParkedSpots(1), nextSpot reaches 3 and
        // completion begins.
        if (this.nextSpot == this.parkingSpots.Length)
        {
            if (GlobalFunctions.GameControl.currentLevel == 1)
                GlobalFunctions.GameControl.tutorialParked = true;
            else
                UnityEngine.GameObject.Find("ROVER").SendMessage("LevelSuccess");
                
        }
        else
        {
            if (this.transform.childCount > 1 && this.transform.GetChild(this.nextSpot).transform.FindChild("parking_beam") != null)
            {
                this.transform.GetChild(this.nextSpot).gameObject.SetActive(true);
                GlobalFunctions.GameControl.nextParking = UnityEngine.GameObject.Find("parking_beam").transform;
            }
        }
    }

    public virtual void ParkedSpots(int parked)
    {
        this.nextSpot += parked;
        // Only intermediate spots show the popup; the final one is handled by Update's completion
        // branch instead.
        if (this.nextSpot < this.parkingSpots.Length)
        {
            this.StartCoroutine(this.controlScript.ParkingAchievedPopup());
        }
    }
}
