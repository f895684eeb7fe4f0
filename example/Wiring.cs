// The few host-side components that stand in for what the Unity editor wired in the scenes: NGUI's
// button messages and change events, the scroll bar a scroll view moves, and animation events.
using System;
using System.Collections.Generic;
using UnityEngine;

// NGUI's UICamera: taps and drags reach the widgets during its Update, after the frame's fixed step,
// as in the engine's frame. It lives across scene loads.
public class TapDispatcher : MonoBehaviour
{
	public static readonly List<Action> Pending = new List<Action>();

	void Update()
	{
		Action[] now = Pending.ToArray();
		Pending.Clear();
		foreach (Action action in now)
			action();
	}
}

// NGUI's UIButtonMessage: a tap (OnClick) sends functionName to target.
public class ButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		target.SendMessage(functionName);
	}
}

// NGUI's onChange of a UISlider or UIToggle: a change sends functionName to target. Toggles of one
// group (not 0) under one parent are a radio group: checking one first unchecks the others, and each
// toggle that changed notifies its own target.
public class ChangeMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public int group;

	public void Set(float value)
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle == null)
			GetComponent<UISlider>().value = value;
		else {
			if (toggle.value == (value != 0))
				return;
			for (int i = 0; value != 0 && group != 0 && i < transform.parent.childCount; i++) {
				ChangeMessage other = transform.parent.GetChild(i).GetComponent<ChangeMessage>();
				if (other != null && other != this && other.group == group)
					other.Set(0);
			}
			toggle.value = value != 0;
		}
		if (target != null)
			target.SendMessage(functionName);
	}

	// A tap on a toggle checks it, or outside a group flips it.
	void OnClick()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null)
			Set(group != 0 || !toggle.value ? 1 : 0);
	}
}

// NGUI's scroll view moves its scroll bar: the pager's slider follows the page the grid centers on.
public class ScrollBarFollow : MonoBehaviour
{
	public UICenterOnChild grid;
	Transform centered;

	void Update()
	{
		if (grid.centeredObject == centered)
			return;
		centered = grid.centeredObject;
		for (int i = 0; i < grid.transform.childCount; i++)
			if (grid.transform.GetChild(i) == centered)
				GetComponent<UISlider>().value = i / (float)(grid.transform.childCount - 1);
	}
}

// A tutorial step's animation sends its message by an animation event; here it is sent once the step
// has been shown for delay seconds of game time.
public class StepAnimationEvent : MonoBehaviour
{
	public string message;
	public float delay = 1.5f;
	float shown;

	void Update()
	{
		if (shown < delay && (shown += Time.deltaTime) >= delay)
			SendMessageUpwards(message);
	}
}
