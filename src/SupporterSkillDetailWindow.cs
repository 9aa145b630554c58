using UnityEngine;
using System;

public class SupporterSkillDetailWindow : SingletonBase<SupporterSkillDetailWindow> {
	/// <summary>
	/// ウィンドウクローズ時アクション
	/// </summary>
	private Action m_CloseAction = null;
	
	/// <summary>
	/// パネル要素
	/// </summary>
	private SupporterSkillDetailView m_View;
	
	/// <summary>
	/// サポーター詳細ビューのコネクト
	/// </summary>
	private SupporterDetailConnect m_Connect;
	
	/// <summary>
	/// カレントのWindowBase
	/// </summary>
	private WindowBase m_WindowBase;
	
	/// <summary>
	/// カレントのWindowBase
	/// </summary>
	public WindowBase WindowBase
	{
		get { return m_WindowBase; }
		private set { m_WindowBase = value; }
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize(SSvSupporterSkill skill, int skillIdx, Action closeAction) {
		m_CloseAction = closeAction;
		
		// Viewの初期化
		m_View.Initialize(skill);
		
		// Window開く
		m_WindowBase.Open();
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	protected override void OnSingletonAwake() {
		// ui groupの登録
		UIManager.BeginGroup("supporter_skill_detail_window");
		
		// パネルの生成
		UIManager.InstantiatePanel("Assets/Resources/Prefabs/SupporterSkillDetail/panel_main", "ui_fore", "panel_main");
		
		// OKボタンのイベントを登録
		WindowUtility.SetupEventListener("panel_main/window/btn_ok", this.onClickOk);
		
		// viewの取得
		WindowUtility.GetGameObject("panel_main", delegate(GameObject go) {
			m_View = go.GetComponent<SupporterSkillDetailView>();
		});
		
		// WindowBaseの取得
		m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
		// Added once here at awake, so close runs once for each close, however often Initialize is
		// called.
		m_WindowBase.ClosedDelegate += this.close;
		
		UIManager.EndGroup();
	}
	
	/// <summary>
	/// 終了
	/// </summary>
	protected override void OnSingletonDestroy() {
		// ui groupの終了
		UIManager.ClearGroup("supporter_skill_detail_window");

		// A connection still running when the window is destroyed is aborted so it cannot complete
		// into a window that no longer exists.
		if ((m_Connect != null) && (m_Connect.IsConnecting)) {
			m_Connect.Abort();
			m_Connect = null;
		}
	}
	
	/// <summary>
	/// Okボタンを押したときの処理
	/// </summary>
	private void onClickOk(GameObject go) {
		// タッチ入力を禁止
		SystemFunction.DisableEvents(m_View.gameObject);
		
		// Window閉じる
		m_WindowBase.Close();
	}
	
	/// <summary>
	/// ウィンドウクローズ時
	/// </summary>
	private void close(WindowBase window) {
		if(m_CloseAction != null)
		{
			m_CloseAction();
		}
		// The close action runs before the window's own scene is removed.
		SceneManager.RemoveScene("supporter_skill_detail_window");
	}
}
