/*
 * Builds the raid report screen inside a UI group, passes the event id from the scene arguments to
 * the report controller, and later hands it the connect manager's report list response.
 */
using System.Collections.Generic;

public class PassiveRaidEventReportMain : SingletonBase<PassiveRaidEventReportMain>
{
	private PassiveRaidEventReportController m_Controller;

	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("passive_event_raid_report");
		BgCommon.Create(BgCommon.ButtonNumDef.ONE, Localization.Localize("EVENT_PASSIVE_REPORT_TITLE"));
		m_Controller = UIManager.Instantiate("Assets/Resources/Prefabs/Event/PassiveRaid/Report/report.prefab").GetComponent<PassiveRaidEventReportController>();
		// Defaults to 0 when the scene was opened without an event_id argument.
		int eventID = 0;
		Dictionary<string, object> args = SceneManager.CurrentScene.args;
		if (args != null && args.ContainsKey("event_id"))
		{
			eventID = (int)args["event_id"];
		}
		m_Controller.EventID = eventID;
		UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("passive_event_raid_report");
		m_Controller = null;
	}

	private void SendCompleteFadein()
	{
	}

	private void SendCompleteConnect()
	{
		// The controller's Wait step polls for this response before setting up its pages.
		m_Controller.Response = ConnectManager.Response<EventAllianceRaidReportListResponse>();
	}

	private void SendFailedConnect()
	{
	}

	private void SendCompleteAssetBundle()
	{
	}

	private void SendCompleteFadeout()
	{
	}

	private void SendMessageBack()
	{
		// Back navigation is ignored while a SIM server request is still in progress.
		if (!ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting)
		{
			SceneManager.BackScene();
		}
	}
}
