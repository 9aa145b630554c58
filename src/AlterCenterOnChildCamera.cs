/*
 * Provides the same centering behaviour as the panel version but drives a UIDraggableCamera. The
 * center is the middle of the UI camera's viewport converted to world space, and Recenter springs
 * the camera object itself toward the chosen child. The Camera getter finds the UICamera by this
 * object's layer; DragCamera then reads the UIDraggableCamera from that same object and hooks its
 * drag-finished handler. Update recomputes the center each frame, picks the nearest child and
 * raises onChangeCenter on a change, while MovePrev and MoveNext step by integer child names.
 */
using UnityEngine;

/// <summary>
/// Similar to UICenterOnChild, but will work 2D style games, where things go left and right rather than
/// forward and back
/// </summary>
public class AlterCenterOnChildCamera : MonoBehaviour
{
	/// <summary>オブジェクトがセンターに来た時の通知.</summary>
	public System.Action onChangeCenter;
	/// <summary>移動完了通知.</summary>
	public SpringPosition.OnFinished onFinished;

	[SerializeField] float strength = 13f; // How strongly it will pull the dragged object into place

	GameObject centeredObject = null;
	/// <summary>
	/// Cached UICamera for this object's layer. DragCamera depends on it, so a missing camera also
	/// blocks every recenter.
	/// </summary>
	UICamera cachedCamera;
	UIDraggableCamera cachedDragCamera;
	SpringPosition springPosition;
	Transform cacheTrans;
	Vector3 cacheCenter;

	/// <summary>Currently focused object.</summary>
	public GameObject CenteredObject { get { return centeredObject; } }

	/// <summary>再生中の移動コンポーネント.</summary>
	public SpringPosition Tween { get { return springPosition; } }
	
