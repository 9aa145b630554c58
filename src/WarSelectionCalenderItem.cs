/*
 * Shows one day cell of the war calendar. Setup stores the server day record and its day_id, shows
 * the day text, tints the panel by calender_state and shows or hides a status badge by view_state.
 * Presses are forwarded to the WarSelectionUi singleton's Press flag.
 */
using UnityEngine;

public class WarSelectionCalenderItem : MonoBehaviour
{
	[SerializeField]
	private UISprite m_SprPanel;

	[SerializeField]
	private UILabel m_TxtLabel;

	[SerializeField]
	private GameObject m_Status;

	public SSvWarSelectionCalender calender
	{
		get;
		set;
	}
	
	public int day_id
	{
		get;
		set;
	}
	
	static readonly Color c_Limited = new Color(110 / 255.0f, 228 / 255.0f, 246 / 255.0f);
	
	static readonly Color c_FinDay = new Color(183 / 255.0f, 183 / 255.0f, 183 / 255.0f);
	
	static readonly Color c_FullScale = new Color(196 / 255.0f, 23 / 255.0f, 17 / 255.0f);
	
	static readonly Color c_NextWeek = new Color(17 / 255.0f, 23 / 255.0f, 196 / 255.0f);
	/// <summary>
	/// The press is forwarded only while this component is enabled, its object is active and the
	/// WarSelectionUi singleton exists.
	/// </summary>
	private void OnPress(bool pressed)
	{
		if (enabled && NGUITools.GetActive(gameObject) && SingletonBase<WarSelectionUi>.Instance != null)
		{
			SingletonBase<WarSelectionUi>.Instance.Press = pressed;
		}
	}
	
	public void Setup(SSvWarSelectionCalender cal)
	{
		calender = cal;
		day_id = calender.day_id;
		m_TxtLabel.text = cal.str_day;
		// Any calender_state outside 0 to 3 leaves the panel colour as it was.
		switch (cal.calender_state)
		{
		case 0:
			m_SprPanel.color = c_Limited;
			break;
		case 1:
			m_SprPanel.color = c_FullScale;
			break;
		case 2:
			m_SprPanel.color = c_NextWeek;
			break;
		case 3:
			m_SprPanel.color = c_FinDay;
			break;
		}
		if (cal != null)
		{
			// View states 4 and 5 share the war-time badge, states 1 and 2 hide it, and any other
			// value leaves the badge as the last Setup left it.
			switch (cal.view_state)
			{
			case 4:
			case 5:
				m_Status.SetActive(true);
				m_Status.GetComponentInChildren<UILabel>().text = Localization.instance.Get("WAR_SELECT_WAR_TIME_01");
				m_Status.GetComponentInChildren<UISprite>().spriteName = "spr_war";
				break;
			case 2:
				m_Status.SetActive(false);
				break;
			case 3:
				m_Status.SetActive(true);
				m_Status.GetComponentInChildren<UILabel>().text = Localization.instance.Get("WAR_SELECT_WAR_TIME_02_END");
				m_Status.GetComponentInChildren<UISprite>().spriteName = "spr_war_receipt";
				break;
			case 1:
				m_Status.SetActive(false);
				break;
			}
		}
	}
}
