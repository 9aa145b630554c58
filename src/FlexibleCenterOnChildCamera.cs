/*
 * Snaps a UI camera dragged by UIDraggableCamera so that one of this object's children sits at the
 * centre of the camera's viewport. The viewport centre is recomputed into cacheCenter on enable
 * and every frame. Recenter runs on enable and after each drag ends; it chooses a child and starts
 * a world-space SpringPosition on the drag camera. The camera and drag-camera lookups are cached
 * lazily, and either one being missing disables this component.
 */
using UnityEngine;

/**
 * 中央に寄ったオブジェクトを調べる
 * UIDraggableCameraクラスを追加する前に追加しておくこと！
 */
public class FlexibleCenterOnChildCamera : MonoBehaviour
{
	/**
	 * 関数を入れるところ
	 */
	public SpringPosition.OnFinished onFinished;
	/// <summary>
	/// Distance from the centre beyond which the previous centred object switches Recenter into
	/// direction mode; values under 0.01 act as 0.01.
	/// </summary>
	[SerializeField]
	private float limit = 0f;

	private UIDraggablePanel dragPanel;
	private GameObject centeredObject;
	private UICamera cachedCamera;
	private UIDraggableCamera cachedDragCamera;
	private SpringPosition springPosition;
	/// <summary>
	/// World-space centre of the camera viewport, kept current by CacheCenter.
	/// </summary>
	private Vector3 cacheCenter;

	[SerializeField]
	private float strength = 13f;
	public float Strength
	{
		get { return strength;}
		set { strength = value; }
	}

	/**
	 *　見つかったオブジェクトを返す
	 */
	public GameObject CenteredObject
	{
		get { return centeredObject; }
	}

	public SpringPosition Tween
	{
		get { return springPosition; }
	}

	public UICamera Camera
	{
		get
		{
			// Found by layer once and then reused; if none is found, this component is disabled.
			if (cachedCamera == null)
			{
				cachedCamera = UICamera.FindCameraForLayer(gameObject.layer);

				if (cachedCamera == null)
				{
					Debug.LogWarning(GetType() + " requires " + typeof(UICamera) + " on a parent object in order to work", this);
					enabled = false;
				}
			}
			return cachedCamera;
		}
	}

	public UIDraggableCamera DragCamera
	{
		get
		{
			if (cachedDragCamera == null && Camera != null)
			{
				cachedDragCamera = Camera.GetComponent<UIDraggableCamera>();
				if (cachedDragCamera == null)
				{
					Debug.LogWarning(GetType() + " requires " + typeof(UIDraggableCamera) + " on a parent object in order to work", this);
					enabled = false;
				}
				else
				{
					// Hooked only on the first successful lookup, so each drag end leads to a
					// recenter.
					cachedDragCamera.onDragFinished = OnDragFinished;
				}
			}
			return cachedDragCamera;
		}
	}

	private void OnEnable()
	{
		CacheCenter();
		Recenter();
	}

	private void Update()
	{
		CacheCenter();
	}
	
	/**
	 * 中央に寄ったオブジェクトを調べる。
	 */
	public void Recenter(Transform closest = null)
	{
		UIDraggableCamera drag = DragCamera;
		UICamera uICamera = Camera;
		if (drag == null || uICamera == null) return;
		Camera cam = uICamera.cachedCamera;

		drag.currentMomentum = Vector2.zero;
		// Direction mode: when the previous centred object lies farther than the limit from the
		// centre, sd points from it toward the centre. Only children ahead along sd (positive dot)
		// compete, ranked by squared projection. Example: old object at x 0 and centre at x 3,
		// with children at x 2, 5 and 8, give dots -1, 2 and 5, so x 5 wins although x 2 is
		// nearest. Otherwise the nearest child by squared distance is used.
		if (closest == null) {
			Vector3 sd = Vector3.zero;
			bool sdmode = false;

			if (centeredObject != null) {
				Vector3 diff = cacheCenter - centeredObject.transform.position;
				if (diff.magnitude > Mathf.Max(limit, 0.01f)) {
					sd = diff.normalized;
					sdmode = true;
				}
			}
	
			float minDot = float.MaxValue;
			float minDist = float.MaxValue;
			Transform ctrObjs = null;
			Transform closest0 = null;
			Transform trans = transform;
	
			for (int i = 0, imax = trans.childCount; i < imax; ++i)
			{
				Transform t = trans.GetChild(i);

				Vector3 diff = t.position - cacheCenter;
				float dist = Vector3.SqrMagnitude(diff);
	
				if (dist < minDist)
				{
					minDist = dist;
					closest0 = t;
				}
	
				if (sdmode) {
					float dot = Vector3.Dot(sd, diff);
					if (dot > 0f) {
						dist = dot * dot;
	
						if (dist < minDot)
						{
							minDot = dist;
							ctrObjs = t;
						}
					}
				}
			}
			closest = ctrObjs != null ? ctrObjs : closest0;
		}
		if (closest != null)
		{
			Vector3 targetPos = closest.position;
			Vector3 dragCamPos = ((Component)drag).transform.position;
			Vector3 offset = (targetPos) - dragCamPos;
			// Axes with zero drag scale are locked, so the spring does not move along them.
			if (drag.scale.x == 0f) offset.x = 0f;
			if (drag.scale.y == 0f) offset.y = 0f;

			springPosition = SpringPosition.Begin(drag.gameObject,
				((Component)drag).transform.position + offset,
				strength);
			springPosition.ignoreTimeScale = true;
			springPosition.worldSpace = true;
			springPosition.onFinished = onFinished;

			centeredObject = closest.gameObject;
		}
		else
		{
			centeredObject = null;
		}
	}

	private void CacheCenter()
	{
		UIDraggableCamera drag = DragCamera;
		UICamera uICamera = Camera;
		if (drag == null || uICamera == null) return;
		Camera cam = uICamera.cachedCamera;

		// Calculate the center of the camera's viewport in world coordinates
		Vector3 min = new Vector3(cam.rect.xMin * Screen.width, cam.rect.yMin * Screen.height, 0);
		Vector3 max = new Vector3(cam.rect.xMax * Screen.width, cam.rect.yMax * Screen.height, 0);
		cacheCenter = cam.ScreenToWorldPoint((min + max) / 2f);
	}

	/// <summary>
	/// Skipped while disabled, since the drag callback stays attached.
	/// </summary>
	private void OnDragFinished() { if (enabled) Recenter(); }
}
