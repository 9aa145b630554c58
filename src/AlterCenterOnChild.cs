/*
 * Keeps track of which child of this object sits nearest the center of the enclosing draggable
 * panel's clip area, and springs the panel so that a chosen child lands on that center. Each
 * frame, Update calls CacheCenter to recompute the world-space center, picks the nearest child,
 * and raises onChangeCenter when that choice changes. Recenter runs on enable and whenever the
 * panel or its scroll bars finish a drag, through the handler that the DragPanel getter hooks up
 * lazily. MovePrev and MoveNext step to the neighbouring child by treating child names as
 * integers.
 */
using UnityEngine;

/// <summary>
/// Similar to UICenterOnChild, but will work 2D style games, where things go left and right rather than
/// forward and back
/// </summary>
public class AlterCenterOnChild : MonoBehaviour
{
	/// <summary>オブジェクトがセンターに来た時の通知.</summary>
	public System.Action onChangeCenter;
	/// <summary>移動完了通知.</summary>
	public SpringPanel.OnFinished onFinished;

	[SerializeField] float strength = 8f;			// How strongly it will pull the dragged object into place

	GameObject centeredObject = null;
	UIDraggablePanel cacheDragPanel;
	SpringPanel springPanel;
	Transform cacheTrans;
	/// <summary>
	/// World-space center of the panel's clip area, refreshed by CacheCenter. Both nearest-child
	/// searches and IsSnapped measure against it.
	/// </summary>
	Vector3 cacheCenter;

	/// <summary>Currently focused object.</summary>
	public GameObject CenteredObject { get { return centeredObject; } }

	/// <summary>再生中の移動コンポーネント.</summary>
	public SpringPanel Tween { get { return springPanel; } }

	/// <summary>DragPanelコンポーネント取得.</summary>
	public UIDraggablePanel DragPanel
	{
		get
		{
			if (cacheDragPanel == null)
			{
				// The lookup runs only while the cache is empty, so after a failed lookup every
				// later access searches again, warns again and disables the component again.
				cacheDragPanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
				
				if (cacheDragPanel == null)
				{
					Debug.LogWarning(GetType() + " requires " + typeof(UIDraggablePanel) + " on a parent object in order to work", this);
					enabled = false;
				}
				else
				{
					// Plain assignment replaces any handler already set on the panel or the scroll
					// bars, so only this component's handler runs when a drag ends.
					cacheDragPanel.onDragFinished = OnDragFinished;

					if (cacheDragPanel.horizontalScrollBar != null)
					{
						cacheDragPanel.horizontalScrollBar.onDragFinished = OnDragFinished;
					}
					if (cacheDragPanel.verticalScrollBar != null)
					{
						cacheDragPanel.verticalScrollBar.onDragFinished = OnDragFinished;
					}
				}
			}
			return cacheDragPanel;
		}
	}

