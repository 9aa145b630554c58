/// <summary>
/// Sets up the raid event screen: on singleton awake it builds the common background with three
/// buttons and the title, then instantiates the main prefab inside a UI group and keeps its
/// controller; on destroy it clears that group.
/// </summary>
public class PassiveRaidEventMain : SingletonBase<PassiveRaidEventMain>
{
	private PassiveRaidEventController m_Controller;

	private void Start()
	{
	}

	private void Update()
	{
	}

	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("passive_event_raid");
		BgCommon.Create(BgCommon.ButtonNumDef.THREE, Localization.Localize("EVENT_PASSIVE_RAID_TITLE"));
		m_Controller = UIManager.Instantiate("Assets/Resources/Prefabs/Event/PassiveRaid/main.prefab").GetComponent<PassiveRaidEventController>();
		UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("passive_event_raid");
		m_Controller = null;
	}

	private void SendCompleteFadein()
	{
	}

	private void SendCompleteConnect()
	{
		// Hands the connect manager's menu response to the controller, whose Wait step polls for
		// it each frame.
		m_Controller.Response = ConnectManager.Response<EventAllianceRaidNpcMenuResponse>();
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
		// Back navigation is ignored while a SIM server request is in progress.
		if (!ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting)
		{
			SceneManager.BackScene();
		}
	}
}
