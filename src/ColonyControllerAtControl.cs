/*
 * Turns touch gestures into camera control for the colony view. A one-finger drag does not move
 * the camera itself: it writes scaled, negated movement into the controller's inertia values and
 * sets CtrlType to Move. A two-finger drag orbits the camera around the point it looks at on the
 * "camera_collider" layer, either in pitch or in yaw, and is clamped to the controller's limits. A
 * pinch slides the camera along its forward axis, clamps the distance to that point and sets IsFar
 * when the maximum is reached. Both the rotate and pinch handlers zero the inertia and can clear
 * tutorial client-action quests 1 and 2.
 */
using UnityEngine;

// 回転・移動

public class ColonyControllerAtControl : MonoBehaviour
{
	//----------------------------------------------
	// 初期化
	//----------------------------------------------
	private ColonyController Controller {
		get { return ColonyController.Instance; }
	}

	//----------------------------------------------
	// 公開メンバ
	//----------------------------------------------
	public bool IsFar { get; set; }
	
	//----------------------------------------------
	// 有効化～無効化
	//----------------------------------------------
	private void OnEnable()
	{
		FingerGestures.OnDragMove += HandlerDrag;
		FingerGestures.OnTwoFingerDragMove += HandlerTwoFingerDrag;
		FingerGestures.OnPinchMove += HandlerPinch;

		return;
	}
	//--------------------------------------------------------------------------------------------------
	private void OnDisable()
	{
		FingerGestures.OnDragMove -= HandlerDrag;
		FingerGestures.OnTwoFingerDragMove -= HandlerTwoFingerDrag;
		FingerGestures.OnPinchMove -= HandlerPinch;

		return;
	}

	//----------------------------------------------
	// ドラッグ時処理
	//----------------------------------------------
	private void HandlerDrag(Vector2 fingerPos, Vector2 delta)
	{
		// UI上で操作
		if (UIManager.IsHit(ref fingerPos)) {
			return;
		}

		Transform ct = Controller.ColonyCamera.transform;

		// 方向を設定
		Vector3 dir_right = ct.right;
		// This is the camera's right vector turned 90 degrees in the ground plane, so panning
		// stays level whatever the pitch. For example, right (1,0,0) gives forward (0,0,1).
		Vector3 dir_forward = new Vector3(-dir_right.z, 0f, dir_right.x);

		// 移動量設定
		Vector3 move = (dir_forward * delta.y + dir_right * delta.x) * Controller.MoveFactor;

		// MEMO:視野に応じて移動量を調整
		float clamp = Controller.Distance / Controller.DistanceLimitMax;
		// Pan speed scales with zoom: at DistanceLimitMax the factor is 1, and at half that
		// distance the movement is halved.
		move *= clamp;

		// DPI補正
		if (StaticManager.DpiScale != 0f) {
			// A DpiScale of zero is treated as unset and leaves the movement unscaled.
			move *= StaticManager.DpiScale;
		}

		// The camera is not moved here. Only the negated movement is stored as inertia, together
		// with the Move control type.
		Controller.MoveInertiaX = -move.x;
		Controller.MoveInertiaZ = -move.z;
		Controller.CtrlType = ColonyController.ControlType.Move;

		return;
	}

