/*
 * Turns pointer drags on a UI stick into JoyInput, the direction vector that Car.PlayerUpdate
 * reads as steering.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JoyStick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler 
{
	private RectTransform rectStick;
	public float radius;
	public Vector2 JoyInput;
	Vector2 m_StartPos;

	void Start () 
	{
		rectStick = GetComponent<RectTransform> ();
		m_StartPos = transform.position;
		// The knob's travel radius is one tenth of the screen height.
		radius = Screen.height/10f;
	}

	public Vector2 GetJoy()
	{
		return JoyInput;
	}

	public void OnDrag(PointerEventData data)
	{
		float d = Vector2.Distance (m_StartPos, data.position);
		// Keeps the knob inside the radius, so each JoyInput component stays between -1 and 1. For
		// example, a drag 2 radii to the right gives (1, 0).
		if(d > radius)
		{
			Vector2 newPos = m_StartPos + (data.position - m_StartPos).normalized * radius;
			rectStick.position = newPos;
		} else
			rectStick.position = data.position;
		JoyInput.x = (rectStick.position.x - m_StartPos.x) / radius;
		JoyInput.y = (rectStick.position.y - m_StartPos.y) / radius;
	}

	public void OnPointerUp(PointerEventData data)
	{
		// Releasing the pointer recentres the knob and stops steering.
		transform.position = m_StartPos;
		JoyInput = Vector2.zero;
	}


	public void OnPointerDown(PointerEventData data)
	{
	}
}
