/*
 * Drives the six-wheel rover each frame. It reads throttle and steering from the keyboard axes or
 * from the UIManager touch controls and turns them into motor torque and steer angles on six
 * WheelColliders. It picks one of two gears from average wheel speed, sets the engine sound pitch
 * and copies the rover pose onto GlobalVar_Object. Throttle is forced to 0 when roverHealth
 * reports an empty battery or endGame. LateUpdate drives the tire-dust emitters from the sign of
 * the throttle.
 */
using System;

using UnityEngine;

[Serializable]
public class roverScript : MonoBehaviour {
	private WheelCollider Wheel_LF;
	private WheelCollider Wheel_RF;
	private WheelCollider Wheel_LM;
	private WheelCollider Wheel_RM;
	private WheelCollider Wheel_LR;
	private WheelCollider Wheel_RR;
	private float steeringAngle;
	/// <summary>
	/// Needs at least two entries, since ShiftGears selects index 0 or 1.
	/// </summary>
	public float[] GearRatio;
	private int CurrentGear;
	public float EngineTorque = 100f;
	public float MaxEngineRPM = 300f;
	public float MinEngineRPM = 50f;
	private float EngineRPM;
	public float torque;
	private UIManager controlScript;
	private float steerRatio;
	private float turnRatio;
	private float wheelsAverageRpm = 1f;
	public float gearChangeRpm = 60;
	public float rearSpeedRatio = 0.9f;
	private GameObject persistentObject;
	private roverHealth healthScript;
	public bool isKeyboardCtrl;

	public virtual void Awake() {
		// Each wheel is found by its child path, so these names must match the hierarchy under the
		// rover.
		this.Wheel_LF = this.transform.Find("Wheel_Colliders/Wheel_LF_Collider").collider as WheelCollider;
		this.Wheel_RF = this.transform.Find("Wheel_Colliders/Wheel_RF_Collider").collider as WheelCollider;
		this.Wheel_LM = this.transform.Find("Wheel_Colliders/Wheel_LM_Collider").collider as WheelCollider;
		this.Wheel_RM = this.transform.Find("Wheel_Colliders/Wheel_RM_Collider").collider as WheelCollider;
		this.Wheel_LR = this.transform.Find("Wheel_Colliders/Wheel_LR_Collider").collider as WheelCollider;
		this.Wheel_RR = this.transform.Find("Wheel_Colliders/Wheel_RR_Collider").collider as WheelCollider;
		this.persistentObject = GameObject.Find("GlobalVar_Object");
	}

	public virtual void Start() {
		// Both components are fetched by type name, so UIManager and roverHealth must sit on the
		// same object as this script.
		this.controlScript = (UIManager)this.gameObject.GetComponent("UIManager");
		this.healthScript = (roverHealth)this.gameObject.GetComponent("roverHealth");
		this.steerRatio = this.controlScript.uiSteerRatio;
		// Shifts the centre of mass 0.25 along local z.
		this.rigidbody.centerOfMass = this.rigidbody.centerOfMass + new Vector3(0, 0, 0.25f);
		this.turnRatio = 0.5f;
	}

