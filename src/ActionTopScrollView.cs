using System;
using UnityEngine;

/// <summary>
/// ミッション受諾のスクロールViewを制御する.
/// </summary>
public class ActionTopScrollView : MonoBehaviour
{
	/// <summary> NGUIスクロールカメラ. </summary>
	public NGUIScrollCamera m_ScrollCamera;
	/// <summary> ビューポート. </summary>
	public UIViewport m_Viewport;
	/// <summary> アンカー. </summary>
	public UIAnchor m_Anchor;

    /// <summary> ミッションが無い時に表示するメッセージ. </summary>
    private GameObject m_NoRoomMessage;

	/// <summary>
	/// スクロールカメラの準備を行う.
	/// </summary>
	/// <param name="scrollFirstSignObject">スクロールの最初を表すオブジェクト.</param>
	/// <param name="scrollLastSignObject">スクロールの最後を表すオブジェクト.</param>
	/// <param name="scrollBar">スクロールバー.</param>
	public void SetupScrollCamera(GameObject scrollFirstSignObject , GameObject scrollLastSignObject , UIScrollBar scrollBar)
	{
		m_ScrollCamera.ScrollBar = scrollBar;
		m_ScrollCamera.ScrollFirstSignObject = scrollFirstSignObject;
		m_ScrollCamera.ScrollLastSignObject = scrollLastSignObject;
	}

	/// <summary>
	/// ビューポートの準備を行う.
	/// </summary>
	/// <param name="cameraLayer">カメラのレイヤー名.</param>
	/// <param name="topLeft">ビューポートの左上.</param>
	/// <param name="bottomRight">ビューポートの右下.</param>
	public void SetupViewport(string cameraLayer , Transform topLeft , Transform bottomRight)
	{
		m_Viewport.sourceCamera = UIManager.GetCamera(cameraLayer);
		m_Viewport.topLeft = topLeft;
		m_Viewport.bottomRight = bottomRight;
		m_Anchor.uiCamera = m_Viewport.sourceCamera;
	}

	/// <summary>
	/// 「ミッションなし」の文言がついてるオブジェクトを設定する
	/// </summary>
	/// <param name="go">「ミッションなし」の文言がついてるオブジェクト.</param>
	public void SetupNoRoomMessage( GameObject go )
	{
		m_NoRoomMessage = go;
	}

    /// <summary>
    /// ミッションリストアイテムを作成する
    /// </summary>
    /// <param name="order">ミッション情報.</param>
    /// <param name="onClickListItem">タッチ時ハンドラ.</param>
    public void CreateMissionListItem(ActionDataModel.OrderData order, UIEventListener.VoidDelegate onClickListItem)
    {
		// The list is cleared first so a null order or null mission list leaves no stale items
		// behind the "no missions" message.
		m_ScrollCamera.ClearItem();
        if(order!=null && order.MissionList!=null){
            // The message shows only when the list is empty, e.g. a count of 0 turns it on and 3
            // turns it off.
            m_NoRoomMessage.SetActive(0 >= order.MissionList.Count);
			// Items are recycled as the list scrolls, so each reused object is re-initialized with
			// the data index it now stands for (dst).
			m_ScrollCamera.ReplaceDelegate = ( int src , int dst , GameObject go )=>{
				// 一旦破棄されて再構成されたのでリストアイテムを取りにいく
				ActionTopListItem missionListItem = go.GetComponent<ActionTopListItem>();
				missionListItem.Initialize(order,dst,onClickListItem);
			};
			// Set the replace delegate before StartLoad, so the first items built already have a
			// handler.
			m_ScrollCamera.StartLoad(order.MissionList.Count);
        }
        else{
            // テキストを表示する
            m_NoRoomMessage.SetActive(true);
        }
    }
}
