/*
 * Singleton entry point of the exchange screen. On awake it starts BuildScene, which waits for
 * SceneManager and builds the background and exchange view. It then waits until
 * SendCompleteConnect reports the market list reply before creating the data model and attaching
 * an ExchangeController. The other Send methods react to scene events: they recenter both lists
 * after fade-in, tear down the UI group and dialogs after fade-out, and honor the controller's
 * LockBack on back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>交換所画面</summary>
public class ExchangeMain : SingletonBase<ExchangeMain> {
	public static readonly string groupName = "exchange_main";	// UIGroup名
	private bool m_IsCompleteConnect;							// 通信完了フラグ
	private ExchangeDataModel m_DataModel;						// 交換所データ
	private ExchangeController m_Controller;					// 交換所コントローラー

	/// 起動直後
	protected override void OnSingletonAwake() {
		m_IsCompleteConnect = false;
		// Started by name so SendCompleteFadeout can stop it with StopCoroutine("BuildScene").
		StartCoroutine("BuildScene");
	}

	/// <summary>破棄時</summary>
	protected override void OnSingletonDestroy() {
		// 切断
		if (null != m_DataModel && m_DataModel.IsConnecting) {
			m_DataModel.Abort();
		}
	}

	// sendmessage

	/// <summary>シーンの表示が終了したときに呼ぶイベント</summary>
	private void SendCompleteFadein() {
        if (null != m_Controller)
        {
            // The controller is null until BuildScene has a reply, so a fade-in that finishes
            // first skips recentering.
            m_Controller.CardView.Recenter(0);
            m_Controller.OtherView.Recenter(0);
        }
	}

	/// <summary>通信が完了したときに呼ぶイベント</summary>
	private void SendCompleteConnect() {
		m_IsCompleteConnect = true;
	}

	/// <summary>アセットバンドル読み込み完了時に呼ぶイベント</summary>
	private void SendCompleteAssetBundle() {
	}

	/// <summary>フェードアウト完了時に呼ぶイベント</summary>
	private void SendCompleteFadeout() {
		StopCoroutine("BuildScene");
		m_IsCompleteConnect = false;
		
		UIManager.ClearGroup(groupName);

		ModalDialog.ClearAllDialog();
    }

	/// <summary>戻るボタンイベント</summary>
	private void SendMessageBack() {
		if ( null == m_Controller || !m_Controller.LockBack ) {
			SceneManager.BackScene();
		}
	}

	/// <summary>
	/// 通信中画面開始
	/// 交換所画面構築	コルーチン
	/// </summary>
	/// <returns></returns>
	private IEnumerator BuildScene()
	{
		while (null == SceneManager.Instance) yield return 0;

		UIManager.BeginGroup(groupName);

		BgCommon.Create(BgCommon.ButtonNumDef.ONE);
		BgCommon.title.text = Localization.Localize("EXCHANGE_TITLE");

		// 交換所画面
		ExchangeView view = UIManager.Instantiate("Assets/Resources/Prefabs/Exchange/exchange_view.prefab", "ui").GetComponent<ExchangeView>();
		
		UIManager.EndGroup();
		
		// 接続の完了を待つ
		while (!m_IsCompleteConnect) {
			yield return 0;
		}

		// レスポンス取得
		MarketListViewResponse response = ConnectManager.Response<MarketListViewResponse>();
		// With no reply, no controller is added and back navigation stays unlocked.
		if (null != response) {
			// データモデル作成
			m_DataModel = new ExchangeDataModel(response);
			// コントローラー追加
			m_Controller = gameObject.AddComponent<ExchangeController>();
			// View情報を追加
			m_Controller.Setup(m_DataModel, view);
		}
	}
}
