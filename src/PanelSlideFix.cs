/*
 * On its first Update, toggles LevelGrid's UICenterOnChild off and on, leaving it enabled, then
 * destroys its own object.
 */
using UnityEngine;

[System.Serializable]
public class PanelSlideFix : MonoBehaviour {
	
	public virtual void  Update (){
		
		var center = GameObject.Find("LevelGrid").GetComponent(typeof(UICenterOnChild)) as UICenterOnChild;
		
		center.enabled = true;
		center.enabled = false;
		center.enabled = true;
		
		Destroy (gameObject);
	}
}
