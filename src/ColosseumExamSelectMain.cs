/*
 * Builds the colosseum practice selection scene as a singleton. Awake starts the BuildScene
 * coroutine, which waits for the scene manager and creates the background and selection view
 * inside a UI group. It then waits until SendCompleteConnect sets the connection flag before
 * building the data model and controller from the PracticeArenaListResponse. After that it plays
 * any skit and, when the scene's arguments include window_title and window_info, opens the
 * operator confirm dialog again. Fadeout stops the coroutine and clears the group and dialogs, and
 * destroy aborts a request still in flight.
 */
using UnityEngine;
using System.Collections;

public class ColosseumExamSelectMain : SingletonBase<ColosseumExamSelectMain>
{
	public static readonly string groupName = "colosseum_examselect_main";
	
  	private bool m_IsCompleteConnect;	// 通信完了フラグ
  	private ColosseumExamSelectDataModel m_DataModel;	// データモデル

	/// <summary>
	/// Raises the singleton awake event.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		m_IsCompleteConnect = false;
		// Started by name so that StopCoroutine("BuildScene") in SendCompleteFadeout can stop it;
		// Unity's string form stops only coroutines started by string.
		StartCoroutine("BuildScene");
	}

	protected override void OnSingletonDestroy()
	{
		// Abort a request still in flight and hide the indicator along with it.
		if (m_DataModel != null && m_DataModel.IsConnecting) {
			m_DataModel.Abort();
			SystemFunction.ShowIndicator(false);
		}
	}

	//演出用関数
	void SendCompleteFadein(){
	}
	//通信完了フラグ
	void SendCompleteConnect()
	{
		m_IsCompleteConnect = true;
	}
	void SendCompleteAssetBundle()
	{
	}
	//シーン終了関数
	void SendCompleteFadeout()
	{
		StopCoroutine("BuildScene");
		m_IsCompleteConnect = false;
		UIManager.ClearGroup(groupName);
		ModalDialog.ClearAllDialog();
		CardUtils.CloseDetailWindow();
	}
	//前の画面へ戻る
	void SendMessageBack()
	{
		SceneManager.BackScene();
	}
	
	//シーンが生成された後にデータを取得したりViewを制御したりしてシーンを構築する
	private IEnumerator BuildScene()
	{
		while (SceneManager.Instance == null) {
			yield return null;
		}
		
		// UIのグルーピング
		UIManager.BeginGroup(groupName);
		
		 // Background and view are created between BeginGroup and EndGroup, so
		 // UIManager.ClearGroup in SendCompleteFadeout removes them together.
		 Transform title = BgCommon.Create("Assets/Resources/Prefabs/Colosseum/portal_bg.prefab", BgCommon.ButtonNumDef.THREE, null, true).transform.FindChild("anc_top_left");
		if( title != null ) {
			// タイトル側でセットアップされているケースがあるので非表示にする
			title.gameObject.SetActive(false);
		}
		
		ColosseumExamSelectView view = UIManager.Instantiate( "Assets/Resources/Prefabs/Colosseum/exam.prefab", "ui", UIAnchor.Side.Center).GetComponent<ColosseumExamSelectView>();

        UIManager.EndGroup();


		// No response is read until SendCompleteConnect sets the flag.
		while (m_IsCompleteConnect == false) {
			yield return null;
		}

		// 通信結果取得
		var response = ConnectManager.Response<PracticeArenaListResponse>();
		// Without a response, no data model or controller is created, and PlaySkit receives null
		// and plays nothing.
		if( response != null ) {
			// 取得した結果を元にデータモデル生成
			m_DataModel = new ColosseumExamSelectDataModel( response );
			// 上記のデータをもとにコントローラ生成
			ColosseumExamSelectController controller = gameObject.AddComponent<ColosseumExamSelectController>();
			controller.Setup( m_DataModel, view );
		}

		// スキット再生されるよ
		PlaySkit( response != null ? response.skit : null );
        
        // 戦績報告画面からの引数取得
		object windowTitle;
		object text;
		// Both window_title and window_info must be present for the dialog to open; chara_id is
		// optional and falls back to the nation's navigator character. The casts below throw
		// InvalidCastException if the arguments hold other types.
		if( (SceneManager.CurrentScene.args != null) && SceneManager.CurrentScene.args.TryGetValue("window_title", out windowTitle) && 
			SceneManager.CurrentScene.args.TryGetValue("window_info", out text)	){
			object chara_id;
			if( SceneManager.CurrentScene.args.TryGetValue("chara_id",out chara_id)){ 
				ColosseumExamOperatorConfirm.Open( 
					(string)text,
					"overlay", 
					null, 
					null, 
					null,
					null,
					null,
					(int)chara_id, 
					(string)windowTitle );				
			}else{
				ColosseumExamOperatorConfirm.Open( 
					(string)text,
					"overlay", 
					null, 
					null, 
					null,
					null,
					null,
					DataContext.GetNationBaseData( PlayerContext.nationID ).navi_chara_id_btl, 
					(string)windowTitle );
			}
		}
		
	}
	

	// スキットを再生
	void PlaySkit( SSvSkit skit ) {
		// Only the first script in skit_list is played; events on this object are disabled while
		// it plays and re-enabled by onFinish.
		if( skit != null && skit.skit_list != null && skit.skit_list.Length > 0 ) {
			SSvSkitScript skitScript = skit.skit_list[0];
			System.Action onFinish = ()=>{ SystemFunction.EnableEvents( gameObject, true ); };
			int skitID = PlaySkit( skitScript.id, skit, onFinish );
			if( skitID != 0 ) {
				SystemFunction.DisableEvents( gameObject, true );
			}
		}
	}

  // スキットプレイヤー生成
  int PlaySkit( int skitID, SSvSkit skit, System.Action onFinish ) {
    SkitPlayer player = SkitPlayer.Open( "overlay", skit );
    player.PlayScene( skitID, 
                      ()=>
                      {
                        player.Close();
                        if( onFinish != null ) {
                          onFinish();
                        }
                      });
    // Returns the id it was given, so a script id of 0 leaves events enabled even though a player
    // was opened.
    return skitID;
   }

}
