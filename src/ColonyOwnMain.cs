/*
 * Drives the player's own colony scene on top of ColonyBase. Awake subscribes to SimMainUI, the
 * building controller, the connector and many PlayerContext events; each popup event appends a
 * Popup kind to m_PopupList. OnSingletonDestroy removes every subscription. Start wires the farm
 * buttons, which must happen before UpdateSchedule can fill the build-list label. A completed
 * connection stores the town response (tutorial or normal), shows SimMain, sets or clears its mask
 * and runs the tutorial sequencer. A failed connection retries through a dialog until a request
 * succeeds.
 */
using UnityEngine;
using System;

public class ColonyOwnMain : ColonyBase 
{
	#region Field
	
	private bool m_AceEvent;
	private bool m_Notice;
	private bool m_PopupMessage;
	private bool m_NotificationShopItem;
	private bool m_WarInfo;
	private bool m_QuestInfo;
	private bool m_LoginBonus;

	GameObject m_FieldmapManager;

	#endregion

	#region MonoBehaviour

	//
	// MonoBehaviour
	//
	// <summary>
	/// 開始
	/// </summary>
	protected override void Start()
	{
		//スーパーの呼び出し
		base.Start();

		// Shows the farming-side anchors that the build, build-list and harvest buttons below
		// belong to.
		SingletonBase<SimMainUI>.Instance.AncRightFarmingObject.SetActive(true);
		SingletonBase<SimMainUI>.Instance.AncLeftFarmingObject.SetActive(true);

		m_BuildButtonEventListener = 	SingletonBase<SimMainUI>.Instance.TransformFarmBuild.GetComponent<UIEventListener>();
		m_BuildCpButtonEventListener = 	SingletonBase<SimMainUI>.Instance.TransformFarmBuildCp.GetComponent<UIEventListener>();
		m_BuildListButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformFarmBuildList.GetComponent<UIEventListener>();
		m_HarvestButtonEventListener = 	SingletonBase<SimMainUI>.Instance.TransformFarmHarvest.GetComponent<UIEventListener>();

		// Label on the build-list button; UpdateSchedule writes the "used/max" count into it.
		m_BuildListButtonLabel = SingletonBase<SimMainUI>.Instance.TransformFarmBuildList.FindChild("txt_value").GetComponent<UILabel>();

		m_BuildButtonEventListener.onClick = OnClickBuild;
		m_BuildCpButtonEventListener.onClick = OnClickBuildCp;
		m_BuildListButtonEventListener.onClick = OnClickBuildList;
		m_HarvestButtonEventListener.onClick = OnClickHarvest;

		// If Connector.IsFixed is already true, the label is filled now rather than waiting for
		// the UpdateScheduleDelegate subscription made in OnSingletonAwake.
		if(Connector.IsFixed) UpdateSchedule();

	}

	/// <summary>
	/// 生成
	/// </summary>
	protected override void OnSingletonAwake()
	{
		//スーパーの呼び出し
		base.OnSingletonAwake();

		//ローカル情報登録
		m_Info = Info.All;
		// Together with Info.All, marks this as the player's own colony, unlike the visit variant.
		m_Own = true;

		//リソースアイコンスプライトをクリア
		ColonyResourceIcon.Clear();

		//コリジョンハンドラ登録
		m_AlertButtonEventListener = 	SingletonBase<SimMainUI>.Instance.TransformAlert.GetComponent<UIEventListener>();
		// The alert button is hooked at once only if the left panel is already shown. Otherwise
		// OnSlideinLeft hooks it after the slide-in and then unsubscribes itself.
		if(SingletonBase<SimMainUI>.Instance.ShowedLeft)
		{
			m_AlertButtonEventListener.onClick += OnClickAlert;
		}
		else
		{
			SingletonBase<SimMainUI>.Instance.SlideinLeftDelegate += OnSlideinLeft;
		}


		if(SingletonBase<SimMainUI>.Instance != null)
		{
			SingletonBase<SimMainUI>.Instance.onGetReward += OnGetReward;
		}

		// Lets the harvest-all button appear once buildings finish loading.
		Controller.onLoadedBldg += OnLoadedBldg;

		PlayerContext.newsUpdateDelegate += UpdateNews;
		// Keeps the build-list count current whenever the connector's schedule changes.
		m_Connector.UpdateScheduleDelegate += UpdateSchedule;

		//エピローグポップアップ 
		PlayerContext.updateEpilogue += PopupEpilogue;
		
		//シナリオイベント告知ポップアップ 
		PlayerContext.aceEventInfoDelegate += PopupAceEvent;
		
		//告知ポップアップ 
		PlayerContext.newsDispDelegate += PopupNewsDisplay;
		
		//お知らせポップアップ 
		PlayerContext.noticeUpdateDelegate += PopupNotice;

		//メッセージポップアップ 
		PlayerContext.popupMessageDelegate += PopupMessage;

		//ショップ通知ポップアップ 
		PlayerContext.notificationShopItemDelegate += PopupShop;

		//ワールド戦ポップアップ 
		PlayerContext.townWarInfoDelegate += PopupWar;
		
		//クエスト解除ポップアップ 
		PlayerContext.questInfoDelegate += PopupQuestInfo;

		//発生イベントポップアップ 
		PlayerContext.updatePassiveEvent += PopupPassiveEvent;
		
		//着信ポップアップ 
		PlayerContext.updateCall += PopupCall;

		//ログインボーナスポップアップ 
		PlayerContext.updateLoginBonus += PopupLoginBonus;
		
		//クエストポップアップ 
		PlayerContext.questColonyDelegate += PopupQuest;
	}

