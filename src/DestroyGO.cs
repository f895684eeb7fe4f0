/*
 * Carries no behaviour; its Start and Update bodies are empty.
 */
using System;

using UnityEngine;

[Serializable]
public class DestroyGO : MonoBehaviour {
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
}
