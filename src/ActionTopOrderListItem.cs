using UnityEngine;

/// <summary>
/// オーダー(整備ランク)リストの項目. ActionTopView fills one per order and opens the one at the
/// centre of the list, closing the others.
/// </summary>
public class ActionTopOrderListItem : MonoBehaviour
{
	#region InspectorVisible.
	public UILabel m_RankLabel;
	public UILabel m_LevelLabel;
	public GameObject m_Open;		//!< 選択中の表示.
	public GameObject m_Rare;		//!< レアミッションあり.
	#endregion

	#region PrivateVariable.
	ActionDataModel.OrderData m_Order;			//!< 陣営.
	#endregion

	//. 整備ランク. -1 until an order is set.
	public int Rank { get { return (m_Order != null) ? m_Order.Rank : -1; } }

	// 初期化.
	public void Initialize(ActionDataModel.OrderData order)
	{
		m_Order = order;

		// As on the mission items, the event order shows its level range instead of the rank.
		m_RankLabel.text = Localization.Localize("ACT_ROOM_DIRECTIVE_RANK").Replace("[VALUE_01]", order.Rank.ToString("00"));
		m_LevelLabel.text = Localization.Localize("ACT_ROOM_RECOMMEND_LEVEL_VALUE_3").Replace("[VALUE_01]", order.LevelMin.ToString()).Replace("[VALUE_02]", order.LevelMax.ToString());
		m_RankLabel.gameObject.SetActive(!order.EventMissionExistence);
		m_LevelLabel.gameObject.SetActive(order.EventMissionExistence);
		if (m_Rare != null)
		{
			m_Rare.SetActive(order.RareMissionExistence);
		}

		Close();
	}

	// 選択状態にする.
	public void Open()
	{
		if (m_Open != null)
		{
			m_Open.SetActive(true);
		}
	}

	// 選択を外す.
	public void Close()
	{
		if (m_Open != null)
		{
			m_Open.SetActive(false);
		}
	}
}
