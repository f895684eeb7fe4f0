using UnityEngine;

/// <summary>
/// The rover's drive controls: the touch pedals and steering area, or tilt. Lives on the ROVER
/// beside roverScript and roverHealth. The areas are in screen pixels for the right-hand layout
/// (controllerSelection 1); the left-hand layout (2) mirrors them across the screen's width.
/// </summary>
[System.Serializable]
public class UIManager : MonoBehaviour
{
	[System.NonSerialized]
	public static UIManager DriveControl;

	public Boundary forwardPedal;
	public Boundary reversePedal;
	public Boundary steeringArea;
	public float uiSteerRatio = 1f;

	[HideInInspector]
	public float torqueTouch;
	[HideInInspector]
	public bool isSteering;
	[HideInInspector]
	public bool isAccelerometer;

	// Steering input from -1 (left) to 1 (right).
	private float steerInput;
	private float filteredTilt;

	void Awake ()
	{
		DriveControl = this;
	}

	// Update is called once per frame
	void Update ()
	{
		int control = GlobalFunctions.GameControl.controllerSelection;
		isAccelerometer = control == 0;
		torqueTouch = 0;
		isSteering = false;
		steerInput = 0;

		foreach (Touch touch in Input.touches)
		{
			if (InArea(forwardPedal, touch.position, control))
				torqueTouch = 1;
			else if (InArea(reversePedal, touch.position, control))
				torqueTouch = -1;
			else if (!isAccelerometer && InArea(steeringArea, touch.position, control))
			{
				isSteering = true;
				steerInput = (touch.position.x - Left(steeringArea, control)) / (steeringArea.max.x - steeringArea.min.x) * 2 - 1;
			}
		}

		if (isAccelerometer)
		{
			// Low-pass filter so that small shakes of the device do not steer.
			filteredTilt = Mathf.Lerp(filteredTilt, Input.acceleration.x, GlobalFunctions.GameControl.tiltLowPassFilterFactor);
			steerInput = Mathf.Clamp(filteredTilt, -1, 1);
		}
	}

	// The area's left edge on the screen: the left-hand layout mirrors it across the screen's width.
	public virtual float Left (Boundary area, int control)
	{
		return control == 2 ? Screen.width - area.max.x : area.min.x;
	}

	public virtual bool InArea (Boundary area, Vector2 point, int control)
	{
		float left = Left(area, control);
		return point.x >= left && point.x <= left + area.max.x - area.min.x && point.y >= area.min.y && point.y <= area.max.y;
	}

	/// <summary>
	/// Signed like the keyboard steering (-35 * Horizontal); roverScript divides it by uiSteerRatio,
	/// so full steering gives 35 degrees.
	/// </summary>
	public virtual float GetAngle ()
	{
		return -35 * uiSteerRatio * steerInput;
	}
}
