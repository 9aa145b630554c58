// Stand-in for the Unity engine (UnityEngine.Camera): nothing is rendered. A camera keeps what is
// set (Unity's defaults otherwise), and its screen/world conversions are the plain projection of its
// transform, field of view or orthographic size, viewport rect and the stand-in Screen size.
// Camera.main is the active camera tagged "MainCamera".
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		private float PixelX { get { return rect.x * Screen.width; } }
		private float PixelY { get { return rect.y * Screen.height; } }
		private float PixelWidth { get { return rect.width * Screen.width; } }
		private float PixelHeight { get { return rect.height * Screen.height; } }
		private float Aspect { get { return PixelHeight > 0f ? PixelWidth / PixelHeight : 1f; } }
		private float TanHalfFov { get { return Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		// The point in the camera's own space (x right, y up, z forward), scale left aside.
		private Vector3 ToCameraSpace(Vector3 world)
		{
			Quaternion r = transform.rotation;
			return new Quaternion(-r.x, -r.y, -r.z, r.w) * (world - transform.position);
		}

		// x, y from 0 to 1 across the camera's rect; z the distance in front of the camera.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 c = ToCameraSpace(position);
			float halfH = orthographic ? orthographicSize : c.z * TanHalfFov;
			float halfW = halfH * Aspect;
			float vx = halfW != 0f ? 0.5f + 0.5f * c.x / halfW : 0.5f;
			float vy = halfH != 0f ? 0.5f + 0.5f * c.y / halfH : 0.5f;
			return new Vector3(vx, vy, c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(PixelX + v.x * PixelWidth, PixelY + v.y * PixelHeight, v.z);
		}

		// position.z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float vx = PixelWidth != 0f ? (position.x - PixelX) / PixelWidth : 0.5f;
			float vy = PixelHeight != 0f ? (position.y - PixelY) / PixelHeight : 0.5f;
			float halfH = orthographic ? orthographicSize : position.z * TanHalfFov;
			float halfW = halfH * Aspect;
			Vector3 c = new Vector3((vx * 2f - 1f) * halfW, (vy * 2f - 1f) * halfH, position.z);
			return transform.position + transform.rotation * c;
		}

		// From the near plane through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 direction = orthographic ? transform.forward : origin - transform.position;
			return new Ray(origin, direction);
		}
	}
}