	/// <summary>センターにスナップしているかどうか.</summary>
	public bool IsSnapped
	{
		get
		{
			// Reports true when nothing is centered or no panel was found. Otherwise it is snapped
			// only when momentum is below 0.0001 squared and the centered child is within
			// sqrt(0.0005), about 0.022 world units, of the center.
			if (CenteredObject != null)
			{
				UIDraggablePanel dp = DragPanel;
				
				if (dp != null)
				{
					if (dp.currentMomentum.sqrMagnitude < 0.0001f)
					{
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
	/// CacheCenter must run first because Recenter measures children from cacheCenter. Awake has
	/// already filled cacheTrans by this point.
	/// </summary>
	void OnEnable () { CacheCenter(); Recenter(null); }

	/// <summary>
	/// Cache the center object on update.
	/// </summary>
	void Update ()
	{
		// キャッシュしているセンターを更新する
		CacheCenter();

		float minDistance = float.MaxValue;
		Transform closest = null;

		// Determine distances
		for (int i = 0, imax = cacheTrans.childCount; i < imax; ++i)
		{
			Transform t = cacheTrans.GetChild(i);
			// Squared distance keeps the same ordering without a square root. Because the test is
			// strict, a tie keeps the earlier child.
			float sqrDist = Vector3.SqrMagnitude(t.position - cacheCenter);

			if (sqrDist < minDistance)
			{
				minDistance = sqrDist;
				closest = t;
			}
		}

		// Sort centered object
		GameObject prevObj = centeredObject;
		// Becomes null when there are no children, and that change also raises onChangeCenter.
		centeredObject = (closest != null) ? closest.gameObject : null;

		// Notify listeners of the centered object
		if (prevObj != centeredObject && onChangeCenter != null)
		{
			onChangeCenter();
		}
	}

	/// <summary>
	/// Recenter the draggable list on the center-most child.
	/// </summary>
	public void Recenter (Transform closest = null)
	{
		UIDraggablePanel drag = DragPanel;
		if (drag == null || drag.panel == null) return;

		// Looks ahead along the drag. With momentum x = 10 and momentumAmount 35, the probe point
		// is 10 × 3.5 = 35 units to the left of center, so the child nearest that point is chosen
		// instead of the one under the center now.
		Vector3 offset = cacheCenter - drag.currentMomentum * (drag.momentumAmount * 0.1f);
		// Momentum is cleared so the panel stops drifting and only the spring moves it.
		drag.currentMomentum = Vector3.zero;

		// ターゲットが未指定であれば一番近い子供を入れておく
		if (closest == null)
		{
			float minDistance = float.MaxValue;

			for (int i = 0, imax = cacheTrans.childCount; i < imax; ++i)
			{
				Transform t = cacheTrans.GetChild(i);
				float sqrDist = Vector3.SqrMagnitude(t.position - offset);

				if (sqrDist < minDistance)
				{
					minDistance = sqrDist;
					closest = t;
				}
			}
		}

		if (closest != null)
		{
			// Moving the panel by minus the offset brings the target under the center. For
			// example, a child 100 units right of center in panel space gives a spring target 100
			// units left of the panel's current local position.
			Transform panelTrans = drag.panel.cachedTransform;
			
			// Both points are converted into panel-local space so the offset matches the units of
			// panelTrans.localPosition.
			Vector3 panelLp = panelTrans.InverseTransformPoint(closest.position);
			Vector3 curLp = panelTrans.InverseTransformPoint(cacheCenter);

			// ターゲットへの移動
			Vector3 localOffset = panelLp - curLp;
			
			// X & Y only
			if (drag.scale.x == 0f) localOffset.x = 0f;
			// Axes whose drag scale is zero are left unchanged, so a horizontal-only panel never
			// shifts vertically.
			if (drag.scale.y == 0f) localOffset.y = 0f;
			if (drag.scale.z == 0f) localOffset.z = 0f;

			// Spring the panel to this calculated position
			springPanel = SpringPanel.Begin(drag.gameObject,
				panelTrans.localPosition - localOffset, strength, 2f);

			// Move 完了通知
			springPanel.onFinished = onFinished;
		}
	}

	public void MovePrev()
	{
		if (CenteredObject != null)
		{
			// Children must be named as integers, since int.Parse throws on any other name,
			// including any sibling reached during the loop. Stepping past the first index finds
			// no match and does nothing.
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
			// Works like MovePrev but looks for the name one higher. Every child whose name
			// matches triggers its own Recenter call.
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
		UIDraggablePanel drag = DragPanel;
		if (drag == null || drag.panel == null) return;

		// The x and y of clipRange give the clip area's center offset within the panel, so adding
		// them to the panel's local position gives the center in the parent's space.
		Vector4 clip = drag.panel.clipRange;

		Transform panelTrans = drag.panel.cachedTransform;

		// 初期位置は自身
		cacheCenter = panelTrans.localPosition;
		cacheCenter.x += clip.x;
		cacheCenter.y += clip.y;
		
		// Without a parent, the local position is already in world space, so the value is kept as
		// it is.
		if (panelTrans != null && panelTrans.parent != null)
			cacheCenter = panelTrans.parent.TransformPoint(cacheCenter);
	}

	/// <summary>
	/// Drag Panel 操作が完了したとき呼ばれる	.
	/// </summary>
	void OnDragFinished () { if (enabled) Recenter(null); }
}
