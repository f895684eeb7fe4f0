using System;

using UnityEngine;

[Serializable]
public class AudioListeners : MonoBehaviour {

	/// <summary>
	/// When more than one enabled AudioListener exists in the scene, this object's own listener is
	/// disabled so only one stays active.
	/// </summary>
	public virtual void Start() {
		AudioListener[] audioListenersCollection = (AudioListener[])UnityEngine.Object.FindObjectsOfType(typeof(AudioListener));
		int enabledCount = 0;
		for (int index = 0; index < audioListenersCollection.Length; index++) {
			if (audioListenersCollection[index].enabled) {
				enabledCount++;
			}
		}
		if (enabledCount > 1) {
			((AudioListener)this.GetComponent(typeof(AudioListener))).enabled = false;
		}
	}
}