	//----------------------------------------------
	// 二本指ドラッグ時処理
	//----------------------------------------------
	private void HandlerTwoFingerDrag(Vector2 fingerPos, Vector2 delta)
	{
		// UI上で操作
		if (UIManager.IsHit(ref fingerPos)) {
			return;
		}

		Transform ct = Controller.ColonyCamera.transform;

		float oldRotY = ct.eulerAngles.y;
		// Angles are read before any rotation. Rotation is allowed only while the current angle is
		// more than 0.1 degrees inside the limit on the side the swipe pushes toward, and the axis
		// with the larger drag component wins.
		float oldRotX = ct.eulerAngles.x;

		// 移動量が大きい方向に回転
		if (Mathf.Abs(delta.x) < Mathf.Abs(delta.y)) {
			// X方向を回転
			if ((delta.y > 0f && oldRotX > Controller.RotateLimitMinX + 0.1f) ||
				(delta.y < 0f && oldRotX < Controller.RotateLimitMaxX - 0.1f)) {
				// The pivot is where the camera's forward ray meets "camera_collider". If the ray
				// misses, nothing rotates, but inertia is still zeroed below.
				RaycastHit hit;
				Ray ray = new Ray(ct.position, ct.forward);

				// カメラコライダーレイヤーの座標を使用
				if (Physics.Raycast(ray,
									out	hit,
									Mathf.Infinity,
									1 << LayerMask.NameToLayer("camera_collider"))) {
					// 移動量から角度を算出
					float rotX = -delta.y * Controller.RotateSpeedX;
					// A swipe up lowers the pitch. For example, oldRotX 40, delta.y 10 and speed
					// 0.5 give rotX -5. If RotateLimitMinX is 38, rotX becomes 38 - 40 = -2, so
					// the result lands exactly on the limit.
					float newRotate = oldRotX + rotX;

					// 回転が制限を超えないよう調整
					if (delta.y > 0f) {
						if (newRotate < Controller.RotateLimitMinX)
							rotX = Controller.RotateLimitMinX - ct.eulerAngles.x;
					} else {
						// This is the mirror case: a downward swipe that would pass
						// RotateLimitMaxX is cut to the remaining gap.
						if (newRotate > Controller.RotateLimitMaxX)
							rotX = Controller.RotateLimitMaxX - ct.eulerAngles.x;
					}

					// 回転
					ct.RotateAround(hit.point, ct.right, rotX);

					// フリック停止
					Controller.CtrlType = ColonyController.ControlType.Rotate;

					// 回転チュートリアルクエスト後
					if (PlayerContext.isQuestClientAction(1)) {
						//回転処理完了でクリア
						QuestMain.Connector.ClearClientActionQuest(1);
						// Quest 1 is cleared through QuestMain.Connector only while
						// isQuestClientAction(1) holds, and then downQuestClientAction(1) is
						// called.
						PlayerContext.downQuestClientAction(1);
					}
				}
			}
		}
		else {
			// Y方向を回転
			if ((delta.x < 0f && oldRotY > Controller.RotateLimitMinY + 0.1f) ||
				(delta.x > 0f && oldRotY < Controller.RotateLimitMaxY - 0.1f)) {
				RaycastHit hit;
				Ray ray = new Ray(ct.position, ct.forward);

				// カメラコライダーレイヤーの座標を使用
				if (Physics.Raycast(ray,
									out	hit,
									Mathf.Infinity,
									1 << LayerMask.NameToLayer("camera_collider"))) {
					// 移動量から角度を算出
					float rotY = delta.x * Controller.RotateSpeedY;
					// Yaw turns around world up through the hit point, with the same clamping as
					// pitch. For example, oldRotY 100, delta.x 20, speed 1 and max 110 give rotY
					// 10 instead of 20.
					float newRotate = oldRotY + rotY;

					// 回転が制限を超えないよう調整
					if (delta.x < 0f) {
						if (newRotate < Controller.RotateLimitMinY)
							rotY = Controller.RotateLimitMinY - ct.eulerAngles.y;
					} else {
						if (newRotate > Controller.RotateLimitMaxY)
							rotY = Controller.RotateLimitMaxY - ct.eulerAngles.y;
					}

					// 回転
					ct.RotateAround(hit.point, Vector3.up, rotY);

					// フリック停止
					Controller.CtrlType = ColonyController.ControlType.Rotate;

					// 回転チュートリアルクエスト後
					if (PlayerContext.isQuestClientAction(1)) {
						//回転処理完了でクリア
						QuestMain.Connector.ClearClientActionQuest(1);
						// Quest 2 is handled the same way by pinch, so each handler clears only
						// its own quest.
						PlayerContext.downQuestClientAction(1);
					}
				}
			}
		}

		// 慣性を止める
		Controller.MoveInertiaX = 0f;
		// Inertia is zeroed after any two-finger drag that is not over UI, even one that rotated
		// nothing, so an earlier pan stops.
		Controller.MoveInertiaZ = 0f;

		return;
	}

	//----------------------------------------------
	// ピンチング時処理
	//----------------------------------------------
	private void HandlerPinch(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		// Pinch is ignored in full-view mode and when either finger is over UI. In those cases
		// IsFar keeps its previous value.
		if (Controller.IsModeFullView)
			return;

		// UI上で操作
		if (UIManager.IsHit(ref fingerPos1)) {
			return;
		}
		if (UIManager.IsHit(ref fingerPos2)) {
			return;
		}

		// IsFar is reset on every handled pinch and is set again only when the distance is clamped
		// to the maximum.
		IsFar = false;

		Transform ct = Controller.ColonyCamera.transform;
		Vector3 pos = ct.position;

		RaycastHit hit;
		Ray ray = new Ray(pos, ct.forward);

		// カメラコライダーレイヤーの座標を使用
		if (Physics.Raycast(ray,
							out	hit,
							Mathf.Infinity,
							1 << LayerMask.NameToLayer("camera_collider"))) {
			// ピンチング前ベクトル算出
			Vector3 target = hit.point - pos;

			// 移動量から移動位置算出
			pos += ct.forward * delta * Controller.DistanceFactor;

			Vector3 targetAfter = hit.point - pos;
			// For example, distance 10, delta 3 and DistanceFactor 1 move the camera 3 units
			// forward, giving a distance of 7. A negative dot product between the before and after
			// vectors means the camera passed through the hit point.
			Controller.Distance = Vector3.Distance(hit.point, pos);

			// マイナス距離判定用
			float zure = Vector3.Dot(target, targetAfter);

			// 距離に応じて補正
            if (Controller.Distance < Controller.DistanceLimitMin ||
                zure < 0.0f)
            {
                // Overshooting the point or coming closer than DistanceLimitMin places the camera
                // exactly DistanceLimitMin back along its forward axis.
                Controller.Distance = Controller.DistanceLimitMin;
				pos = hit.point - (ct.forward * Controller.Distance);
            }
            else if (Controller.Distance > Controller.DistanceLimitMax)
            {
                Controller.Distance = Controller.DistanceLimitMax;
				pos = hit.point - (ct.forward * Controller.Distance);
				// When clamped at the far limit, the camera is placed at DistanceLimitMax and
				// IsFar is flagged.
				IsFar = true;
            }

			// ピンチング系チュートリアルクエスト後
			if (PlayerContext.isQuestClientAction(2)) {
				//ピンチング処理完了でクリア
				QuestMain.Connector.ClearClientActionQuest(2);
				PlayerContext.downQuestClientAction(2);
			}
		}

		// If the raycast missed, pos is still the original position, so the camera stays where it
		// is.
		ct.position = pos;

		// 慣性を止める
		Controller.MoveInertiaX = 0f;
		Controller.MoveInertiaZ = 0f;

		return;
	}
}
