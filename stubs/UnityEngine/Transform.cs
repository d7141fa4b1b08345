// Stand-in for UnityEngine.Transform and RectTransform (Unity is not rebuilt here): the hierarchy and its local/world math.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 m_localPosition = Vector3.zero;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = Vector3.one;

		internal Transform() { }

		internal void CopyLocal(Transform src)
		{
			m_localPosition = src.m_localPosition; m_localRotation = src.m_localRotation; m_localScale = src.m_localScale;
			if (this is RectTransform rt && src is RectTransform s) rt.CopyRect(s);
		}
		// A RectTransform replacing the plain Transform keeps its place, values and children.
		internal void TakeOver(Transform old)
		{
			CopyLocal(old);
			m_parent = old.m_parent;
			if (m_parent != null) m_parent.children[m_parent.children.IndexOf(old)] = this;
			children.AddRange(old.children);
			foreach (Transform c in children) c.m_parent = this;
		}

		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_parent) return;
			for (Transform t = p; t != null; t = t.m_parent) if (t == this) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			int scene = root.gameObject.sceneHandle;
			if (m_parent != null) m_parent.children.Remove(this);
			m_parent = p;
			if (p != null) p.children.Add(this); else gameObject.sceneHandle = scene;
			if (worldPositionStays) {
				position = pos; rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			PlayerLoop.ActiveChanged(gameObject, was);
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		// A path of child names separated by '/'.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObject.m_name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public void SetSiblingIndex(int index)
		{
			if (m_parent == null) return;
			List<Transform> list = m_parent.children;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
		public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { m_localRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Multiplies scales axis by axis and ignores rotation; Unity's lossyScale takes rotations
		/// into account, so for a child turned 90° about z under a parent scaled (2, 1, 1) Unity
		/// gives (1, 2, 1) where this gives (2, 1, 1).
		/// </summary>
		public Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = m_localRotation * Vector3.Scale(m_localScale, p) + m_localPosition;
			return m_parent == null ? inParent : m_parent.TransformPoint(inParent);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = m_parent == null ? p : m_parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(m_localRotation) * (inParent - m_localPosition);
			return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void Rotate(float x, float y, float z) { m_localRotation = m_localRotation * Quaternion.Euler(x, y, z); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}

	// Layout values of a UI element: anchoredPosition is the pivot's offset from the anchors' reference point in the parent's rect.
	public sealed class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100f, 100f);

		internal void CopyRect(RectTransform s) { anchorMin = s.anchorMin; anchorMax = s.anchorMax; pivot = s.pivot; sizeDelta = s.sizeDelta; }

		Vector2 AnchorReference
		{
			get
			{
				if (!(m_parent is RectTransform p)) return Vector2.zero;
				Rect r = p.rect;
				Vector2 min = r.min + Vector2.Scale(r.size, anchorMin), max = r.min + Vector2.Scale(r.size, anchorMax);
				return min + Vector2.Scale(max - min, pivot);
			}
		}
		public Rect rect
		{
			get
			{
				Vector2 size = sizeDelta + (m_parent is RectTransform p ? Vector2.Scale(p.rect.size, anchorMax - anchorMin) : Vector2.zero);
				return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
			}
		}
		public Vector2 anchoredPosition { get { return (Vector2)localPosition - AnchorReference; } set { Vector2 p = AnchorReference + value; localPosition = new Vector3(p.x, p.y, localPosition.z); } }
		public Vector3 anchoredPosition3D { get { Vector2 a = anchoredPosition; return new Vector3(a.x, a.y, localPosition.z); } set { anchoredPosition = value; localPosition = new Vector3(localPosition.x, localPosition.y, value.z); } }
	}
}
