/*
 * Collects resources as the finger sweeps over tiles. While enabled, each drag event maps the
 * finger to a world point through the controller's object-collider raycast, then to tile X (from
 * world x) and tile Y (from world z). A building on that tile is added to the harvest list when
 * IsCollect accepts it. Drags stop doing anything once harvesting has ended, and drags over UI are
 * ignored.
 */
using UnityEngine;

// 資源回収

public class ColonyControllerAtHarvest : MonoBehaviour
{
	//----------------------------------------------
	// 初期化
	//----------------------------------------------
	private ColonyController Controller {
		get { return ColonyController.Instance; }
	}
	
	//----------------------------------------------
	// 有効化～無効化
	//----------------------------------------------
	private void OnEnable()
	{
		FingerGestures.OnDragMove += HandlerDrag;

		return;
	}
	//--------------------------------------------------------------------------------------------------
	private void OnDisable()
	{
		FingerGestures.OnDragMove -= HandlerDrag;

		return;
	}

	//----------------------------------------------
	// タイル
	//----------------------------------------------
	private void TouchTile(Vector2 fingerPos)
	{
		// 資源回収完了済み
		if (Controller.HarvestController.IsEnding)
			return;

		// UI上で操作
		if (UIManager.IsHit(ref fingerPos)) {
			return;
		}

		RaycastHit hit;

		// オブジェクトコライダータグでRay
		if (Controller.IsObjectColliderHit(ref fingerPos, out hit)) {
			int tileX = Controller.GetTilePosX(hit.point.x);
			int tileY = Controller.GetTilePosY(hit.point.z);

			SSvTownTileInfo bldg = Controller.GetBldg(tileX, tileY);
			// An empty tile, or a ray that misses, adds nothing.
			if (bldg == null)
				return;

			if (Controller.IsCollect(bldg)) {
				Controller.AddHarvestList(bldg);
			}
		}

		return;
	}

	//----------------------------------------------
	// ハンドラ
	//----------------------------------------------
	private void HandlerDrag(Vector2 fingerPos, Vector2 delta)
	{
		TouchTile(fingerPos);

		return;
	}
}
