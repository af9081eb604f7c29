// Stand-in for the Unity engine (headless): the transform hierarchy, local and world position and rotation.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform m_Parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		internal virtual void CopyFrom (Transform other)
		{
			localPosition = other.localPosition;
			localRotation = other.localRotation;
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent (value, true); }
		}

		public Transform root
		{
			get { return m_Parent == null ? this : m_Parent.root; }
		}

		public void SetParent (Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (m_Parent != null)
				m_Parent.children.Remove (this);
			m_Parent = p;
			if (p != null)
				p.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}

		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * localPosition; }
			set { localPosition = m_Parent == null ? value : Quaternion.Inverse (m_Parent.rotation) * (value - m_Parent.position); }
		}

		public Quaternion rotation
		{
			get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse (m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		internal override void CopyFrom (Transform other)
		{
			base.CopyFrom (other);
			sizeDelta = ((RectTransform)other).sizeDelta;
		}

		/// <summary>
		/// Here this is just localPosition, and the setter zeroes z. In Unity it is measured from
		/// the anchors and leaves z alone.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = value; }
		}
	}
}
