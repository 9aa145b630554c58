/*
 * Makes the building being placed follow the finger. While enabled, it listens for FingerGestures
 * stationary-finger and drag events. Each event that gets through raycasts the finger's screen
 * point onto the "object_collider" layer and passes the hit point, with the building's width and
 * height, to ColonyController.SetBldgPosition. A flag that Update clears lets at most one move
 * happen between two Update calls, whichever event arrives first.
 */
using UnityEngine;

public class ColonyControllerAtBuild : MonoBehaviour
{
	/// <summary>
	/// Set by either handler after a move and cleared at the start of every Update, so a drag and a
	/// stationary event in the same frame trigger only one raycast.
	/// </summary>
	private bool m_Moved = false; //!< 移動済みフラグ

	//----------------------------------------------
	// 初期化
	//----------------------------------------------
	private ColonyController Controller {
		get { return ColonyController.Instance; }
	}

	//----------------------------------------------
	// 更新
	//----------------------------------------------
	private void Update()
	{
		m_Moved = false;
	}

	//----------------------------------------------
	// 有効化～無効化
	//----------------------------------------------
	private void OnEnable()
	{
		FingerGestures.OnFingerStationary += HandlerFingerStationary;
		FingerGestures.OnDragMove += HandlerDrag;

		return;
	}
	//--------------------------------------------------------------------------------------------------
	private void OnDisable()
	{
		FingerGestures.OnFingerStationary -= HandlerFingerStationary;
		FingerGestures.OnDragMove -= HandlerDrag;

		return;
	}

	//----------------------------------------------
	// 移動
	//----------------------------------------------
	private void Move(ref Vector2 pos)
	{
		// Touches that land on UI, or that come while no building data is selected, are ignored.
		// These early returns happen before any raycast.
		if (UIManager.IsHit(ref pos))
			return;

		if (Controller.BldgData == null)
			return;

		RaycastHit hit;
		Ray ray = Controller.ColonyCamera.ScreenPointToRay(pos);

		// コライダーレイヤーでRay
		if (Physics.Raycast(ray,
							out hit,
							Mathf.Infinity,
							1 << LayerMask.NameToLayer("object_collider"))) {
			// If the ray hits nothing on "object_collider", the building keeps its current
			// position.
			Controller.SetBldgPosition(hit.point, Controller.BldgData.size_w, Controller.BldgData.size_h);
		}

		return;
	}

	//----------------------------------------------
	// ハンドラ
	//----------------------------------------------
	private void HandlerFingerStationary(int fingerIndex, Vector2 fingerPos, float elapsedTime)
	{
		if (m_Moved)
			return;

		Move(ref fingerPos);
		m_Moved = true;

		return;
	}
	//--------------------------------------------------------------------------------------------------
	private void HandlerDrag(Vector2 fingerPos, Vector2 delta)
	{
		if (m_Moved)
			return;

		Move(ref fingerPos);
		m_Moved = true;

		return;
	}
}
