/*
 * Every LateUpdate, after other updates have run, resets this UI element's world rotation to face
 * forward, so it stays upright however its parent turns.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowText : MonoBehaviour {

	private RectTransform m_Rect;

	private Quaternion m_Quat;

	// Use this for initialization
	void Start () {
		m_Rect = GetComponent<RectTransform>();
	}

	void LateUpdate () {
		m_Rect.rotation = Quaternion.LookRotation(Vector3.forward);
	}

}
