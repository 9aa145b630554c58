using System;
using UnityEngine;

/// <summary>
/// 指のドラッグイベント
/// </summary>
public class DragEvent : MonoBehaviour
{
	/// <summary>
	/// ドラッグ許可方向フラグ
	/// </summary>
	[Flags]
	public enum DragDirection
	{
		None		= 0,
		/// <summary>
		/// The bit positions 0 to 3 are the loop index in IsDrag, so reordering them changes which
		/// angle each flag gets.
		/// </summary>
		Right		= 1 << 0,
		Left		= 1 << 1,
		Up			= 1 << 2,
		Down		= 1 << 3,
		Vertical	= Up | Down,				// 垂直方向
		Horizontal	= Left | Right,				// 水平方向
		All			= Up | Down | Left | Right,	// 全方向
	}

	/// <summary> 指のドラッグ開始時のイベント </summary>
	public Action<GameObject> onDragStart;
	/// <summary> タッチ開始時のイベント </summary>
	public Action<GameObject> onTouchStart;
	/// <summary> タッチ終了時のイベント </summary>
	public Action<GameObject> onTouchEnd;

	/// <summary> ドラッグ許可角度 </summary>
	[SerializeField]
	protected float dragAngle = 100f;
	/// <summary> カメラ </summary>
	[SerializeField]
	protected Camera dragCamera;
	/// <summary> ドラッグ許可方向 </summary>
	[SerializeField]
	protected DragDirection dragDir;
	/// <summary> ドラッグを開始するレイヤー </summary>
	[SerializeField]
	protected LayerMask dragLayer;
	/// <summary> ドラッグをはじくレイヤー </summary>
	[SerializeField]
	protected LayerMask rejectDragLayer;
	/// <summary> ドラッグエリア </summary>
	[SerializeField]
	protected Rect dragArea;

	/// <summary> ドラッグを開始したオブジェクト </summary>
	protected GameObject dragObject;
	/// <summary> ドラッグを開始した座標 </summary>
	private Vector2 dragStartPos;
	/// <summary> ドラッグ中フラグ </summary>
	private bool isDragged;
	/// <summary> 触っている指 </summary>
	private int fingerIndex = -1;

	/// <summary>
	/// ドラッグ中かどうか
	/// </summary>
	public bool IsDragging { get { return dragObject != null; } }

	/// <summary>
	/// ドラッグ中かどうか
	/// </summary>
	public bool IsDragged { get { return isDragged; } }

	/// <summary>
	/// タッチ中かどうか
	/// </summary>
	public bool IsTouching { get { return fingerIndex >= 0; } }

	/// <summary>
	/// カメラ
	/// </summary>
	public Camera DragCamera
	{
		set { dragCamera = value; }
		get { return dragCamera; }
	}

	/// <summary>
	/// ドラッグ許可方向
	/// </summary>
	public DragDirection DragDir
	{
		set { dragDir = value; }
		get { return dragDir; }
	}

	/// <summary>
	/// ドラッグを開始するレイヤー
	/// </summary>
	public LayerMask DragLayer
	{
		set { dragLayer = value; }
		get { return dragLayer; }
	}

	/// <summary>
	/// ドラッグをはじくレイヤー
	/// </summary>
	public LayerMask RejectDragLayer
	{
		set { rejectDragLayer = value; }
		get { return rejectDragLayer;}
	}

	/// <summary>
	/// ドラッグ許可角度
	/// </summary>
	public float DragAngle
	{
		set { dragAngle = value; }
		get { return dragAngle; }
	}

	/// <summary>
	/// ドラッグエリア
	/// </summary>
	public Rect DragArea
	{
		set { dragArea = value; }
		get { return dragArea; }
	}

	private void OnEnable()
	{
		FingerGestures.OnFingerDown += OnFingerDown;
		FingerGestures.OnFingerUp += OnFingerUp;
		FingerGestures.OnFingerDragMove += OnDragMove;
	}

	private void OnDisable()
	{
		FingerGestures.OnFingerDown -= OnFingerDown;
		FingerGestures.OnFingerUp -= OnFingerUp;
		FingerGestures.OnFingerDragMove -= OnDragMove;
	}

	/// <summary>
	/// 設定
	/// </summary>
	/// <param name="dragCamera"> カメラ </param>
	/// <param name="dragDir"> ドラッグ方向 </param>
	/// <param name="dragLayer"> ドラッグを開始するレイヤー </param>
	/// <param name="rejectDragLayer"> ドラッグをはじくレイヤー </param>
	/// <param name="dragAngle"> ドラッグ許可角度 </param>
	/// <param name="dragArea"> ドラッグエリア </param>
	/// <param name="onDragStart"> ドラッグ開始時のイベント </param>
	/// <param name="onTouchStart"> タッチ開始時のイベント </param>
	/// <param name="onTouchEnd"> タッチ終了時のイベント </param>
	public void Setup(
		Camera dragCamera, 
		DragDirection dragDir, 
		LayerMask dragLayer, 
		LayerMask rejectDragLayer, 
		float dragAngle,
		Rect dragArea,
		Action<GameObject> onDragStart, 
		Action<GameObject> onTouchStart, 
		Action<GameObject> onTouchEnd
	)
	{
		this.dragCamera = dragCamera;
		this.dragDir = dragDir;
		this.dragLayer = dragLayer;
		this.rejectDragLayer = rejectDragLayer;
		this.dragAngle = dragAngle;
		this.dragArea = dragArea;
		this.onDragStart = onDragStart;
		this.onTouchStart = onTouchStart;
		this.onTouchEnd = onTouchEnd;
	}

