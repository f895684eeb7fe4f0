/*
 * Picks one of two child variants at start: with GlobalFunctions.enflag set, child 1 is shown and
 * child 0 hidden, otherwise the reverse; with fewer than two children it only logs an error.
 */
using System;

[Serializable]
public class LODScript : UnityEngine.MonoBehaviour
{
    private GlobalFunctions otherScript;
    
    public virtual void Start()
    {
        // Needs an object named GlobalVar_Object that carries a GlobalFunctions component.
        this.otherScript = (GlobalFunctions) UnityEngine.GameObject.Find("GlobalVar_Object").GetComponent("GlobalFunctions");
        if (this.transform.childCount > 1)
        {
            if (this.otherScript.enflag)
            {
                this.transform.GetChild(0).gameObject.SetActive(false);
                this.transform.GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                this.transform.GetChild(0).gameObject.SetActive(true);
                this.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        else
        {
            UnityEngine.Debug.LogError("No Child LODS found on this Objec", this.transform);
        }
    }
}
