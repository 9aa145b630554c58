/*
 * Shows the raid ranking: the player's own row, as many other rows as both the slots and the
 * ranking data allow, and the update time. Wait polls each frame until Response is set, fills
 * everything once and then clears the procedure.
 */
using System.Collections.Generic;
using UnityEngine;

public class PassiveRaidEventRankingController : SingletonBase<PassiveRaidEventRankingController>
{
	[SerializeField]
	private UIEventListener m_EventReport;

	[SerializeField]
	private PassiveRaidEventRankingItem m_OwnItem;

	[SerializeField]
	private PassiveRaidEventRankingItem[] m_OtherItem;

	[SerializeField]
	private UILabel m_LabelUpdateTime;

	private Procedure m_Proc = new Procedure();

	public EventAllianceRaidRankingResponse Response
	{
		get;
		set;
	}

	private void Start()
	{
		m_Proc.Func = Wait;
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	protected override void OnSingletonAwake()
	{
		m_EventReport.onClick = OnClickReport;
	}

	protected override void OnSingletonDestroy()
	{
		m_Proc = null;
	}

	private void Wait()
	{
		if (Response == null)
		{
			return;
		}
		m_OwnItem.Set(Response.own);
		m_OwnItem.onClickPlayer = OnClickPlayer;
		// Stops at the shorter of slots and entries, e.g. 10 slots and 4 entries fill 4; slots for
		// null entries are not activated.
		for (int i = 0; i < m_OtherItem.Length && i < Response.ranking.Length; i++)
		{
			SSvEventPassiveRaidRanking item = Response.ranking[i];
			if (item != null)
			{
				m_OtherItem[i].gameObject.SetActive(true);
				m_OtherItem[i].Set(item);
				m_OtherItem[i].onClickPlayer = OnClickPlayer;
			}
		}
		m_LabelUpdateTime.text = TimeUtil.GetDateTime(Response.update_tm, true).ToString("yyyy/MM/dd HH:mm:ss");
		// Clearing the step makes the fill run only once.
		m_Proc.Func = null;
	}

	private void OnClickPlayer(int id)
	{
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>("user_id", id));
	}

	private void OnClickReport(GameObject go)
	{
		// event_id comes from the current scene's arguments and is 0 when missing.
		int num = 0;
		Dictionary<string, object> args = SceneManager.CurrentScene.args;
		if (args != null && args.ContainsKey("event_id"))
		{
			num = (int)args["event_id"];
		}
		SceneManager.ChangeScene("event_passive_report", SceneManager.Type.Object, true, new KeyValuePair<string, object>("event_id", num));
	}
}
