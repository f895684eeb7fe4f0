using UnityEngine;

/// <summary>
/// Holds only a reference to a display object. Every callback is empty.
/// </summary>
public class DebugPlayerData : MonoBehaviour {

	public GameObject displayInfo;
	
	void  Awake ()
	{
	}
	
	void Start () {
	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
