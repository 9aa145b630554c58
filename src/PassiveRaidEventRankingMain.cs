/// <summary>
/// Builds the raid ranking screen inside a UI group with the common one-button background and
/// title, keeps the ranking controller, and clears the group on destroy.
/// </summary>
public class PassiveRaidEventRankingMain : SingletonBase<PassiveRaidEventRankingMain>
{
	private PassiveRaidEventRankingController m_Controller;

	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("passive_event_raid_ranking");
		BgCommon.Create(BgCommon.ButtonNumDef.ONE, Localization.Localize("EVENT_PASSIVE_RANKING_TITLE"));
		m_Controller = UIManager.Instantiate("Assets/Resources/Prefabs/Event/PassiveRaid/Ranking/ranking.prefab").GetComponent<PassiveRaidEventRankingController>();
		UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("passive_event_raid_ranking");
		m_Controller = null;
	}

	private void SendCompleteFadein()
	{
	}

	private void SendCompleteConnect()
	{
		// Passes the connect manager's ranking response to the controller, which waits for it
		// before filling rows.
		m_Controller.Response = ConnectManager.Response<EventAllianceRaidRankingResponse>();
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
		// Goes back only when no SIM server request is in progress.
		if (!ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting)
		{
			SceneManager.BackScene();
		}
	}
}
