/*
 * Scrolls this object's main texture by offsets that grow each frame by frame time times the
 * public speeds, which Start divides by ten.
 */
using UnityEngine;

public class Animate_Mat : MonoBehaviour {

	public float verticalSpeed = 0.5f;
	public float horizontalSpeed = 0.5f;
	private float v_offset = 0;
	private float h_offset = 0;

	// Use this for initialization
	void Start () {
		verticalSpeed = verticalSpeed/10;
		horizontalSpeed = horizontalSpeed/10;
	
	}
	
	// Update is called once per frame
	void Update () {
		v_offset = v_offset +Time.deltaTime*verticalSpeed;
		h_offset = h_offset +Time.deltaTime*horizontalSpeed;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(h_offset, v_offset));
	}
}