	/// <summary>UICameraコンポーネント取得.</summary>
	public UICamera Camera
	{
		get
		{
			if (cachedCamera == null)
			{
				// Found by layer, not by hierarchy, so this object must sit on a layer that some
				// UICamera renders.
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

	/// <summary>DragCameraコンポーネント取得.</summary>
	public UIDraggableCamera DragCamera
	{
		get
		{
			// Nothing is looked up while Camera is null. A missing UIDraggableCamera leaves the
			// cache empty, so each later access warns and disables again.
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
					// Assignment replaces any earlier drag-finished handler on the camera.
					cachedDragCamera.onDragFinished = OnDragFinished;
				}
			}
			return cachedDragCamera;
		}
	}

	/// <summary>センターにスナップしているかどうか.</summary>
	public bool IsSnapped
	{
		get
		{
			if (CenteredObject != null)
			{
				UIDraggableCamera dc = DragCamera;
				UICamera cam = Camera;
				
				// Reports true when there is no centered object, camera or drag camera. Otherwise
				// it needs momentum under 0.0001 squared and the child within about 0.022 units
				// (sqrt 0.0005) of the center.
				if (dc != null && cam != null)
				{
					if (dc.currentMomentum.sqrMagnitude < 0.0001f)
					{
						Camera c = cam.cachedCamera;
						float sqrDist = Vector3.SqrMagnitude(CenteredObject.transform.position - cacheCenter);
						return sqrDist < 0.0005f;
					}
					else return false;
				}
			}
			return true;
		}
	}

	/// <summary>初期化.</summary>
	void Awake () { cacheTrans = transform; }
	/// <summary>
	/// The center is computed first because Recenter measures children from cacheCenter.
	/// </summary>
	void OnEnable () { CacheCenter(); Recenter(null); }

	/// <summary>
	/// オブジェクトの更新.
	/// </summary>
	void Update ()
	{
		// キャッシュしているセンターを更新する
		CacheCenter();

		float minDistance = float.MaxValue;
		Transform closest = null;

		// When no UICamera is found the loop is skipped, closest stays null and centeredObject is
		// cleared.
		UICamera cam = Camera;

		// Determine distances
		if (cam != null)
		{
			Camera c = cam.cachedCamera;
			
			for (int i = 0, imax = cacheTrans.childCount; i < imax; ++i)
			{
				Transform t = cacheTrans.GetChild(i);
				float sqrDist = Vector3.SqrMagnitude(t.position - cacheCenter);
				
				if (sqrDist < minDistance)
				{
					minDistance = sqrDist;
					closest = t;
				}
			}
		}

		// Sort centered object
		GameObject prevObj = centeredObject;
		centeredObject = (closest != null) ? closest.gameObject : null;

		// 移動したときのイベント通知
		if (prevObj != centeredObject && onChangeCenter != null)
		{
			onChangeCenter();
		}
	}

	/// <summary>
	/// 一番近い子供にリセンターする.
	/// </summary>
	public void Recenter (Transform closest = null)
	{
		UIDraggableCamera drag = DragCamera;
		UICamera cam = Camera;

		if (drag == null || cam == null) return;

		Camera c = cam.cachedCamera;
		// Momentum is zeroed before the spring starts so the drag stops pushing the camera. Unlike
		// the panel version, no lookahead is applied: the child nearest the current center is
		// chosen.
		drag.currentMomentum = Vector2.zero;

		// ターゲットが未設定ならば指定できるもので一番近いやつを登録する
		if (closest == null)
		{
			float minDistance = float.MaxValue;
			
			for (int i = 0, imax = cacheTrans.childCount; i < imax; ++i)
			{
				Transform t = cacheTrans.GetChild(i);
				float sqrDist = Vector3.SqrMagnitude(t.position - cacheCenter);
				
				if (sqrDist < minDistance)
				{
					minDistance = sqrDist;
					closest = t;
				}
			}
		}

		if (closest != null)
		{
			// The offset runs from the drag camera to the child in world space, and adding it to
			// the camera's position puts the camera on the child. For example, a camera at (0,0,0)
			// and a child at (3,1,0) on a horizontal-only camera give offset (3,0,0) and target
			// (3,0,0).
			Vector3 targetLocPos = closest.position;
			Vector3 centerPos = DragCamera.transform.position;
			Vector3 targetOffset = targetLocPos - centerPos;
			
			// X & Y only
			if (drag.scale.x == 0f) targetOffset.x = 0f;
			// A zero scale locks that axis, so the camera only travels along its drag directions.
			if (drag.scale.y == 0f) targetOffset.y = 0f;
			
			// Spring the panel to this calculated position
			springPosition = SpringPosition.Begin(drag.gameObject, DragCamera.transform.position + targetOffset, strength);
			
			// スプリングコンポーネントの初期化
			springPosition.ignoreTimeScale = true;
			// The target was computed in world coordinates, so the spring has to treat it as world
			// space. ignoreTimeScale, set just above, makes the spring run regardless of
			// Time.timeScale.
			springPosition.worldSpace = true;
			springPosition.onFinished = onFinished;
		}
	}
	public void MovePrev()
	{
		if (CenteredObject != null)
		{
			// Child names must parse as integers or int.Parse throws. At the first index no name
			// matches and nothing moves.
			int centeredIdx = int.Parse(CenteredObject.name);
			foreach (Transform trans in cacheTrans)
			{
				if (int.Parse(trans.name) == centeredIdx - 1)
				{
					Recenter(trans);
				}
			}
		}
	}
	
	public void MoveNext()
	{
		if (CenteredObject != null)
		{
			// Looks for the name one higher, and each matching child gets its own Recenter call.
			int centeredIdx = int.Parse(CenteredObject.name);
			foreach (Transform trans in cacheTrans)
			{
				if (int.Parse(trans.name) == centeredIdx + 1)
				{
					Recenter(trans);
				}
			}
		}
	}

	/// <summary>
	/// キャッシュし、画面の中央にあるオブジェクトは何か判定を行う.
	/// </summary>
	void CacheCenter ()
	{
		UIDraggableCamera drag = DragCamera;
		UICamera cam = Camera;
		
		if (drag == null || cam == null) return;

		Camera c = cam.cachedCamera;
		
		// The viewport rect is normalized, so its corners are scaled to pixels. For example, rect
		// (0,0,1,1) on a 1280×720 screen gives corners (0,0) and (1280,720) and a midpoint of
		// (640,360).
		Vector3 pos0 = new Vector3(c.rect.xMin * Screen.width,  c.rect.yMin * Screen.height, 0f);
		Vector3 pos1 = new Vector3(c.rect.xMax * Screen.width, c.rect.yMax * Screen.height, 0f);
		// A z of 0 asks ScreenToWorldPoint for the point at zero distance from the camera along
		// its view.
		cacheCenter = c.ScreenToWorldPoint((pos0 + pos1)/2f);
	}
	
	/// <summary>
	/// ドラック完了通知.
	/// </summary>
	void OnDragFinished () { if (enabled) Recenter(null); }
}
