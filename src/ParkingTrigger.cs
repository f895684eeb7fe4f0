using UnityEngine;

[System.Serializable]
public class ParkingTrigger : MonoBehaviour {
	

	private GameObject boundingParent;//test
	public Transform [] boundingPoints;//test
	
	public Transform parkingCenter; //the center of the parking
	public Transform roverBottom; // the bottom of the rover
	
	public float angleVariance;//allowable error for parking angle
	
	public Collider other;//collider of the rover
	
	public parkingTypes type;
	
	public Texture parkedTexture;//the texture displayed on the parking area when a rover is parked
	
	[HideInInspector]
	public bool roverParked; //a flag to detect when the rover is parked
	
	public float minParkingVelocity = 0.1f;//the limit which the rover must be near to in order to register as parked
	
	// scripts referanced on awake
	public Rigidbody roverVehicle;
	roverHealth controlScript;
	
	// Use this for initialization 
    public virtual void Awake()
    {
		// These scene objects are looked up by name, so renaming "Bounds", "Rover_bottom" or
		// "ROVER" in the scene breaks every parking trigger.
		boundingParent = GameObject.Find("Bounds");
		roverBottom = GameObject.Find ("Rover_bottom").transform;
		other = GameObject.Find("ROVER").collider;
		roverVehicle = GameObject.Find("ROVER").rigidbody;
		controlScript = (roverHealth)GameObject.Find("ROVER").GetComponent(typeof(roverHealth));
	}
    
    public virtual void Start () 
    {	
		roverParked = false;
		SetParkingColliderSize(type);

		// Needs at least four slots in boundingPoints and four children under Bounds. Only the
		// first four are used as the rover's corner points.
		boundingPoints[0] = boundingParent.transform.GetChild(0).transform;
		boundingPoints[1] = boundingParent.transform.GetChild(1).transform;
		boundingPoints[2] = boundingParent.transform.GetChild(2).transform;
		boundingPoints[3] = boundingParent.transform.GetChild(3).transform;
	}
	
    public virtual void Update () 
    {
     
	}

    public virtual void OnTriggerStay () 
    {
		// Checks run only while this spot is unclaimed and still has a child.
		if(other && roverParked == false)
			if(transform.childCount > 0)
				ParkingOption(type);
	}

	//function which determines if rover is parked corretly 
	public virtual void ParkingOption(parkingTypes option){
		switch (option)
		{
		case parkingTypes.inBounds://when only position matters
			// All four corner points must lie inside this trigger's bounds, then the rover must be
			// almost stopped.
			if(collider.bounds.Contains(boundingPoints[0].position))
				if(collider.bounds.Contains(boundingPoints[1].position))
					if(collider.bounds.Contains(boundingPoints[2].position))
						if(collider.bounds.Contains(boundingPoints[3].position))
							if(roverVehicle.velocity.magnitude < minParkingVelocity)
								Parked();
			break;
			
		case parkingTypes.inAligned://when only angle matters

			//check angle	
			float angleA = Mathf.Asin(Vector3.Cross(parkingCenter.forward,roverBottom.forward).y) *Mathf.Rad2Deg;
			if(Mathf.Abs(angleA) < angleVariance)
				if(roverVehicle.velocity.magnitude < minParkingVelocity)
					Parked();
			break;
			
		case parkingTypes.Both://when both angle and position matter

			//check angle
			float angleB = Mathf.Asin(Vector3.Cross(parkingCenter.forward,roverBottom.forward).y) *Mathf.Rad2Deg;
			
			//check position
			if(collider.bounds.Contains(boundingPoints[0].position))
				if(collider.bounds.Contains(boundingPoints[1].position))
					if(collider.bounds.Contains(boundingPoints[2].position))
						if(collider.bounds.Contains(boundingPoints[3].position))
							if(Mathf.Abs(angleB) < angleVariance){
								
								// Here a speed exactly equal to minParkingVelocity still counts as
								// stopped, unlike the other cases.
								if(roverVehicle.velocity.magnitude <= minParkingVelocity)
									Parked();			
							}
			break;
		case parkingTypes.none:// when no parking value is selected
			if(roverVehicle.velocity.magnitude < minParkingVelocity)
				Parked();
			break;
		}
	}
	
	
	//function which adjusts the size of parking colliders based on the parking type
	public virtual void SetParkingColliderSize(parkingTypes option){
		switch (option)
		{
			
		// Position-checking types get the wider 4 x 5 x 4 box. Angle-only and none get 1 x 1 x 4.
		case parkingTypes.inBounds:
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(4.0f,5.0f,4.0f);
			break;

		case parkingTypes.inAligned:
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(1.0f,1.0f,4.0f);	
			break;

			
		case parkingTypes.Both:
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(4.0f,5.0f,4.0f);
			break;
		case parkingTypes.none:
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(1.0f,1.0f,4.0f);			
			break;
		}
	}
	
	public virtual void Parked(){
		// Destroying child 0 lowers the child count, so a spot that starts with two children can
		// be claimed only once. Nothing is claimed after the game has ended.
		if(transform.childCount > 1 && !controlScript.endGame)//this is used to make sure the function is called only once(since the function call is highly dependant on the "transforms" of the rover)
		{
			roverParked = true;			
				Destroy(transform.GetChild(0).gameObject);				
				renderer.material.mainTexture = parkedTexture;
				// Each claimed spot reports 1 to the parent's ParkedSpots handler.
				transform.parent.SendMessage("ParkedSpots",1);
		}
	}
}
