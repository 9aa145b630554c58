/*
 * A list row that shows either an alliance request (badge, name button, rank, countdown and submit
 * button) or a personal report (date and message). SetupReceive and SetupSend fill the request
 * layout from received or sent request data, and SetupPersonal fills the report layout. Each Setup
 * call toggles which of the two child objects is visible. Update runs every frame and lowers the
 * countdown that the request Setup calls seed, redrawing the limit label once per elapsed second.
 */
using UnityEngine;

public class AllianceListReport : MonoBehaviour
{
	[SerializeField]
	GameObject m_Personal;

	[SerializeField]
	GameObject m_Request;

	[SerializeField]
	UIEventListener m_BtnName;

	[SerializeField]
	UIEventListener m_BtnSubmit;

	[SerializeField]
	UILabel m_Limit;

	[SerializeField]
	UILabel m_Rank;

	[SerializeField]
	UILabel m_TxtDate;

	[SerializeField]
	UILabel m_TxtMessage;

	[SerializeField]
	UISprite m_SprBadge;

	int m_AllianceId;

	/// <summary>
	/// Frame time accumulated toward the next whole second; m_CountDown holds the remaining
	/// seconds.
	/// </summary>
	float m_Progress;
	long m_CountDown;

	public int alliance_id { get { return m_AllianceId; } set { m_AllianceId = value; } }

	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		m_Progress += Time.deltaTime;
		if (m_Progress >= 1.0f) {
			// Subtracting 1 instead of resetting to zero carries the leftover fraction, so ticks
			// stay in step with real time: 0.98 + 0.05 = 1.03 leaves 0.03.
			m_Progress -= 1.0f;
			m_CountDown--;

			// The label is only written here, so after setup it first shows a value once a full
			// second has passed.
			m_Limit.text = TimeUtil.Time2String(m_CountDown, TimeUtil.TIME_TYPE.DHHMMSS);
		}
	}

	void OnDestroy()
	{
	}

	/// <summary>
	/// Member names double as sprite names, since Enum.GetName returns "spr_icon_exp" or
	/// "spr_icon_crown".
	/// </summary>
	enum BadgeIcon
	{
		spr_icon_exp,
		spr_icon_crown,
	}

	public void SetupReceive(SSvAllianceRecRequest list, int role, UIEventListener.VoidDelegate onSubmit, UIEventListener.VoidDelegate onPersonal, UIEventListener.VoidDelegate onAlliance)
	{
		m_Personal.SetActive(false);
		m_Request.SetActive(true);

		// Type 0 comes from a user (exp badge, battle level, user id) and type 2 from an alliance
		// (crown badge, alliance rank and id). Any other type skips both branches and leaves
		// badge, name and click handler as they were.
		if (list.req_type == 0) {
			m_SprBadge.spriteName = System.Enum.GetName(typeof(BadgeIcon), BadgeIcon.spr_icon_exp);
			m_BtnName.GetComponentInChildren<UILabel>().text = list.from_user_name;
			m_Rank.text = list.from_battle_level.ToString();
			alliance_id = list.from_user_id;
			m_BtnName.onClick = onPersonal;
		}
		else if (list.req_type == 2) {
			m_SprBadge.spriteName = System.Enum.GetName(typeof(BadgeIcon), BadgeIcon.spr_icon_crown);
			m_BtnName.GetComponentInChildren<UILabel>().text = list.from_alliance_name;
			// A rank of 0 shows the localized "OTHER_PROCESSING" text instead of a number.
			m_Rank.text = list.from_alliance_rank == 0
				? Localization.instance.Get("OTHER_PROCESSING")
				: list.from_alliance_rank.ToString();
			alliance_id = list.from_alliance_id;
			m_BtnName.onClick = onAlliance;
		}

		// The click handler receives the id picked above, which is a user id or an alliance id
		// depending on the type.
		m_BtnName.parameter = alliance_id;

		m_BtnSubmit.GetComponentInChildren<UILabel>().text = list.str_type;

		// Seconds left until the limit, e.g. limit 1000 and current time 400 give 600.
		m_CountDown = list.limit - StaticManager.CurrentTime;

		//承認拒否権限がある場合
		if (role == 1 || role == 2)
		{
			// Roles 1 and 2 enable the button and wire onSubmit. Other roles disable it without
			// assigning a handler.
			m_BtnSubmit.GetComponent<UIButton>().isEnabled = true;
			m_BtnSubmit.onClick = onSubmit;
		}
		else
		{
			m_BtnSubmit.GetComponent<UIButton>().isEnabled = false;
		}
	}

	public void SetupSend(SSvAllianceSendRequest list, int role, UIEventListener.VoidDelegate onSubmit, UIEventListener.VoidDelegate onPersonal, UIEventListener.VoidDelegate onAlliance)
	{
		m_Personal.SetActive(false);
		m_Request.SetActive(true);
		
		// This mirrors SetupReceive with the sides swapped: type 0 targets an alliance and type 2
		// targets a leader.
		if (list.req_type == 0) {
			m_SprBadge.spriteName = System.Enum.GetName(typeof(BadgeIcon), BadgeIcon.spr_icon_crown);
			m_BtnName.GetComponentInChildren<UILabel>().text = list.to_alliance_name;
			m_Rank.text = list.to_alliance_rank == 0
				? Localization.instance.Get("OTHER_PROCESSING")
					: list.to_alliance_rank.ToString();
			alliance_id = list.to_alliance_id;
			m_BtnName.onClick = onAlliance;
		}
		else if (list.req_type == 2) {
			m_SprBadge.spriteName = System.Enum.GetName(typeof(BadgeIcon), BadgeIcon.spr_icon_exp);
			m_BtnName.GetComponentInChildren<UILabel>().text = list.to_leader_name;
			m_Rank.text = list.to_leader_battle_level.ToString();
			alliance_id = list.to_leader_id;
			m_BtnName.onClick = onPersonal;
		}

		m_BtnName.parameter = alliance_id;

		m_BtnSubmit.GetComponentInChildren<UILabel>().text = list.str_type;
		
		m_CountDown = list.limit - StaticManager.CurrentTime;
		
		//承認拒否権限がある場合
		if (role == 1 || role == 2)
		{
			m_BtnSubmit.GetComponent<UIButton>().isEnabled = true;
			m_BtnSubmit.onClick = onSubmit;
		}
		else
		{
			m_BtnSubmit.GetComponent<UIButton>().isEnabled = false;
		}
	}

    public void SetupPersonal(SSvAllianceReport list)
    {
		m_Personal.SetActive(true);
		m_Request.SetActive(false);

		// The timestamp is converted through TimeUtil.GetDateTime with true, then formatted as a
		// date-time string.
		m_TxtDate.text = TimeUtil.Date2String(TimeUtil.GetDateTime(list.timestamp, true), TimeUtil.DATE_TYPE.DATETIME_S);
		m_TxtMessage.text = list.msg;
	}
}
