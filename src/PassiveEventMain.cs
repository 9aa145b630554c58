/*
 * Builds the passive event scene inside the "passive_event" UIManager group: a common background
 * with the localized title, plus the main prefab, whose PassiveEventController it keeps. The group
 * is cleared on destroy. When the connection completes, it hands the typed response to the
 * controller, letting the controller's Wait state proceed. A back request returns to the previous
 * scene only while no SIM server access is in progress.
 */
using UnityEngine;

public class PassiveEventMain : SingletonBase<PassiveEventMain>
{
    private PassiveEventController m_Controller;

	private void Start()
	{
	}

	private void Update()
	{
	}

	protected override void OnSingletonAwake()
	{
        UIManager.BeginGroup("passive_event");
        BgCommon.Create(BgCommon.ButtonNumDef.ONE, Localization.Localize("EVENT_PASSIVE_TITLE"));
        m_Controller = UIManager.Instantiate("Assets/Resources/Prefabs/Event/Passive/main.prefab", "ui").GetComponent<PassiveEventController>();
        UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
        UIManager.ClearGroup("passive_event");
        m_Controller = null;
	}

    private void SendCompleteFadein()
    {
    }

    private void SendCompleteConnect()
    {
        m_Controller.Response = ConnectManager.Response<EventRaidNpcMenuResponse>();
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
        if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) return;
        SceneManager.BackScene();
    }
}
