/*
 * Creates the history screen when the singleton wakes: a background with one button and title,
 * plus the HistoryController prefab, all in the "history" UI group. It hands the connection's
 * history response to the controller, which starts rendering once it sees it. The group is cleared
 * on destroy.
 */
using UnityEngine;

public class HistoryMain : SingletonBase< HistoryMain>
{
	HistoryController m_Controller;

	void Start()
	{
	}

	void Update()
	{
	}

	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("history");
		BgCommon.Create(BgCommon.ButtonNumDef.ONE, Localization.Localize("HISTORY_TITLE"));
		m_Controller = UIManager.Instantiate("Assets/Resources/Prefabs/History/main.prefab", "ui").GetComponent<HistoryController>();
		UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("history");
	}

	void SendCompleteFadein()
	{

	}

	void SendCompleteConnect()
	{
		// Assigning Response is what lets HistoryController.Wait proceed past its polling.
		m_Controller.Response = ConnectManager.Response<TownVisitHistoryViewResponse>();
	}

	void SendFailedConnect()
	{

	}

	void SendCompleteAssetBundle()
	{

	}

	void SendCompleteFadeout()
	{

	}

	void SendMessageBack()
	{
		SceneManager.BackScene();
	}
}
