/*
 * Component whose Start and Update are empty, so it performs no work.
 */
using UnityEngine;

[System.Serializable]
public class LevelLoading : MonoBehaviour {

	public virtual void  Start (){
	}
	
	public virtual void  Update (){
	}
}
