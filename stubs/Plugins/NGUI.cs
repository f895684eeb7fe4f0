// Stand-in for the NGUI plugin: only the members the game's scripts use. Nothing is drawn; each
// widget keeps its state for the scripts and the host.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UISlider : MonoBehaviour
{
	// With more than one step the value reads as the nearest step.
	public int numberOfSteps;
	float raw;

	public float value
	{
		get { return numberOfSteps > 1 ? Mathf.Round(raw * (numberOfSteps - 1)) / (numberOfSteps - 1) : raw; }
		set { raw = Mathf.Clamp01(value); }
	}
}

public class UICenterOnChild : MonoBehaviour
{
	// The child last centered, for the host to show.
	public Transform centeredObject;

	public void CenterOn(Transform target)
	{
		centeredObject = target;
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;
}
