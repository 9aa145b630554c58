/*
 * Drives the action top screen. Initialize fills the unit, pilot, energy and point labels, builds
 * the rank list through m_OrderRankScrollPanel, and stores an update action for the centred rank.
 * Each frame, Update compares UICenterOnChild's centred object with the last one seen. On a change
 * it runs that action with the item's rank, which rebuilds the mission list through the supplied
 * delegate, opens the matching rank item and toggles the rare and event markers. Update then ticks
 * the popup timer and the free-energy recovery countdown; each recovered unit asks the server for
 * fresh data and reruns Initialize with the reply.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アクション戦TOPの表示を制御する.
/// </summary>
public class ActionTopView : MonoBehaviour
{
	/// <summary> ポップアップさせる時間. </summary>
	const float PopupTime = 3f;

	/// <summary> 機体アイコン. </summary>
    public UITexture m_MobileSuitIcon;
	/// <summary> 機体レベル表示ラベル. </summary>
    public UILabel m_MobileSuitLevel;
	/// <summary> パイロットレベルラベル. </summary>
    public UILabel m_PilotLevel;
	/// <summary> 出撃コストの表示ラベル. </summary>
    public UILabel m_SortieEnergy;
	/// <summary> 獲得したポイントの表示ラベル. </summary>
    public UILabel m_TotalPoint;

	/// <summary> スクロールバー. </summary>
	public UIScrollBar m_ScrollBar;

	/// <summary> オーダー選択時の中央配置. </summary>
	public UICenterOnChild m_OrderRankCenterOnChild;
	/// <summary> オーダー選択スクロールパネル. </summary>
	public NGUIScrollPanel m_OrderRankScrollPanel;

	/// <summary> ミッションリスト用カメラの左上. </summary>
	public Transform m_MissionTopLeft;
	/// <summary> ミッションリスト用カメラの右下. </summary>
	public Transform m_MissionBottomRight;

	/// <summary> 再読込アニメーション. </summary>
	public Animation m_ReloadAnimation;

    /// <summary> 下に矢印. </summary>
	public GameObject m_ArrowDown;
	/// <summary> 上に矢印. </summary>
	public GameObject m_ArrowUp;

    /// <summary> ミッションなしメッセージ. </summary>
    public GameObject m_NoRoomMessage;

    /// <summary> レアオーダ存在表示用オブジェクト. </summary>
    public GameObject m_RareMissionInfoOther;
    /// <summary> レアオーダ上存在表示用オブジェクト. </summary>
    public GameObject m_RareMissionInfoDown;
    /// <summary> レアオーダ下存在表示用オブジェクト. </summary>
    public GameObject m_RareMissionInfoUp;

    /// <summary> イベントオーダ存在表示用オブジェクト. </summary>
    public GameObject m_EventMissionInfoOther;
    /// <summary> イベントオーダ下存在表示用オブジェクト. </summary>
    public GameObject m_EventMissionInfoDown;

	/// <summary> ポップアップ時間表示用オブジェクト. </summary>
	public GameObject m_PopupTimeObject;
	/// <summary> ポップアップ時間表示用ラベル. </summary>
	public UILabel	  m_PopupTimeLabel;

	/// <summary> ポップアップオブジェクトのトゥイーン. </summary>
	public TweenAlpha m_PopupTimeLabelTweenAlpha;
	/// <summary> ポップアップオブジェクトのトゥイーン. </summary>
	public TweenAlpha m_PopupTimeSpriteTweenAlpha;
	
	/// <summary> 機体レベル. </summary>
	private int		  m_Level = 0;
	/// <summary> 画面中央にあるオブジェクト. </summary>
	private GameObject m_CenteredObject = null;
	/// <summary> 画面中央が変わった時に実行するアクション. </summary>
	private System.Action<int> m_UpdateAction = null;

	/// <summary> ポップアップの残り時間. </summary>
	private float m_PopupTimer = 0f;

	/// <summary> フリーエネルギー. </summary>
	private int m_FreeEnergy;
	/// <summary> CPエネルギー. </summary>
	private int m_CpEnergy;
	/// <summary> 最大エネルギー. </summary>
	private int m_MaxEnergy;
	/// <summary> 現在の回復時間. </summary>
	private float m_CurRecoverTime;
	/// <summary> 最大の回復時間. </summary>
	private float m_MaxRecoverTime;

	/// <summary> 生成する時に利用するデータモデル. </summary>
	private ActionDataModel m_DataModel;
	/// <summary> ミッションリストアイテム生成時の動作. </summary>
	private System.Action<ActionDataModel.OrderData, UIEventListener.VoidDelegate> m_CreateMissionListItem;
	/// <summary> ミッションリストアイテムタッチ時の動作. </summary>
	private UIEventListener.VoidDelegate m_OnClickListItem;
	
	/// <summary> 現在表示しているランクのアイテム. </summary>
	private int m_RankListItemIndex = -1;

	
	/// <summary>
	/// スクロールバー.
	/// </summary>
	public UIScrollBar ScrollBar
	{
		get{ return this.m_ScrollBar; }	
	}

	/// <summary>
	/// ミッションリスト用カメラの左上.
	/// </summary>
	public Transform MissionTopLeft
	{
		get{ return this.m_MissionTopLeft; }
	}
	/// <summary>
	/// ミッションリスト用カメラの右下.
	/// </summary>
	public Transform MissionBottomRight
	{
		get{ return this.m_MissionBottomRight; }
	}

	/// <summary>
	/// 再読込時のアニメ再生を制御プロパティ.
	/// </summary>
	/// <value><c>true</c> アニメを再生する; 再生しない<c>false</c>.</value>
	public bool ReloadAnimation
	{
		// Null-checked so the property can be set on screens without a reload animation; true
		// plays it and false stops it.
		set{
			if(true == value){
				if(null != this.m_ReloadAnimation ){
					this.m_ReloadAnimation.Play();
				}
			}
			else{
				if(null != this.m_ReloadAnimation ){
					this.m_ReloadAnimation.Stop();
				}
			}
		}
	}

    /// <summary>
    /// 下矢印を取得する.
    /// </summary>
    public GameObject ArrowDown
    {
        get { return this.m_ArrowDown;}
    }

	/// <summary>
	/// 上矢印を取得する.
	/// </summary>
    public GameObject ArrowUp
    {
        get { return this.m_ArrowUp;}
    }

	/// <summary>
	/// ミッションなしメッセージを取得する.
	/// </summary>
	public GameObject NoRoomMessage
	{
		get { return this.m_NoRoomMessage;}
	}

    /// <summary> Awake. </summary>
    private void Awake()
    {
        // 初期は他のオーダのレア情報を出さない
        this.m_RareMissionInfoOther.SetActive(false);
        // Both "other order" markers stay hidden until Initialize reads the data model.
        this.m_EventMissionInfoOther.SetActive(false);
    }

	/// <summary> Update. </summary>
	private void Update()
	{
		this.updateCenteredObject();

		updatePopupTime();
	}

	/// <summary>
	/// 初期化処理.
	/// </summary>
	/// <param name="dataModel">データモデル.</param>
	/// <param name="eventMode">イベントモードか.</param>
	/// <param name="createMissionListItem">ミッションリストアイテム生成時の動作.</param>
	/// <param name="onClickListItem">ミッションリストアイテムタッチ時の動作.</param>
	public void Initialize(ActionDataModel dataModel , bool eventMode , System.Action<ActionDataModel.OrderData , UIEventListener.VoidDelegate> createMissionListItem , UIEventListener.VoidDelegate onClickListItem)
	{
		this.m_DataModel = dataModel;
		this.m_CreateMissionListItem = createMissionListItem;
		this.m_OnClickListItem = onClickListItem;

		// m_Level is the unit level that createRankListItem tests against when choosing the first
		// rank to show.
		this.m_Level = dataModel.MobileSuitLevel;

		// Cleared so the next Update treats the centred object as new and runs m_UpdateAction for
		// it, even if the same item is still centred.
		this.m_CenteredObject = null;

		// Both level labels use the ACT_ROOM_LV template, with [VALUE_01] replaced by the level.
		this.m_MobileSuitLevel.text = Localization.Localize("ACT_ROOM_LV").Replace("[VALUE_01]", dataModel.MobileSuitLevel.ToString());
		this.m_PilotLevel.text = Localization.Localize("ACT_ROOM_LV").Replace("[VALUE_01]", dataModel.PilotLevel.ToString());
		// The sortie label takes free energy in [VALUE_01] and CP energy in [VALUE_02].
		this.m_SortieEnergy.text = Localization.Localize("ACT_ROOM_SORTIE_ENERGY_VALUE")
								  .Replace("[VALUE_01]", dataModel.FreeEnergy.ToString())
								  .Replace("[VALUE_02]", dataModel.CpEnergy.ToString());
		this.m_TotalPoint.text = dataModel.Point.ToString();
		
		// 機体アイコンのセットアップ
		string fileName = string.Format("ac_s_{0:0000000}.png", dataModel.MobileSuitId);
		// The unit id is padded to seven digits, so id 42 gives ac_s_0000042.png.
		TextureLoader.Set(this.m_MobileSuitIcon, TextureUtil.Path.ACTION_MS_S , fileName);

		// Energy and recovery times are copied into fields because updatePopupTime counts them
		// locally between server refreshes.
		this.m_FreeEnergy = dataModel.FreeEnergy;
		this.m_CpEnergy = dataModel.CpEnergy;
		this.m_MaxEnergy = dataModel.MaxEnergy;
		this.m_CurRecoverTime = dataModel.CurRecoverTime;
		this.m_MaxRecoverTime = dataModel.MaxRecoverTime;

        // レアオーダの存在有無
        this.m_RareMissionInfoOther.SetActive(dataModel.RareMissionExistence);
        // イベントオーダの存在有無
        // レアオーダがある場合はこちらは出さない
        if(this.m_RareMissionInfoOther.activeSelf)
        {
            // The rare marker takes priority: the event marker shows only when no rare order
            // exists.
            this.m_EventMissionInfoOther.SetActive(false);
        }
        else
        {
            this.m_EventMissionInfoOther.SetActive(dataModel.EventMissionExistence);
        }
        
		// The rank list is built first; the action assigned next runs only once Update notices a
		// centred item.
		this.createRankListItem(dataModel.OrderList , eventMode);

		// 中央に格納されているオーダが更新された時の動作を定義しておく
		this.m_UpdateAction = ( int rank )=>
		{
			if(null != createMissionListItem)
			{	
				// Find returns null when no order has this rank, and that null is passed on to the
				// mission list builder.
				createMissionListItem(dataModel.OrderList.Find(t => t.Rank == rank) , onClickListItem);
			}
			

			// Every rank item under the panel is visited, so the one with the centred rank is
			// opened and all others are closed.
			ActionTopOrderListItem[] items = this.m_OrderRankScrollPanel.ParentTransform.GetComponentsInChildren<ActionTopOrderListItem>();
			for(int i=0,max=items.Length; i<max; ++i) {
				if(items[i].Rank == rank){
					items[i].Open();
				}
				else{
					items[i].Close();
				}
			}

			// 上にオーダがあるかないか
            this.m_RareMissionInfoUp.SetActive(null != dataModel.OrderList.Find(t => t.Rank > rank && t.RareMissionExistence));
            // 下にオーダがあるかないか
            this.m_RareMissionInfoDown.SetActive(null != dataModel.OrderList.Find(t => t.Rank < rank && t.RareMissionExistence));

            // レアオーダある場合はイベント持たないはず
            if(this.m_RareMissionInfoDown.activeSelf)
            {
			    // As with the overall markers, the lower event marker is shown only when no lower
			    // rank has a rare mission; the up and down rare markers test for rare missions at
			    // higher and lower ranks.
			    this.m_EventMissionInfoDown.SetActive(false);
            }
            else
            {
                // 下にオーダがあるかないか
			    this.m_EventMissionInfoDown.SetActive(null != dataModel.OrderList.Find(t => t.Rank < rank && t.EventMissionExistence));
            }

        };
	}

	/// <summary>
	/// ポップアップ時間を開始する.
	/// </summary>
	public void StartPopupTime()
	{
		// Calling again while the popup is shown only refills the timer to three seconds; the
		// fade-in plays only when the object was hidden.
		this.m_PopupTimer = PopupTime;

		if(this.m_PopupTimeObject.activeSelf == false)
		{
			this.m_PopupTimeObject.SetActive(true);
			this.m_PopupTimeLabelTweenAlpha.Play(true);
			this.m_PopupTimeSpriteTweenAlpha.Play(true);

			// Clearing the finish callback stops the fade-in from triggering FinishedPopupTime,
			// which updatePopupTime registers only for the fade-out.
			this.m_PopupTimeSpriteTweenAlpha.callWhenFinished = string.Empty;
			this.m_PopupTimeSpriteTweenAlpha.eventReceiver = null;		
		}
	}

	/// <summary>
	/// ポップアップ時間を終了した際に呼ばれるコールバック.
	/// </summary>
	private void FinishedPopupTime()
	{
		// Invoked by name through the sprite tween's finish callback once the fade-out ends.
		this.m_PopupTimeObject.SetActive(false);
	}

	/// <summary>
	/// ランクリストアイテムを生成する.
	/// </summary>
	/// <param name="orderList">オーダーリスト.</param>
	private void createRankListItem(List<ActionDataModel.OrderData> orderList , bool eventMode)
	{
		// Old rank items are cleared first, and a null order list leaves the panel empty.
		this.m_OrderRankScrollPanel.ClearItem();
		
		if(null != orderList){
			int initIndex;
			// A negative m_RankListItemIndex means no item has been centred yet, so the start
			// index is chosen from the data; after a centre has been seen, a reload keeps that
			// index.
			if(0 > this.m_RankListItemIndex){
				// ミッションがあるならレベルが合うオーダーを表示する
				initIndex = -1;
				System.Func<ActionDataModel.OrderData , bool> JudgeOrderLevel = order => order.IsRecommendedLevel(this.m_Level);
				System.Func<ActionDataModel.OrderData , bool> JudgeEvent = order => order.EventMissionExistence;
				// In event mode the first order with an event mission is picked; otherwise the
				// first whose recommended-level check passes for m_Level.
				System.Func<ActionDataModel.OrderData , bool> Judge = eventMode ? JudgeEvent : JudgeOrderLevel;
				for(int i=0,max=orderList.Count; i<max; ++i){
					ActionDataModel.OrderData data = orderList[i];
					if(Judge(data)){
						initIndex = i;
						break;
					}
				}
				// With no match the list starts at 0, but event mode first retries with the level
				// test; for orders [A recommended, B event], event mode starts at 1 and normal
				// mode at 0.
				if(-1 == initIndex){
					initIndex = 0;
					if(eventMode){
						for(int i=0,max=orderList.Count; i<max; ++i){
							ActionDataModel.OrderData data = orderList[i];
							if(JudgeOrderLevel(data)){
								initIndex = i;
								break;
							}
						}
					}
				}
			}
			// ミッションを再取得したときはアイテムの情報を引き継ぐ(見たいオーダーのまま）
			else 
			{
				initIndex = this.m_RankListItemIndex;
			}

			// Items are filled on demand: the panel passes the data index dst of each item it
			// builds.
			this.m_OrderRankScrollPanel.ReplaceDelegate = ( int src , int dst , GameObject go )=>{
				ActionTopOrderListItem orderRankListItem = go.GetComponent<ActionTopOrderListItem>();

                orderRankListItem.Initialize(orderList[dst]);
			};

			// The panel gets the total count and initIndex as the starting item.
			this.m_OrderRankScrollPanel.StartLoad(orderList.Count,initIndex);
		}
	}

	/// <summary>
	/// 画面中央のオブジェクトを更新する.
	/// </summary>
	private void updateCenteredObject()
	{
		// When nothing is centred, the panel is recentred and the up and down markers are hidden
		// until the next centred rank sets them again.
		if(this.m_OrderRankCenterOnChild.centeredObject == null){
			this.m_OrderRankCenterOnChild.Recenter();
            // 再計算時はオーダの他の難易度を考慮しない
            this.m_RareMissionInfoUp.SetActive(false);
            this.m_RareMissionInfoDown.SetActive(false);
            this.m_EventMissionInfoDown.SetActive(false);
		}
		// The update runs only when the centred object changes, not every frame.
		if(this.m_CenteredObject != (this.m_OrderRankCenterOnChild.centeredObject)){
			this.m_CenteredObject = this.m_OrderRankCenterOnChild.centeredObject;
			if(null != this.m_UpdateAction){
				ActionTopOrderListItem itemProperty = this.m_CenteredObject.GetComponent<ActionTopOrderListItem>();
				int idx;
				// The item's name is parsed as its list index and remembered, so
				// createRankListItem can restore it after a reload; a non-numeric name keeps the
				// old index.
				if(int.TryParse(this.m_CenteredObject.name , out idx)){
					this.m_RankListItemIndex = idx;
				}
				// The action receives the item's Rank, not its list index.
				this.m_UpdateAction( itemProperty.Rank );
			}
		}
	}

	/// <summary>
	/// ポップアップ時間を更新する.
	/// </summary>
	private void updatePopupTime()
	{
		// ポップアップタイマー
		this.m_PopupTimer -= Time.deltaTime;
		// Once the timer reaches zero, both tweens play backwards and the sprite tween is told to
		// call FinishedPopupTime on this object when done, which hides the popup.
		if (this.m_PopupTimer <= 0f) {
			this.m_PopupTimeLabelTweenAlpha.Play(false);
			this.m_PopupTimeSpriteTweenAlpha.Play(false);

			this.m_PopupTimeSpriteTweenAlpha.callWhenFinished = "FinishedPopupTime";
			this.m_PopupTimeSpriteTweenAlpha.eventReceiver = this.gameObject;
		}

		// タイマー更新
		if(this.m_FreeEnergy < this.m_MaxEnergy){
			// 最大まで到達していなければカウントをすすめる
			if(this.m_CurRecoverTime > 0){
				// The countdown runs only while free energy is below maximum and time remains. For
				// example, 0.01 s left and a 0.016 s frame gives -0.006, so the timer refills to
				// m_MaxRecoverTime and free energy rises by one.
				this.m_CurRecoverTime -= Time.deltaTime;
				if(this.m_CurRecoverTime <= 0f ){
					this.m_CurRecoverTime = this.m_MaxRecoverTime;
					++this.m_FreeEnergy;

					// プレイ回数+1
					PlayerContext.resource.actplay_free++;

					// ルーム選択画面
					if(true == SceneManager.CurrentScene.name.Equals("action_top_room")){
						// サーバに通信して値を更新する
						System.Action<ActplayRoomSelectResponse> ResponseAction = ( ActplayRoomSelectResponse response )=>{
							// An is_lobby_full of zero rebuilds the screen with event mode off;
							// otherwise the server message is shown. Both branches and the error
							// path stop the reload animation.
							if(response.is_lobby_full == 0){
								// 通信から帰ってきたら、表示を更新する
								this.Initialize(this.m_DataModel , false ,this.m_CreateMissionListItem , this.m_OnClickListItem);
							}
							else{
								// 通信中断
								SimpleDialog.Open(response.message , "overlay");
							}
							this.ReloadAnimation = false;
						};

						System.Action ErrorAction = ()=>{
							// エラー
							this.ReloadAnimation = false;
						};

						// UpdateRoom needs a model, so one is created here if Initialize has not
						// run.
						if(null == this.m_DataModel){
							// モデルを作成
							this.m_DataModel = new ActionDataModel();
						}

						this.m_DataModel.UpdateRoom( 0 , ResponseAction , ErrorAction );
					}
					
					// ミッション受注画面
					if(true == SceneManager.CurrentScene.name.Equals("action_top_mission")){
						// 出撃コストを更新
						this.m_SortieEnergy.text = Localization.Localize("ACT_ROOM_SORTIE_ENERGY_VALUE").Replace("[VALUE_01]", this.m_FreeEnergy.ToString()).Replace("[VALUE_02]", this.m_CpEnergy.ToString());

						// それからサーバに通信して値を更新する
						ConnectManager.Request("action_top_mission" , (bool success)=>{

						// The response is read once the reply has arrived.
						ActplayMissionSelectResponse response = ConnectManager.Response<ActplayMissionSelectResponse>();
						// Nothing is done when no response was stored.
						if(response != null){

							// 通信から帰ってきたら、表示を更新する
							if(response.is_lobby_full == 0){
								// 取得したレスポンスを保存
								SSvActUserData user = response.user;
								ActionManager.SetupUserInfo(
									user.world_id,
									user.user_id,
									user.user_name,
									response.ms.id,
									response.ms.level,
									user.pilot_id,
									user.pilot_level
								);
								// アクションサーバー情報を保存
								ActionManager.SetServerInfo(response.create_room.spms_host, response.create_room.spms_port);
			
								// A new model built from the response is passed to Initialize,
								// which replaces the labels and rebuilds the rank list.
								this.m_DataModel = new ActionDataModel(response , this);
								bool eventMode = false;
								// イベントシーンからの遷移はイベントオーダに飛ばす
								object obj;
								// eventMode turns on only when the current scene args hold a
								// wv:event value that parses as an integer.
								if ((SceneManager.CurrentScene != null) && (SceneManager.CurrentScene.args != null) && (SceneManager.CurrentScene.args.TryGetValue("wv:event", out obj)))
								{
									string value = (string)obj;
									int eventId;
									if(int.TryParse(value , out eventId))
									{
										eventMode = true;
									}
								}
								this.Initialize( this.m_DataModel , eventMode , this.m_CreateMissionListItem , this.m_OnClickListItem);
								// レスポンスからコストを取得して保存する
								SSvResourceInfo var_res = PlayerContext.resource;
								// The server's ticket counts overwrite the locally incremented
								// actplay_free. The object is then assigned back through the
								// property, with null assigned first.
								var_res.actplay_cp   = (int)user.ticket_cp;
								var_res.actplay_free = (int)user.ticket_free;
								PlayerContext.resource = null;
								PlayerContext.resource = var_res;
							}
							else{
								// エラーメッセージを表示する
								SimpleDialog.Open(response.message , "overlay");
							}

						}
						} , null);
					}
				}
			}
		}

		// The countdown label is written only while the popup is shown. The remaining time is
		// rounded up to whole seconds, e.g. 59.2 becomes 60, and full energy shows "--:--".
		if(true == this.m_PopupTimeObject.activeSelf){
			// ポップアップタイマー
			if(this.m_FreeEnergy < this.m_MaxEnergy){
				// 最大に到達していないので、タイマーを表示する
				this.m_PopupTimeLabel.text = TimeUtil.Time2String(Mathf.CeilToInt(this.m_CurRecoverTime) , TimeUtil.TIME_TYPE.MMSS);
			}
			else{
				// 最大に到達しているので、タイマーは表示しない
				this.m_PopupTimeLabel.text = "--:--";
			}
		}
	}
}
