/*
 * Builds the colosseum top screen as a singleton. OnSingletonAwake starts the BuildScene
 * coroutine, which waits for the SceneManager, creates the background and view inside the
 * "colosseum_top" UI group, then waits until SendCompleteConnect sets isCompleteConnect. Only then
 * does it read the ArenaSelectResponse, build the data model and attach a controller that wires
 * model and view together. SendCompleteFadeout stops the coroutine and tears the group down, and
 * OnSingletonDestroy aborts a request still in flight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// コロシアムトップ.
/// </summary>
public class ColosseumTopMain : SingletonBase<ColosseumTopMain>
{
	public static readonly string groupName = "colosseum_top";

	/// <summary>接続完了フラグ.</summary>
	private bool isCompleteConnect;
	/// <summary>データモデル.</summary>
	private ColosseumTopDataModel m_DataModel;

	/// <summary>
	/// シングルトン初期化時に一度だけ実行される
	/// </summary>
	protected override void OnSingletonAwake()
	{
		isCompleteConnect = false;
		// Started by name so that StopCoroutine("BuildScene") in SendCompleteFadeout can stop it.
		StartCoroutine("BuildScene");
	}

	/// <summary>
	/// インスタンス解放時に行いたい処理はここに.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		if (m_DataModel != null)
		{
			//通信中なら通信を中断する
			if (m_DataModel.IsConnecting)
			{
				m_DataModel.Abort();
			}
		}
	}

	/// <summary>
	/// フェードインの完了通知.
	/// </summary>
	private void SendCompleteFadein()
	{
	}

	/// <summary>
	/// 通信の完了通知.
	/// </summary>
	private void SendCompleteConnect()
	{
		isCompleteConnect = true;
	}

	/// <summary>
	/// アセット取得の完了通知.
	/// </summary>
	private void SendCompleteAssetBundle()
	{
	}

	/// <summary>
	/// フェードアウト完了通知.
	/// </summary>
	private void SendCompleteFadeout()
	{
		// Stopping first keeps BuildScene from attaching a controller to UI that is about to be
		// cleared.
		StopCoroutine("BuildScene");
		
		//次のメインに必要な変数をリセットしておく
		isCompleteConnect = false;

		// ビューのUIを削除
		UIManager.ClearGroup(groupName);

		// すべてのダイアログ削除
		ModalDialog.ClearAllDialog();
		
		// カード詳細画面：終了
		CardUtils.CloseDetailWindow();
	}

	/// <summary>
	/// バックボタンのメッセージング
	/// </summary>
	private void SendMessageBack()
	{
		SceneManager.BackScene();
	}

	/// <summary>
	/// 画面コルーチン処理
	/// </summary>
	private IEnumerator BuildScene()
	{
		// Waits one frame at a time until the SceneManager singleton exists.
		while (SingletonBase<SceneManager>.Instance == null)
		{
			yield return null;
		}

		// 作成対象のグループ名を生成
		UIManager.BeginGroup(groupName);

		// 背景生成.
		var bg = BgCommon.Create("Assets/Resources/Prefabs/Colosseum/portal_bg.prefab", BgCommon.ButtonNumDef.ONE, null, true);
		// Hides the background's top-left anchor when it is present.
		var title = bg.transform.FindChild("anc_top_left");
		if (title != null)
		{
			title.gameObject.SetActive(false);
		}

		// 画面を構築
		var view = UIManager.Instantiate("Assets/Resources/Prefabs/Colosseum/select.prefab", "ui", UIAnchor.Side.Center).GetComponent<ColosseumTopView>();

		// ビューの構築を完了
		UIManager.EndGroup();

		//待機
		while (isCompleteConnect == false)
		{
			// Polls once per frame, and the flag is set only by SendCompleteConnect.
			yield return null;
		}

		// サーバーからレスポンスデータを受け取る
		ArenaSelectResponse response = ConnectManager.Response<ArenaSelectResponse>();

		// With no response, the view stays on screen without data and no controller is added.
		if (response != null)
		{
			// 画面情報を構築
			m_DataModel = new ColosseumTopDataModel(response);

			// コントローラを作成してデータ、ビューをセット
			ColosseumTopController controller = gameObject.AddComponent<ColosseumTopController>();
			controller.Setup(m_DataModel, view);
		}
	}
}
