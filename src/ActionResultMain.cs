/*
 * Runs the action result screen. On awake a coroutine builds the main and background panels, waits
 * for SendCompleteConnect to signal the server result, then fills ActionResultView and plays a
 * chain of award effects. Each effect panel lives in its own UI group under "ui_fore", and closing
 * one starts the next: points first, then cards if any were earned, then items if any. After that
 * the shared background closes, the result view is unlocked and its experience gauges start to
 * animate. A tutorial result skips the chain and plays a skit instead, and the button and back
 * handlers move to other scenes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// OnSingletonAwake and OnSingletonDestroy bracket the screen's lifetime; the handlers in the
/// SendMessage region are its inputs from outside.
/// </summary>
public class ActionResultMain : SingletonBase<ActionResultMain> {
	/// <summary>
	/// Substituted for the [CARD_01] placeholder in the tutorial guide text.
	/// </summary>
	private string m_EarnCardName = string.Empty;

	/// <summary>
	/// Set by SendCompleteConnect; buildScene polls it every frame and reads no response before it
	/// is true.
	/// </summary>
	private bool m_CompletedConnect;
	private ActionResultView m_View;

	/// <summary>
	/// Captured while wiring the order list button so the tutorial finger in createTutorialInfo can
	/// point at it.
	/// </summary>
	private GameObject m_OrderListButton;

	public ActionResultMain() {}
	#region SingletonBase<ActionResultMain> スーパークラスのメンバ
	protected override void OnSingletonAwake() {
		bool isTutorial = TutorialManager.IsTutorial;

		// The back key is locked only in the tutorial; on the normal path _closedAction forces it
		// unlocked once the award effects close.
		StaticManager.BackKeyLock = isTutorial;

		// The build runs as a coroutine because it must wait across frames, for the connection
		// and, in the tutorial, for the skit.
		StartCoroutine( buildScene() );
	}
	protected override void OnSingletonDestroy() {
		// Removes the main and background panels that buildScene created under the "action_result"
		// group.
		UIManager.ClearGroup( "action_result" );

		bool isTutorial = TutorialManager.IsTutorial;

		StaticManager.BackKeyLock = isTutorial;

		// The action manager gets a finalize request only when it reports it still needs one.
		if (ActionManager.IsNeedToFinalize()) {
			ActionManager.FinalizeRequest();
		}
	}
	/// <summary>
	/// Builds the UI and waits for the result. It then sets up the normal award presentation or the
	/// tutorial one, depending on which response type ConnectManager holds.
	/// </summary>
	private IEnumerator buildScene() {
		// The action_manager scene is loaded additively once and reused if already present.
		if ( SceneManager.IsExistScene( "action_manager" ) == false ) {
			SceneManager.LoadAdditive( "action_manager" );
		}

		//--------------------------------------------------------------------------------
		// メインパネルの生成
		//--------------------------------------------------------------------------------
		UIManager.BeginGroup( "action_result" );
		{
			GameObject go = UIManager.InstantiatePanel( "Assets/Resources/Prefabs/ActionUI/Result/panel_main", "ui", "panel_main" );
			m_View = go.GetComponent< ActionResultView >();
		}

		UIButton drawCardButton = null;

		WindowUtility.SetupEventListener( "panel_main/anc_bottom_right/btn_order_list"
									, new UIEventListener.VoidDelegate( onClickOrderList )
		                                , ( go ) => {
			                                    m_OrderListButton = go;
		                                    }
		);
		// The setup callback captures the draw card button in a local so the tutorial check below
		// can change its status.
		WindowUtility.SetupEventListener( "panel_main/anc_bottom/btn_draw_card", new UIEventListener.VoidDelegate( onClickDrawCard ), ( go ) => { drawCardButton = go.GetComponent<UIButton>(); } );


		bool isTutorial = TutorialManager.IsTutorial;

		if ( isTutorial ) {
			WindowUtility.SetButtonStatus( drawCardButton, false );
		}

		//--------------------------------------------------------------------------------
		// 背景パネルの生成
		//--------------------------------------------------------------------------------
		{
			GameObject go = UIManager.InstantiatePanel( "Assets/Resources/Prefabs/ActionUI/Bg/panel_bg", "ui_back", "panel_bg" );
			ActionBgView view = go.GetComponent< ActionBgView >();
			view.Initialize( ActionBgView.BackGround.Dock );
		}
		UIManager.EndGroup();

		//--------------------------------------------------------------------------------
		// リクエスト完了待ち
		//--------------------------------------------------------------------------------
		while ( m_CompletedConnect == false ) {
			yield return null;
		}

		//--------------------------------------------------------------------------------
		// パネル初期化
		//--------------------------------------------------------------------------------
		ActplayResultResponse response = ConnectManager.Response< ActplayResultResponse >();
		// A null response means this is not a normal action play result, so the tutorial response
		// type is tried instead.
		if ( response != null ) {
			PlayerContext.resource = response.resource;

			// A mission_result of 0 picks the losing track and any other value the winning one,
			// matching the failure or success banner the view shows.
			BgmManager.StartScene( response.result.mission_result == 0 ? "action_result_lose" : "action_result_win" );

			m_View.Initialize( response.result, new UIEventListener.VoidDelegate( onClickListItem ) );

			//--------------------------------------------------------------------------------
			// 獲得演出セットアップ
			//--------------------------------------------------------------------------------
			ActionEarnEffectBg			bg = null;
			ActionEarnPointEffect		effect1 = null;
			ActionEarnCardListEffect	effect2 = null;
			ActionEarnItemListEffect	effect3 = null;

			// Input on the result view stays disabled until _closedAction restores it after the
			// last award effect.
			SystemFunction.DisableEvents( m_View.gameObject, true );

			// Last step of the chain, run when the background panel closes: it starts the gauge
			// animation, unlocks the back key and restores input.
			Action _closedAction = () => {
				m_View.ExpGaugeUpdate = true;
				
				StaticManager.BackKeyLock = false;

				SystemFunction.EnableEvents( m_View.gameObject, true );
			};
			// Third stage. It shows the item list effect when items were earned; with none, it
			// closes the background at once, which ends the chain.
			Action _changeItemList = () => {
				Action _changeItemListClosed = () => {
					// 背景を閉じる
					bg.Close();
				};

				if ( response.result.item_list.Length > 0 ) {
					// アイテムリスト演出に切り替え
					effect3 = createEarnItemListEffect( response.result.item_list, _changeItemListClosed );
					// Each effect's skip handler is added to the background's click event, so
					// tapping the backdrop skips the running animation.
					bg.EventListener.onClick += effect3.OnClickAnimationSkip;
				} else {
					// 背景を閉じる
					bg.Close();
				}
			};
			// Second stage, run when the point effect closes. It counts earned cards across the
			// three lists, treating a null list as empty: 2 suits, 0 pilots and a null supporter
			// list give 3.
			Action _changeAction = () => {
				// 獲得カードの合計数をチェック
				int total = 0;
				{
					SSvActResult item = response.result;

					if ( item.ms_list != null ) total += item.ms_list.Length;
					if ( item.pilot_list != null ) total += item.pilot_list.Length;
					if ( item.supporter_list != null ) total += item.supporter_list.Length;
				}

				// With zero cards the card stage is skipped and control goes straight to the item
				// stage.
				if ( total > 0 ) {
					Action _changeCardListClosed = () => {
						_changeItemList();
					};

					// 獲得カードリスト演出に切り替え
					effect2 = createEarnCardListEffect( response.result, _changeCardListClosed );
					bg.EventListener.onClick += effect2.OnClickAnimationSkip;
				} else {
					// アイテムリスト系演出に移動
					_changeItemList();
				}
			};

			// The background is built before any effect exists. The closures that capture bg
			// therefore find it set, and its close action is the final _closedAction.
			bg = createEarnEffectBg( _closedAction );

			// AP系獲得演出
			effect1 = createEarnPointEffect( response.result, _changeAction );

			// The point effect starts the chain, and its close runs _changeAction.
			bg.EventListener.onClick += effect1.OnClickAnimationSkip;
		} else {
			//--------------------------------------------------------------------------------
			// チュートリアルパネル初期化
			//--------------------------------------------------------------------------------
			Tutorial2ActplayResultResponse tutorialResponse = ConnectManager.Response< Tutorial2ActplayResultResponse >();
			// Tutorial path: it always plays the winning track and waits for skit 7 to finish
			// before showing the guide and starting the gauges.
			if ( tutorialResponse != null ) {
				BgmManager.StartScene( "action_result_win" );

				PlayerContext.resource = tutorialResponse.resource;

				m_View.Initialize( tutorialResponse.result, new UIEventListener.VoidDelegate( onClickListItem ) );

				bool isPlay = true;
				// The skit callback clears isPlay, which releases the wait loop below.
				TutorialManager.PlaySkit( 7, ( skit ) => { isPlay = false; } );

				while ( isPlay ) {
					yield return null;
				}

				createTutorialInfo();

				m_View.ExpGaugeUpdate = true;
			}
		}
	}
	/// <summary>
	/// All four create methods follow one pattern. instantiatePanel calls the lambda synchronously,
	/// and the lambda fetches and initializes the component, so obj is set before returning; if the
	/// panel fails to instantiate, null is returned.
	/// </summary>
	private ActionEarnEffectBg createEarnEffectBg( Action closedAction ) {
		ActionEarnEffectBg obj = null;

		Action<GameObject, Action> action = ( go, _closedAction ) => {
			obj = go.GetComponent<ActionEarnEffectBg>();
			obj.Initialize( _closedAction );
		};
		instantiatePanel( "action_earn_effect_bg"
			, "panel_earn_effect_bg"
			, action
			, closedAction
		);

		return obj;
	}
	/// <summary>
	/// Hands the result's point breakdown and mission rank lists to the point effect.
	/// </summary>
	private ActionEarnPointEffect createEarnPointEffect( SSvActResult result, Action closedAction ) {
		ActionEarnPointEffect obj = null;

		Action<GameObject, Action> action = ( go, _closedAction ) => {
			obj = go.GetComponent<ActionEarnPointEffect>();
			obj.Initialize( result.base_point, result.time_point, result.kill_point, result.combo_point, result.cost_point, result.mission_rank_point_list, result.mission_rank_card_num_list, _closedAction );
		};
		instantiatePanel( "action_earn_point_effect"
			, "panel_earn_point_effect"
			, action
			, closedAction
		);

		return obj;
	}
	private ActionEarnCardListEffect createEarnCardListEffect( SSvActResult result, Action closedAction ) {
		ActionEarnCardListEffect obj = null;

		Action<GameObject, Action> action = ( go, _closedAction ) => {
			obj = go.GetComponent<ActionEarnCardListEffect>();
			obj.Initialize( result.ms_list, result.pilot_list, result.supporter_list, _closedAction );
		};
		instantiatePanel( "action_earn_card_list_effect"
		                  , "panel_earn_card_list_effect"
		                  , action
		                  , closedAction
		);

		return obj;
	}
	private ActionEarnItemListEffect createEarnItemListEffect( SSvActItemData[] result, Action closedAction ) {
		ActionEarnItemListEffect obj = null;

		Action<GameObject, Action> action = ( go, _closedAction ) => {
			obj = go.GetComponent<ActionEarnItemListEffect>();
			obj.Initialize( result, _closedAction );
		};
		instantiatePanel( "action_earn_item_list_effect"
						, "panel_earn_item_list_effect"
						, action
						, closedAction
		);

		return obj;
	}
	/// <summary>
	/// Loads prefab panelName from the result folder into layer "ui_fore" inside its own group.
	/// closedAction is wrapped so the group is cleared right after the caller's action runs. With a
	/// null initializeAction or a failed load, no initialization and no close hook happen.
	/// </summary>
	private void instantiatePanel( string groupName, string panelName, Action<GameObject, Action> initializeAction, Action closedAction ) {
		UIManager.BeginGroup( groupName );
		{
			GameObject go = UIManager.InstantiatePanel( "Assets/Resources/Prefabs/ActionUI/Result/" + panelName, "ui_fore", panelName );
			if ( go != null ) {
				if ( initializeAction != null ) {
					Action _closedAction = () => {
						if ( closedAction != null ) {
							closedAction();
						}

						UIManager.ClearGroup( groupName );
					};

					initializeAction( go, _closedAction );
				}
			}
		}
		UIManager.EndGroup();
	}

	/// <summary>
	/// Outside the tutorial this does nothing. Inside it, it shows the guide message and a finger
	/// pointing down at the order list button, offset by 64 units.
	/// </summary>
	private void createTutorialInfo() {
		bool isTutorial = TutorialManager.IsTutorial;

		if ( isTutorial ) {
			String message = Localization.Localize( "TUTORIAL_GUIDE_MSG_ACTION_RESULT" ).Replace( "[CARD_01]", m_EarnCardName );

			TutorialManager.CreateFinger( "overlay", TutorialManager.FingerDir.Down, new Vector2( 0, 64 ), m_OrderListButton.transform );
			TutorialManager.CreateGuide( "overlay", UIAnchor.Side.TopLeft, message );
		}
	}
	/// <summary>
	/// Called before leaving the scene or opening a detail window so the guide does not sit over
	/// it.
	/// </summary>
	private void destroyTutorialInfo() {
		bool isTutorial = TutorialManager.IsTutorial;

		if ( isTutorial ) {
			TutorialManager.RemoveGuide();
			TutorialManager.RemoveFinger();
		}
	}

	private void onClickOrderList( GameObject go ) {
		// Disables the view's events to block repeat taps while the scene changes.
		SystemFunction.DisableEvents( m_View.gameObject );

		destroyTutorialInfo();

		SceneManager.ChangeScene( "action_top_room", SceneManager.Type.Object, true );
	}
	private void onClickDrawCard( GameObject go ) {
		SystemFunction.DisableEvents( m_View.gameObject );

		SceneManager.ChangeScene( "gacha", SceneManager.Type.Object, true );
	}
	private void onClickListItem( GameObject go ) {
		// The click comes from a child of the list row, so ActionResultListItem is looked up on
		// the parent.
		ActionResultListItem listItem = go.transform.parent.GetComponent< ActionResultListItem >();

		if ( listItem != null ) {
			// Runs when a detail window closes: it calls ActivateButton(false) on the row and
			// restores the tutorial guide.
			Action closed = () => {
				listItem.ActivateButton( false );

				createTutorialInfo();
			};

			// The card kind is checked in the order mobile suit, pilot, supporter; the whole array
			// and the row's index go to the window.
			if ( listItem.CardInfo.MobileSuit != null ) {
				GameObject wd = SceneManager.LoadAdditive( "mobile_suit_detail_window" );
				if ( wd != null ) {
					MobileSuitDetailWindow msWd = wd.GetComponent< MobileSuitDetailWindow >();
					if ( msWd != null ) {
						destroyTutorialInfo();

						msWd.Initialize( listItem.CardInfo.MobileSuitArray, listItem.CardInfo.Index, closed );
					}
				}
			} else if ( listItem.CardInfo.Pilot != null ) {
				GameObject wd = SceneManager.LoadAdditive( "pilot_detail_window" );
				if ( wd != null ) {
					PilotDetailWindow pilotWd = wd.GetComponent< PilotDetailWindow >();
					if ( pilotWd != null ) {
						destroyTutorialInfo();

						pilotWd.Initialize( listItem.CardInfo.PilotArray, listItem.CardInfo.Index, closed );
					}
				}
			} else if ( listItem.CardInfo.Supporter != null ) {
				GameObject wd = SceneManager.LoadAdditive( "supporter_detail_window" );
				if ( wd != null ) {
					SupporterDetailWindow supporterWd = wd.GetComponent< SupporterDetailWindow >();
					if ( supporterWd != null ) {
						destroyTutorialInfo();

						supporterWd.Initialize( listItem.CardInfo.SupporterArray, listItem.CardInfo.Index, closed );
					}
				}
			}
		}
	}

	#endregion

	#region SendMessage
	private void SendCompleteFadein() { }
	private void SendCompleteFadeout() { }
	/// <summary>
	/// Releases the wait loop in buildScene.
	/// </summary>
	private void SendCompleteConnect() {
		m_CompletedConnect = true;
	}
	private void SendCompleteAssetBundle() { }
	/// <summary>
	/// Back behaves like the order list button: it locks input, drops the tutorial guide and goes
	/// to action_top_room.
	/// </summary>
	private void SendMessageBack() {
		SystemFunction.DisableEvents( m_View.gameObject );

		destroyTutorialInfo();

		SceneManager.ChangeScene( "action_top_room", SceneManager.Type.Object, true );
	}
	#endregion
}