	public virtual void Update() {
		if (this.isKeyboardCtrl) {
			// The first keyboard-driven frame marks the rover as started and wakes its rigidbody.
			if (!GlobalFunctions.GameControl.roverStarted) {
				GlobalFunctions.GameControl.roverStarted = true;
				this.rigidbody.WakeUp();
			}
			if (this.healthScript.batteryLife > 0 && !this.healthScript.endGame) {
				this.torque = Input.GetAxis("Vertical");
			}
			else {
				this.torque = 0;
			}
			// Full horizontal input gives 35 degrees, negated, so right input yields −35.
			this.steeringAngle = -35 * Input.GetAxis("Horizontal");
		}
		else {
			if (this.healthScript.batteryLife > 0 && !this.healthScript.endGame) {
				this.torque = this.controlScript.torqueTouch;
			}
			else {
				this.torque = 0;
			}
			this.steeringAngle = this.controlScript.GetAngle();
			// Touch angles are scaled down by uiSteerRatio, which is read once in Start.
			this.steeringAngle /= this.steerRatio;
		}
		// Reverse throttle is cut to rearSpeedRatio (0.9 by default) once average wheel speed
		// exceeds gearChangeRpm; wheelsAverageRpm is the value ShiftGears left on the previous
		// frame.
		if (this.torque < 0 && Mathf.Abs(this.wheelsAverageRpm) > this.gearChangeRpm) {
			this.torque *= this.rearSpeedRatio;
		}
		// Per-wheel torque is EngineTorque divided by the gear ratio, times throttle: 100 with
		// ratio 2 at full throttle gives 50.
		this.Wheel_LF.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.torque;
		this.Wheel_RF.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.torque;
		this.Wheel_LM.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.torque;
		this.Wheel_RM.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.torque;
		this.Wheel_LR.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.torque;
		this.Wheel_RR.motorTorque = (this.EngineTorque / this.GearRatio[this.CurrentGear]) * this.torque;
		// Front wheels turn opposite to the rear and middle wheels. The side picked by the angle's
		// sign gets the full angles and the other side gets turnRatio of them. For 20: left −20,
		// 4, 20; right −10, 2, 10. Zero takes the else branch and sets all to 0.
		if (this.steeringAngle > 0) {
			this.Wheel_LF.steerAngle = -1 * this.steeringAngle;
			this.Wheel_LM.steerAngle = 0.2f * this.steeringAngle;
			this.Wheel_LR.steerAngle = this.steeringAngle;
			this.Wheel_RF.steerAngle = this.turnRatio * this.Wheel_LF.steerAngle;
			this.Wheel_RM.steerAngle = this.turnRatio * this.Wheel_LM.steerAngle;
			this.Wheel_RR.steerAngle = this.turnRatio * this.Wheel_LR.steerAngle;
		}
		else {
			this.Wheel_RF.steerAngle = -1 * this.steeringAngle;
			this.Wheel_RM.steerAngle = 0.2f * this.steeringAngle;
			this.Wheel_RR.steerAngle = this.steeringAngle;
			this.Wheel_LF.steerAngle = this.turnRatio * this.Wheel_RF.steerAngle;
			this.Wheel_LM.steerAngle = this.turnRatio * this.Wheel_RM.steerAngle;
			this.Wheel_LR.steerAngle = this.turnRatio * this.Wheel_RR.steerAngle;
		}
		// Average wheel rpm times the current gear ratio; it feeds only the sound pitch.
		this.EngineRPM = ((this.Wheel_LF.rpm + this.Wheel_RF.rpm + this.Wheel_LM.rpm + this.Wheel_RM.rpm + this.Wheel_LR.rpm + this.Wheel_RR.rpm) / 6) * this.GearRatio[this.CurrentGear];
		this.ShiftGears();
		// Pitch rises from 1 with |EngineRPM| / MaxEngineRPM and is capped at 2: 150 rpm with max
		// 300 gives 1.5.
		this.audio.pitch = Mathf.Abs(this.EngineRPM / this.MaxEngineRPM) + 1f;
		if (this.audio.pitch > 2f) {
			this.audio.pitch = 2f;
		}
		if (GlobalFunctions.GameControl.isPause) {
			this.audio.mute = true;
		}
		else {
			this.audio.mute = false;
		}
		// GlobalVar_Object follows the rover's position and local rotation every frame.
		this.persistentObject.transform.position = this.transform.position;
		this.persistentObject.transform.localRotation = this.transform.localRotation;
	}

	public virtual void LateUpdate() {
		this.TireDust();
	}

	public virtual void ShiftGears() {
		this.wheelsAverageRpm = (this.Wheel_LF.rpm + this.Wheel_RF.rpm + this.Wheel_LM.rpm + this.Wheel_RM.rpm + this.Wheel_LR.rpm + this.Wheel_RR.rpm) / 6;
		// Speed above gearChangeRpm in either direction selects gear 1, otherwise gear 0; with the
		// default 60, 61 rpm selects gear 1.
		if (Mathf.Abs(this.wheelsAverageRpm) > this.gearChangeRpm) {
			this.CurrentGear = 1;
		}
		else {
			this.CurrentGear = 0;
		}
	}

	public virtual void TireDust() {
		// Each branch looks up all tiredust-tagged objects again: forward throttle emits at up to
		// 50, reverse negates the emitters' local z velocity and emits, and zero throttle stops
		// emission.
		if (this.torque > 0) {
			foreach (GameObject dust in GameObject.FindGameObjectsWithTag("tiredust")) {
				dust.particleEmitter.maxEmission = 50;
				dust.particleEmitter.emit = true;
			}
		}
		if (this.torque < 0) {
			foreach (GameObject dust in GameObject.FindGameObjectsWithTag("tiredust")) {
				Vector3 velocity = dust.particleEmitter.localVelocity;
				velocity.z = -velocity.z;
				dust.particleEmitter.localVelocity = velocity;
				dust.particleEmitter.emit = true;
			}
		}
		if (this.torque == 0) {
			foreach (GameObject dust in GameObject.FindGameObjectsWithTag("tiredust")) {
				dust.particleEmitter.emit = false;
			}
		}
	}

	/// <summary>
	/// Braking holds every wheel with 50, a full throttle's worth, whether or not the pedal is held;
	/// releasing sets every wheel to 0.
	/// </summary>
	public virtual void BrakeRover(bool activate) {
		if (activate) {
			this.Wheel_LF.brakeTorque = 50;
			this.Wheel_RF.brakeTorque = 50;
			this.Wheel_LM.brakeTorque = 50;
			this.Wheel_RM.brakeTorque = 50;
			this.Wheel_LR.brakeTorque = 50;
			this.Wheel_RR.brakeTorque = 50;
		}
		else {
			this.Wheel_LF.brakeTorque = Mathf.Abs(this.torque) * 0;
			this.Wheel_RF.brakeTorque = Mathf.Abs(this.torque) * 0;
			this.Wheel_LM.brakeTorque = Mathf.Abs(this.torque) * 0;
			this.Wheel_RM.brakeTorque = Mathf.Abs(this.torque) * 0;
			this.Wheel_LR.brakeTorque = Mathf.Abs(this.torque) * 0;
			this.Wheel_RR.brakeTorque = Mathf.Abs(this.torque) * 0;
		}
	}
}