	/// <summary>
	/// 破棄
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		//クエストポップアップ 
		PlayerContext.questColonyDelegate -= PopupQuest;

		//ログインボーナスポップアップ 
		PlayerContext.updateLoginBonus -= PopupLoginBonus;
		
		//着信ポップアップ 
		PlayerContext.updateCall -= PopupCall;
		
		//発生イベントポップアップ 
		PlayerContext.updatePassiveEvent -= PopupPassiveEvent;
		
		//クエスト解除ポップアップ 
		PlayerContext.questInfoDelegate -= PopupQuestInfo;
		
		//ワールド戦ポップアップ 
		PlayerContext.townWarInfoDelegate -= PopupWar;
		
		//ショップ通知ポップアップ 
		PlayerContext.notificationShopItemDelegate -= PopupShop;
		
		//メッセージポップアップ 
		PlayerContext.popupMessageDelegate -= PopupMessage;
		
		//お知らせポップアップ 
		PlayerContext.noticeUpdateDelegate -= PopupNotice;
		
		//告知ポップアップ 
		PlayerContext.newsDispDelegate -= PopupNewsDisplay;
		
		//シナリオイベント告知ポップアップ 
		PlayerContext.aceEventInfoDelegate -= PopupAceEvent;
		
		//エピローグポップアップ 
		PlayerContext.updateEpilogue -= PopupEpilogue;

		// Unsubscriptions mirror the awake subscriptions, so no PlayerContext or connector event
		// calls into a destroyed object.
		m_Connector.UpdateScheduleDelegate -= UpdateSchedule;
		
		//ニュース情報変更ハンドラ解除
		PlayerContext.newsUpdateDelegate -= UpdateNews;

		Controller.onLoadedBldg -= OnLoadedBldg;

		//スライドイン解除
		if(SingletonBase<SimMainUI>.Instance != null)
		{
			SingletonBase<SimMainUI>.Instance.onGetReward -= OnGetReward;

			// Removing a handler that was never added, or already removed by OnSlideinLeft, leaves
			// a C# delegate unchanged, so this is done unconditionally.
			SingletonBase<SimMainUI>.Instance.SlideinLeftDelegate -= OnSlideinLeft;
		}
		//コリジョンハンドラ解除
		m_AlertButtonEventListener.onClick -= OnClickAlert;

		//スーパーの呼び出し
		base.OnSingletonDestroy();

		//メインマスク解除
		if(SingletonBase<SimMain>.Instance != null && !TutorialManager.IsTutorial) SingletonBase<SimMain>.Instance.UnsetMask(13312L);

		//クエスト情報シーン解除
		SceneManager.RemoveScene("quest_info");
		
