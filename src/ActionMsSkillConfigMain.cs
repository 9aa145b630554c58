/*
 * Runs the skill setup screen. A coroutine builds the main panel, a drag-drop overlay and the
 * background, and wires three icons and three plates as click and drop targets. It then waits for
 * the connect-complete flag and passes the menu response to the view with a drag starter. Dragging
 * a list item creates a floating icon. Dropping it on a slot rewrites the view's equipped list and
 * sends all six slots to the server, with input disabled until the reply refreshes the view or the
 * request aborts.
 */
using System;
using System.Linq;
using System.Collections;

using UnityEngine;

public class ActionMsSkillConfigMain : SingletonBase<ActionMsSkillConfigMain> {
	// コールバック受け取り用(SendMessageを使用)
	
	private void SendCompleteFadein() { }
	private void SendCompleteFadeout() { }
	
	private bool m_CompletedConnect = false;
	/// <summary>
	/// buildScene checks this flag every frame and reads the response only after the connect
	/// layer's message has set it.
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
		UIManager.ClearGroup( "action_ms_skill_config" );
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
		if( !SceneManager.IsExistScene("action_manager") ) {
			SceneManager.LoadAdditive("action_manager");
		}
		// 以降はこのBeginGroupからEndGroupの間で作成されたオブジェクトは
		// このシーン中のみ存在するオブジェクトとして管理される
		UIManager.BeginGroup( "action_ms_skill_config" );
		{
			var go = UIManager.InstantiatePanel(
				"Assets/Resources/Prefabs/ActionUI/MsSkill/panel_main" ,
				"ui",
				"panel_main"
			);
			m_View = go.GetComponent<ActionMsSkillConfigView>();
		}
		WindowUtility.SetupEventListener(
		"panel_main/anc_bottom_right/btn_ok",
			onClickDecide );
		
		// Each name ends in a 1-based digit that onClickIcon and onDropIcon parse back into a slot
		// index.
		setupClickEventAndDropEvent("icon_skill_1");
		setupClickEventAndDropEvent("icon_skill_2");
		setupClickEventAndDropEvent("icon_skill_3");

		setupClickEventAndDropEvent("plate_skill_1");
		setupClickEventAndDropEvent("plate_skill_2");
		setupClickEventAndDropEvent("plate_skill_3");

		{
			var go = UIManager.InstantiatePanel(
				"Assets/Resources/Prefabs/View/drag_drop" ,
				"ui_fore",
				"ui_fore"
			);
			// The overlay is made inside the group, and its camera is looked up from the overlay's
			// layer whenever a drag starts.
			m_DragDropView = go.GetComponent<DragDropView>();
		}
		
		// BattleShop画面の背景画像
		// に加工する
		var go_back = UIManager.InstantiatePanel(
			"Assets/Resources/Prefabs/ActionUI/Bg/panel_bg" ,
			"ui_back" ,
			"panel_bg"
		);
		
		var bg_view = go_back.GetComponent<ActionBgView>();
		bg_view.Initialize(ActionBgView.BackGround.Dock);
		
		UIManager.EndGroup();

		// 情報取得を待機
		while(!m_CompletedConnect) { yield return null; }
		
