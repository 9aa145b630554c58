/*
 * Drives a scrolling quest map built from recycled column items, and turns taps on quest cells
 * into skits, detail dialogs, reward claims and battle moves. Init wires the clipping, scroll and
 * zoom controllers and the background, and the scroll controller then calls
 * ReplaceScrollItemHandler to load columns into columnInScrollPanelDict and keep the player plate
 * placed. A cell tap runs OnClickedQuestCell, which may play a skit before opening a detail dialog
 * whose buttons reach the reward, skit, member and war handlers. Guard flags block re-entry while
 * callbacks are pending, and SetMapTouchBlocker with SetUITouchable locks input during server
 * calls and effects. Init must run before columns load, because the handlers read stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class QuestTreeMapController : SingletonBase<QuestTreeMapController> {
	/// <summary>
	/// Shares the stage controller's layer name so both look up the same UI camera.
	/// </summary>
	private static readonly string CAMERA_LAYER_NAME = QuestTreeMapStageController.CAMERA_LAYER_NAME;
	private const int DETAIL_PLATE_AHEAD_RANGE = 6;

	[SerializeField] private QuestTreeMapZoomController  zoomController = null;
	[SerializeField] private QuestTreeMapClippingController clippingController = null;
	[SerializeField] private QuestTreeMapScrollController scrollController = null;
	/// <summary>
	/// Assigned in the inspector; may be left empty, which is why SetMapTouchBlocker checks it for
	/// null.
	/// </summary>
	[SerializeField] private BoxCollider touchBlocker = null;

	private Camera uiCamera = null;
	private NGUIScrollPanel nguiScrollPanel = null;
	private UIPanel clippingPanel = null;
	private UIDraggablePanel draggablePanel = null;
	/// <summary>
	/// Keyed by 1-based column number, because ReplaceScrollItemHandler adds one to the indices the
	/// scroll controller passes. Holds only the columns currently bound to scroll items.
	/// </summary>
	private Dictionary<int, QuestTreeMapColumn> columnInScrollPanelDict = null;
	private WarCommonConnector warConnector = null;
	private QuestTreeMapStage stage = null;
	private QuestTreeMapBg questTreeMapBg = null;
	private bool isConnectingToGetQuestMapDetail = false;
	/// <summary>
	/// Init destroys the plate, ReplaceScrollItemHandler moves or clears it as items are reused,
	/// and UpdateView creates it.
	/// </summary>
	private QuestTreeMapPlayerPlate playerPlate = null;
	private bool isOpenedAllianceMembersDialog = false;
	/// <summary>
	/// Set when a cell opens a dialog and cleared by that dialog's close callback, so a second tap
	/// is ignored meanwhile.
	/// </summary>
	private bool isDialogOpened = false;
	private bool isSkitPlaying = false;
	private bool isGetRewardButtonPressed = false;
	private Action<int> onUpdatedPlayerPosition;
	public Camera Camera { get { return uiCamera; } }
	public QuestTreeMapTabBehaviour[] Tabs { get; set; }
	public int CurrentFocusPosX { get; private set; }
	public bool isDoneGetting { get; private set; }
	public Dictionary<int, QuestTreeMapColumn> ColumnInScrollPanelDict { get { return columnInScrollPanelDict; } }

	/// <summary>
	/// True once as many columns are loaded as fit on screen; for example, 5 on screen needs 5
	/// entries. False while no scroll controller is assigned.
	/// </summary>
	public bool IsItemLoadingFinished {
		get {
			if (scrollController == null) {
				return false;
			}

			int maxItemCount = scrollController.NumOfColumnInScreen;
			return (ColumnInScrollPanelDict.Count >= maxItemCount);
		}
	}

	/// <summary>
	/// Only columns that have cells must report IsSet, and an empty dictionary counts as complete.
	/// </summary>
	public bool IsSettingCompleted {
		get {
			foreach(QuestTreeMapColumn col in ColumnInScrollPanelDict.Values) {
				if (col.HasCell && col.IsSet == false) {
					return false;
				}
			}

			return true;
		}
	}

	public UIDraggablePanel DraggablePanel { get{ return draggablePanel; } }
	public UIEventListener.VoidDelegate TouchCellDelegate { get; set; }

	public Action<int> OnUpdatedPlayerPosition {
		get { return onUpdatedPlayerPosition; }
		set { onUpdatedPlayerPosition = value; }
	}

	/// <summary>
	/// Needs an NGUIScrollPanel on the same GameObject; the draggable panel is taken from its
	/// clipping panel.
	/// </summary>
	protected override void OnSingletonAwake() {
		uiCamera = UIManager.GetCamera(CAMERA_LAYER_NAME);
		nguiScrollPanel = gameObject.GetComponent<NGUIScrollPanel>();
		clippingPanel = nguiScrollPanel.ScrollPanel;
		draggablePanel = clippingPanel.GetComponent<UIDraggablePanel>();
		columnInScrollPanelDict = new Dictionary<int, QuestTreeMapColumn>();
	}

	/// <summary>
	/// Aborts a war retire request still in flight when the controller is destroyed, and drops the
	/// reference.
	/// </summary>
	protected override void OnSingletonDestroy() {
		TutorialManager.RemoveFinger();

		if (warConnector != null && warConnector.IsConnecting) {
			warConnector.Abort();
			warConnector = null;
		}
	}

	/// <summary>
	/// Can run again for a new stage: the old plate is destroyed, and the controllers are
	/// re-initialised with the new column count and focus column.
	/// </summary>
	public void Init(QuestTreeMapStage stage, int focusColumn) {
		this.stage = stage;

		if (playerPlate != null) {
			Destroy(playerPlate.gameObject);
			playerPlate = null;
		}

		clippingController.Init();
		scrollController.Init(
			this.stage.CellMatrix.Column,
			focusColumn,
			ReplaceScrollItemHandler
		);

		// The background is created only once, so its synchro handler is registered only once
		// across repeated Init calls.
		if (questTreeMapBg == null) {
			questTreeMapBg = QuestTreeMapBg.Create();

			scrollController.SetSynchroHandler(
				questTreeMapBg.SynchroPosition
			);
		}

		questTreeMapBg.Init(stage, clippingPanel);

		zoomController.Init(draggablePanel, OnZoomFinished);
		// The UI camera gets OnZoomed so the scroll and clipping controllers follow each step; the
		// background camera zooms without a callback.
		zoomController.SetZoomCamera(uiCamera, OnZoomed);
		zoomController.SetZoomCamera(questTreeMapBg.Camera, null);

		// Resets only the vertical offset of the draggable panel and keeps x and z.
		Vector3 pos = draggablePanel.transform.localPosition;
		draggablePanel.transform.localPosition = new Vector3(
			pos.x, 0, pos.z
		);

		SetMapTouchBlocker(false);
	}

	public void SetScrollArrows(GameObject left, GameObject right) {
		scrollController.SetScrollArrows(left, right);
	}

	/// <summary>
	/// Hides every loaded column and shows one. Returns null if that 1-based column is not loaded.
	/// </summary>
	public QuestTreeMapColumn MaskColumnWithout(int column) {
		MaskAllColumn();
		return UnmaskColumn(column);
	}

	public void MaskAllColumn() {
		foreach(int num in ColumnInScrollPanelDict.Keys) {
			MaskColumn(num);
		}
	}

	public void UnmaskAllColumn() {
		foreach(int num in ColumnInScrollPanelDict.Keys) {
			UnmaskColumn(num);
		}
	}
    
	/// <summary>
	/// Reports the first loaded column whose detail is not set through the ref argument. Dictionary
	/// order is not defined, so which one is returned when several qualify is not fixed.
	/// </summary>
	public bool ExistColumnWithoutDetails(ref int columnNum) {
		foreach(QuestTreeMapColumn col in columnInScrollPanelDict.Values) {
			if (col.IsSetDetail == false) {
				columnNum = col.Num;
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Refreshes every loaded column. On the latest stage, a plate is created on the column whose
	/// main root cell shares a group with the stage's tip cell.
	/// </summary>
	public void UpdateView () {
		foreach(QuestTreeMapColumn col in columnInScrollPanelDict.Values) {
			col.UpdateColomun();

			QuestTreeMapCell cell = col.MainRootCell;
			if (cell != null && stage.IsLatestStage) {
				QuestTreeMapCell tipCell = stage.TipQuestCellOnMainRoot;
				if (tipCell != null && tipCell.GroupId == cell.GroupId) {
					playerPlate = QuestTreeMapPlayerPlate.Create(cell.Behaviour);
				}
			}
		}
	}

	public void SetMapTouchBlocker(bool enabled) {
		if (touchBlocker != null) {
			touchBlocker.enabled = enabled;
		}	
	}

	/// <summary>
	/// Forwards each zoom step so scrolling limits and clipping match the new ratio.
	/// </summary>
	private void OnZoomed(float zoomRatio) {
		scrollController.OnZoomed(zoomRatio);
		clippingController.OnZoomed(zoomRatio);
	}

	private void OnZoomFinished(float zoomRatio, QuestTreeMapZoomController.ZoomType zoomType) {
		scrollController.OnZoomFinished(zoomRatio, zoomType);
	}

	/// <summary>
	/// Both branches check each singleton for null. Enabling unmasks all tabs and then re-applies
	/// QuestMain's current mask list, so tabs it masks stay masked. The SimMain mask value matches
	/// the one used by the reward handler, so set and unset stay paired.
	/// </summary>
	private void SetUITouchable(bool enable) {
		if (enable) {
			if (SingletonBase<QuestTreeMapUIBehaviour>.Instance != null) {
				SingletonBase<QuestTreeMapUIBehaviour>.Instance.UnmaskAllTab();
				SingletonBase<QuestTreeMapUIBehaviour>.Instance.MaskTabs(SingletonBase<QuestMain>.Instance.CurrentMaskTabTypeList);
				SingletonBase<QuestTreeMapUIBehaviour>.Instance.MaskAllStageButton(false);
			}

			if (SingletonBase<SimMain>.Instance != null) {
				SingletonBase<SimMain>.Instance.UnsetMask(4294967296L);
			}

			if (SingletonBase<QuestTreeMapZoomController>.Instance != null) {
				SingletonBase<QuestTreeMapZoomController>.Instance.IsZoomEnable = true;
			}

		} else {
			if (SingletonBase<QuestTreeMapUIBehaviour>.Instance != null) {
				SingletonBase<QuestTreeMapUIBehaviour>.Instance.MaskAllTab();
				SingletonBase<QuestTreeMapUIBehaviour>.Instance.MaskAllStageButton(true);
			}

			if (SingletonBase<SimMain>.Instance != null) {
				SingletonBase<SimMain>.Instance.SetMask(4294967296L);
			}

			if (SingletonBase<QuestTreeMapZoomController>.Instance != null) {
				SingletonBase<QuestTreeMapZoomController>.Instance.IsZoomEnable = false;
			}
		}
	}

	/// <summary>
	/// The scroll controller passes 0-based indices; for example, an item moving from 3 to 7 is
	/// keyed as 4 and then 8. The item is reused, so its plate and its old key are removed before
	/// it is re-initialised for the new column.
	/// </summary>
	private void ReplaceScrollItemHandler(int oldColumn, int newColumn, GameObject item) {
		++oldColumn;
		++newColumn;
		QuestTreeMapColumn itemScript = item.GetComponent<QuestTreeMapColumn>();

		if (columnInScrollPanelDict.ContainsKey(oldColumn)) {
			QuestTreeMapCell rootCell = itemScript.MainRootCell;

			if (rootCell != null) {
				if (rootCell.Behaviour.HasPlayerPlate) {
					rootCell.Behaviour.RemovePlayerPlate();
					playerPlate = null;
				}
			}

			columnInScrollPanelDict.Remove(oldColumn);
		}
		itemScript.Init(stage.CellMatrix, newColumn, HandlerOnTouchCell);

		QuestTreeMapCell mainRootCell = itemScript.MainRootCell;
		// The plate goes on the column holding the tip group only on the latest stage. An existing
		// plate is moved rather than re-created.
		if (stage.IsLatestStage && mainRootCell != null && PlayerContext.resource != null &&
		    stage.TipQuestCellOnMainRoot != null && mainRootCell.GroupId == stage.TipQuestCellOnMainRoot.GroupId) {

			if (playerPlate == null) {
				playerPlate = QuestTreeMapPlayerPlate.Create(mainRootCell.Behaviour);
			} else {
				playerPlate.Move(mainRootCell.Behaviour);
			}
		}

		// Overwrites any item already registered under the new key, so each column maps to one
		// item.
		if (columnInScrollPanelDict.ContainsKey(newColumn)) {
			columnInScrollPanelDict[newColumn] = itemScript;
		} else {
			columnInScrollPanelDict.Add(newColumn, itemScript);
		}
	}

	/// <summary>
	/// Ignores taps before the first connection completes, when the map UI is gone, while a dialog
	/// is open, or when the cell has no quest.
	/// </summary>
	private void OnClickedQuestCell(GameObject go) {
		if (SingletonBase<QuestMain>.Instance.IsCompletedFirstConnection == false) {
			return;
		}

		if (SingletonBase<QuestTreeMapUIBehaviour>.Instance == null) {
			return;
		}

		QuestTreeMapCellBehaviour cellBeavhiour = go.GetComponent<QuestTreeMapCellBehaviour>();
		QuestTreeMapCell cell = cellBeavhiour.Cell;
		// The cell flags are captured before any skit or server call, so later branches and the
		// close callback act on the state at tap time.
		bool isArrival = cell.IsArrival;
		bool isNew = cell.IsNew;
		bool isCompleted = cell.IsCompleted;
		bool isBattleQuest = cell.IsBattleQuest;
		bool isReceivedPrize = cell.IsReceivedPrize;
		bool isSkit = cell.IsSkit;
		bool isNewClearIcon = cell.IsNewClear;
		bool isStartSkit = cell.IsStartSkit;
		bool isEndSkit = cell.IsEndSkit;
		bool IsHaveData = cell.Quest != null;

		if (isDialogOpened || !IsHaveData) {
			return;
		}

		// The cell's widget is switched off until OnClosedDialog switches it back on.
		NGUIWidgetSwitch nws = go.GetComponent<NGUIWidgetSwitch>();
		nws.SetActive(false);

		isDialogOpened = true;

		SingletonBase<QuestTreeMapUIBehaviour>.Instance.MaskAllTab();


		Action OnConnectedOfQuestDetail = null;
		Action OnSkitFinished = null;
		Action<QuestDetailDialog> OnOpenedDialog = null;
		Action OnClosedDialog = null;

		// Records the group as last accessed when a new cell is opened on a cleared stage, or on
		// the main root.
		OnOpenedDialog = (QuestDetailDialog dialog) => {
			//new持ちで未達成なら保存する
			if (stage.IsCleared && isNew) {
				QuestTreeMapLocalStrage.SaveLastAccessQuestByGroupId(cell.GroupId);
			} else if (isNew && cell.RootType == QuestTreeMapRoot.RootType.Main) {
				QuestTreeMapLocalStrage.SaveLastAccessQuestByGroupId(cell.GroupId);
			}
		};

		// Restores the tabs and moves an arrived cell from new to viewed, or from new-clear to
		// cleared.
		OnClosedDialog = () => {
			isDialogOpened = false;


			if (SingletonBase<QuestTreeMapUIBehaviour>.Instance != null) {
				SingletonBase<QuestTreeMapUIBehaviour>.Instance.UnmaskAllTab();
				SingletonBase<QuestTreeMapUIBehaviour>.Instance.MaskTabs(SingletonBase<QuestMain>.Instance.CurrentMaskTabTypeList);
			}

			if (cellBeavhiour != null) {
				if (isNew && isArrival) {
					cellBeavhiour.ChangeCellState(CellState.VIEWED);
				}

				if (isNewClearIcon && isArrival) {
					cellBeavhiour.ChangeCellState(CellState.CLEARED);
				}
			}

			if (nws != null) {
				nws.SetActive(true);
			}
		};

		// Opens either the tutorial replay or the detail dialog. The dialog's button handlers
		// later find it again through the "modal_dialog" tag.
		OnSkitFinished = () => {
			if (cell.Category == QuestTreeMapCell.CategoryType.TUTORIAL_REPLAY) {
				TutorialReplayDialog.Open(OnClosedDialog);
			} else {
				QuestDetailDialog dialog = QuestDetailDialog.Open(cell, OnOpenedDialog, OnClosedDialog);
				dialog.conversationEvent.onClick += OnClickedPlaySkit;
				dialog.getRewardEvent.onClick += OnClickedGetReward;
				dialog.showMemberEvent.onClick += OnClickedMember;
				dialog.OnMovedToSingleWar       = HandlerOnMovedToSingleWar;
				dialog.OnMovedToDailyWar        = HandlerOnMovedToDailyWar;
				dialog.OnMovedToWar             = HandlerOnMovedToWar;
				dialog.bottomEvent.onClick += OnClickedResorite;
			}
        };

		// Picks one skit. A new, completed, new-clear skit cell plays from beginning to end. A
		// completed cell with an end skit and no prize plays the end skit. An unfinished
		// non-battle cell with a start skit plays the begin skit. Otherwise no skit plays and the
		// dialog opens at once.
		OnConnectedOfQuestDetail = () => {
			Action checkNewFlag = () => {
				// Reads the live IsReceivedPrize rather than the snapshot. Only new cells that
				// have arrived are reported.
				if (isNew && !cell.IsReceivedPrize && isArrival == true) {
					// Flags a story field move only when a start skit exists on a non-battle
					// quest.
					bool isStoryFieldMove = (isStartSkit && !isBattleQuest);
					QuestMain.Connector.CheckNewQuest(cell.Quest, isStoryFieldMove);
				}
			};

			Action checkSkitFlag = () => {
				if (isNew) {
					checkNewFlag();
				} else if (isSkit) {
					if (isStartSkit || isEndSkit) {
						QuestMain.Connector.CheckSkitFlag(cell.Quest);
					}
				}
			};

			if (isNew && isCompleted && isNewClearIcon && isSkit) {
				checkSkitFlag();
				QuestSkitManager.PlaySkitFromBeginTillEnd(cell, OnSkitFinished);
			} else if (isCompleted && isEndSkit && !isReceivedPrize) {
				checkSkitFlag();
				QuestSkitManager.PlayEndSkit(cell, OnSkitFinished);
			} else if (!isCompleted && isStartSkit && !isBattleQuest) {
				checkSkitFlag();
				QuestSkitManager.PlayBeginSkit(cell, OnSkitFinished);
			} else {
				if (OnSkitFinished != null) {
					checkNewFlag();
					OnSkitFinished();
				}
			}
		};

		// Runs at once; the callbacks above only chain the later steps.
		OnConnectedOfQuestDetail();
	}

	/// <summary>
	/// Cells that are not complete replay the begin skit, and completed ones fetch the skit by
	/// quest and skit ids. The callback clears isSkitPlaying.
	/// </summary>
	private void OnClickedPlaySkit(GameObject go) {
		if (isSkitPlaying) {
			return;
		}

		QuestDetailDialog dialog = GameObject.FindWithTag("modal_dialog").GetComponent<QuestDetailDialog>();
		QuestTreeMapCell cell = dialog.Cell;
		int questId = dialog.Quest.quest_id;
		int startId = dialog.Quest.skit_start_id;
		int endId = dialog.Quest.skit_clear_id;
		bool isCompleted = cell.IsCompleted;

		Action onSkitFinished = null;
		onSkitFinished = () => {
			isSkitPlaying = false;
		};

		if (!isCompleted) {
			QuestSkitManager.PlayBeginSkit(cell, onSkitFinished);
		} else {
			QuestSkitManager.GetAndPlaySkit(questId, startId, endId, onSkitFinished);
		}

		isSkitPlaying = true;
	}

	/// <summary>
	/// Disables the dialog, masks SimMain and hides the button. The prize request's callback
	/// unmasks and resets the guard. On success it marks the prize received and closes the dialog
	/// with playClearEffect hooked to the close. That effect locks input until the cell's clear
	/// effect finishes, then plays the stage-clear steps if the stage is cleared.
	/// </summary>
	private void OnClickedGetReward(GameObject go) {
		if (isGetRewardButtonPressed) {
			return;
		}

		isGetRewardButtonPressed = true;

		QuestDetailDialog detailDialog = GameObject.FindWithTag("modal_dialog").GetComponent<QuestDetailDialog>();
		QuestTreeMapCellBehaviour cellBehaviour = detailDialog.Cell.Behaviour;

		SystemFunction.DisableEvents(detailDialog.gameObject, true);
		SingletonBase<SimMain>.Instance.SetMask(4294967296L);

		NGUIWidgetSwitch nws = go.GetComponent<NGUIWidgetSwitch>();
		nws.SetActive(false);

		Action playClearEffect = null;
		playClearEffect = () => {
			// Unsubscribes itself so the effect runs for this one close.
			detailDialog.onClose -= playClearEffect;

			SetMapTouchBlocker(true);
			SetUITouchable(false);

			Action _onFinishedClearEffect = null;
			_onFinishedClearEffect = () => {
				// Also unsubscribes itself before unlocking input and showing the stage UI.
				cellBehaviour.OnFisnishedClearEffect -= _onFinishedClearEffect;
				SetMapTouchBlocker(false);
				SetUITouchable(true);

				SingletonBase<QuestTreeMapStageController>.Instance.ShowUI();

				//ステージクリアチェック
				if (stage.IsCleared) {
					Action playStageClear = () => {
						// The stage clear effect plays only when a next stage exists and the cell
						// is on the main root.
						if (stage.HasNextStage && cellBehaviour.Cell.RootType == QuestTreeMapRoot.RootType.Main) {
							// ステージクリア演出開始.
							SingletonBase<QuestTreeMapStageController>.Instance.PlayStageClearUIEffect();
						}
					};

					if (stage.GenreType == QuestTreeMapGenre.QuestGenreType.MAIN) {
						Action onCompletedStageClearSkit = () => {
							// After the first stage's clear skit, when the menu's sub-quest flag
							// is 1, the non-main tabs are revealed and a finger points at the
							// battle tab. The next menu click removes the finger and the delegate.
							if (stage.Num == QuestTreeMapStage.MIN_STAGE_NUM && PlayerContext.menuInfo.is_sub_quest == 1) {
								QuestTreeMapTabBehaviour mapTab = null;
								foreach(QuestTreeMapTabBehaviour tab in Tabs) {
									if (tab.GenreType != QuestTreeMapGenre.QuestGenreType.MAIN) {
										tab.gameObject.SetActive(true);
									}

									if (tab.GenreType == QuestTreeMapGenre.QuestGenreType.BATTLE) {
										mapTab = tab;
									}
								}

								TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0, 90), mapTab.gameObject.transform, 0);
								Action<bool> OnClickSubQuestTab = (isOpened) => {
									TutorialManager.RemoveFinger();
									SingletonBase<SimMainMenu>.Instance.OnClickMenuDelegate = null;
								};
								SingletonBase<SimMainMenu>.Instance.OnClickMenuDelegate = OnClickSubQuestTab;
							}

							playStageClear();
						};

						QuestTreeMapCell cell = cellBehaviour.Cell;
						QuestSkitManager.PlaySkit(cell.Quest.skit_clear_id, onCompletedStageClearSkit);
					} else {
						playStageClear();
					}
				}
			};

			// クリア演出開始.
			cellBehaviour.OnFisnishedClearEffect += _onFinishedClearEffect;

			// 報酬受取ではステージクリア演出(クリア演出が終わったら暗転ポップアップ表示)を開始することで、確実にクリア演出が終了したあとに実行して
			// もらえるように修正.
			if (stage.IsCleared) {
				// On a stage clear, the cell switches to the received-prize view only after the
				// clear animation ends and its panel is destroyed.
				GameObject commonClear = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Common/common_clear.prefab", "ui");

				Animation clearAnimation = commonClear.transform.FindChild("clear_animation_null").GetComponent<Animation>();
				ActiveAnimation active = ActiveAnimation.Play(clearAnimation, AnimationOrTween.Direction.Forward);
				active.onFinished = (ActiveAnimation _aa) => {
					Destroy(commonClear);

					cellBehaviour.ChangeViewToReceivedPrize();
				};
			} else {
				cellBehaviour.ChangeViewToReceivedPrize();
			}
		};

		// Runs on failure too. In that case the dialog just closes, with no effect hooked.
		Action<bool> onCompleted = (success) => {
			SingletonBase<SimMain>.Instance.UnsetMask(4294967296L);

			isGetRewardButtonPressed = false;

			if (success) {
				cellBehaviour.Cell.Quest.prize_flg = 1;
				detailDialog.onClose += playClearEffect;
			}

			detailDialog.Close();
		};

		Action getReward = () => {
			QuestMain.Connector.GetRewardPrize(detailDialog.Quest, onCompleted);
		};

		// 開始済みのクエストバトルの場合は確認ポップアップを表示する
		if (CommonDef.IsJoinedQuestWar && CommonDef.BattleQuestId == cellBehaviour.Cell.QuestId) {
			// Undoes every lock taken at the start of the handler, so the button can be pressed
			// again.
			Action onCancel = () => {
				SystemFunction.EnableEvents(detailDialog.gameObject);
				SingletonBase<SimMain>.Instance.UnsetMask(4294967296L);
				nws.SetActive(true);
				isGetRewardButtonPressed = false;
			};
			// getReward runs only on confirm; onCancel fills both cancel slots.
			ConfirmDialog.Open(Localization.Localize("QUEST_REWARD_CONFIRM_MESSAGE"), "overlay", null,null,onCancel, getReward, onCancel);
		} else {
			getReward();
		}
	}

	/// <summary>
	/// Does nothing when the quest has no alliance members or the list is already open. The dialog
	/// stays disabled until the feed window closes or the second connector callback runs.
	/// </summary>
	private void OnClickedMember(GameObject go) {
		QuestDetailDialog detailDialog = GameObject.FindWithTag("modal_dialog").GetComponent<QuestDetailDialog>();

		List<SSvMemberInQuest> allianceMemberList = detailDialog.AllianceMemberList;
		if(allianceMemberList == null || allianceMemberList.Count <= 0) {
			return;
		}

		if (isOpenedAllianceMembersDialog) {
			return;
		}

		SystemFunction.DisableEvents(detailDialog.gameObject, true);

		NewQuestTreeMapDataModel dataModel = NewQuestTreeMapDataModel.Instance;
		int questId = detailDialog.Quest.quest_id;
		List<SSvSocialMapUser> members = null;
		List<SSvSocialMapFeed> feeds = null;
		Action<SSvSocialMapUser[]> OnSuccessed = null;
		Action<int> onClickedFeed = null;
		Action onClosedFeedsList = null;
		Action OnSuccessedGetAlliance = null;

		// Builds one feed per returned user, in the same order as the users.
		OnSuccessed = (_members) => {
			members = new List<SSvSocialMapUser>(_members);
			feeds = new List<SSvSocialMapFeed>();
			foreach(SSvSocialMapUser user in _members) {
				feeds.Add(user.feed);
			}
			SocialMapFeedWindow.Create(feeds.ToArray(), "overlay", onClosedFeedsList, onClickedFeed);
		};

		onClickedFeed = (userId) => {
			SocialMapUserWindow window = SocialMapUserWindow.Create("overlay");
			SocialMapDataModel socialDataModel = dataModel.SocialMapDataModel;
			// Find returns null when no loaded member has the clicked id, and that null is passed
			// on to the window.
			SSvSocialMapUser user = members.Find((SSvSocialMapUser _user) => {
				return (_user.user_id == userId);
			});

			window.Initialize(socialDataModel, user, null, true);
		};

		onClosedFeedsList = () => {
			isOpenedAllianceMembersDialog = false;
			SystemFunction.EnableEvents(detailDialog.gameObject);
		};

		OnSuccessedGetAlliance = () => {
			isOpenedAllianceMembersDialog = false;
			SystemFunction.EnableEvents(detailDialog.gameObject);
		};

		isOpenedAllianceMembersDialog = true;
		QuestMain.Connector.GetAllianceMember(questId, OnSuccessed, OnSuccessedGetAlliance);
	}

	/// <summary>
	/// The map's own tap handling runs before any external delegate.
	/// </summary>
	private void HandlerOnTouchCell(GameObject go) {
		OnClickedQuestCell(go);

		if (TouchCellDelegate != null) {
			TouchCellDelegate(go);
		}
	}

	private void OnClickedResorite(GameObject go) {
		QuestDetailDialog dialog = GameObject.FindWithTag("modal_dialog").GetComponent<QuestDetailDialog>();
		HandlerOnResortie(dialog);
	}

	private QuestTreeMapColumn UnmaskColumn(int column) {
		return MaskColumn(column, false);
	}

	private QuestTreeMapColumn MaskColumn(int column) {
		return MaskColumn(column, true);
	}

	/// <summary>
	/// A masked column is deactivated. Returns null when the column is not loaded.
	/// </summary>
	private QuestTreeMapColumn MaskColumn(int column, bool isMask) {
		if (ColumnInScrollPanelDict.ContainsKey(column)) {
			QuestTreeMapColumn columnComponent = ColumnInScrollPanelDict[column];
			columnComponent.SetActive(!isMask);

			return columnComponent;
		} else {
			return null;
		}
	}

	/// <summary>
	/// Full-scale or limited war participants go straight to the field map; everyone else goes to
	/// war selection.
	/// </summary>
	private void HandlerOnMovedToWar(QuestDetailDialog dialog) {
		if (CommonDef.IsJoinedFullScaleWar || CommonDef.IsJoinedLimitedWar) {
			SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
		} else {
			SceneManager.ChangeScene("war_selection");
		}
	}

	private void HandlerOnMovedToDailyWar(QuestDetailDialog dialog) {
		if (CommonDef.IsJoinedDailyWar) {
			SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
		} else {
			SceneManager.ChangeScene("war_selection");
		}
	}

	/// <summary>
	/// The first button only closes the dialog; the second closes it and starts the single-war
	/// flow.
	/// </summary>
	private void HandlerOnResortie(QuestDetailDialog dialog) {
		string           message = Localization.Localize("QUEST_RESORTIE_DIALOG_DESCRIPTION");
		Action           onClick = delegate() {
			if( dialog != null ) {
				dialog.Close();
			}
		};
		Action           onClick2 = delegate() {
			if( dialog != null ) {
				dialog.Close();
			}
			HandlerOnMovedToSingleWar(dialog);
		};
		SimpleDialog.Open(message, "overlay", null, null, onClick, onClick2);
	}

	/// <summary>
	/// When not in a war, the battle starts at once. In a quest war, the same quest reopens the
	/// field map, and a different quest asks to retire first. In a daily war, the mission is
	/// retired first. Any other war shows its end time.
	/// </summary>
	private void HandlerOnMovedToSingleWar(QuestDetailDialog dialog) {

		int      questId    = dialog.Quest.quest_id;
		int      currentId  = CommonDef.BattleQuestId;
		string   questTitle = dialog.Cell.Quest.title;
		// Input is locked for the request and unlocked on both outcomes; only success changes
		// scene.
		Action<int> beginBattleQuest = delegate(int _questId)
		{
			SetMapTouchBlocker(true);
			SetUITouchable(false);

			QuestConnector.Instance.BeginBattleQuest(_questId, delegate(bool success) {
				if (success) {
					SetMapTouchBlocker(false);
					SetUITouchable(true);
					SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
				} else {
					SetMapTouchBlocker(false);
					SetUITouchable(true);
				}
			});
		};
		Action action1 = delegate()
		{
			// Created lazily and reused; OnSingletonDestroy aborts it while it is connecting.
			if( warConnector == null )
			{
				warConnector = new WarCommonConnector();
			}

			SetMapTouchBlocker(true);
			SetUITouchable(false);

			// The new battle starts only after the retire succeeds.
			warConnector.RequestQuestRetire(delegate(bool retire_res) {
				SetMapTouchBlocker(false);
				SetUITouchable(true);
				if( true == retire_res)
				{
					beginBattleQuest(questId);
				}
			});
		};
		Action action2 = delegate()
		{
			if( warConnector == null )
			{
				warConnector = new WarCommonConnector();
			}

			SetMapTouchBlocker(true);
			SetUITouchable(false);

			warConnector.RequestMissionRetire(delegate(bool retire_res) {
				SetMapTouchBlocker(false);
				SetUITouchable(true);
				if( true == retire_res)
				{
					beginBattleQuest(questId);
				}
			});
		};
		if (CommonDef.IsJoinedWar) {
			if( CommonDef.IsJoinedQuestWar )
			{
				if( questId == currentId )
				{
					SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
				}
				else
				{
					EscapeQuest.Open(Localization.instance.Get("WAR_SELECT_BUTTON_SORTIE"), "ui_fore", "overlay", null, null, null, action1, null);
				}
			}
			else if( CommonDef.IsJoinedDailyWar )
			{
				EscapeMission.Open(Localization.instance.Get("WAR_SELECT_BUTTON_SORTIE"), "ui_fore", null, null, null, action2, null);
			}
			else
			{
				// The war's end time fills [TIME_01] and the quest title fills [NAME_01] in the
				// message.
				DateTime      dt      = TimeUtil.GetDateTime(PlayerContext.warInfo.battle_fin_dt, true);
				string        txt     = TimeUtil.Date2String(dt, TimeUtil.DATE_TYPE.DATETIME);
				SimpleTitleDialog.Open(Localization.Localize("WAR_SELECT_ON_WAR_TITLE"), Localization.Localize("WAR_SELECT_ON_WAR_BODY").Replace("[TIME_01]", txt).Replace("[NAME_01]", questTitle), "ui_fore");
			}
		}
		else
		{
			beginBattleQuest(questId);
		}
	}
}
