/*
 * Holds two inspector-set integers, L_anchorValue and R_anchorValue, with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class IFLeftControlActive : MonoBehaviour {
	public int L_anchorValue;
	public int R_anchorValue;
}