		// 取得した情報を画面に設定する
		var res = ConnectManager.Response<ActplaySkillSetMenuResponse>();
		if( res != null ) {
			// 取得した情報を画面に設定する
			m_View.Initialize(res, onDragListItem);
		}
	}


	
	private void setupClickEventAndDropEvent(string name) {
		System.Action<GameObject> action = (GameObject go) => {
		
			var listener = go.GetComponent<UIEventListener>();
			listener.onClick += onClickIcon;

			listener.onDrop += onDropIcon;
		};
		
		WindowUtility.GetGameObject(
			"panel_main/anc_center/left_top/" + name,
			action
		);
	}

	private void onDragListItem( GameObject go ) {
		// The result of StartDrag is not used; onCreateIcon and onDestroyIcon bracket each drag.
		if( m_DragDropView.StartDrag(
			go,
			UIManager.GetCamera( LayerMask.LayerToName( m_DragDropView.gameObject.layer ) ),
			t => { },
			true,
			onCreateIcon,
			onDestroyIcon,
			true
		) ) {
		}
	}
	
	// IconにDropしたときの動き
	private void onDropIcon(GameObject go, GameObject draggedObject) {
		// Only an accepted drop goes on. The slot comes from the target's name, so "plate_skill_2"
		// leaves "2", which gives index 2 and slot 1.
		if( m_DragDropView.DecideDrop( draggedObject, null ) ) {
			var indexText = go.name.Replace("icon_skill_",string.Empty).Replace("plate_skill_", string.Empty);
			int index = 0;
			if(int.TryParse(indexText, out index)) {
				SystemFunction.DisableEvents( m_View.gameObject, true );
				
				int setupIndex = index - 1;
				
				// 情報送信を行う
				var itemView = draggedObject.GetComponent<ActionMsSkillConfigListItem>();
				var skill = itemView.SkillData;
				

				// ドロップ対象に装備されていたスキルを部分リストに戻す
				var equippedSkillList = m_View.EquippedSkillList;
				
				// If the dragged skill is already in the equipped list, that entry takes the id
				// and type held by the target slot, so the two slots trade skills rather than
				// holding a duplicate.
				var listIndex = equippedSkillList.FindIndex(t=> t.id == skill.id );
				if( listIndex >= 0 ) {
					var swap = equippedSkillList[setupIndex];
					
					var move = equippedSkillList[listIndex];
				
					move.id = swap.id;
					move.type = swap.type;
				}
				
				{
					var work = equippedSkillList[setupIndex];
					work.id = skill.id;
					work.type = skill.type;
				}
				// The request always carries six id/type pairs. List entries fill the first slots
				// and the rest are sent as 0, so a three-entry list sends slots 3 to 5 as zero.
				int count;
				var ids = new int[6];
				var types = new int[6];
				var size = Math.Min(6, equippedSkillList.Count);
				for( count = 0; count < size; count++ ) {
					var tmp = equippedSkillList[count];
					ids[count] = tmp.id;
					types[count] = tmp.type;
				}
				for( ; count < 6; count++ ) {
					ids[count] = 0;
					types[count] = 0;
				}
				
				// 完了処理
				Action<ActplaySkillSetExecResponse> onFinish = response => {
					m_View.Refresh(response);
					m_View.SetSkillDetail(setupIndex);
					
					SystemFunction.EnableEvents( m_View.gameObject, true );
					m_Connect = null;
				};
				// 異常処理
				Action onAbort = () => {
					SystemFunction.EnableEvents( m_View.gameObject, true );
					m_Connect = null;
				};
				
				// m_Connect is kept so OnSingletonDestroy can abort a request still in flight, and
				// both callbacks clear it.
				m_Connect = new ActionConnect();
				m_Connect.SetSkill(m_View.MsId,
					ids[0],types[0],
					ids[1],types[1],
					ids[2],types[2],
					ids[3],types[3],
					ids[4],types[4],
					ids[5],types[5],
					onFinish, onAbort );

			}
		}
	}
	
	// ドラッグ中に表示するGameObjectを生成
	private GameObject onCreateIcon(GameObject dragObj) {
		// The view is told a drag began before the icon is built; onDestroyIcon ends the drag and
		// destroys the icon.
		m_View.DragDropBegin();
		
		var iconObj = SystemFunction.Instantiate( "Assets/Resources/Prefabs/ActionUI/MsSkill/drag_drop_icon");
		var iconView = iconObj.GetComponent<ActionMsSkillConfigDragDropIcon>();
		var itemView = dragObj.GetComponent<ActionMsSkillConfigListItem>();
		var skill = itemView.SkillData;
		
		iconView.Initialize(skill);
		
		return iconObj;
	}
	
	// ドラッグ後の表示用のGameObjectの後処理
	private void onDestroyIcon(GameObject proxyObj) {
		m_View.DragDropEnd();
		UnityEngine.Object.Destroy(proxyObj);
	}
	
	// クリックされたとき
	private void onClickIcon( GameObject go ) {
		var indexText = go.name.Replace("icon_skill_",string.Empty).Replace("plate_skill_", string.Empty);
		int index = 0;
		// Names that do not parse to a number are ignored.
		if( int.TryParse( indexText, out index ) ) {
			m_View.SetSkillDetail( index - 1 );
		}
	}
	
	// 決定ボタンクリック時のコールバック
	private void onClickDecide(GameObject go) {
		SystemFunction.DisableEvents( m_View.gameObject );
		// 前のシーンに戻る
		SceneManager.BackScene();
	}

	
	private ActionMsSkillConfigView m_View;
	private DragDropView m_DragDropView;
	private ActionConnect m_Connect;
}