	/// <summary>
	/// 指を触ったときの処理
	/// </summary>
	/// <param name="fingerIndex"> 指に割り振られたインデックス（2回押しなどを区別するため） </param>
	/// <param name="fingerPos"> 指をタッチした座標 （Physics.Raycastに引き渡す用の座標だぞ）</param>
	public void OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		if (IsTouching) { return; }

		// The finger is claimed before the area and layer checks. A rejected touch still blocks
		// other fingers until it lifts, leaving IsTouching true with no drag object.
		this.fingerIndex = fingerIndex;
		dragStartPos = fingerPos;

		// ドラッグエリアのチェック
		if (dragArea.width > 0 && dragArea.height > 0 && !dragArea.Contains(dragStartPos))
		{
			return;
		}

		// ドラッグ拒否レイヤーで操作を拒否
		if (UIManager.IsHit(rejectDragLayer, ref dragStartPos))
		{
			return;
		}

		RaycastHit hit;
		Ray inputRay = dragCamera.ScreenPointToRay(dragStartPos);
		// Only a hit on dragLayer sets dragObject. Without one, drag moves are ignored for this
		// touch.
		if (Physics.Raycast(inputRay, out hit, Mathf.Infinity, dragLayer))
		{
			dragObject = hit.transform.gameObject; // ドラッグするオブジェクトを確定
			if (onTouchStart != null)
			{
				onTouchStart(dragObject);
			}
		}
	}

	/// <summary>
	/// 指を話したときの処理
	/// </summary>
	/// <param name="fingerIndex"> 指に割り振られたインデックス（2回押しなどを区別するため） </param>
	/// <param name="fingerPos"> 指をはなした座標 </param>
	/// <param name="timeHeldDown"> 押した時間？ </param>
	public void OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		if (this.fingerIndex != fingerIndex){ return; }

		if (onTouchEnd != null)
		{
			// Receives null when the touch began on no draggable object.
			onTouchEnd(dragObject);
		}

		this.fingerIndex = -1;
		dragObject = null;
		// Resetting here lets the next touch start a new drag.
		isDragged = false;
	}

	/// <summary>
	/// 指をドラッグを開始したときのイベント
	/// </summary>
	/// <param name="fingerIndex"> 指に割り振られたインデックス（2回押しなどを区別するため） </param>
	/// <param name="fingerPos"> 指を押下し続けている座標 </param>
	/// <param name="delta"> 前フレームからの移動量 </param>
	private void OnDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{
		if (this.fingerIndex != fingerIndex) { return; }
		if (!IsDragging) { return; } // ドラッグ対象ないのにドラッグしている場合
		// onDragStart fires at most once per touch.
		if (IsDragged) { return; } // 既にドラッグしているオブジェクトがあるとき

		Vector2 start_vec = fingerPos - dragStartPos; // ドラッグ開始から距離を測ってやる

		// タッチを始めた位置から、滑らせた方向がこの関数の引数fingerPosの方向かどうか見て、ドラッグ方向かを判別する
		if (IsDrag(start_vec, delta, dragDir, dragAngle * 0.5f * Mathf.Deg2Rad))
		{
			isDragged = true;
			if (onDragStart != null)
			{
				onDragStart(dragObject);
			}
		}
	}

	/// <summary>
	/// ドラッグ方向判定
	/// </summary>
	/// <param name="startVec"> ドラッグ開始座標 </param>
	/// <param name="deltaVec"> ドラッグベクトル </param>
	/// <param name="dir"> ドラッグを許可する方向 </param>
	/// <param name="dragRad"> ドラッグ許可角度 </param>
	/// <returns> ドラッグ許可判定 </returns>
	private bool IsDrag(Vector2 startVec, Vector2 deltaVec, DragDirection dir, float dragRad)
	{
		// All accepts any movement without testing angles.
		if (dir == DragDirection.All)
		{
			return true;
		}
		for (int i = 0; i < 4; ++i)
		{
			if (((int)dir & (1 << i)) == 0)
			{
				continue;
			}
			float dirRadian = 0.0f;
			// Up is +π/2 and Down is -π/2, which assumes screen y increases upward.
			switch ((DragDirection)(1 << i))
			{
			case DragDirection.Right:
				dirRadian = 0;
				break;
			case DragDirection.Left:
				dirRadian = Mathf.PI;
				break;
			case DragDirection.Up:
				dirRadian = Mathf.PI * 0.5f;
				break;
			case DragDirection.Down:
				dirRadian = -Mathf.PI * 0.5f;
				break;
			}
			// Both the total movement since touch-down and the latest frame delta must lie inside
			// the same direction's cone.
			if (InRange(startVec.x, startVec.y, dirRadian, dragRad) &&
				InRange(deltaVec.x, deltaVec.y, dirRadian, dragRad)
			)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// ドラッグ許可判定
	/// </summary>
	/// <param name="vx"> ベクトルｘ座標 </param>
	/// <param name="vy"> ベクトルｙ座標 </param>
	/// <param name="dir"> ドラッグ方向 </param>
	/// <param name="view"> ドラッグ許可角度 </param>
	/// <returns> ドラッグ判定 </returns>
	private bool InRange(float vx, float vy, float dir, float view)
	{
		float dx = Mathf.Cos(dir);
		float dy = Mathf.Sin(dir);
		// Always 1 for a unit direction. When vv is 0 the division gives NaN and the comparison is
		// false, so zero movement never counts as a drag.
		float dv = Mathf.Sqrt(dx * dx + dy * dy);
		float vv = Mathf.Sqrt(vx * vx + vy * vy);

		float cos = (dx * vx + dy * vy) / (dv * vv);

		// Example: view = 50° gives cos ≈ 0.643, so vectors within 50° of dir pass.
		return cos >= Mathf.Cos(view);
	}
}
