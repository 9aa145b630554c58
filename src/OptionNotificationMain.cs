/*
 * Scene controller for the push notification settings. Update calls m_Proc.Execute, which runs the
 * current Func. Init builds the background, title and settings panel, then switches to Wait. A
 * back request, from the panel's BackButtonDelegate or from SendMessageBack, switches to
 * RequestComplete, which asks OptionConnector to send the settings and returns to the previous
 * scene in its callback. SendCompleteConnect passes the response's param_array to
 * OptionConnector.UpdateOption, and SendFailedConnect returns to the previous scene directly.
 */
using System;
using UnityEngine;

/// <summary>
/// Option push notification 設定
/// <para>特殊処理するような操作が必要になったらここに作る</para>
/// <para>基本的にシーンをまたがないのであれば独自の場所にコントラクを作ること</para>
/// </summary>
public class OptionNotificationMain : SingletonBase<OptionNotificationMain>
{
	private Procedure			m_Proc			= new Procedure();
	private OptionConnector		m_Connector		= new OptionConnector();

	//--------------------------------------------------------
	// Monobehaviour
	//--------------------------------------------------------

	/// <summary>
	/// 初期化（本来のAwakeみたいなのの処理。同期処理のシーンとか使わない場合はそのまま削ってOK）
	/// </summary>
	private void Start()
	{
		m_Proc.Func		= this.Init;
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	/// <summary>
	/// SingletonAwake
	/// SingletonDestroyでやることはOnDestoryに書くこと
	/// シングルトンの分まで干渉しないように。
	/// </summary>
	protected override void OnSingletonAwake()
	{
	}

	/// <summary>
	/// 後始末
	/// 破棄時に行う処理は実装ごとにここで作ってください
	/// ※呼ばれない場合もあるので処理は最小限にする。基本的に管轄のUIObject群はUIManager.ClearGroupさせること
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("option_notification");
	}
	

	//--------------------------------------------------------
	// プライベート
	//--------------------------------------------------------

	/// <summary>
	/// フェードイン完了
	/// </summary>
	private void SendCompleteFadein(){}	// Unused


	/// <summary>
	/// 成功時のレスポンスを受け取る
	/// </summary>
	private void SendCompleteConnect()
	{
		OptionGetResponse response = ConnectManager.Response<OptionGetResponse>();
		m_Connector.UpdateOption(response.param_array);
	}

	/// <summary>
	/// 失敗時のレスポンスを受け取る
	/// </summary>
	private void SendFailedConnect()
	{
		SceneManager.BackScene();
	}

	/// <summary>
	/// アセットバンドル読み込み完了
	/// </summary>
	private void SendCompleteAssetBundle() { }	// Unused

	/// <summary>
	/// フェードアウト完了
	/// </summary>
	private void SendCompleteFadeout() { }	// Unused

	/// <summary>
	/// メッセージから戻るイベントを受け取る
	/// </summary>
	private void SendMessageBack()
	{
		OnBackSceneRequest();
	}

	/// <summary>
	/// 管理している機能の初期化
	/// </summary>
	private void Init()
	{
		UIManager.BeginGroup("option_notification");

		BgCommon.Create(BgCommon.ButtonNumDef.ONE);

		BgCommon.title.text = Localization.instance.Get("OPTION_NOTIFICATION_SETTING");


		var ui = UIManager.Instantiate("Assets/Resources/Prefabs/Option/ui_option_notification.prefab", "ui").GetComponent<OptionNotificationUI>(); // autorelease

		ui.BackButtonDelegate += OnBackSceneRequest;

		UIManager.EndGroup();

		// 派生コンポーネントのInstantiate処理が終わったらWait
		m_Proc.Func		= this.Wait;
	}

	/// <summary>
	/// 受け付け待ち
	/// </summary>
	private void Wait()
	{
	}

	private void RequestComplete()
	{
		// 送る
		var request = m_Connector.RequestOptionSet((bool success) => {
			// The callback leaves the scene whether or not the send succeeded.
			SceneManager.BackScene();

		});

		// If RequestOptionSet returns false, Func stays RequestComplete, so the send is tried
		// again on the next Execute.
		if (request)
		{
			// 送信
			m_Proc.Func = this.WaitComplete;
		}
	}

	private void WaitComplete()
	{
	}

	private void OnBackSceneRequest()
	{
		// Once a send is under way (Func is WaitComplete), further back requests are ignored, so
		// the settings are sent only once. The comparison works because delegates made from the
		// same method and target compare equal.
		if (m_Proc.Func != WaitComplete)
		{
			m_Proc.Func = RequestComplete;
		}
	}
}
