/*
 * This ColonyBase variant is used when viewing another player's colony. Awake marks it as not
 * owned, limits the info level, and reads the visited id from the `town-visit` scene argument.
 * When the connection completes, the TownVisitResponse goes to the connector, and a non-null
 * response builds the visit UI and opens a greeting. The UI's history, alliance and profile
 * buttons switch to those scenes, passing the id they report. Fadeout clears the visit UI group
 * and removes the building-control scene; a back message returns to the previous scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColonyOtherMain : ColonyBase 
{
	#region Field

	VisitMainUI m_MainUI;

	#endregion

	#region SingletonBase

	/// <summary>
	/// インスタンス確認して、自分を生成
	/// </summary>
	protected override void OnSingletonAwake()
	{
		//スーパーの呼び出し
		base.OnSingletonAwake();

		m_Info = Info.Level;
		m_Own = false;

		// With no args or no `town-visit` key, m_VisitID keeps whatever ColonyBase gave it. The
		// unboxing cast throws if the stored value is not an int.
		if(SceneManager.CurrentScene.args != null && SceneManager.CurrentScene.args.ContainsKey("town-visit"))
		{
			m_VisitID = (int)SceneManager.CurrentScene.args["town-visit"];
		}
	}

	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		base.OnSingletonDestroy();

	}
	#endregion


	#region

	/// <summary>
	/// (フェードイン完了時に遊びで呼ばれてるので注意)
	/// </summary>
	private void SendCompleteFadein()
	{
	}
	
	/// <summary>
	/// (安全を考慮)
	/// </summary>
	private void SendCompleteConnect()
	{
		// The response is handed to the connector even when null, and m_ConnectComplete is set
		// either way; only the UI and greeting need a real response.
		TownVisitResponse response = ConnectManager.Response<TownVisitResponse>();
		
		m_Connector.SetTownResponse(response);

		if(response != null)
		{
			createVisitMainUI(response);
			greetVisitor(response);
		}
		m_ConnectComplete = true;
	}
	
	/// <summary>
	/// (フェードイン完了時に遊びで呼ばれてるので注意)
	/// </summary>
	private void SendCompleteAssetBundle()
	{
	}

	private void SendCompleteFadeout()
	{
		UIManager.ClearGroup("main_ui_visit");
		SceneManager.RemoveScene("colony_bldg_control");
	}

	/// <summary>
	/// 戻るメッセージを受け取った
	/// </summary>
	private void SendMessageBack ()
	{
		SceneManager.BackScene();
	}

	/// <summary>
	/// メインUI生成
	/// </summary>
	private void createVisitMainUI (TownVisitResponse response)
	{
		// Creating the panel inside this group lets SendCompleteFadeout remove it with ClearGroup.
		UIManager.BeginGroup("main_ui_visit");

		m_MainUI = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Visit/main_ui_visit.prafab", "sim_ui").GetComponent<VisitMainUI>();
		m_MainUI.Initialize(response);

		m_MainUI.onClickHistory = (id) => {
			SceneManager.ChangeScene("history", SceneManager.Type.Object, true, new KeyValuePair<string, object>("user_id", id));
		};

		m_MainUI.onClickAlliance = (id) => {
			SceneManager.ChangeScene("alliance", SceneManager.Type.Object, true, new KeyValuePair<string, object>("alliance_id", id));
		};

		m_MainUI.onClickProfile = (id) => {
			SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>("user_id", id));
		};

		UIManager.EndGroup();
	}

	/// <summary>
	/// ゲスト挨拶：アイドル
	/// </summary>
	private void greetVisitor (TownVisitResponse response)
	{
		m_MainUI.ShowAll();
		// The menu is optional here, so it is shown only when one exists.
		if(SingletonBase<SimMainMenu>.Instance != null)
		{
			SingletonBase<SimMainMenu>.Instance.ShowAll();
		}

		UIManager.BeginGroup("main_ui_visit");
		// A value of 0 in is_already_visit picks the first-visit welcome text; any other value
		// picks the visit-again text.
		OperatorGuidance.Open(
			response.nation_id, 
			response.is_already_visit == 0 ? Localization.Localize("SOCIAL_WELCOME_GREETING") : Localization.Localize("SOCIAL_VISIT_AGAIN"), 
			"overlay");
		UIManager.EndGroup();
	}

	#endregion
}
