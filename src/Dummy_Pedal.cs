/*
 * Keeps the ROVER rigidbody asleep once 46 physics steps have passed, until this object is
 * clicked, which wakes the rover and destroys this object.
 */
using System;

using UnityEngine;

[Serializable]
public class Dummy_Pedal : MonoBehaviour {
    private GameObject Rover;
    private int count;
    private int waitCount;

	public Dummy_Pedal() {
		this.waitCount = 45;
	}

	public virtual void Start() {
		this.Rover = GameObject.Find("ROVER");
	}

	public virtual void Update() {
	}

	public virtual void FixedUpdate() {
		if (this.count > this.waitCount) {
			this.Rover.rigidbody.Sleep();
		}
		else {
			this.count += 1;
		}
	}

	public virtual void OnClick() {
		this.Rover.rigidbody.WakeUp();
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
