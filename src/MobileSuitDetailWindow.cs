using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MobileSuitDetailWindow : SingletonBase<MobileSuitDetailWindow>
{
	SSvMobileSuit m_MobileSuit;
	SSvMobileSuit[] m_MobileSuitList;

	System.Action m_ClosedAction;
	System.Action<ServerWebResponse> m_SellAction;
	System.Action<ServerWebResponse> m_SkillDeleteAction;
	System.Action<ServerWebResponse> m_RepairAction;
	System.Action<ServerWebResponse> m_LockAciton;
	System.Action<bool> m_ReceiveAction; // 引き出し用の関数
	System.Action<long> m_InventoryAction; // 倉庫に保存用の関数
	System.Action<int> m_SelectAction; // モビルスーツ選択用の関数

	UILabel m_RepairText;
	UIButton m_RepairButton;
	UIButton m_SellButton;
	UIButton m_LockButton;
	UIButton m_ReceiveButton;
	UIButton m_InventoryButton;
	UIButton m_SkillButton2_Acquire;
	UIButton m_SkillButton3_Acquire;
	UIButton m_SelectButton;
	MobileSuitDetailView m_View;
	MobileSuitDetailConnect m_Connect;
	WindowBase m_WindowBase;
	bool m_ForceDisableRepair;
	// 《trueならば修理完了済み》
	bool m_RepairMode;

	int mixListType = 0;
		
	#region пользовательские данные UI

	/// <summary>
	/// Корневое окно.
	/// </summary>
	public WindowBase RootView
	{
		get { return m_WindowBase; }
	}

	/// <summary>
	/// View.
	/// </summary>
	public MobileSuitDetailView ContentView
	{
		get { return m_View; }
	}

	public UIButton LockButton
	{
		get{ return m_LockButton;}
	}
	
	public bool ForceDisableRepair
	{
		get { return m_ForceDisableRepair; }
		set { m_ForceDisableRepair = value; }
	}

	public ConnectBase Connector
	{
		get;
		set;
	}

	bool skillCompose = true;
	public bool SkillCompose
	{
		get
		{
			return skillCompose;
		}
		set
		{
			m_SkillButton2_Acquire.GetComponent<BoxCollider>().enabled = value;
			m_SkillButton3_Acquire.GetComponent<BoxCollider>().enabled = value;

			skillCompose = value;
		}

	}

	public int MixListType{
		get{return mixListType;}
		set{mixListType = value;}
	}

	#endregion
	
	#region MonoBehaviourMethods

	void Update()
	{
		m_LockButton.isEnabled = m_SellButton.isEnabled = !m_View.IsAnimating && m_MobileSuit != null;
		if( m_MobileSuit == null ) return;
		WindowUtility.SetButtonStatusColor( m_SellButton, m_MobileSuit.is_lock == (int)WindowUtility.LockStatus.UNLOCK );
		WindowUtility.SetButtonStatusColor( m_LockButton, m_MobileSuit.is_lock != (int)WindowUtility.LockStatus.UNLOCK );
	}

	#endregion

	public void Initialize(SSvMobileSuit mobileSuit, System.Action closedAcion, System.Action<ServerWebResponse> lockAction )
	{
		initializeCore( new SSvMobileSuit[]{ mobileSuit }, 0, closedAcion, null, null, null, lockAction );
	}

	/// <summary>
	/// モビルスーツ詳細画面オープン.
	/// </summary>
	/// <param name="mobileSuit">Mobile suit.</param>
	public void Initialize(SSvMobileSuit mobileSuit, System.Action closedAction)
	{
		Initialize(new SSvMobileSuit[]{ mobileSuit }, 0, closedAction);
	}

	public void Initialize(SSvMobileSuit[] mobileSuitList, int start, System.Action closedAction)
	{
		initializeCore(mobileSuitList, start, closedAction, null, null, null);
	}

	public void Initialize(SSvMobileSuit[] mobileSuitList, int start, System.Action closedAction, System.Action<ServerWebResponse> sellAction, System.Action<ServerWebResponse> skillDeleteAction, System.Action<ServerWebResponse> repairAction)
	{
		initializeCore(mobileSuitList, start, closedAction, sellAction, skillDeleteAction, repairAction);
	}

	public void Initialize(SSvMobileSuit ms, System.Action closedAction, System.Action<ServerWebResponse> sellAction, System.Action<ServerWebResponse> skillDeleteAction, System.Action<ServerWebResponse> repairAction, System.Action<ServerWebResponse> lockAction, System.Action<bool> receiveAction = null, System.Action<long> inventoryAction = null , System.Action<int> selectAction = null)
	{
		Initialize( new SSvMobileSuit[]{ ms }, 0, closedAction, sellAction, skillDeleteAction, repairAction, lockAction, receiveAction, inventoryAction, selectAction );
	}
	public void Initialize(SSvMobileSuit[] msList, int start, System.Action closedAction, System.Action<ServerWebResponse> sellAction, System.Action<ServerWebResponse> skillDeleteAction, System.Action<ServerWebResponse> repairAction, System.Action<ServerWebResponse> lockAction, System.Action<bool> receiveAction = null, System.Action<long> inventoryAction = null , System.Action<int> selectAction = null)
	{
		initializeCore(msList, start, closedAction, sellAction, skillDeleteAction, repairAction, lockAction, receiveAction, inventoryAction, selectAction);
	}

	/// <summary>
	/// 詳細画面の表示更新を更新する.
	/// サーバー側の情報を更新した後に、更新内容を表示に反映したい場合等に利用.
	/// ※主に、モビルスーツの売却成功時に、売却成功のレスポンスとして返却されるモビルスーツ情報を画面内に表示するため.
	/// </summary>
	/// <param name="mobileSuit">Mobile suit.</param>
	public void Refresh(SSvMobileSuit mobileSuit, int defaultStart = 0)
	{
		if(mobileSuit != null && m_MobileSuitList != null)
		{
			int start = mobileSuit.uid != 0 ? Array.FindIndex(m_MobileSuitList, ms => mobileSuit.uid == ms.uid ) : Array.FindIndex(m_MobileSuitList, ms => mobileSuit.mid == ms.mid );
			if(start < 0) start = defaultStart;
			else m_MobileSuitList[start] = mobileSuit;

			m_View.Initialize( m_MobileSuitList, start );
		}
	}

	public MobileSuitRepairWindow ForceRecovery( bool isFlipMode = false )
	{
		SystemFunction.DisableEvents( m_View.gameObject, true );
		GameObject go = SceneManager.LoadAdditive("mobile_suit_repair_window");
		MobileSuitRepairWindow window = go.GetComponent<MobileSuitRepairWindow>();
		System.Action<ServerWebResponse> completeAction = delegate( ServerWebResponse response )
		{
			if( m_RepairAction != null )
			{
				m_RepairAction(response);
				m_RepairAction = null;
			}
			
			RecoveryMonsterResponse res = response as RecoveryMonsterResponse;
			if( res != null )
			{
				m_MobileSuit = res.monster;
			}
			m_RepairMode = true;
		};
		System.Action backAction = delegate()
		{
			m_View.gameObject.SetActive( true );
			SystemFunction.EnableEvents( m_View.gameObject, true );
			WindowUtility.ResetButton( m_View.gameObject );
			updateButton();
			if ( m_RepairMode && !isFlipMode) CloseWindow( false );
		};
		m_View.gameObject.SetActive( false );
		window.Initialize( m_MobileSuit, completeAction, backAction );
		return window;
	}
	
	public static void CloseWindow( bool withAnim = true )
	{
		if( SingletonBase<MobileSuitDetailWindow>.Instance != null )
		{
			if( withAnim )
			{
				if( SingletonBase<MobileSuitDetailWindow>.Instance.m_View != null )
				{
					SingletonBase<MobileSuitDetailWindow>.Instance.m_View.m_ScrollPanel.gameObject.SetActive(false);
				}
				SingletonBase<MobileSuitDetailWindow>.Instance.m_WindowBase.Close();
			}
			else SingletonBase<MobileSuitDetailWindow>.Instance.close();
		}
	}

	#region MonoBehaviourMethods

	protected override void OnSingletonAwake()
	{
		// Начинает группировать созданные на UI объекты так, чтобы их можно было удалить командой ClearGroup.
		UIManager.BeginGroup( "mobile_suit_detail_window" );

		// Panel
		UIManager.InstantiatePanel( "Assets/Resources/Prefabs/CardDetail/MobileSuit/panel_main", "ui_fore", "panel_main" );

		// Buttons
		WindowUtility.SetupEventListener( "panel_main/window/btn_sell", onClickSell, (go) => m_SellButton = go.GetComponent<UIButton>() );
		WindowUtility.SetupEventListener( "panel_main/window/btn_lock", onClickLock, (go) => m_LockButton = go.GetComponent<UIButton>() );
		WindowUtility.SetupEventListener( "panel_main/window/btn_hp_repair", onClickHpRecovery, (go) => m_RepairButton = go.GetComponent<UIButton>() );
		WindowUtility.SetupEventListener( "panel_main/window/04_skill/skill_1/main", onClickSkill1 );
		WindowUtility.SetupEventListener( "panel_main/window/04_skill/skill_2/main", onClickSkill2 );
		WindowUtility.SetupEventListener( "panel_main/window/04_skill/skill_3/main", onClickSkill3 );
		WindowUtility.SetupEventListener( "panel_main/window/04_skill/skill_2/no_data", onClickSkill2_Acquire, ( go ) => m_SkillButton2_Acquire = go.GetComponent<UIButton>() );
		WindowUtility.SetupEventListener( "panel_main/window/04_skill/skill_3/no_data", onClickSkill3_Acquire, ( go ) => m_SkillButton3_Acquire = go.GetComponent<UIButton>() );
		WindowUtility.SetupEventListener( "panel_main/window/00_weapons/btn_weapondetails", onClickWeapon );
		WindowUtility.SetupEventListener( "panel_main/window/01_status/btn_statusdetails", onClickPerformance );
		WindowUtility.SetupEventListener( "panel_main/window/title/btn_gndpedia", onClickMagnapedia );
		WindowUtility.SetupEventListener( "panel_main/window/btn_receive", onClickReceive, go => m_ReceiveButton = go.GetComponent<UIButton>() );
		WindowUtility.SetupEventListener( "panel_main/window/btn_store", onClickInventory, go => m_InventoryButton = go.GetComponent<UIButton>() );
		WindowUtility.SetupEventListener( "panel_main/window/btn_select", onClickSelect, go => m_SelectButton = go.GetComponent<UIButton>() );

		// Labels
		WindowUtility.GetGameObject( "panel_main", (GameObject go) => m_View = go.GetComponent<MobileSuitDetailView>());
		WindowUtility.GetGameObject( "panel_main/window/btn_hp_repair/txt_hp_repair", (GameObject go) => m_RepairText = go.GetComponent<UILabel>());

		m_WindowBase = m_View.GetComponentInChildren<WindowBase>();
		m_WindowBase.ClosedDelegate += onClickOk;
		m_View.onOk += ()=> CloseWindow();

		// Группирование созданных на UI объектов закончено.
		UIManager.EndGroup();
	}
	
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup( "mobile_suit_detail_window" );

		if( m_Connect != null && m_Connect.IsConnecting )
		{
			m_Connect.Abort();
			m_Connect = null;
		}
	}
	
	#endregion

	public void SetAuctionStatus(bool flag)
	{
		m_View.onAuctionStatus = () => flag;
	}

	#region private methods

	bool isWindowAnimating()
	{
		return m_WindowBase.IsOpening || m_WindowBase.IsClosing || m_View.IsAnimating;
	}

	void initializeCore(SSvMobileSuit[] mobileSuitList, int start, System.Action closedAction, System.Action<ServerWebResponse> sellAction, System.Action<ServerWebResponse> skillDeleteAction, System.Action<ServerWebResponse> repairAction, System.Action<ServerWebResponse> lockAction = null, System.Action<bool> receiveAction = null, System.Action<long> inventoryAction = null, System.Action<int> selectAction = null)
	{
		m_MobileSuit = mobileSuitList[start];
		m_MobileSuitList = mobileSuitList;
		m_ClosedAction = closedAction;
		m_SellAction = sellAction;
		m_SkillDeleteAction = skillDeleteAction;
		m_RepairAction = repairAction;
		m_ReceiveAction = receiveAction;
		m_LockAciton = lockAction;
		m_InventoryAction = inventoryAction;
		m_SelectAction = selectAction;

		if( m_SellAction == null ) m_SellButton.gameObject.SetActive( false );
		if( m_RepairAction == null ) m_RepairButton.gameObject.SetActive( false );
		if( lockAction == null ) m_LockButton.gameObject.SetActive( false );
		if( m_InventoryAction != null )
		{
			m_InventoryButton.gameObject.SetActive(true);
			m_View.m_GroupCommon.transform.FindChild("btn_ok").gameObject.SetActive(false);
		}
		if( m_ReceiveAction != null )
		{
			m_ReceiveButton.gameObject.SetActive(true);
			m_View.m_GroupCommon.transform.FindChild("btn_ok").gameObject.SetActive(false);
		}
		if( m_SelectAction != null )
		{
			m_SelectButton.gameObject.SetActive(true);
			m_View.m_GroupCommon.transform.FindChild("btn_ok").gameObject.SetActive(false);
		}
		m_View.m_GroupGasha.SetActive(false);

		m_View.onUpdateDetail = OnUpdateDetail;

		m_WindowBase.OpenedDelegate = delegate( WindowBase _ )
		{
			m_View.Initialize( m_MobileSuitList, start );			
		};

		m_WindowBase.CloseButtonDelegate = delegate( GameObject _ )
		{
			if( m_View != null )
			{
				m_View.m_ScrollPanel.gameObject.SetActive( false );
			}
		};
		m_WindowBase.Open();
	}

	/// <summary>
	/// 修理ステータス、修理ボタン状態を更新.
	/// </summary>
	void updateButton()
	{
		if( m_MobileSuit == null )
			return;
		
		StopCoroutine( "UpdateRepairCompletionTime" );
		
		if( m_MobileSuit.view_state != 3 && !ForceDisableRepair )
		{
			m_RepairButton.isEnabled = m_MobileSuit.cur_hp < m_MobileSuit.max_hp;
			m_View.m_RepairLabel.text = Localization.Localize("UNIT_LIFE");
			m_RepairText.text = Localization.instance.Get("UNIT_BUTTON_HP_RECOVERY");
		}
		else
		{
			m_RepairButton.isEnabled = false;
			m_View.m_RepairLabel.text = Localization.Localize("UNIT_COMPLETION_TIME");
			m_RepairText.text = "-";
			StartCoroutine( "UpdateRepairCompletionTime", m_MobileSuit.repair_time );
		}
	}

	/// <summary>
	/// 各詳細情報の表示？or 更新
	/// </summary>
	void OnUpdateDetail( SSvMobileSuit mobileSuit )
	{
		m_MobileSuit = mobileSuit;
		
		updateButton();

		StopCoroutine( "UpdateRecoveryCompletionTime" );
		if( m_MobileSuit.recovery_time > 0 )
		{
			StartCoroutine( "UpdateRecoveryCompletionTime", m_MobileSuit.recovery_time );
		}
		else
		{
			m_View.m_StaminaStatus.text = "-";
		}
	}

	void ViewActive(bool flag)
	{
		GameObject go = m_View.gameObject;
		if (go == null)
		{
			return;
		}
		
		if (flag == true)
		{
			m_View.m_ScrollPanel.ScrollPanel.GetComponent<UIDraggablePanel>().enabled = true;
			SystemFunction.EnableEvents(m_View.gameObject, true);
			RootView.Locked = false;

		}
		else
		{
			m_View.m_ScrollPanel.ScrollPanel.GetComponent<UIDraggablePanel>().enabled = false;
			SystemFunction.DisableEvents(m_View.gameObject, true);
			RootView.Locked = true;
		}
	}

	#endregion

	#region ButtonEvents

	void onClickOk(WindowBase window)
	{
		CloseWindow( false );
	}

	// 倉庫に保存
	void onClickInventory( GameObject go )
	{
		if ( m_MobileSuit == null || isWindowAnimating() )
			return;

		switch (m_MobileSuit.view_state) {
		// 通常
		case 0:
		// 修理中
		case 3:
		case 8:
			ViewActive(false);
			System.Action _closeAction = delegate()
			{
				ViewActive(true);
			};

			System.Action store = delegate()
			{
					System.Action<MonsterStoreResponse> _success = delegate( MonsterStoreResponse response )
					{
						if( m_InventoryAction != null )
						{
							m_InventoryAction( response.store_uniq_id );
							CloseWindow();
						}
					};
				m_Connect = new MobileSuitDetailConnect();
				m_Connect.StoreMobileSuit( m_MobileSuit.uid, _success ,_closeAction );
			};
			ConfirmDialog.Open( Localization.instance.Get( "UNIT_HINT_MS_STORE" ), "overlay", null, null, _closeAction, store, _closeAction );
			break;

		// ライド
		case 1:
			SimpleDialog.Open(Localization.instance.Get( "UNIT_ERROR_CANT_STORE_FOR_RIDE" ),"overlay");
			break;

		// オークション
		case 4:
			SimpleDialog.Open(Localization.instance.Get( "UNIT_ERROR_CANT_STORE_FOR_AUCTION" ),"overlay");
			break;

		// デプロイ
		case 2:
			SimpleDialog.Open(Localization.instance.Get( "UNIT_ERROR_CANT_STORE_FOR_DEPLOY" ),"overlay");
			break;

		// 出撃
		case 5:
			SimpleDialog.Open(Localization.instance.Get( "UNIT_ERROR_CANT_STORE_FOR_SORTIE" ),"overlay");
			break;

		// 帰還
		case 6:
			SimpleDialog.Open(Localization.instance.Get( "UNIT_ERROR_CANT_STORE_FOR_RETURN" ),"overlay");
			break;

		// 増援
		case 7:
			SimpleDialog.Open(Localization.instance.Get( "UNIT_ERROR_CANT_STORE_FOR_REINFORCEMENT" ),"overlay");
			break;
		}
	}

	void onClickLock( GameObject go )
	{
		if( m_MobileSuit == null || isWindowAnimating() )
		{
			return;
		}

		ViewActive(false);
		System.Action _closeAction = delegate()
		{
			ViewActive(true);
		};

		if (m_MobileSuit.view_state == 4) {
			SimpleDialog.Open( Localization.instance.Get( "UNIT_ERROR_CANT_LOCK_FOR_AUCTION" ), "overlay", null, _closeAction,_closeAction);
			return;
		}
		// ロック解除操作の場合
		if( m_MobileSuit.is_lock == (int)WindowUtility.LockStatus.LOCK )
		{
			System.Action unlock = delegate()
			{
				System.Action<MonsterLockResponse> _success = delegate(MonsterLockResponse response)
				{
					if( m_LockAciton != null )
					{
						m_LockAciton(response);
					}
					// ok
					SimpleDialog.Open( Localization.instance.Get( "UNIT_SUCCESS_UNLOCKED" ), "overlay", null, _closeAction, _closeAction,_closeAction);
				};
				m_Connect = new MobileSuitDetailConnect();
				m_Connect.LockMobileSuit( m_MobileSuit.uid, (int)WindowUtility.LockStatus.UNLOCK, _success ,_closeAction );

			};
			ConfirmDialog.Open( Localization.instance.Get( "UNIT_HINT_UNLOCK" ), "overlay", null, null, _closeAction, unlock, _closeAction );
		}
		// ロック操作の場合
		else
		{
			System.Action<MonsterLockResponse> _success = delegate(MonsterLockResponse response)
			{
				if( m_LockAciton != null )
				{
					m_LockAciton(response);
				}
				_closeAction();
			};
			m_Connect = new MobileSuitDetailConnect();
			m_Connect.LockMobileSuit( m_MobileSuit.uid, (int)WindowUtility.LockStatus.LOCK, _success ,_closeAction );

		}

	}

	void onClickSell( GameObject go )
	{
		if( m_MobileSuit == null || isWindowAnimating() )
		{
			return;
		}
		
		ViewActive(false);
		System.Action _closeAction = delegate()
		{
			ViewActive(true);
		};

		if( m_MobileSuit.is_lock == (int)WindowUtility.LockStatus.LOCK )
		{
			SimpleDialog.Open( Localization.instance.Get( "UNIT_ERROR_CANT_SELL_FOR_LOCKED" ), "overlay", null, _closeAction, _closeAction );
			return;
		}
		
		System.Action sell = delegate()
		{
			System.Action<ServerWebResponse> _success = delegate( ServerWebResponse response )
			{
				if( m_SellAction != null )
				{
					m_SellAction( response );
					m_SellAction = null;
				}
				CloseWindow();
			};
			m_Connect = new MobileSuitDetailConnect();
			m_Connect.DeleteMobileSuit( m_MobileSuit.uid, mixListType,_success, _closeAction );
		};

		SSvMobileSuitBaseData mobileSuitBaseData = DataContext.GetMobileSuitBaseData( m_MobileSuit.mid );
		string message = Localization.instance.Get( "UNIT_MS_DISMANTLE" ).Replace( "[MOBILESUIT_01]", mobileSuitBaseData.name );
		// 売却金額、ネオンコイン、レアコインのUI生成, 追加
		SellConfirmDialog confirmDialog = SellConfirmDialog.Open( message, "overlay", null, null, _closeAction, sell, _closeAction );
		confirmDialog.Set( mobileSuitBaseData.sell_price, mobileSuitBaseData.sell_ncoin, mobileSuitBaseData.sell_rcoin );
	}

	void close()
	{
		if( m_ClosedAction != null )
		{
			m_ClosedAction();
			m_ClosedAction = null;
		}
		
		m_View.onAuctionStatus = null;
		m_LockAciton = null;
		
		SceneManager.RemoveScene("mobile_suit_detail_window");
	}

	void onClickHpRecovery( GameObject go )
	{
		if( isWindowAnimating() )
		{
			return;
		}
		
		ForceRecovery( false );
	}

	void onClickSkill1( GameObject go )
	{
		onClickSkill(go, 0);
	}

	void onClickSkill2( GameObject go )
	{
		onClickSkill(go, 1);
	}

	void onClickSkill3( GameObject go )
	{
		onClickSkill(go, 2);
	}

	void onClickSkill(GameObject go, int skillIndex)
	{
		if( m_MobileSuit == null || isWindowAnimating())
		{
			return;
		}

		GameObject gameObject = SceneManager.LoadAdditive("mobile_suit_skill_detail_window");
		MobileSuitSkillDetailWindow window = gameObject.GetComponent<MobileSuitSkillDetailWindow>();
		System.Action backAction = delegate()
		{
			m_View.gameObject.SetActive( true );
			WindowUtility.ResetButton( m_View.gameObject );
		};
		m_View.gameObject.SetActive( false );
		SSvMobileSuitSkill skill = m_MobileSuit.skl[skillIndex];
		System.Action<int,long> ComposeAction = null;
		if ( skillCompose && DataContext.GetMobileSuitBaseData(m_MobileSuit.mid).flag_material == 0 ) {
			ComposeAction = delegate(int Pos, long UniqId) {
				CloseWindow();
				KeyValuePair<string,object>[] _params_option = new KeyValuePair<string,object>[]
				{
					new KeyValuePair<string,object>( "synth_type", SynthesisDataModel.SynthType.MS ),
					new KeyValuePair<string,object>( "synth_card", UniqId ),
					new KeyValuePair<string,object>( "synth_mode", SynthesisDataModel.SynthMode.Enhance ),
					new KeyValuePair<string,object>( "synth_skill_idx", Pos )
				};
				SceneManager.ChangeScene( "synthesis", SceneManager.Type.Object, true, _params_option );	
			};
		}
		window.Initialize( m_MobileSuit.uid, skill, skillIndex, backAction,skillIndex == 0 ? null : m_SkillDeleteAction,ComposeAction);
	}
	
	void onClickSkill2_Acquire( GameObject go )
	{
		onClickSkill_Acquire(go,2);
	}

	void onClickSkill3_Acquire( GameObject go )
	{
		onClickSkill_Acquire(go,3);
	}

	void onClickSkill_Acquire(GameObject go, int skillIndex)
	{
		if ( skillCompose && DataContext.GetMobileSuitBaseData(m_MobileSuit.mid).flag_material == 0 ) {
			CloseWindow();
			KeyValuePair<string,object>[] _params_option = new KeyValuePair<string,object>[]
			{
				new KeyValuePair<string,object>( "synth_type", SynthesisDataModel.SynthType.MS ),
				new KeyValuePair<string,object>( "synth_card", m_MobileSuit.uid ),
				new KeyValuePair<string,object>( "synth_mode", SynthesisDataModel.SynthMode.Acquire ),
				new KeyValuePair<string,object>( "synth_skill_idx", skillIndex )
			};
			SceneManager.ChangeScene("synthesis", SceneManager.Type.Object, true, _params_option);	
		}
	}

	void onClickWeapon( GameObject go )
	{
		if ( m_MobileSuit == null || isWindowAnimating() )
		{
			return;
		}

		SystemFunction.DisableEvents( m_View.gameObject, true );
		
		GameObject gameObject = SceneManager.LoadAdditive("mobile_suit_weapon_window");
		MobileSuitWeaponWindow window = gameObject.GetComponent<MobileSuitWeaponWindow>();
		System.Action backAction = delegate()
		{
			m_View.gameObject.SetActive( true );
			SystemFunction.EnableEvents( m_View.gameObject, true );
			WindowUtility.ResetButton( m_View.gameObject );
		};
		m_View.gameObject.SetActive( false );

		window.Initialize( m_MobileSuit, backAction );
	}

	void onClickPerformance( GameObject go )
	{
		if( m_MobileSuit == null || isWindowAnimating() )
		{
			return;
		}
		
		SystemFunction.DisableEvents( m_View.gameObject, true );
		
		GameObject gameObject = SceneManager.LoadAdditive("mobile_suit_performance_window");
		MobileSuitPerformanceWindow window = gameObject.GetComponent<MobileSuitPerformanceWindow>();
		System.Action backAction = delegate()
		{
			m_View.gameObject.SetActive( true );
			SystemFunction.EnableEvents( m_View.gameObject, true );
			WindowUtility.ResetButton( m_View.gameObject );
		};
		m_View.gameObject.SetActive( false );

		window.Initialize( m_MobileSuit, backAction );
	}

	void onClickMagnapedia( GameObject go )
	{
		if( m_MobileSuit == null || isWindowAnimating() )
		{
			return;
		}
		
		Application.OpenURL(string.Format("{0}{1}.html", NetworkContext.gcPediaMsURL, m_MobileSuit.mid));
	}

	void onClickSelect(GameObject go)
	{
		if( m_MobileSuit == null || isWindowAnimating() )
		{
			return;
		}
		if ( m_SelectAction != null )
		{
			m_SelectAction(m_View.NowIndex);
		}
		CloseWindow();
	}

	void onClickReceive(GameObject go)
	{
		SystemFunction.DisableEvents( m_View.gameObject, true );
		WarehouseDataModel model = Connector as WarehouseDataModel;
		if( model != null )
		{
			model.ReceiveCardItem( 0, m_MobileSuit.uid, (success) =>{
				if( m_ReceiveAction != null )
				{
					m_ReceiveAction( success );
				}
				if( success )
				{
					CloseWindow();
				}
				else
				{
					SystemFunction.EnableEvents( m_View.gameObject, true );
				}
			});
		}
	}
	
	#endregion ButtonEvents

	#region Coroutines

	IEnumerator UpdateRepairCompletionTime( long completionTime )
	{
		UILabel label = m_View.m_RepairStatus;
		
		while( TimeManager.CurrentTime < completionTime )
		{
			long remainTime = completionTime - TimeManager.CurrentTime; 
			label.text = TimeUtil.Time2String( remainTime, TimeUtil.TIME_TYPE.HHMMSS );
			yield return new WaitForSeconds( 1.0f );
		}
		label.text = TimeUtil.Time2String( 0, TimeUtil.TIME_TYPE.HHMMSS );
	}

	IEnumerator UpdateRecoveryCompletionTime( long completionTime )
	{
		UILabel label = m_View.m_StaminaStatus;
		
		while( TimeManager.CurrentTime < completionTime )
		{
			long remainTime = completionTime - TimeManager.CurrentTime; 
			label.text = TimeUtil.Time2String( remainTime, TimeUtil.TIME_TYPE.HHMMSS );
			yield return new WaitForSeconds( 1.0f );
		}
		label.text = TimeUtil.Time2String( 0, TimeUtil.TIME_TYPE.HHMMSS );
	}

	#endregion Coroutines
}
