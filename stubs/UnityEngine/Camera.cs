// Stand-in for UnityEngine's Camera (Unity is not rebuilt here): projection math only, nothing is drawn.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture;

		float m_Aspect = -1f;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
					if (c != null && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		int TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		int TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

		public int pixelWidth { get { return Math.Max(1, (int)Math.Round(TargetWidth * rect.width)); } }
		public int pixelHeight { get { return Math.Max(1, (int)Math.Round(TargetHeight * rect.height)); } }

		// Width over height of the camera's pixel rect unless set.
		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : (float)pixelWidth / pixelHeight; }
			set { m_Aspect = value; }
		}

		public delegate void CameraCallback(Camera cam);
		// Raised after a camera renders; the loop renders no camera by itself, only Render() does.
		public static CameraCallback onPostRender;

		// Nothing is drawn in the stand-in.
		public void Render() { if (onPostRender != null) onPostRender(this); }

		// Half the view's height and width at the given distance along the camera's forward.
		void HalfExtents(float depth, out float halfW, out float halfH)
		{
			halfH = orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			halfW = halfH * aspect;
		}

		// Viewport: (0,0) bottom left to (1,1) top right of the camera's rect; z is the distance along forward.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfW, halfH;
			HalfExtents(local.z, out halfW, out halfH);
			return new Vector3(local.x / halfW * 0.5f + 0.5f, local.y / halfH * 0.5f + 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfW, halfH;
			HalfExtents(position.z, out halfW, out halfH);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			return new Vector3(rect.x * TargetWidth + position.x * pixelWidth, rect.y * TargetHeight + position.y * pixelHeight, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3((position.x - rect.x * TargetWidth) / pixelWidth, (position.y - rect.y * TargetHeight) / pixelHeight, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
	}
}
