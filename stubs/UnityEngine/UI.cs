// Stand-in for the Unity engine (headless): UI, events, pointer input, camera, screen, sprites. No renderer.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public delegate void UnityAction<T0> (T0 arg0);

	[Serializable]
	public class UnityEvent
	{
		/// <summary>
		/// Listeners added by AddListener land in this serialized list, so Instantiate copies them
		/// in this stub. In Unity only persistent listeners are serialized, so runtime listeners
		/// are not cloned.
		/// </summary>
		[SerializeField]
		List<UnityAction> m_Calls = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			m_Calls.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in m_Calls.ToArray ())
				call ();
		}
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		[SerializeField]
		List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call)
		{
			m_Calls.Add (call);
		}

		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> call in m_Calls.ToArray ())
				call (arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag (PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
	}

	public class InputField : Behaviour
	{
		public string text = string.Empty;
		public UnityEvent<string> onEndEdit = new UnityEvent<string> ();
	}
}

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public static class Screen
	{
		public static int width
		{
			// The screen is fixed at 1280 by 720 in this stub, while Unity reports the real window
			// size.
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get {
				foreach (Camera c in FindObjectsOfType<Camera> ())
					if (c.tag == "MainCamera")
						return c;
				return null;
			}
		}

		// Orthographic: the camera's position is the screen's centre, orthographicSize half its height.
		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			float unit = Screen.height / 2f / orthographicSize;
			Vector3 c = transform.position;
			return new Vector3 (Screen.width / 2f + (p.x - c.x) * unit, Screen.height / 2f + (p.y - c.y) * unit, p.z - c.z);
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere (Vector3 center, float radius)
		{
		}
	}
}
