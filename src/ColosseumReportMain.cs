/*
 * Builds the colosseum report scene as a singleton. On awake it starts BuildScene, which waits for
 * SceneManager, creates the common background and the report view prefab inside groupName, then
 * waits until the scene calls SendCompleteConnect. It then reads "report_type", takes the matching
 * list response from ConnectManager (practice for 1, event arena otherwise), and wires a new
 * controller to the view and to a data model built from that response. SendCompleteFadeout stops
 * the build and clears the UI group and dialogs.
 */
using UnityEngine;
using System.Collections;

public class ColosseumReportMain : SingletonBase<ColosseumReportMain>
{
	public static readonly string groupName = "colosseum_report_main";

	private bool isCompleteConnect = false;

	private ColosseumReportDataModel m_DataModel = null;

	// 初期化
	protected override void OnSingletonAwake()
	{
		isCompleteConnect = false;

		// The coroutine is started by name so that StopCoroutine("BuildScene") in
		// SendCompleteFadeout can stop it.
		StartCoroutine("BuildScene");
	}

	protected override void OnSingletonDestroy()
	{
		// m_DataModel stays null when the build never reached ControllerSetup, so it is checked
		// before its connection state is read.
		if(m_DataModel != null && m_DataModel.IsConnecting)
		{
			m_DataModel.Abort();
		}
	}

	/* Send messages to Scene */

	private void SendCompleteFadein()
	{

	}

	void SendCompleteConnect()
	{
		isCompleteConnect = true;
	}

	void SendCompleteAssetBundle()
	{

	}

	void SendCompleteFadeout()
	{
		StopCoroutine("BuildScene");
		isCompleteConnect = false;

		UIManager.ClearGroup(groupName);
		ModalDialog.ClearAllDialog();

		CardUtils.CloseDetailWindow();
	}

	void SendMessageBack()
	{
		SceneManager.BackScene();
	}

	/* Coroutine */

	private IEnumerator BuildScene()
	{
		while(SingletonBase<SceneManager>.Instance == null)
		{
			yield return null;
		}

		UIManager.BeginGroup(groupName);

		BgCommon.Create(BgCommon.ButtonNumDef.ONE, Localization.Localize("COLOSSEUM_REPORT_TITLE")).transform.FindChild("anc_top_left");

		const string prefab = "Assets/Resources/Prefabs/Colosseum/report.prefab";

		var view = UIManager.Instantiate(prefab, "ui", UIAnchor.Side.Center).GetComponent<ColosseumReportView>();

		UIManager.EndGroup();

		// Waits for the flag set by SendCompleteConnect, so the cached list response is read only
		// after the connection has completed.
		while(!isCompleteConnect)
		{
			yield return null;
		}

		if(SceneManager.CurrentScene.args != null)
		{
			object arg1;
			if(SceneManager.CurrentScene.args.TryGetValue("report_type", out arg1))
			{
				// The value 1 matches ColosseumReportController.TabType.Exam; any other value
				// loads the event arena list.
				if((int)arg1 == 1)
				{
					var response = ConnectManager.Response<PracticeArenaReportListResponse>();
					// When no cached response exists, no controller is created and the view is
					// never wired.
					if( response != null)
					{
						ControllerSetup(view, response);
					}
				}
				else
				{
					var response = ConnectManager.Response<EventArenaReportListResponse>();
					if( response != null)
					{
						ControllerSetup(view, response);
					}
				}
			}
			else
			{
				var response = ConnectManager.Response<EventArenaReportListResponse>();
				if( response != null)
				{
					ControllerSetup(view, response);
				}
			}
		}
		else
		{
			var response = ConnectManager.Response<EventArenaReportListResponse>();
			if( response != null)
			{
				ControllerSetup(view, response);
			}
		}
	}

	void ControllerSetup(ColosseumReportView view,EventArenaReportListResponse response)
	{
		m_DataModel = new ColosseumReportDataModel(response);

		// view.Setup(controller) runs first so the view holds its controller before
		// controller.Setup hooks page events and draws the first page.
		var controller = gameObject.AddComponent<ColosseumReportController>();
		view.Setup(controller);
		controller.Setup(m_DataModel, view);

	}
	void ControllerSetup(ColosseumReportView view,PracticeArenaReportListResponse response)
	{
		m_DataModel = new ColosseumReportDataModel(response);

		var controller = gameObject.AddComponent<ColosseumReportController>();
		view.Setup(controller);
		controller.Setup(m_DataModel, view);

	}
}
