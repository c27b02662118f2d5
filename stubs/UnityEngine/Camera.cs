// Stand-in for Unity's Camera (engine not available): nothing is drawn; it maps points between the world and the
// screen (Screen.width x Screen.height pixels, cut by rect) for an orthographic or perspective view along the
// camera's forward axis, ignoring the transform's scale as the engine does. main is the enabled camera of an
// active object tagged MainCamera, else the first enabled camera.
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in Host.s_Objects)
				{
					if (!go.Live) continue;
					foreach (Component c in go.m_Components)
					{
						if (!(c is Camera cam) || cam.m_Destroyed || !cam.enabled) continue;
						if (go.tag == "MainCamera") return cam;
						if (first == null) first = cam;
					}
				}
				return first;
			}
		}

		Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		float aspect => pixelRect.height > 0 ? pixelRect.width / pixelRect.height : 1f;

		// Half the view's width and height at view depth z.
		Vector2 HalfSize(float z)
		{
			float hh = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector2(hh * aspect, hh);
		}

		Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 h = HalfSize(v.z);
			if (h.x == 0 || h.y == 0) return new Vector3(0.5f, 0.5f, v.z);
			return new Vector3((v.x / h.x + 1) / 2, (v.y / h.y + 1) / 2, v.z);
		}

		internal Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector2 h = HalfSize(position.z);
			Vector3 v = new Vector3((position.x * 2 - 1) * h.x, (position.y * 2 - 1) * h.y, position.z);
			return transform.position + transform.rotation * v;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return ViewportToWorldPoint(new Vector3(r.width != 0 ? (position.x - r.x) / r.width : 0, r.height != 0 ? (position.y - r.y) / r.height : 0, position.z));
		}
	}
}
