/*
 * Base list item that stores an order and one of its missions, routes clicks to the given
 * delegate, and hands the mission to an overridable Setup that draws it.
 */
using UnityEngine;

public class ActionTopListItem : MonoBehaviour
{
	#region InspectorVisible.
	public UIEventListener m_EventListener;
	#endregion

	#region PrivateVariable.
	ActionDataModel.OrderData m_Order;			//!< 陣営.
	ActionDataModel.MissionData m_Mission;		//!< 部屋.
	#endregion

	//. 陣営.
	public ActionDataModel.OrderData Order { get { return m_Order; } }

	//. 部屋.
	public ActionDataModel.MissionData Mission { get { return m_Mission; } }

	// 初期化.
	public void Initialize(ActionDataModel.OrderData order, int missionIndex, UIEventListener.VoidDelegate onClickListItem)
	{
		m_Order = order;
		// The index must be in range of the order's MissionList; the chosen entry is what Mission
		// returns and what Setup receives.
		m_Mission = order.MissionList[missionIndex];

		// イベント設定.
		m_EventListener.onClick = onClickListItem;

		// 更新する.
		Setup(m_Mission);
	}

	// 見た目を更新する.
	protected virtual void Setup(ActionDataModel.MissionData mission)
	{
		// 継承先でオーバーライドする.
	}
}