		// Destroyed only if something assigned it, since the field starts null.
		if(m_FieldmapManager != null)
		{
			GameObject.Destroy(m_FieldmapManager);
		}
	}
	#endregion


	#region Event

	/// <summary>
	/// (フェードイン完了時に遊びで呼ばれてるので注意)
	/// </summary>
	void SendCompleteFadein()
	{
	}

	/// <summary>
	/// 安全を考慮
	/// </summary>
	void SendCompleteConnect()
	{
		// The tutorial reads a Tutorial2TownResponse instead of a TownResponse; both are passed to
		// the connector the same way.
		if(TutorialManager.IsTutorial)
		{
			Tutorial2TownResponse response = ConnectManager.Response<Tutorial2TownResponse>();
			
			//プレイヤー情報をセット
			m_Connector.SetTownResponse(response);
		}
		else
		{
			TownResponse response = ConnectManager.Response<TownResponse>();
			
			//プレイヤー情報をセット
			m_Connector.SetTownResponse(response);
		}

		// Set before SimMain and the tutorial sequencer are touched.
		m_ConnectComplete = true;


		if( SingletonBase<SimMain>.Instance != null)
		{
			SingletonBase<SimMain>.Instance.ShowAll();

			//マスク再設定
			if(TutorialManager.IsTutorial)
			{
				// The tutorial sets the mask with -1L; normal play unsets it with the same value.
				SingletonBase<SimMain>.Instance.SetMask(-1L);
			}
			else
			{
				SingletonBase<SimMain>.Instance.UnsetMask(-1L);
			}
		}

		//コロニーチュートリアルシーケンサ実行
		SingletonBase<ColonyTutorialSequencer>.Instance.Execute();
	}

	/// <summary>
	/// 安全を考慮
	/// </summary>
	void SendFailedConnect()
	{
		// The three delegates are declared null first so the lambdas can refer to each other:
		// request passes callback and error, and error passes request back to the dialog.
		Action<bool> callback = null;
		ServerWebAccessManager.ErrorMessageHandler error = null;
		Action request = null;

		callback = (success) =>
		{
			// Only success continues into the normal completion path; failures are handled through
			// the error handler.
			if(success)
			{
				SendCompleteConnect();
			}
		};
		
		// On a network error the dialog is given request for two of its callback parameters, so
		// pressing the retry button issues the same colony request again.
		error = (resp) =>
		{
			// ネットワーク切断時
			ErrorDialogManager.RequestSimple(
				Localization.Localize("ERROR_NETWORK_RETRY"),
				"overlay",
				null,
				null,
				request,
				request,
				Localization.Localize("ERROR_BUTTON_RETRY")
				);
			
			return true;
		};

		request = () =>
		{
			ConnectManager.RequestColony(callback, null, error);
		};

		// No request is made after a fatal error, so no retry dialog appears.
		if(!ConnectManager.IsFatalError)
		{
			request();
		}

	}

	/// <summary>
	/// (フェードイン完了時に遊びで呼ばれてるので注意)
	/// </summary>
	void SendCompleteAssetBundle()
	{
	}

	/// <summary>
	/// コロニーシーンが終わる前に送られてくるメッセージの処理
	/// </summary>
	void SendCompleteFadeout()
	{
		SceneManager.RemoveScene("colony_build");
		SceneManager.RemoveScene("colony_bldg_control");
		SceneManager.RemoveScene("colony_bldg_management");
	}

	/// <summary>
	/// 戻るメッセージを受け取った
	/// </summary>
	void SendMessageBack ()
	{
		// Ignores back input when the main UI is missing, hidden, or the sim server is
		// mid-request, so the scene is not left during a request.
		if(SingletonBase<SimMainUI>.Instance == null)
		{
			//届くな
			return;
		}
		
		if(!SingletonBase<SimMainUI>.Instance.IsShown)
		{
			//届いた
			return;
		}

		if(ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting)
		{
			//通信中
			return;
		}

		SceneManager.BackScene();
	}

	/// <summary>
	/// 予定の更新
	/// </summary>
	void UpdateSchedule()
	{
		//建設状況の表示
		if(m_BuildListButtonLabel == null)
		{
			return;
		}

		// Example: 2 schedules with BuildActiveMax 1 and BuildReserveMax 2 shows "2/3".
		m_BuildListButtonLabel.text = m_Connector.Schedules.Length + "/" + (m_Connector.BuildActiveMax + m_Connector.BuildReserveMax);

		// When building is limited, the normal build button is swapped for the Cp variant, and its
		// switch is shown unless the Cp path is limited too.
		if(m_Connector.IsBuildLimited)
		{
			SingletonBase<SimMainUI>.Instance.TransformFarmBuild.gameObject.SetActive(false);
			SingletonBase<SimMainUI>.Instance.TransformFarmBuildCp.gameObject.SetActive(true);
			
			if(m_Connector.IsBuildCpLimited)
			{
				SingletonBase<SimMainUI>.Instance.SwitchFarmBuildCp.SetActive(false);
			}
			else
			{
				SingletonBase<SimMainUI>.Instance.SwitchFarmBuildCp.SetActive(true);
			}
		}
		else
		{
			SingletonBase<SimMainUI>.Instance.TransformFarmBuild.gameObject.SetActive(true);
			SingletonBase<SimMainUI>.Instance.TransformFarmBuildCp.gameObject.SetActive(false);
		}
	}


	/// <summary>
	/// ニュース情報が変更された
	/// </summary>
	void UpdateNews()
	{
		//お知らせアイコンの更新
		if(PlayerContext.news.is_alert != 0)
		{
			SingletonBase<SimMainUI>.Instance.TransformAlert.gameObject.SetActive(true);
		}
		else
		{
			SingletonBase<SimMainUI>.Instance.TransformAlert.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// スライドイン完了（左）
	/// </summary>
	void OnSlideinLeft()
	{
		// Self-removal makes this a one-shot handler, so OnClickAlert is added only once.
		SingletonBase<SimMainUI>.Instance.SlideinLeftDelegate -= OnSlideinLeft;

		//コリジョンハンドラ登録
		m_AlertButtonEventListener.onClick += OnClickAlert;
	}

	/// <summary>
	/// お知らせボタンが押された
	/// </summary>
	void OnClickAlert(GameObject go)
	{
		// Opens the field map as an object scene with the arguments FieldUtil builds for -1.
		SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
	}

	/// <summary>
	/// 建物のロードが終了した
	/// </summary>
	protected void OnLoadedBldg ()
	{
		//収穫一括ボタン
		if(PlayerContext.menuInfo.is_harvest_all == 0)
		{
			return;
		}

		// Starts the harvest-all combo only while a combo is active and not already ending.
		if(Controller.HarvestController.IsCombo && !Controller.HarvestController.IsEnding)
		{
			Controller.HarvestController.CreateHarvestAll();
		}

		m_HarvestButtonEventListener.gameObject.SetActive(true);
	}

	/// <summary>
	/// 一括収穫ボタンが押された
	/// </summary>
	protected void OnClickHarvest (GameObject go)
	{
		Controller.HarvestAll();
	}

	/// <summary>
	/// バトル報酬獲得
	/// </summary>
	protected void OnGetReward ()
	{
		//収穫一括ボタン
		if(PlayerContext.menuInfo.is_harvest_all == 0)
		{
			return;
		}
		
		// Before buildings load, the button is left hidden; OnLoadedBldg shows it once loading
		// finishes.
		if(Controller.IsLoaded)
		{
			m_HarvestButtonEventListener.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// エピローグ
	/// </summary>
	private void PopupEpilogue ()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.Epilogue);
	}

	/// <summary>
	/// シナリオイベント告知
	/// </summary>
	private void PopupAceEvent ()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.EventAce);
	}

	/// <summary>
	/// 告知
	/// </summary>
	private void PopupNewsDisplay ()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.NewsDisp);
	}

	/// <summary>
	/// お知らせ
	/// </summary>
	private void PopupNotice ()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.Notice);
	}

	/// <summary>
	/// メッセージ
	/// </summary>
	private void PopupMessage ()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.Message);
	}

	/// <summary>
	/// ショップ通知
	/// </summary>
	private void PopupShop ()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.Shop);
	}

	/// <summary>
	/// ワールド情勢
	/// </summary>
	private void PopupWar ()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.War);
	}

	/// <summary>
	/// クエスト解除
	/// </summary>
	private void PopupQuestInfo ()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.QuestInfo);
	}

	/// <summary>
	/// イベント発生
	/// </summary>
	private void PopupPassiveEvent()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.EventPassive);
	}

	/// <summary>
	/// 着信
	/// </summary>
	private void PopupCall ()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.Call);
	}

	/// <summary>
	/// ログインボーナスセール
	/// </summary>
	private void PopupLoginBonus()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.LoginBonus);
	}
	/// <summary>
	/// クエスト
	/// </summary>
	private void PopupQuest()
	{
		//ポップアップ追加
		m_PopupList.Add(Popup.Quest);
	}

	#endregion
}
