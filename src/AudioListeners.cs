using System;

using UnityEngine;

[Serializable]
public class AudioListeners : MonoBehaviour {

	/// <summary>
	/// When more than one AudioListener exists in the scene, this object's own listener is disabled
	/// so only one stays active.
	/// </summary>
	public virtual void Start() {
		AudioListener[] audioListenersCollection = (AudioListener[])UnityEngine.Object.FindObjectsOfType(typeof(AudioListener));
		if (audioListenersCollection.Length > 1) {
			((AudioListener)this.GetComponent(typeof(AudioListener))).enabled = false;
		}
	}
}
