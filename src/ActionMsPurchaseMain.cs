/*
 * Runs the mobile suit purchase screen. A coroutine builds the panels, camera and background
 * inside a UI group, waits until a connect-complete message sets a flag, and then hands the menu
 * response to the view. Buttons move the view's selection, leave the scene, or open a confirm
 * dialog whose yes branch sends the purchase request. Input on the view stays disabled while a
 * dialog or request is pending and comes back only on cancel or failure. Destruction clears the
 * group and aborts a request still in flight.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class ActionMsPurchaseMain : SingletonBase<ActionMsPurchaseMain> {
	private void SendCompleteFadein() { }
	private void SendCompleteFadeout() { }
	
	private bool m_CompletedConnect = false;
	/// <summary>
	/// The connect layer sends this message, and buildScene checks the flag every frame, reading
	/// the response only once it is true.
	/// </summary>
	private void SendCompleteConnect() {
		m_CompletedConnect = true;
	}

	private void SendCompleteAssetBundle() {
	}
	
	private void SendMessageBack() {
		SystemFunction.DisableEvents( m_View.gameObject );
		SceneManager.BackScene();
	}
	
	protected override void OnSingletonAwake() {
		StartCoroutine(buildScene());
	}
	
	protected override void OnSingletonDestroy() {
		SystemFunction.ClearEvents( m_View.gameObject );
		// UIを破棄
		UIManager.ClearGroup( "action_ms_purchase" );
		// 接続中なら
		if( m_Connect != null && m_Connect.IsConnecting ) {
			// 接続を止める
			m_Connect.Abort();
			m_Connect = null;
		}
		// アクション管理シーンの破棄準備ができていたら
		if( ActionManager.IsNeedToFinalize() ) {
			ActionManager.FinalizeRequest();
		}
	}
	
	// 共通で呼ばれるメソッドは↑で、ここから下は各シーン専用のコードを記述
	private IEnumerator buildScene() {
		// The shared management scene is loaded additively only when absent, so coming back to
		// this screen does not add a second copy.
		if( !SceneManager.IsExistScene("action_manager") ) {
			SceneManager.LoadAdditive("action_manager");
		}
		GameObject go_roulette = null;
		// 以降はこのBeginGroupからEndGroupの間で作成されたオブジェクトは
		// このシーン中のみ存在するオブジェクトとして管理される
		UIManager.BeginGroup( "action_ms_purchase" );
		{
			var go = UIManager.InstantiatePanel(
				"Assets/Resources/Prefabs/ActionUI/MsPurchase/panel_main" ,
				"ui",
				"panel_main"
			);
			// m_View must be set before the buttons are wired, since every handler and
			// OnSingletonDestroy dereference it.
			m_View = go.GetComponent<ActionMsPurchaseView>();
		}

		WindowUtility.SetupEventListener(		
			"panel_main/anc_center/btn_buy",
			onClickDecide
		);
		WindowUtility.SetupEventListener(		
			"panel_main/anc_center/icon/l/button",
			onClickArrowL
		);
		WindowUtility.SetupEventListener(		
			"panel_main/anc_center/icon/r/button",
			onClickArrowR
		);
		WindowUtility.SetupEventListener(
			"panel_main/anc_bottom_right/btn_back",
			onClickBack );
		WindowUtility.SetupEventListener(
			"panel_main/anc_bottom_right/btn_top",
			onClickTop );
		// This empty object is parented to this one and handed to the view, which builds the
		// selection roulette under it.
		go_roulette = new GameObject("object_3d");
		go_roulette.transform.parent = transform;
		{
			var go_camera = SystemFunction.Instantiate(
				"Assets/Resources/Prefabs/ActionUI/MsPurchase/camera_3d" ,
				transform
			);
			// ターゲットカメラの表示範囲・背景色の設定
			if( OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.HIGH ) {
				var cameraComponent = go_camera.GetComponent<Camera>();
				// Only on the high quality setting is the far clip plane raised, to 710.
				cameraComponent.farClipPlane = 710f;
			}
		}

		// BattleShop画面の背景画像
		// に加工する
		var go_back = UIManager.InstantiatePanel(
			"Assets/Resources/Prefabs/ActionUI/Bg/panel_bg" ,
			"ui_back" ,
			"panel_bg"
		);
		
		var bg_view = go_back.GetComponent<ActionBgView>();
		bg_view.Initialize(ActionBgView.BackGround.Shop);

		UIManager.EndGroup();
		
		// 情報取得を待機
		while(!m_CompletedConnect) { yield return null; }

		// 取得した情報を画面に設定する
		var res = ConnectManager.Response<ActplayMsPurchaseMenuResponse>();
		// With no response the view is never initialised, so the screen shows nothing to choose.
		if( res != null ) {
			// 取得した情報を画面に設定する

			if( go_roulette != null ) {
				m_View.Initialize(res, go_roulette);
			}
		}

		
	}


	//-- ボタンクリックイベント時のコールバック処理

	// 矢印左ボタンクリック時のコールバック
	private void onClickArrowL(GameObject go) {
		m_View.Left();
	}
	// 矢印右ボタンクリック時のコールバック
	private void onClickArrowR(GameObject go) {
		m_View.Right();
	}
	
	// 購入ボタンクリック時のコールバック
	public void onClickDecide(GameObject go) {
		// An id of 0 means no suit is selected, so the click is ignored and input stays enabled.
		if( m_View.SelectedMsId == 0 ) {
			return;
		}
		SystemFunction.DisableEvents( m_View.gameObject, true );

		// ok records whether yes was pressed. onHide is the close callback, and it re-enables
		// input only after a cancel, because after yes purchaseMobileSuit keeps input off until
		// the request ends.
		bool ok = false;
		// 購入を決定した時の処理
		Action onYes = () => {
			ok = true;
			purchaseMobileSuit();
		};
		// ダイアログを閉じた時の処理
		Action onHide = () => {
			if (!ok) {
				SystemFunction.EnableEvents(m_View.gameObject, true);
			}
		};
		// The name is stored now so the completion dialog names the suit that was confirmed.
		m_SelectedMsName = m_View.SelectedMsName;
		string msg = Localization.Localize("ACT_MS_DIALOG_WANT_TO_BUY_MOBILESUIT").Replace( "[MOBILESUIT_01]", m_SelectedMsName );
		ConfirmDialog.Open( msg, "overlay", null, onHide, null, onYes, null );
	}
	
	// 残ポイント不足時の購入ボタンクリック時のコールバック
	public void onClickNoPointDecide(GameObject go) { 
		SimpleDialog.Open( 
			Localization.Localize("ACT_MS_DIALOG_CAN_NOT_BUY_POINT"),
			"overlay" 
		);
	}
	
	// 選択なし時の購入ボタンクリック時のコールバック
	public void onClickNothingDecide(GameObject go) { 
		SimpleDialog.Open( 
			Localization.Localize("ACT_MS_DIALOG_CAN_NOT_BUY_NOTHING"),
			"overlay" 
		);
	}

	//-- ボタンクリックイベント時のコールバック処理
	// 戻るボタンクリック時のコールバック
	private void onClickBack(GameObject go) {
		SystemFunction.DisableEvents( m_View.gameObject );

		SceneManager.BackScene();
	}
	// TOPへボタンクリック時のコールバック
	private void onClickTop(GameObject go) {
		SystemFunction.DisableEvents( m_View.gameObject );

		SceneManager.ChangeScene( 
			"action_top_room",
			SceneManager.Type.Object,
			true
		);
	}

    // 機体購入
    private void purchaseMobileSuit()
    {
		// onFinish never re-enables input, because the completion dialog leads on to a scene
		// change. onAbort restores input so the user can try again.
		SystemFunction.DisableEvents( m_View.gameObject, true );

		// 機体購入の処理
		Action<ActplayMsPurchaseExecResponse> onFinish = response => {
			// 戻るボタン押下時の処理
			Action onBack = () => {
				// アクションTOPシーンに移行する
				SceneManager.ChangeScene( "action_ms_top", SceneManager.Type.Object, true );
			};

			// 購入完了のダイアログを表示する
			string msg = Localization.Localize("ACT_MS_DIALOG_BUY_MOBILESUIT").Replace( "[MOBILESUIT_01]", m_SelectedMsName );
			SimpleDialog.Open( msg, "overlay", null, onBack );
			m_Connect = null;
		};
		// 購入失敗時の処理
		Action onAbort = () => {
			SystemFunction.EnableEvents( m_View.gameObject, true );
			m_Connect = null;
		};

		// m_Connect holds the request while it is in flight so OnSingletonDestroy can abort it,
		// and both callbacks clear it when the request ends.
		m_Connect = new ActionConnect();
		m_Connect.PurchaseMobileSuit( m_View.SelectedMsId, onFinish, onAbort );
    }


	private ActionMsPurchaseView m_View;
	private ActionConnect m_Connect;
	private string m_SelectedMsName = string.Empty;
	
}
