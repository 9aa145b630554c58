using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActionMsTopMain : SingletonBase<ActionMsTopMain>
{
	private ActplayMsDetailsResponse m_Response;
	public	ActplayMsDetailsResponse Response {
		get { return m_Response; }
		set { m_Response = value;}
	}
	
	private bool m_CompletedConnect = false;

	private ActionMsTopView m_View;
	private ActionConnect m_Connect;
	



	protected override void OnSingletonAwake()
	{
		StartCoroutine(buildScene());
	}


	protected override void OnSingletonDestroy()
	{
		SystemFunction.ClearEvents(m_View.gameObject);
		UIManager.ClearGroup("action_ms_top");

		if (m_Connect != null && m_Connect.IsConnecting)
		{
			m_Connect.Abort();
			m_Connect = null;
		}
		
		if (ActionManager.IsNeedToFinalize())
			ActionManager.FinalizeRequest();
	}

	private IEnumerator buildScene()
	{
		
		if (!SceneManager.IsExistScene("action_manager"))
		{
			SceneManager.LoadAdditive("action_manager");
		}

		//カメラ3D
		GameObject object3d = null;

		//UI
			
		UIManager.BeginGroup("action_ms_top");
			
		// 自分とデッキ
		{
			GameObject go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/MsTop/panel_main","ui","panel_main");
			m_View = go.GetComponent<ActionMsTopView>();
		}
			
		//カメラ 3D 
		object3d = new GameObject("object_3d");
		object3d.transform.parent = this.transform;
		{
			GameObject go = SystemFunction.Instantiate("Assets/Resources/Prefabs/ActionUI/MsTop/camera_3d", this.transform);
			if(OptionContext.shaderQuality == 0) {
				Camera cam = go.GetComponent<Camera>();
				cam.farClipPlane = 71f;
			}
		}
		// BG
		GameObject bg_go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/Bg/panel_bg", "ui_back", "panel_bg");
		ActionBgView bg_view = bg_go.GetComponent<ActionBgView> ();
		bg_view.Initialize (ActionBgView.BackGround.Dock);
		UIManager.EndGroup();
			

		while (!m_CompletedConnect)
		{
			yield return null;
		}

		WindowUtility.SetupEventListener("panel_main/anc_center/btn_select", onClickDecide);

		WindowUtility.SetupEventListener("panel_main/anc_center/icon/l/button", onClickArrowL);
		WindowUtility.SetupEventListener("panel_main/anc_center/icon/r/button", onClickArrowR);

		WindowUtility.SetupEventListener("panel_main/anc_bottom_right/btn_top", onClickTop);
		WindowUtility.SetupEventListener("panel_main/anc_bottom_right/btn_back", onClickBack);

		WindowUtility.SetupEventListener("panel_main/anc_right/skill/btn_change", onClickMsSkillConfig);
		WindowUtility.SetupEventListener("panel_main/anc_top_right/btn_ms_buy", onClickMsPurchase);
		WindowUtility.SetupEventListener("panel_main/anc_left/ms/09_levelup", onClickMsLevelUp);


		Response = ConnectManager.Response<ActplayMsDetailsResponse>();
		if (Response != null)
		{
			if (object3d != null)
			{
				m_View.Initialize(Response,object3d);
			}
		}

		


#if _DEBUG
		//ウィジェットチェック
		string ui   = CGameObjectUtility.DebugDumpWidget("ui");
		string up   = CGameObjectUtility.DebugDumpWidget("ui_pop");
		string uv   = CGameObjectUtility.DebugDumpWidget("ui_overlay");
		string uaa  = CGameObjectUtility.DebugDumpWidget("ui_alert");
		string uab  = CGameObjectUtility.DebugDumpWidget("ui_alert_back");
#endif
	}



	private void onClickDecide(GameObject go)
	{
		//連打対策
		if(m_View.SelectedMsId == 0) {
			return;
		}

		SystemFunction.DisableEvents(m_View.gameObject,true);

		string msName = m_View.SelectedMsName;
		int msId = m_View.SelectedMsId;



		//データベースに保存
		Action<ActplayMsChangeExecResponse> responseSuccess = delegate(ActplayMsChangeExecResponse response) {
			m_View.UpdatePlateInfo(msId);

			Action closeEvent = delegate() {
				SystemFunction.EnableEvents(m_View.gameObject,true);
			};

			string msg = Localization.Localize("ACT_MS_DIALOG_RIDE_MOBILESUIT").Replace("[MOBILESUIT_01]",msName);
			SimpleDialog.Open(msg, "overlay", null,closeEvent);

			m_Connect = null;

		};
		
		Action responseError = delegate () {

			SystemFunction.EnableEvents(m_View.gameObject,true);

			m_Connect = null;
		};



		m_Connect = new ActionConnect();
		m_Connect.ChangeMobileSuit(msId,responseSuccess,responseError);
	}

	private void onClickArrowL(GameObject go){
		m_View.Left ();
	}

	private void onClickArrowR(GameObject go){
		m_View.Right ();
	}



	private void onClickMsSkillConfig(GameObject go)
	{
		
		SystemFunction.DisableEvents(m_View.gameObject);

		//画面切り替え
		KeyValuePair<string, object>[] kvp = new KeyValuePair<string,object>[]{
			new KeyValuePair<string,object>("ms_id",m_View.SelectedMsId) };
		
		SceneManager.ChangeScene("action_ms_skill_config", SceneManager.Type.Object, true,kvp);
	}
	private void onClickMsLevelUp(GameObject go)
	{
		if (m_View.SelectedMs.conv_lock_flag > 0) {
			SimpleDialog.Open (Localization.instance.Get ("ACT_PLAY_CONV_ERR_LOCK"), "ui_fore");
		} else {
			if (!(m_View.SelectedMs.conv_max_level > m_View.SelectedMs.level)) {
				SimpleDialog.Open (Localization.instance.Get ("ACT_PLAY_CONV_ERR_LEVEL_MAX"), "ui_fore");
			} else {
				ActionPointExpConvert.Create (m_View.SelectedMs, delegate {
					m_View.SetMsData(Array.Find(m_Response.ms_list, t => t.id == m_View.SelectedMsId));
					m_View.setMsInfo(m_View.GetMsData(m_View.SelectedMsId));
					if (m_View.SelectedMsId == m_View.m_MsId) {
						m_View.UpdatePlateInfo (m_View.SelectedMsId);
					}
				});
			}
		}
	}



	private void onClickMsPurchase(GameObject go)
	{

		SystemFunction.DisableEvents(m_View.gameObject);

		SceneManager.ChangeScene("action_ms_purchase", SceneManager.Type.Object, true);
	}

	private void onClickBack(GameObject go)
	{
		SystemFunction.DisableEvents(m_View.gameObject);

		SceneManager.BackScene();
	}
	private void onClickTop(GameObject go)
	{
		SystemFunction.DisableEvents(m_View.gameObject);
		
		SceneManager.ChangeScene("action_top_room", SceneManager.Type.Object,true);
	}



	private void SendCompleteFadein()
	{
	}

	private void SendCompleteFadeout()
	{
	}

	private  void SendCompleteConnect()
	{
		m_CompletedConnect = true;
	}

	private void SendCompleteAssetBundle()
	{
	}

	private void SendMessageBack()
	{
		SystemFunction.DisableEvents(m_View.gameObject);

		if (m_Connect != null && m_Connect.IsConnecting)
		{
			m_Connect.Abort();
			m_Connect = null;
		}
		
		SceneManager.BackScene();
	}

}
