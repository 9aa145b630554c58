/*
 * Drives the gacha screen: it binds a GachaDataModel to a GachaView, loads the pack carousel, and
 * turns swipes, taps and button clicks into page turns, card detail popups, lineup and history
 * dialogs, and gacha draws. Setup must run first, since every handler reads the model and view it
 * stores. FingerGestures input flows through Swipe, OnClickCard, MoveBegin and MoveEnd. Each is
 * gated by LockTapAndScroll, which opening dialogs set and their close callbacks clear. A draw
 * runs PlayGacha, then DoPlayGacha, then dataModel.PlayGacha, whose callback plays the effect and
 * opens result dialogs. Afterwards UpdatePack and UpdateResource reload the carousel and the
 * holding counts.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GachaController : MonoBehaviour
{
	//最大列数
	private static readonly int maxLineupCellsPerPage = 16;


	/// <summary>
	/// 戻る制御
	/// </summary>
	public bool LockBack { get; set; }

	/// <summary>
	/// スワイプ、ページ送りカーソルのタップ処理制御
	/// </summary>
	public bool LockTapAndScroll { get; set; }

	//■ 定数
	//メニュー繷替スワップの最低速度.
	private const float MENU_SWIPE_VELOCITY = 1.0f;

	//m_aChaSlide上移動マックス距離
	private const float MAX_DISTANCE    = 100.0f;
	/// <summary>
	/// MoveEnd classes a drag of at least MAX_DISTANCE by its angle in degrees. Angles strictly
	/// between 25 and 155 move to the next pack, and angles strictly between -155 and -25 move to
	/// the previous one. Near-horizontal drags match neither range.
	/// </summary>
	private const float MIN_UPANGLE     = 25.0f;
	private const float MAX_UPANGLE     = 155.0f;
	private const float MIN_DOWNANGLE   = -155.0f;
	private const float MAX_DOWNANGLE   = -25.0f;

	//■ 変数
	private Action itemPicSlideDel;

	/// <summary>
	/// Stored by Setup; almost every handler dereferences these, so input arriving before Setup is
	/// not expected.
	/// </summary>
	GachaDataModel dataModel;
	GachaView view;

	/// <summary>
	/// Cleared and refilled with one entry in LoadPackList; nothing in this class reads it back.
	/// </summary>
	List<PageView> pageViewList;
	/// <summary>
	/// Page view of the pack now centred in the carousel, assigned in OnChageCenter. Taps, swipes
	/// and auto-scroll act only on it.
	/// </summary>
	PageView currentPageView;

	/// <summary>
	/// Seconds accumulated toward the next automatic page turn. Swipes and page changes reset it to
	/// zero.
	/// </summary>
	float itemPicSlideCounter;

	/// <summary>
	/// Id of the centred pack; OnClickCard and getMaxLevelAction use it to look up that pack's card
	/// lists.
	/// </summary>
	int currentPackId;

	//メニューのスワイプ用
	bool fingerStartPosSetting;

	/// <summary>
	/// Start point of a vertical drag, valid only while fingerStartPosSetting is true.
	/// </summary>
	Vector2 fingerStartPos;
	Vector2 fingerEndPos;

	/// <summary>
	/// The four handlers are added to FingerGestures events here and removed in OnDestroy, so the
	/// events do not keep calling a destroyed controller.
	/// </summary>
	void Awake()
	{
		FingerGestures.OnSwipe += Swipe;
		FingerGestures.OnTap += OnClickCard;

		FingerGestures.OnFingerMoveBegin += MoveBegin;
		FingerGestures.OnFingerMoveEnd += MoveEnd;
	}

	void Start()
	{
	}

	/// <summary>
	/// Runs the auto-scroll delegate installed by AutoScroll each frame. While LockTapAndScroll is
	/// set the delegate is skipped, so the counter does not advance behind an open dialog.
	/// </summary>
	void Update()
	{
		// オートスクロール
		if (itemPicSlideDel != null && !LockTapAndScroll) {
			itemPicSlideDel ();
		}
	}
	
	void OnDestroy()
	{
		FingerGestures.OnSwipe -= Swipe;
		FingerGestures.OnTap -= OnClickCard;
		
		FingerGestures.OnFingerMoveBegin -= MoveBegin;
		FingerGestures.OnFingerMoveEnd -= MoveEnd;
	}
	
	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	/// <summary>
	/// Wires the view's buttons and callbacks, then chooses the start tab and pack from the scene
	/// arguments. It also sets the category and starts loading the carousel. The category numbers 0
	/// to 6 match the start_tab values and the checkbox order used below.
	/// </summary>
	public void Setup(GachaDataModel dataModel, GachaView view)
	{
		this.dataModel = dataModel;
		this.view = view;

		pageViewList = new List<PageView>();

		// Button handlers are added with +=, so calling Setup twice on the same view would
		// register each one twice.
		view.cpShopEvent.onClick += ((o) => ToCpShop());
		view.shopEvent.onClick += ((o) => ToShop());
		view.historyEvent.onClick += ((o) => ShowHistory());

		// The view calls LoadPackList for each carousel item it needs filled.
		view.setPackList = LoadPackList;

		// Switching to the category that is already shown does nothing. Any other category reloads
		// the carousel from index 0.
		view.resetPageAction = ((type) => {
			if (dataModel.GachaCategory == type) {
				return;
			}

			dataModel.GachaCategory = type;
			view.StartLoadItem(dataModel.GachaCount, 0);
		});

		// Centring events drive OnChageCenter, which is what sets currentPageView; without this no
		// page view would ever be current.
		if (view.CenterOnChild != null) {
			view.CenterOnChild.onChangeCenter += (() => OnChageCenter());
		}

		// 表示するタブの選択
		int startIndex = 0;
		// Stays 0 unless start_gacha_id maps to a pack. The lookup for the chosen tab turns the
		// gacha id into an index within that tab's pack list.
		int startPackIndex = 0;
		int startGachaId = 0;
		// Scene args may carry a start tab and a pack id. A missing start_tab means the event tab.
		if (SceneManager.CurrentScene.args != null) {
			object arg;
			if (SceneManager.CurrentScene.args.TryGetValue("start_tab", out arg)) {
				startIndex = (int)arg;
			}
			if (SceneManager.CurrentScene.args.TryGetValue("start_gacha_id", out arg)) {
				startGachaId = (int)arg;
			}
		}
		// A start_tab outside 0 to 6 checks no box here. The load below then depends on a checkbox
		// that is already checked in the view.
		switch (startIndex) {
		case 0:
			view.DispEventCheckBox.isChecked = true;
			startPackIndex = dataModel.GetEventPackIndexForGachaId(startGachaId);
			break;
		case 1:
			view.DispGoldCheckBox.isChecked = true;
			startPackIndex = dataModel.GetGoldPackIndexForGachaId(startGachaId);
			break;
		case 2:
			view.DispMedalCheckBox.isChecked = true;
			startPackIndex = dataModel.GetMedaltPackIndexForGachaId(startGachaId);
			break;
		case 3:
			view.DispDpCheckBox.isChecked = true;
			startPackIndex = dataModel.GetDpPackIndexForGachaId(startGachaId);
			break;
		case 4:
			view.DispComposeCheckBox.isChecked = true;
			startPackIndex = dataModel.GetComposePackIndexForGachaId(startGachaId);
			break;
		case 5:
			view.DispSettlemmentCheckBox.isChecked = true;
			startPackIndex = dataModel.GetSettlementPackIndexForGachaId(startGachaId);
			break;
		case 6:
			view.DispTimely.isChecked = true;
			startPackIndex = dataModel.GetTimelyPackIndexForGachaId(startGachaId);
			break;
		}
		// The first checked box wins. Its position sets GachaCategory, and StartLoadItem uses the
		// current GachaCount with the chosen start index.
		if (view.DispEventCheckBox.isChecked) {
			dataModel.GachaCategory = 0;
			view.StartLoadItem(dataModel.GachaCount, startPackIndex);
		} else if (view.DispGoldCheckBox.isChecked) {
			dataModel.GachaCategory = 1;
			view.StartLoadItem(dataModel.GachaCount, startPackIndex);
		} else if (view.DispMedalCheckBox.isChecked) {
			dataModel.GachaCategory = 2;
			view.StartLoadItem(dataModel.GachaCount, startPackIndex);
		} else if (view.DispDpCheckBox.isChecked) {
			dataModel.GachaCategory = 3;
			view.StartLoadItem(dataModel.GachaCount, startPackIndex);
		} else if (view.DispComposeCheckBox.isChecked) {
			dataModel.GachaCategory = 4;
			view.StartLoadItem(dataModel.GachaCount, startPackIndex);
		} else if (view.DispSettlemmentCheckBox.isChecked) {
			dataModel.GachaCategory = 5;
			view.StartLoadItem(dataModel.GachaCount, startPackIndex);
		} else if (view.DispTimely.isChecked) {
			dataModel.GachaCategory = 6;
			view.StartLoadItem(dataModel.GachaCount, startPackIndex);
		}

		// スクロールバーを表示状態に
		view.ScrollBar = true;
		// 期間限定ガシャのかがやき表示管理
		view.LimitBanner = dataModel.LimitCheck;

		// 保有表示の更新
		UpdateResource ();
	}

	/// <summary>
	/// Fills one carousel item, obj, with the pack at display position next. The request is ignored
	/// when prev is negative or next is past the last pack. In the tutorial the lineup button is
	/// disabled and the first play button is recorded for guidance. After the gacha step ends, all
	/// three play buttons are disabled too.
	/// </summary>
	public void LoadPackList(int prev, int next, GameObject obj)
	{
		if (prev < 0 || dataModel.GachaCount <= next) {
			return;
		}

		GachaPackView packView = obj.GetComponent<GachaPackView>();
		if (packView == null) {
			return;
		}

		if(TutorialManager.IsTutorial){
			SingletonBase<GachaMain>.Instance.playGachaBtnTransform = packView.btnEvent1.transform;
			packView.lineUp.collider.enabled = false;
			
			if(TutorialManager.IsGashaEnd){
				if(packView.btnEvent1 != null) packView.btnEvent1.collider.enabled = false;
				if(packView.btnEvent2 != null) packView.btnEvent2.collider.enabled = false;
				if(packView.btnEvent3 != null) packView.btnEvent3.collider.enabled = false;
			}
		}

		// GetPackIndex maps the display position to the model's pack index before the pack is
		// fetched.
		SSvGachaPack gachaPack = dataModel.GetPack(dataModel.GetPackIndex(next));
		packView.Setup(gachaPack);
		packView.onPlayGacha = OnPlayerGacha;
		// Box packs (is_box nonzero) open the box lineup with remaining counts; others open the
		// plain lineup.
		packView.lineUp.onClick = ((go) => {
			if (gachaPack.is_box != 0) {
				ShowBoxLineUp(gachaPack.id);
			} else {
				ShowLineUp(gachaPack);
			}
		});
		pageViewList.Clear();
		pageViewList.Add(packView.IsPageView);
	}

	/// <summary>
	/// Copies the held and maximum counts for the three card kinds into the view as strings. It
	/// does nothing until Setup has stored both model and view.
	/// </summary>
	public void UpdateResource()
	{
		if (this.dataModel != null && this.view != null) {
			view.HasMS = this.dataModel.HasMSNum.ToString();
			view.MaxMS = this.dataModel.MaxMSNum.ToString();

			view.HasSupport = this.dataModel.HasSupportNum.ToString();
			view.MaxSupport = this.dataModel.MaxSupportNum.ToString();

			view.HasPilot = this.dataModel.HasPilotNum.ToString();
			view.MaxPilot = this.dataModel.MaxPilotNum.ToString();
		}
	}

	/// <summary>
	/// Shows the CP balance in slot 1 and picks what slot 2 shows from the pack's two payment
	/// types. Type is payType1 unless it is 3 or 0; otherwise it is payType2 unless that is 3;
	/// otherwise 0. Example: (3, 4) gives 4, so slot 2 shows the DP balance with the DP icon. (3,
	/// 2) gives 2, so slot 2 shows ticketNum with the medal icon. (0, 3) gives 0, so slot 2 is
	/// hidden, as it also is for type 1.
	/// </summary>
	public void OnUpdateTicket(int payType1, int payType2, int ticketNum)
	{
		this.view.DispPayInfo1 = true;
		this.view.DispPossessionPayType1 = "spr_icon_cp";
		this.view.DispBalance1 = PlayerContext.resource.cp.ToString();

		int type = 0;
		if (payType1 != 3 && payType1 != 0) {
			type = payType1;
		} else if (payType2 != 3) {
			type = payType2;
		}
		this.view.DispPayInfo2 = (type != 0 && type != 1);
		this.view.DispBalance2 = (type == 4) ? 
			PlayerContext.resource.dp.ToString() : ticketNum.ToString();

		this.view.DispPossessionPayType2 = (type == 4) ? 
			"spr_icon_dp" : "spr_icon_coin_medal";
	}

	/// <summary>
	/// CP SHOP
	/// </summary>
	public void ToCpShop()
	{
		// Both shop buttons leave this screen through a scene change; the third argument is passed
		// to SceneManager unchanged.
		SceneManager.ChangeScene("cpbuy", SceneManager.Type.Object, true);
	}

	/// <summary>
	/// DP/メダル SHOP
	/// </summary>
	public void ToShop()
	{
		SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true);
	}

	/// <summary>
	/// ガシャ履歴ダイアログ
	/// </summary>
	public void ShowHistory()
	{
		// Input stays locked while the history dialog is open. OnHistoryUpdate is passed as its
		// page loader and called with 0 for the first page.
		if (dataModel != null) {
			this.LockTapAndScroll = true;
			GachaHistoryDialog showedDlg = GachaHistoryDialog.Open("ui_fore", OnHistoryUpdate, 0);
			showedDlg.onClosed = (() => { this.LockTapAndScroll = false; });
		}
	}

	/// <summary>
	/// カード詳細
	/// </summary>
	void OnClickCard(Vector2 fingerPos)
	{
		// Opens a card detail for the page shown in the centred pack's page view, but only when
		// the tap lands in the detail area. A tap is ignored while the page view is animating, on
		// page 0, while locked, or when a UI element is hit. Page N corresponds to list entries
		// whose Item1 is N - 1. Example: NowPage 3 looks for Item1 == 2 in the MS, pilot and
		// supporter lists. Each list is searched, so a match in more than one opens more than one
		// detail.
		if (currentPageView == null) {
			return;
		}
		if (currentPageView.IsMoving) {
			return;
		}
		if (currentPageView.NowPage == 0) {
			return;
		}
		if (this.LockTapAndScroll) {
			return;
		}

		
		Camera cam = UIManager.GetCamera("ui");
		if (view.DetailArea(cam).Contains(fingerPos)) {
			if (UIManager.IsHit(ref fingerPos)) {
				return;
			}

			Tuple<int, SSvMobileSuit>[] msList = dataModel.GetMsList(currentPackId);
			if ((msList != null) && (0 < msList.Length)) {
				Tuple<int, SSvMobileSuit> currentMs = 
					Array.Find(msList, (target) => (target.Item1 == (currentPageView.NowPage - 1)));

				if (currentMs != null) {
					this.LockTapAndScroll = true;
					CardUtils.ShowMSSimpleDetail(currentMs.Item2, false, () => {
						this.LockTapAndScroll = false;
					});
				}
			}

			Tuple<int, SSvPilot>[] pilotList = dataModel.GetPiltList(currentPackId);
			if ((pilotList != null) && (0 < pilotList.Length)) {
				Tuple<int, SSvPilot> currentPilot = 
					Array.Find(pilotList, (target) => (target.Item1 == (currentPageView.NowPage - 1)));

				if (currentPilot != null) {
					this.LockTapAndScroll = true;
					CardUtils.ShowPilotSimpleDetail(currentPilot.Item2, false, () => {
						this.LockTapAndScroll = false;
					});
				}
			}

			Tuple<int, SSvSupporter>[] supporterList = dataModel.GetSupporterList(currentPackId);
			if ((supporterList != null) && (0 < supporterList.Length)) {
				Tuple<int, SSvSupporter> currentSupporter = Array.Find(supporterList, 
					(target) => (target.Item1 == (currentPageView.NowPage - 1)));

				if (currentSupporter != null) {
					this.LockTapAndScroll = true;
					CardUtils.ShowSupportSimpleDetail(currentSupporter.Item2, false, () => {
						this.LockTapAndScroll = false;
					});
				}
			}
		}
	}

	/// <summary>
	/// スワイプ
	/// </summary>
	void Swipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		//指の移動速度で、スワイプの操作を取るか判断。
		if (velocity < MENU_SWIPE_VELOCITY) {
			// Swipes slower than MENU_SWIPE_VELOCITY are left to other handlers.
			return;
		}
		if (this.LockTapAndScroll) {
			return;
		}
		
		Camera cam = UIManager.GetCamera("ui");
		// Only swipes starting inside the scroll area turn pages. Left goes to the next page and
		// right to the previous one, and the auto-scroll counter restarts so the page shown after
		// a swipe gets a full interval.
		if (view.ScrollArea(cam).Contains(startPos)) {
			// スワイプ処理
			if (currentPageView == null) {
				return;
			}
			if (currentPageView.IsMoving) {
				return;
			}
			if (UIManager.IsHit(ref startPos)) {
				return;
			}

			switch (direction) {
			case FingerGestures.SwipeDirection.LEFT:
				currentPageView.MoveNextPage(true);
				this.itemPicSlideCounter = 0.0f;
				break;
			case FingerGestures.SwipeDirection.RIGHT:
				currentPageView.MovePrevPage(true);
				this.itemPicSlideCounter = 0.0f;
				break;
			}
		}
	}

	/// <summary>
	/// Down
	/// </summary>
	void MoveBegin(int fingerIndex, Vector2 fingerPos)
	{
		// スワイプ終わりの判定対象外（ムーブ途中）
		if (this.LockTapAndScroll) {
			// MoveBegin only records where a first-finger drag starts inside the main scroll area;
			// MoveEnd judges the drag.
			return;
		}

		if (fingerIndex != 0) {
			return;
		}
		// 最後が呼ばれなかった時用
		if (this.fingerStartPosSetting) {
			// Any start left over from an earlier drag is dropped first, so a begin outside the
			// area leaves no start recorded.
			this.fingerStartPosSetting = false;
		}

		Camera cam = UIManager.GetCamera("ui");
		if (view.ScrollAreaMain(cam).Contains(fingerPos)) {
			if (UIManager.IsHit(ref fingerPos)) {
				return;
			}

			// A start is recorded only when the touch is in ScrollAreaMain and no UI element is
			// hit.
			this.fingerStartPos = fingerPos;
			this.fingerStartPosSetting = true;
		}
	}

	/// <summary>
	/// Up
	/// </summary>
	void MoveEnd(int fingerIndex, Vector2 fingerPos)
	{
		// スワイプ終わりの判定対象外（ムーブ途中）
		if (this.LockTapAndScroll) {
			// Completes a first-finger drag begun in MoveBegin and moves the carousel one pack by
			// the drag's direction.
			return;
		}
		
		if (fingerIndex != 0) {
			return;
		}

		this.fingerEndPos = fingerPos;
		
		if (this.fingerStartPosSetting) {
			// Atan2 of the y and x change, converted to degrees in the range -180 to 180. Example:
			// start (0,0), end (10,150) gives about 86 degrees and a length of about 150, so the
			// carousel moves next. End (10,-150) gives about -86 degrees and moves previous.
			float angle = Mathf.Atan2((this.fingerEndPos.y - this.fingerStartPos.y), (this.fingerEndPos.x - this.fingerStartPos.x)) * 180 / Mathf.PI;
			float distance = Vector2.Distance(this.fingerEndPos, this.fingerStartPos);

			// Drags under 100 units are treated as too short to change packs.
			if (distance < MAX_DISTANCE) {
				// 距離が短いのでスキップ
				return;
			}

			if (this.AngleRange(angle, MIN_UPANGLE, MAX_UPANGLE)) {
				this.view.CenterOnChild.MoveNext();
			} else if (this.AngleRange(angle, MIN_DOWNANGLE, MAX_DOWNANGLE)) {
				this.view.CenterOnChild.MovePrev();
			}
		}
	}

	/// <summary>
	/// Exclusive on both ends: an angle exactly equal to minAngle or maxAngle returns false.
	/// </summary>
	private bool AngleRange(float targetAngle, float minAngle, float maxAngle)
	{
		if ((targetAngle > minAngle) && (targetAngle < maxAngle)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Installs or clears the per-frame auto-scroll delegate that Update runs. It is installed only
	/// when the current page view has more than one page, and the counter restarts at zero either
	/// way.
	/// </summary>
	void AutoScroll()
	{
		if (currentPageView == null) {
			return;
		}

		if (currentPageView.MaxPage > 1) {
			itemPicSlideCounter = 0.0f;
			itemPicSlideDel = () => {
				// The counter is truncated to int before the comparison. Example: with
				// AutoScrollTime 3, int(3.9) is 3, which is not greater than 3, so the turn
				// happens once the counter reaches 4.0. That is roughly AutoScrollTime + 1 seconds
				// per page.
				if ((int)(itemPicSlideCounter += Time.deltaTime) > view.AutoScrollTime) {
					itemPicSlideCounter = 0.0f;
					currentPageView.MoveNextPage(true);
				}
			};
		} else {
			itemPicSlideCounter = 0.0f;
			itemPicSlideDel = null;
		}
	}

	/// <summary>
	/// Runs when the carousel settles on a new pack. It returns early when the centred object has
	/// no GachaPackView or its pack id is negative. Otherwise it makes that pack current, refreshes
	/// the payment display and installs the level lookup. It then restarts auto-scroll for the new
	/// page view.
	/// </summary>
	void OnChageCenter()
	{
		GachaPackView packView = view.CenterOnChild.CenteredObject.GetComponent<GachaPackView>();
		if ((packView == null) || (packView.GachaPackId < 0)) {
			return;
		}
		currentPageView = packView.IsPageView;

		SSvGachaPack gachaPack = dataModel.GetPackById(packView.GachaPackId);
		if (gachaPack != null) {
			OnUpdateTicket(gachaPack.g1_type, gachaPack.g2_type, gachaPack.ticket_num);

			currentPackId = gachaPack.id;
			// The lookup matches supporters on currentPageView.NowPage - 1, the same mapping
			// OnClickCard uses, not on its page argument. It returns that supporter's lv_max, or
			// -1 when there is no list or no match.
			packView.getMaxLevelAction = (page) => {
				Tuple<int, SSvSupporter>[] supportList = dataModel.GetSupporterList(currentPackId);
				if (supportList != null)
				{
					Tuple<int, SSvSupporter> tmp = Array.Find(supportList, 
						(target) => (target.Item1 == (currentPageView.NowPage - 1)));

					if (tmp != null)
					{
						return tmp.Item2.lv_max;
					}
				}

				return -1;
			};

			AutoScroll();
		}
	}

	/// <summary>
	/// ガシャを実行する.
	/// </summary>
	void OnPlayerGacha(Tuple<int, int, int, int, bool> isParam)
	{
		// The tuple carries, in order, gacha id, payment index, pay type and ticket type, plus
		// whether the draw can go ahead. A false flag routes the same values to the shortage
		// dialogs in PlayGachaError.
		int param1 = isParam.Item1;
		int param2 = isParam.Item2;
		int param3 = isParam.Item3;
		int param4 = isParam.Item4;
		bool isplay = isParam.Item5;

		if (isplay) {
			PlayGacha(param1, param2, param3, param4);
		} else {
			PlayGachaError(param1, param2, param3, param4);
		}
	}

	/// <summary>
	/// チュートリアルでガシャを引き終わった後の処理
	/// </summary>
	public static void DoAfterPlayGachaOfTutorial(GachaView view, bool isOnLogin = false){
		// Passing isOnLogin skips advancing the tutorial sequence and is also forwarded to the
		// view.
		if(!isOnLogin){
			TutorialManager.NextSequence();
		}
		// After the skit, a finger and a guide point at the main menu. The first menu click
		// replaces them with a finger on the unit menu and then clears the menu delegate, so it
		// runs once.
		TutorialManager.PlaySkit(10, (skit) =>
		{
			TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0.0f, 300.0f), SingletonBase<SimMainMenu>.Instance.TransformMain);

			string msg = Localization.Localize("TUTORIAL_GUIDE_MSG_GACHA1");
			TutorialManager.CreateGuide("overlay", UIAnchor.Side.TopLeft, msg);

			Action<bool> onClickTutorialWindowDelegate = (open) => {
				SingletonBase<SimMain>.Instance.SetExceptMask(68719476736L);
				TutorialManager.RemoveFinger();
				TutorialManager.RemoveGuide();
				TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0.0f, 294.0f), SingletonBase<SimMainMenu>.Instance.TransformUnit);

				SingletonBase<SimMainMenu>.Instance.OnClickMenuDelegate = null;
			};
			
			SingletonBase<SimMainMenu>.Instance.OnClickMenuDelegate = onClickTutorialWindowDelegate;
			
			SingletonBase<SimMain>.Instance.UnsetMask(4294967296L);
		});
		view.SetTurtialGashaEnd(isOnLogin);
	}

	/// <summary>
	/// ガシャを実行する.
	/// </summary>
	void PlayGacha(int gachaId, int index, int payType, int ticketType)
	{
		// Starts a draw for pack gachaId after a confirmation. A pack with box_reset_need set gets
		// the box reset dialog instead. For pay type 1 a plain confirm dialog opens. Every other
		// pay type gets a dialog showing the cost and what the player holds. Confirming runs
		// gachaAction, which starts DoPlayGacha.
		if (dataModel != null) {
			SSvGachaPack pack = dataModel.GetPackById(gachaId);
			if (pack != null) {
				if (pack.box_reset_need != 0) {
					ExecBoxReset(gachaId,
						Localization.Localize("GASHA_BOX_SUPPLY_MESSAGE1"),
						Localization.Localize("GASHA_BOX_SUPPLY_MESSAGE2"));
				} else {
					// The dialog window is locked before the request starts so that a back press
					// arriving at the same moment cannot slip past. The dialog closes from
					// DoPlayGacha's completion callback, or at once if the request did not start.
					Action<PaymentConfirmDialog> gachaAction = (paymentConfirm) => {
						// 戻るボタン制御(事前に呼んでおかないと、戻るボタン押下の同時呼出時の判定をくぐり抜けてしまう)
						paymentConfirm.Window.Locked = true;

						// ガシャを引く
						bool isPlay = DoPlayGacha(gachaId, index, () => {
							paymentConfirm.Close();
						});
						if (!isPlay) {
							paymentConfirm.Close();
						}
					};

					// 支払い方法に応じたメッセージの表示を行う
					if (payType != 1) {
						// The cost is the point cost times the multi count of the chosen payment
						// slot. Example: index 0 with g1_point 50 and g1_multi_num 10 gives 500.
						int payment = index == 0 ? pack.g1_point * pack.g1_multi_num : pack.g2_point * pack.g2_multi_num;
						// By default the medal means is used and the holding is ticket_num. Pay
						// types 3 and 4 switch to the CP or DP balance, and pay type 2 only fills
						// in the ticket name for the message.
						int possession = pack.ticket_num;
						string ticketName = String.Empty;
						PaymentConfirmDialog.Means means = PaymentConfirmDialog.Means.Medal;

						switch (payType) {
						case 3:		// CP支払い
							possession = PlayerContext.resource.cp;
							means = PaymentConfirmDialog.Means.Cp;
							break;
						case 4:		// DP支払い
							possession = PlayerContext.resource.dp;
							means = PaymentConfirmDialog.Means.Dp;
							break;
						case 2:
							ticketName = (index == 0) ? pack.g1_ticket_name : pack.g2_ticket_name;
							break;
						}

						// The message template has its ticket name and payment placeholders
						// replaced; the ticket name stays empty except for pay type 2.
						string msg1 = dataModel.FmtPaymentConfirm.
							Replace("[TICKET_01]", ticketName).Replace("[PAYMENT_01]", payment.ToString());

						this.LockTapAndScroll = true;

						PaymentConfirmDialog paymentConfirm =
							PaymentConfirmDialog.Open("ui_fore", msg1, dataModel.FmtPaymentConfirm2, payment, possession, means, false);

						// ダイアログにチュートリアルの矢印を生成する
						CreateFingerOnConfirmDialog(paymentConfirm);

						// In the tutorial the pointing finger is removed before the draw starts.
						paymentConfirm.okEvent.onClick += 
							((_) => {
								if(TutorialManager.IsTutorial){
									TutorialManager.RemoveFinger();
								}
								gachaAction(paymentConfirm);
							});
						// Cancel, close and onClosed each clear the lock, so whichever path ends
						// the dialog, input is re-enabled.
						paymentConfirm.cancelEvent.onClick +=
							((obj) => {
								this.LockTapAndScroll = false;
							});
						paymentConfirm.closeEvent.onClick +=
							((obj) => {
							this.LockTapAndScroll = false;
							});
						paymentConfirm.onClosed = () => {
							this.LockTapAndScroll = false;
						};
					} else {
						this.LockTapAndScroll = true;

						PaymentConfirmDialog paymentConfirm =
							PaymentConfirmDialog.Open("ui_fore");

						// ダイアログにチュートリアルの矢印を生成する
						CreateFingerOnConfirmDialog(paymentConfirm);

						paymentConfirm.okEvent.onClick +=
							((_) => {
								gachaAction(paymentConfirm);
							});
						paymentConfirm.onClosed = () => {
							this.LockTapAndScroll = false;
						};
					}
				}
			}
		}
	}

	/// <summary>
	/// In the tutorial, replaces the current finger with one pointing at the dialog's OK button;
	/// outside the tutorial it does nothing.
	/// </summary>
	private static void CreateFingerOnConfirmDialog(PaymentConfirmDialog paymentConfirm)
	{
		if (TutorialManager.IsTutorial) {
			TutorialManager.RemoveFinger();
			GameObject finger = TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.DownLeft,
			                                                            new Vector2(30.0f, 54.0f),
			                                                            paymentConfirm.okEvent.transform, 99);
		}
	}

	/// <summary>
	/// Sends the draw request and plays its result. It returns false without doing anything when
	/// there is no model, and false after restoring the screen when the model refuses the request.
	/// While the draw runs, LockBack is set, the lower menu is hidden and the gacha view is
	/// deactivated; closeAction undoes all three. The optional del runs once the response has been
	/// handled, successful or not.
	/// </summary>
	bool DoPlayGacha(int gachaId, int packIdx, Action del = null)
	{
		if (dataModel == null) {
			return false;
		}

		this.LockBack = true;

		SingletonBase<SimMainMenu>.Instance.HideDown();

		// The play overlay is opened before the request so the screen is covered while waiting.
		GachaPlayBase playBase = GachaPlayBase.Open();
		Action openedAction = () => {
			view.gameObject.SetActive(false);
		};
		Action closeAction = () => {
			view.gameObject.SetActive(true);
			playBase.Close();
			this.LockBack = false;

			SingletonBase<SimMainMenu>.Instance.ShowDown();
		};

		// The callback receives the won cards split by kind, the order they came out in, the count
		// for a follow-up draw, the new resources and whether items went to the present box.
		if (!dataModel.PlayGacha(gachaId, packIdx, new GachaDataModel.PlayGachaDelegate((
			isSuccess, msList, supportList, pilotList, orderList, nextMulti, resource, usePresentBox) => {
			if (isSuccess) {
				string pictureName = null;
				int rarity = 0;
				int level = 0;
				int cost = 0;
				bool newGet = false;
				// For a single draw, the newly-obtained flag comes from the first entry of
				// orderList.
				if (orderList != null && 0 < orderList.Length && orderList[0].new_get == 1) {
					newGet = true;
				}

				// supportList may be null, in which case only MS and pilots are counted.
				int gotCount;
				// supportListがnullの場合もあるため
				if (supportList != null) {
					gotCount = msList.Length + supportList.Length + pilotList.Length;
				} else {
					gotCount = msList.Length + pilotList.Length;
				}

				// A single card plays the single-card effect and then opens that card's detail.
				// Two or more cards build an ordered list for the multi-card effect and the result
				// dialog.
				if (gotCount == 1) {
					Action action = null;
					Action doPlayGacha = null;
					// When nextMulti is positive the detail window offers another draw of the same
					// pack and slot, passed to AddDetailAdapter as its play action.
					if (nextMulti > 0) {
						doPlayGacha = () => {
							DoPlayGacha(gachaId, packIdx);
						};
					}
					int playEffectType = 0;
					// Kinds are tried in order MS, pilot, supporter. The first list holding
					// exactly one card supplies the image path, level and rarity; only MS supply a
					// cost.
					if (msList.Length == 1) {
						SSvMobileSuit playInfo = msList[0];
						level = playInfo.lv;
						pictureName = String.Format("{0}ms_l_{1}.png", TextureUtil.GetPath(TextureUtil.Path.CARD_L_MS), playInfo.mid);

						SSvMobileSuitBaseData mobileSuitBase = DataContext.GetMobileSuitBaseData(playInfo.mid);
						if (mobileSuitBase != null) {
							rarity = mobileSuitBase.rarity;
							cost = mobileSuitBase.cost;
						}

						// In the tutorial the MS detail is replaced by the next tutorial step.
						// Otherwise the detail's second callback lowers the held MS count by one
						// and redraws the counts.
						action = () => {
							if(TutorialManager.IsTutorial){
								DoAfterPlayGachaOfTutorial(view);
							}else{
								MobileSuitDetailWindow detail =
									CardUtils.ShowMSSimpleDetail(msList[0], false,
									                             () => {
																	this.LockTapAndScroll = false;
																},
									                             (res) => {
									                             		this.dataModel.HasMSNum--;
									                             		UpdateResource();
									                            });
	
								if (detail != null) {
									AddDetailAdapter(detail, doPlayGacha);
								}
							}
						};
						// The effect type values are 0 for MS, 1 for pilot and 2 for supporter;
						// the multi-card branch uses the same codes in CardInfo.type.
						playEffectType = 0;
					} else if (pilotList.Length == 1) {
						SSvPilot playInfo = pilotList[0];
						level = playInfo.lv;
						pictureName = String.Format("{0}pl_l_{1}.png", TextureUtil.GetPath(TextureUtil.Path.CARD_L_PL), playInfo.pid);

						SSvPilotBaseData pilotBase = DataContext.GetPilotBaseData(playInfo.pid);
						if (pilotBase != null) {
							rarity = pilotBase.rarity;
						}

						action = () => {
							PilotDetailWindow detail =
								CardUtils.ShowPilotSimpleDetail(pilotList[0], false,
									() => {
										this.LockTapAndScroll = false;
									},
									(res) => {
										this.dataModel.HasPilotNum--;
										UpdateResource();
									});
							
							if (detail != null) {
								AddDetailAdapter(detail, doPlayGacha);
							}
						};
						playEffectType = 1;
					} else if (supportList.Length == 1) {
						SSvSupporter playInfo = supportList[0];
						level = playInfo.lv;
						pictureName = String.Format("{0}sp_l_{1}.png", TextureUtil.GetPath(TextureUtil.Path.CARD_L_SP), playInfo.sid);

						SSvSupporterBaseData supportBase = DataContext.GetSupporterBaseData(playInfo.sid);
						if (supportBase != null) {
							rarity = supportBase.rarity;
						}

						action = () => {
							SupporterDetailWindow detail =
								CardUtils.ShowSupportSimpleDetail(supportList[0], false,
									() => {
										this.LockTapAndScroll = false;
									},
									(res) => {
										this.dataModel.HasSupportNum--;
										UpdateResource();
									});
							
							if (detail != null) {
								AddDetailAdapter(detail, doPlayGacha);
							}
						};
						playEffectType = 2;
					}

					// The gacha view is hidden just before the effect plays.
					openedAction();
					// When the effect finishes, the screen is restored and the new resources are
					// stored and shown. The pack list is reloaded, a present-box notice is shown
					// after a one-second delay if needed, and then the detail opens.
					playBase.Play(pictureName, rarity, level, cost, newGet, playEffectType, () => {
						closeAction();
						PlayerContext.resource = resource;
						UpdateResource();
						UpdatePack(gachaId);

						if (usePresentBox) {
							StartCoroutine(ShowNotification(this.dataModel.FmtToPresentBox, 1.0f));
						}

						if (action != null) {
							action();
						}
					});
				} else {
					// dataList is sized to the total card count. Each entry holds the index within
					// its own kind's list, the card object and its newly-obtained flag.
					Tuple<int, object, bool>[] dataList;
					if (supportList != null) {
						dataList = new Tuple<int, object, bool>[msList.Length + pilotList.Length + supportList.Length];
					} else {
						dataList = new Tuple<int, object, bool>[msList.Length + pilotList.Length];
					}

					if (orderList != null && 0 < orderList.Length) {
						// Entries are filled in orderList order. Type 100 takes from msList, 1900
						// from pilotList and 1800 from supportList. An order whose idx is out of
						// range for its list is skipped without advancing i. The loop ends when
						// dataList is full or orderList runs out.
						for (int i = 0, orderListCount = 0; i < dataList.Length && orderListCount < orderList.Length; orderListCount++) {
							SSvGachaOrder order = orderList[orderListCount];

							if (order.new_get == 1) {
								newGet = true;
							} else {
								newGet = false;
							}

							switch (order.type) {
							case 100:
								if (order.idx < msList.Length) {
									dataList[i] = new Tuple<int, object, bool>(order.idx, msList[order.idx], newGet);
									i++;
								}
								break;
							case 1900:
								if (order.idx < pilotList.Length) {
									dataList[i] = new Tuple<int, object, bool>(order.idx, pilotList[order.idx], newGet);
									i++;
								}
								break;
							case 1800:
								if (order.idx < supportList.Length) {
									dataList[i] = new Tuple<int, object, bool>(order.idx, supportList[order.idx], newGet);
									i++;
								}
								break;
							}
						}
					} else {
						// Without an order list the cards are laid out as all MS, then all pilots,
						// then all supporters, each with newGet false. Example: 2 MS and 1 pilot
						// give slots 0 and 1 for MS indices 0 and 1, and slot 2 for pilot index 0.
						int iCount = 0;
						int pCount = 0;
						int sCount = 0;
						for (; iCount < msList.Length; iCount++) {
							dataList[iCount] = new Tuple<int, object, bool>(iCount, msList[iCount], false);
						}
						for (; pCount < pilotList.Length; pCount++) {
							dataList[iCount + pCount] = new Tuple<int, object, bool>(pCount, pilotList[pCount], false);
						}
						for (; supportList != null && sCount < supportList.Length; sCount++) {
							dataList[iCount + pCount + sCount] = new Tuple<int, object, bool>(sCount, supportList[sCount], false);
						}
					}
					
					// The result dialog locks input until it closes, and in the tutorial it is
					// replaced by the next tutorial step.
					Action action = () => {
						if(TutorialManager.IsTutorial){
							DoAfterPlayGachaOfTutorial(view);
						}else{
							this.LockTapAndScroll = true;
							GachaResultDialog result = GachaResultDialog.Open("ui_fore");
							result.onClosed = () => {
								this.LockTapAndScroll = false;
							};
							// A tapped result card's CardId is its dataList position. Its Item1
							// then selects the card inside its own kind's list for the detail
							// window. The result dialog is hidden while a detail is open and shown
							// again when the detail closes.
							CreateGachaResultContents(result, dataList, ((go) => {
								CardView cardView = go.GetComponent<CardView>();
								if (cardView != null) {
									if (cardView is MSCardView)
									{
										if (cardView.CardId < dataList.Length) {
											Tuple<int, object, bool> currentData = dataList[cardView.CardId];
											MobileSuitDetailWindow detail =
												CardUtils.ShowMSSimpleDetail(msList, currentData.Item1, false, () => {
													result.gameObject.SetActive(true);
												});
											if (detail != null) {
												AddDetailAdapter(detail);
												result.gameObject.SetActive(false);
											}
										}
									} else if (cardView is PilotCardView) {
										if (cardView.CardId < dataList.Length) {
											Tuple<int, object, bool> currentData = dataList[cardView.CardId];
											PilotDetailWindow detail =
												CardUtils.ShowPilotSimpleDetail(pilotList, currentData.Item1, false, () => {
													result.gameObject.SetActive(true);
												});
											if (detail != null) {
												AddDetailAdapter(detail);
												result.gameObject.SetActive(false);
											}
										}
									} else if (cardView is SupportCardView) {
										if (cardView.CardId < dataList.Length) {
											Tuple<int, object, bool> currentData = dataList[cardView.CardId];
											SupporterDetailWindow detail =
												CardUtils.ShowSupportSimpleDetail(supportList, currentData.Item1, false, () => {
													result.gameObject.SetActive(true);
												});
											if (detail != null) {
												AddDetailAdapter(detail);
												result.gameObject.SetActive(false);
											}
										}
									}
								}
							}));
						}
					};

					// Builds one effect entry per dataList slot in the same order, with image
					// path, level, rarity, cost and kind code. Only MS carry a cost; rarity falls
					// back to 0 when base data is missing.
					GachaPlayEffectsNew.CardInfo[] playDataList = new GachaPlayEffectsNew.CardInfo[dataList.Length];
					int pdlCount = 0;
					foreach(var data in dataList)
					{
						GachaPlayEffectsNew.CardInfo pdl = new GachaPlayEffectsNew.CardInfo();
						if (data.Item2 is SSvMobileSuit) {
							SSvMobileSuit ms = (SSvMobileSuit)data.Item2;
							pdl.path = String.Format("{0}ms_l_{1}.png", TextureUtil.GetPath(TextureUtil.Path.CARD_L_MS), ms.mid);
							pdl.level = ms.lv;

							SSvMobileSuitBaseData mobileSuitBase = DataContext.GetMobileSuitBaseData(ms.mid);
							if (mobileSuitBase != null) {
								pdl.rarity = mobileSuitBase.rarity;
								pdl.cost = mobileSuitBase.cost;
							} else {
								pdl.rarity = 0;
								pdl.cost = 0;
							}
							pdl.type = 0;
						} else if (data.Item2 is SSvSupporter) {
							SSvSupporter sp = (SSvSupporter)data.Item2;
							pdl.path = String.Format("{0}sp_l_{1}.png", TextureUtil.GetPath(TextureUtil.Path.CARD_L_SP), sp.sid);
							pdl.level = sp.lv;

							SSvSupporterBaseData supportBase = DataContext.GetSupporterBaseData(sp.sid);
							if (supportBase != null) {
								pdl.rarity = supportBase.rarity;
								pdl.cost = 0;
							} else {
								pdl.rarity = 0;
								pdl.cost = 0;
							}
							pdl.type = 2;
						} else if (data.Item2 is SSvPilot) {
							SSvPilot pl = (SSvPilot)data.Item2;
							pdl.path = String.Format("{0}pl_l_{1}.png", TextureUtil.GetPath(TextureUtil.Path.CARD_L_PL), pl.pid);
							pdl.level = pl.lv;

							SSvPilotBaseData pilotBase = DataContext.GetPilotBaseData(pl.pid);
							if (pilotBase != null) {
								pdl.rarity = pilotBase.rarity;
								pdl.cost = 0;
							}
							pdl.type = 1;
						}
						pdl.newGet = data.Item3;
						playDataList[pdlCount] = pdl;
						pdlCount++;
					}
					// The multi-card path finishes the same way as the single-card path: restore
					// the screen, apply resources, reload packs, notify, then run the result
					// action.
					openedAction();
					playBase.Play(dataList.Length, playDataList, () => {
						closeAction();
						
						PlayerContext.resource = resource;
						UpdateResource();
						UpdatePack(gachaId);
		
						if (usePresentBox) {
							StartCoroutine(ShowNotification(this.dataModel.FmtToPresentBox, 1.0f));
						}

						if (action != null) {
							action();
						}
					});
				}
			} else {
				// On a failed response only the screen is restored; the previous resources stay.
				closeAction();
			}

			if (del != null) {
				del();
			}
		}))) {
			// The model refused to send the request, so the callback will not run; the screen is
			// restored here instead.
			closeAction();
			return false;
		}

		return true;
	}

	/// <summary>
	/// Reloads the pack carousel after a draw or box reset, centred on pack gachaId. The display
	/// position defaults to 0 when the id is not found. The limited-time banner is refreshed. If
	/// limited packs are gone while the timely tab is checked, the event tab is checked instead.
	/// </summary>
	void UpdatePack(int gachaId)
	{
		SSvGachaPack pack = null;
		int nextidx = 0;
		for (int i = 0; i < dataModel.GachaCount; i++) {
			pack = dataModel.GetPack(dataModel.GetPackIndex(i));
			if (pack != null && pack.id == gachaId) {
				nextidx = i;
				break;
			}
		}
		bool limit = dataModel.LimitCheck;
		view.LimitBanner = limit;
		if (!limit && view.DispTimely.isChecked) {
			view.DispEventCheckBox.isChecked = true;
		}
		view.StartLoadItem(dataModel.GachaCount, nextidx);
	}

	/// <summary>
	/// Sets up the paged result dialog from the shared deck prefab. Each page gets a fresh grid
	/// filled by a coroutine starting at page * MaxCardNum. Nothing happens without a model or when
	/// the prefab fails to load.
	/// </summary>
	void CreateGachaResultContents(GachaResultDialog dialog, Tuple<int, object, bool>[] dataList,
		UIEventListener.VoidDelegate del)
	{
		if (dataModel != null) {
			GameObject deckObject =
				ResourceLoader.Load("Assets/Resources/Prefabs/Gacha/gacha_result_deck.prefab") as GameObject;

			if (deckObject != null) {
				UIGrid deckPrefab = deckObject.GetComponent<UIGrid>();

				dialog.Pager.onSetupPage = (page, container) => {
					var deck = ObjectUtils.Instantiate<UIGrid>(deckPrefab, container, null);
					StartCoroutine(CreateGachaResultPageContents(deck, dataList, page * GachaResultDialog.MaxCardNum, del));
				};
				// Page count is a rounded-up division. Example: 11 cards with 10 per page gives
				// (11 + 9) / 10 = 2 pages, and the dialog starts on page 0.
				dialog.Pager.Restart((dataList.Length + (GachaResultDialog.MaxCardNum - 1)) / GachaResultDialog.MaxCardNum, 0);
			}
		}
	}

	/// <summary>
	/// Instantiates one card view per result in this page's slice of dataList and wires each to
	/// del. The card count is the smaller of what remains after start and MaxCardNum.
	/// </summary>
	IEnumerator CreateGachaResultPageContents(UIGrid deck, Tuple<int, object, bool>[] dataList, int start, UIEventListener.VoidDelegate del)
	{
		if (view != null) {
			Transform container = deck.transform;

			// Example: 11 results with 10 per page gives 10 cells for page 0 (start 0) and 1 cell
			// for page 1 (start 10).
			int cellCount = Mathf.Min(dataList.Length - start, GachaResultDialog.MaxCardNum);
			for (int i = 0; i < cellCount; i++) {
				int index = start + i;
				var data = dataList[index];

				if (data.Item2 is SSvMobileSuit) {
					MSCardView cardView = ObjectUtils.Instantiate<MSCardView>(view.MSPrefab, container, "_" + i);
					cardView.CardId = index;

					CardUtils.SetupCard(cardView, (SSvMobileSuit)data.Item2);
					UIEventListener.Get(cardView.gameObject).onClick += del;
				} else if (data.Item2 is SSvPilot) {
					PilotCardView cardView = ObjectUtils.Instantiate<PilotCardView>(view.PilotPrefab, container, "_" + i);
					cardView.CardId = index;

					CardUtils.SetupCard(cardView, (SSvPilot)data.Item2);
					UIEventListener.Get(cardView.gameObject).onClick += del;
				} else if (data.Item2 is SSvSupporter){
					SupportCardView cardView = ObjectUtils.Instantiate<SupportCardView>(view.SupportPrefab, container, "_" + i);
					cardView.CardId = index;
					
					CardUtils.SetupCard(cardView, (SSvSupporter)data.Item2);
					UIEventListener.Get(cardView.gameObject).onClick += del;
				}

				// One card is created per frame to spread the instantiation cost.
				yield return null;
			}

			// The grid is laid out once, after its last card has been added.
			deck.Reposition();
		}
	}

	/// <summary>
	/// Shows the message on the overlay layer after delayTime seconds; it runs as a coroutine on
	/// this component.
	/// </summary>
	IEnumerator ShowNotification(string message, float delayTime = 1.0f)
	{
		yield return new WaitForSeconds(delayTime);

		NotificationPanel.Message(message, "overlay");
	}

	/// <summary>
	/// Adapts a detail window for gacha use by hiding its common button group. With a play action
	/// it shows the gacha group, and its play button runs the action and then closes the window.
	/// Otherwise it shows the group without the play button. The pilot and supporter overloads
	/// below behave the same way.
	/// </summary>
	void AddDetailAdapter(MobileSuitDetailWindow win, Action onPlayGacha = null)
	{
		win.ContentView.m_GroupCommon.SetActive(false);

		if (onPlayGacha != null) {
			win.ContentView.m_GroupGasha.SetActive(true);
			win.ContentView.m_GroupNoGasha.SetActive(false);

			win.ContentView.onPlay = () => {
				onPlayGacha();
				win.RootView.Close();
			};
		} else {
			win.ContentView.m_GroupNoGasha.SetActive(true);
			win.ContentView.m_GroupGasha.SetActive(false);
		}
	}

	void AddDetailAdapter(PilotDetailWindow win, Action onPlayGacha = null)
	{
		win.ContentView.m_GroupCommon.SetActive(false);
		
		if (onPlayGacha != null) {
			win.ContentView.m_GroupGasha.SetActive(true);
			win.ContentView.m_GroupNoGasha.SetActive(false);
			
			win.ContentView.onPlay = () => {
				onPlayGacha();
				win.RootView.Close();
			};
		} else {
			win.ContentView.m_GroupNoGasha.SetActive(true);
			win.ContentView.m_GroupGasha.SetActive(false);
		}
	}
	
	void AddDetailAdapter(SupporterDetailWindow win, Action onPlayGacha = null)
	{
		win.ContentView.m_GroupCommon.SetActive(false);
		
		if (onPlayGacha != null) {
			win.ContentView.m_GroupGasha.SetActive(true);
			win.ContentView.m_GroupNoGasha.SetActive(false);
			
			win.ContentView.onPlay = () => {
				onPlayGacha();
				win.RootView.Close();
			};
		} else {
			win.ContentView.m_GroupNoGasha.SetActive(true);
			win.ContentView.m_GroupGasha.SetActive(false);
		}
	}

	/// <summary>
	/// Handles a draw that the player cannot pay for, by pay type. Type 3 opens the CP purchase
	/// confirm, whose OK leads to the CP shop scene. Type 4 shows a "not enough" message for DP,
	/// and type 2 shows one naming the slot's ticket. Any other type shows nothing.
	/// </summary>
	void PlayGachaError(int gachaId, int index, int payType, int ticketType)
	{
		switch (payType) {
		case 3:		// CP支払い
			this.LockTapAndScroll = true;
			CPShopDialogPurchaseConfirm dialog =
				UIManager.Instantiate("Assets/Resources/Prefabs/CPShop/cpshop_dialog_purchase_confirm.prefab", "overlay").
					GetComponent<CPShopDialogPurchaseConfirm>();
			dialog.ClosedCallback = () => { this.LockTapAndScroll = false; };
			dialog.Type = CPShopDialogPurchaseConfirm.TYPE.CP_BUY;
			dialog.ButtonOKCallback = () => {
				dialog.Close();
				ToCpShop();
			};
			dialog.ButtonCancelCallback = () => {
				this.LockTapAndScroll = false;
				dialog.Close();
			};
			// ClosedCallback is assigned twice; this later assignment is the one in effect, so
			// closing the dialog destroys its object.
			dialog.ClosedCallback = () => {
				Destroy(dialog.gameObject);
			};
			break;
		case 4:		// DP支払い
			this.LockTapAndScroll = true;
			// The shortage template's [VALUE_01] placeholder receives the name of what is short,
			// here "DP".
			SimpleDialog.Open(this.dataModel.FmtNotEnough.Replace("[VALUE_01]", "DP"), 
			                  "overlay", null, () => { this.LockTapAndScroll = false; });
			break;
		case 2:		// チケット
			SSvGachaPack pack = dataModel.GetPackById(gachaId);
			if (pack != null) {
				string ticketName = ((index == 0) ? pack.g1_ticket_name : pack.g2_ticket_name);
				this.LockTapAndScroll = true;
				SimpleDialog.Open(this.dataModel.FmtNotEnough.Replace("[VALUE_01]", ticketName),
					"overlay", null, () => { this.LockTapAndScroll = false; });
			}
			break;
		}
	}

	/// <summary>
	/// Opens the lineup dialog for a box pack, with remaining counts per card and per kind plus the
	/// explanation and reset actions. The cards are filled once GetLineup answers; a failed lineup
	/// request leaves the dialog open but empty.
	/// </summary>
	void ShowBoxLineUp(int gachaId)
	{
		SSvGachaPack pack = dataModel.GetPackById(gachaId);
		if (pack != null) {
			BoxGachaLineupDialog dialog = BoxGachaLineupDialog.Open(
				"ui_fore", pack.name, !string.IsNullOrEmpty(pack.url));

			dialog.Explain = Localization.Localize("GASHA_BOX_EXPLAIN_MESSAGE");

			this.LockTapAndScroll = true;

			dialog.onClosed = () => {
				this.LockTapAndScroll = false;
			};

			// While a request is in flight, explanation and reset clicks are ignored. The dialog's
			// content is hidden while the explanation web view is open and shown again when it
			// closes.
			dialog.explainEvent.onClick = (_) => {
				if(dataModel.IsConnecting){
					return;
				}
				dialog.ShowContainer(false);
				ExplainBoxGacha(pack.url, pack.name, () => {
					dialog.ShowContainer(true);
				});
			};

			// The reset button is enabled unless box_reset_enable is 0.
			dialog.IsEnableReset = !(pack.box_reset_enable == 0);

			if(!dataModel.GetLineup(pack.id, new GachaDataModel.GetLineupDelegate((success, msList, supportList, pilotList, remainList) => {
				if (success) {
					int msTotal = 0;
					int msFirst = 0;
					int pilotTotal = 0;
					int pilotFirst = 0;
					int supporterTotal = 0;
					int supporterFirst = 0;

					// Each remain array is indexed like its card list and holds the remaining
					// count and the starting count. A slot stays null when no remain entry names
					// it.
					Tuple<int, int>[] msRemainList = new Tuple<int, int>[msList.Length];
					Tuple<int, int>[] pilotRemainList = new Tuple<int, int>[pilotList.Length];
					Tuple<int, int>[] supporterRemainList = new Tuple<int, int>[supportList.Length];

					// remainList may be null, giving all totals 0. Type 100 feeds MS, 1900 pilots
					// and 1800 supporters, and entries with out-of-range idx are ignored.
					int remainLen = (remainList != null) ? remainList.Length : 0;
					for (int i = 0; i < remainLen; i++) {
						SSvGachaRemain remain = remainList[i];
						switch (remain.type) {
						case 100:
							if (remain.idx < msRemainList.Length) {
								msRemainList[remain.idx] = new Tuple<int, int>(remain.remain_num, remain.first_num);
								msTotal += remain.remain_num;
								msFirst += remain.first_num;
							}
							break;
						case 1900:
							if (remain.idx < pilotRemainList.Length) {
								pilotRemainList[remain.idx] = new Tuple<int, int>(remain.remain_num, remain.first_num);
								pilotTotal += remain.remain_num;
								pilotFirst += remain.first_num;
							}
							break;
						case 1800:
							if (remain.idx < supporterRemainList.Length) {
								supporterRemainList[remain.idx] = new Tuple<int, int>(remain.remain_num, remain.first_num);
								supporterTotal += remain.remain_num;
								supporterFirst += remain.first_num;
							}
							break;
						}
					}

					// Totals are zero-padded to three digits, e.g. 7 becomes "007"; totals of 1000
					// or more print in full.
					dialog.MSRemain = string.Format("{0:D3}", msTotal);
					dialog.PilotRemain = string.Format("{0:D3}", pilotTotal);
					dialog.SupporterRemain = string.Format("{0:D3}", supporterTotal);

					// リセットボタン押下
					dialog.resetEvent.onClick = (_) => {
						// After a successful reset, every card's remaining count returns to its
						// starting count and the totals show the starting sums. The pagers restart
						// on their current pages so the visible cards redraw through the update
						// callbacks with the new counts.
						if(dataModel.IsConnecting){
							return;
						}
						dialog.ShowContainer(false);

						ExecBoxReset(gachaId, 
							Localization.Localize("GASHA_BOX_RESET_MESSAGE1"),
							Localization.Localize("GASHA_BOX_RESET_MESSAGE2"),
							(isReset) => {
							if (isReset) {
								for (int i = 0; i < msRemainList.Length; i++) {
									if (msRemainList[i] != null) {
										msRemainList[i].Item1 = msRemainList[i].Item2;
									}
								}
								for (int i = 0; i < pilotRemainList.Length; i++) {
									if (pilotRemainList[i] != null) {
										pilotRemainList[i].Item1 = pilotRemainList[i].Item2;
									}
								}
								for (int i = 0; i < supporterRemainList.Length; i++) {
									if (supporterRemainList[i] != null) {
										supporterRemainList[i].Item1 = supporterRemainList[i].Item2;
									}
								}

								dialog.MSRemain = string.Format("{0:D3}", msFirst);
								dialog.PilotRemain = string.Format("{0:D3}", pilotFirst);
								dialog.SupporterRemain = string.Format("{0:D3}", supporterFirst);

								SSvGachaPack pack2 = dataModel.GetPackById(gachaId);
								if (pack2 != null) {
									dialog.IsEnableReset = !(pack2.box_reset_enable == 0);
								}
								dialog.MSPager.Restart(dialog.MSPager.MaxPage, dialog.MSPager.NowPage);
								dialog.CharaPager.Restart(dialog.CharaPager.MaxPage, dialog.CharaPager.NowPage);
								dialog.SupporterPager.Restart(dialog.SupporterPager.MaxPage, dialog.SupporterPager.NowPage);
							}
							dialog.ShowContainer(true);
						});
					};
				
					// The three callbacks show each card's remaining count, looked up by CardId in
					// the matching remain array; cards without an entry show none.
					ShowLineUp(dialog, pack, msList, supportList, pilotList,
					           (cardView) => {
						if (cardView.CardId < msRemainList.Length && msRemainList[cardView.CardId] != null) {
							cardView.DispBoxRemain(msRemainList[cardView.CardId].Item1);
						}
					},
					           (cardView) => {
						if (cardView.CardId < pilotRemainList.Length && pilotRemainList[cardView.CardId] != null) {
							cardView.DispBoxRemain(pilotRemainList[cardView.CardId].Item1);
						}
					},
					           (cardView) => {
						if (cardView.CardId < supporterRemainList.Length && supporterRemainList[cardView.CardId] != null) {
							cardView.DispBoxRemain(supporterRemainList[cardView.CardId].Item1);
						}
					});
				}
			}))) {
			}
		}
	}

	/// <summary>
	/// Opens the box reset confirmation and, on OK, sends the reset. closedAction receives true
	/// only when the reset succeeded. Success also reloads the pack list and shows a supply notice
	/// one second later. Input stays locked until the dialog closes.
	/// </summary>
	void ExecBoxReset(int gachaId, string message1, string message2, Action<bool> closedAction = null)
	{
		this.LockTapAndScroll = true;

		BoxGachaResetDialog dialog = BoxGachaResetDialog.Open("ui_fore", message1, message2);
		dialog.onClosed = () => {
			this.LockTapAndScroll = false;
		};
		// The IsConnecting guard and DisableEvents keep a second tap from sending another reset
		// while one is in flight.
		dialog.okEvent.onClick += (_) => {
			if(dataModel.IsConnecting){
				return;
			}
			dialog.DisableEvents(true);
			// If the model refuses to send the request, the dialog closes at once and parameter
			// stays false.
			if (!dataModel.ResetBox(gachaId, (isSuccess, remain) => {
				if (isSuccess) {
					dialog.okEvent.parameter = true;

					UpdatePack(gachaId);
					StartCoroutine(ShowNotification(Localization.Localize("GASHA_BOX_RESET_SUPPLY_MESSAGE"), 1.0f));
				}
				dialog.Close();
			})) {
				dialog.Close();
			}
		};
		// The dialog's OK parameter holds the outcome. It starts false and is set true only in the
		// success callback, before the dialog closes.
		dialog.okEvent.parameter = false;
		// Added with +=, so this runs in addition to the lock-clearing onClosed set above.
		dialog.onClosed += (() => {
			if (closedAction != null) {
				closedAction((bool)dialog.okEvent.parameter);
			}
		});
	}

	void ExplainBoxGacha(String url, String title, Action closeAction = null)
	{
		// Absolute URLs starting with "http" are used as given. Anything else, including null, is
		// appended to the notice base URL; concatenating null adds nothing.
		string surl = (url != null && url.StartsWith("http"))
			? url : NetworkContext.noticeWebURL + url;
		CommonWebView.Create(surl, title, "overlay", () => {
			if (closeAction != null) {
				closeAction();
			}
		});
	}
	
	/// <summary>
	/// Opens the plain lineup dialog for a non-box pack and fills it once GetLineup succeeds. Input
	/// stays locked until the dialog closes.
	/// </summary>
	void ShowLineUp(SSvGachaPack gachaPack)
	{
		if (gachaPack != null) {
			GachaLineupDialog dialog = GachaLineupDialog.Open("ui_fore", gachaPack.name);

			this.LockTapAndScroll = true;

			dialog.onClosed = () => {
				this.LockTapAndScroll = false;
			};

			if (!dataModel.GetLineup(gachaPack.id, new GachaDataModel.GetLineupDelegate((success, msList, supporterList, pilotList, remainList) => {
				if (success) {
					ShowLineUp(dialog, gachaPack, msList, supporterList, pilotList);
				}
			}))) {
			}
		}
	}

	/// <summary>
	/// Fills the lineup dialog's three pagers (MS, pilots, supporters) from pooled card views.
	/// Tapping a card opens its detail and hides the dialog's container until the detail closes.
	/// The optional update callbacks run on each card after setup, and the box lineup uses them to
	/// show remaining counts.
	/// </summary>
	void ShowLineUp(GachaLineupDialog dialog, SSvGachaPack gachaPack, 
		SSvMobileSuit[] msList, SSvSupporter[] supportList, SSvPilot[] pilotList,
		Action<CardView> msUpdateAction = null,
		Action<CardView> pilotUpdateAction = null,
		Action<CardView> supportUpdateAction = null
	)
	{
		if (dataModel == null) {
			return;
		}
		if (dialog == null) {
			return;
		}

		Transform msContainer = dialog.MSPager.transform;
		// Pooled MS cards get their position mask cleared and pilot picture hidden when reset, so
		// a reused card shows no leftover state.
		ObjectPool<MSCardView> mPool =
			new ObjectPool<MSCardView>(view.MSPrefab, msContainer, 
			                           (cardView) => {
			cardView.PosMask = 0;
			cardView.PilotPicture.gameObject.SetActive(false);
		}, false);
		Transform charaContainer = dialog.CharaPager.transform;
		ObjectPool<PilotCardView> pPool =
			new ObjectPool<PilotCardView>(view.PilotPrefab, charaContainer, null, false);
		Transform supporterContainer = dialog.SupporterPager.transform;
		ObjectPool<SupportCardView> sPool =
			new ObjectPool<SupportCardView>(view.SupportPrefab, supporterContainer, null, false);
		
		Action openAction = () => {
			dialog.ShowContainer(false);
		};
		Action closeAction = () => {
			dialog.ShowContainer(true);
		};
		
		if (dialog != null) {
			// CardId is the card's index in its own list. The auction status shown in the detail
			// is the inverse of is_no_auction being 0; supporter details get no auction status.
			UIEventListener.VoidDelegate onClicked = ((obj) => {
				CardView cardView = obj.GetComponent<CardView>();
				if (cardView != null) {
					if (cardView is MSCardView) {
						if (cardView.CardId < msList.Length) {
							MobileSuitDetailWindow ms = CardUtils.ShowMSSimpleDetail(msList, cardView.CardId, false, closeAction);
							ms.SetAuctionStatus(!(gachaPack.is_no_auction == 0));
							openAction();
						}
					} else if (cardView is PilotCardView) {
						if (cardView.CardId < pilotList.Length) {
							PilotDetailWindow pilot = CardUtils.ShowPilotSimpleDetail(pilotList, cardView.CardId, false, closeAction);
							pilot.SetAuctionStatus(!(gachaPack.is_no_auction == 0));
							openAction();
						}
					} else if (cardView is SupportCardView) {
						if (cardView.CardId < supportList.Length) {
							CardUtils.ShowSupportSimpleDetail(supportList, cardView.CardId, false, closeAction);
							openAction();
						}
					}
				}
			});
			#region 表示するタブを変更
			// A kind with no cards has its tab disabled, and another non-empty tab is selected in
			// the order MS, pilots, supporters. Example: 0 MS, 3 pilots and 0 supporters disable
			// the MS and supporter tabs and select the pilot tab.
			if (msList.Length == 0) {
				dialog.MSTabEnabled = false;
				if (pilotList.Length > 0) {
					dialog.CharaTab = true;
				} else if (supportList.Length > 0) {
					dialog.SupporterTab = true;
				}
			} else {
				dialog.MSTabEnabled = true;
			}
			
			if (pilotList.Length == 0) {
				dialog.CharaTabEnabled = false;
				if (msList.Length > 0) {
					dialog.MSTab = true;
				} else if (supportList.Length > 0) {
					dialog.SupporterTab = true;
				}
			} else {
				dialog.CharaTabEnabled = true;
			}
			
			if (supportList.Length == 0) {
				dialog.SupporterTabEnabled = false;
				if (msList.Length > 0) {
					dialog.MSTab = true;
				} else if (pilotList.Length > 0) {
					dialog.CharaTab = true;
				}
			} else {
				dialog.SupporterTabEnabled = true;
			}
			#endregion

			// Each pager is set up only when its list has cards; an empty list leaves that pager
			// as it was.
			CreateMSLineupContents(dialog.MSPager, msList, mPool, onClicked, msUpdateAction);
			CreateCharaLineupContents(dialog.CharaPager, pilotList, pPool, onClicked, pilotUpdateAction);
			CreateSupportLineUpContents(dialog.SupporterPager, supportList, sPool, onClicked, supportUpdateAction);
		}
	}

	/// <summary>
	/// Splits the MS list into pages of up to 16 cells and tells the pager to build a page's
	/// content with UpdateMSLineupContentAsync on demand. The pager then restarts at page 0.
	/// </summary>
	void CreateMSLineupContents(PageView pageView, SSvMobileSuit[] msList, ObjectPool<MSCardView> mPool, 
		UIEventListener.VoidDelegate selectDel, Action<CardView> updateDel = null)
	{
		List<List<Tuple<int, int, int>>> pageList = CreateMSLineupPageList(msList);
		if (pageList != null && pageList.Count > 0) {
			pageView.onUpdatePageAsync = (page, container) => {
				return UpdateMSLineupContentAsync(96.0f, 132.0f, container, pageList[page], msList, mPool, selectDel, updateDel);
			};
			pageView.Restart(pageList.Count, 0);
		}
	}

	/// <summary>
	/// Returns one list per page. Each entry holds 0, the cell position within the page (0 to 15)
	/// and the index into msList. A null or empty list gives no pages.
	/// </summary>
	List<List<Tuple<int, int, int>>> CreateMSLineupPageList(SSvMobileSuit[] msList)
	{
		// item1 : page
		// item2 : cell
		// item3 : msListIndex
		List<List<Tuple<int, int, int>>> pageList = 
			new List<List<Tuple<int, int, int>>>();
		List<Tuple<int, int, int>> curPageList = null;
		int cellCount = 0;
		
		if (msList != null) {								
			for (int i = 0; i < msList.Length; i++) {
				if (curPageList == null) {
					curPageList = new List<Tuple<int, int, int>>();
					pageList.Add(curPageList);
				}
				
				// Example: 20 cards give two pages, cells 0–15 for indices 0–15 and cells 0–3 for
				// indices 16–19.
				curPageList.Add(new Tuple<int, int, int>(0, cellCount, i));
				cellCount++;
				if (cellCount >= maxLineupCellsPerPage) {
					curPageList = null;
					cellCount = 0;
				}
			}
		}
		return pageList;
	}
	
	/// <summary>
	/// Rebuilds one lineup page. It first returns every MS card already under the container to the
	/// pool, walking children from last to first because returning a card moves it out of the
	/// container. It then takes a pooled card per cell, places it at its grid slot and sets it up.
	/// One card is placed per frame.
	/// </summary>
	IEnumerator UpdateMSLineupContentAsync(float cellWidth, float cellHeight,
	                                       Transform container, List<Tuple<int, int, int>> page, SSvMobileSuit[] msList, ObjectPool<MSCardView> mPool, 
	                                       UIEventListener.VoidDelegate selectDel, Action<CardView> updateDel)
	{
		// 既存オブジェクトをプールに戻す
		for (int i = container.childCount - 1; i >= 0; i--) {
			Transform trans = container.GetChild(i);
			MSCardView cardView = trans.GetComponent<MSCardView>();
			if (cardView != null) {
				mPool.Back(cardView, mPool.Parent);
			}
		}
		
		for (int i = 0; i < page.Count; i++) {
			var cellInfo = page[i];
			int msIndex = cellInfo.Item3;
			SSvMobileSuit ms = msList[msIndex];
			
			// カードを生成
			MSCardView cardView = mPool.Get(null, -1);
			if (cardView != null) {
				// カードに情報をセット
				cardView.transform.parent = container;
				cardView.transform.localPosition = 
					CalcCellPosition(cellInfo.Item2, cellWidth, cellHeight);
				CardUtils.SetupCard(cardView, ms);
				// CardId is the card's index in msList, which the click handler in ShowLineUp uses
				// to find the card.
				cardView.CardId = cellInfo.Item3;
				cardView.PosMask = 0;
				
				// イベント追加
				UIEventListener.Get(cardView.gameObject).onClick = selectDel;
				
				if (updateDel != null) {
					updateDel(cardView);
				}
			}
			
			yield return null;
		}
	}

	/// <summary>
	/// Same paging scheme as the MS lineup, for pilots; unlike the MS version the list is not
	/// checked for null.
	/// </summary>
	void CreateCharaLineupContents(PageView pageView, SSvPilot[] pilotList, ObjectPool<PilotCardView> pPool, 
		UIEventListener.VoidDelegate selectDel, Action<CardView> updateDel = null)
	{
		List<List<Tuple<int, int, int>>> pageList = CreateCharaLineupPageList(pilotList);
		if (pageList != null && pageList.Count > 0) {
			pageView.onUpdatePageAsync = (page, container) => {
				return UpdateCharaLineupContentsAsync(96.0f, 132.0f, container, pageList[page], pilotList, pPool, selectDel, updateDel);
			};
			pageView.Restart(pageList.Count, 0);
		}
	}

	/// <summary>
	/// Entries hold 0, the cell position (0 to 15) and the index into pilotList, with 16 cells per
	/// page.
	/// </summary>
	List<List<Tuple<int, int, int>>> CreateCharaLineupPageList(SSvPilot[] pilotList)
	{
		// item1 : page
		// item2 : cell
		// item3 : pilotListIndex
		List<List<Tuple<int, int, int>>> pageList = 
			new List<List<Tuple<int, int, int>>>();
		List<Tuple<int, int, int>> curPageList = null;
		int cellCount = 0;


		for (int i = 0; i < pilotList.Length; i++) {
			if (curPageList == null) {
				curPageList = new List<Tuple<int, int, int>>();
				pageList.Add(curPageList);
			}
			
			curPageList.Add(new Tuple<int, int, int>(0, cellCount, i));
			cellCount++;
			if (cellCount >= maxLineupCellsPerPage) {
				curPageList = null;
				cellCount = 0;
			}
		}
		return pageList;
	}
	
	/// <summary>
	/// Returns the container's pilot cards to the pool, walking from the last child down. It then
	/// places one pooled card per cell, one per frame, with CardId set to the pilot's index in
	/// pilotList.
	/// </summary>
	IEnumerator UpdateCharaLineupContentsAsync(float cellWidth, float cellHeight,
	                                       Transform container, List<Tuple<int, int, int>> page, SSvPilot[] pilotList, ObjectPool<PilotCardView> pPool, 
	                                       UIEventListener.VoidDelegate selectDel, Action<CardView> updateDel)
	{
		// 既存オブジェクトをプールに戻す
		for (int i = container.childCount - 1; i >= 0; i--) {
			Transform trans = container.GetChild(i);
			PilotCardView cardView = trans.GetComponent<PilotCardView>();
			if (cardView != null) {
				pPool.Back(cardView, pPool.Parent);
			}
		}
		
		for (int i = 0; i < page.Count; i++) {
			var cellInfo = page[i];
			int pIndex = cellInfo.Item3;
			SSvPilot pilot = pilotList[pIndex];
			
			// カードを生成
			var cardView = pPool.Get(null, -1);
			if (cardView != null) {
				// カードに情報をセット
				cardView.transform.parent = container;
				cardView.transform.localPosition = 
					CalcCellPosition(cellInfo.Item2, cellWidth, cellHeight);
				CardUtils.SetupCard(cardView, pilot);
				cardView.CardId = cellInfo.Item3;
				
				// イベント追加
				UIEventListener.Get(cardView.gameObject).onClick = selectDel;
				
				if (updateDel != null) {
					updateDel(cardView);
				}
			}
			
			yield return null;
		}
	}

	/// <summary>
	/// Same paging scheme for supporters, but its page entries have two fields instead of three.
	/// </summary>
	void CreateSupportLineUpContents(PageView pageView, SSvSupporter[] supportList, ObjectPool<SupportCardView> sPool, 
		UIEventListener.VoidDelegate selectDel, Action<CardView> updateDel = null)
	{
		List<List<Tuple<int, int>>> pageList = CreateSupporterLineupPageList(supportList);
		if (pageList != null && pageList.Count > 0) {
			pageView.onUpdatePageAsync = (page, container) => {
				return UpdateSupporterLineupContentsAsync(96.0f, 132.0f, container, pageList[page], supportList, sPool, selectDel, updateDel);
			};
			pageView.Restart(pageList.Count, 0);
		}
	}

	/// <summary>
	/// Entries hold only the cell position (0 to 15) and the index into supportList, so the update
	/// coroutine reads Item1 as the cell and Item2 as the index.
	/// </summary>
	List<List<Tuple<int, int>>> CreateSupporterLineupPageList(SSvSupporter[] supportList)
	{
		// item1 : cell
		// item2 : supporterListIndex
		List<List<Tuple<int, int>>> pageList = 
			new List<List<Tuple<int, int>>>();
		List<Tuple<int, int>> curPageList = null;
		int cellCount = 0;
		
		for (int i = 0; i < supportList.Length; i++) {
			if (curPageList == null) {
				curPageList = new List<Tuple<int, int>>();
				pageList.Add(curPageList);
			}
			
			curPageList.Add(new Tuple<int, int>(cellCount, i));
			cellCount++;
			if (cellCount >= maxLineupCellsPerPage) {
				curPageList = null;
				cellCount = 0;
			}
		}
		return pageList;
	}
	
	/// <summary>
	/// Returns the container's supporter cards to the pool, last child first. It then places one
	/// pooled card per cell, one per frame, with CardId set to the supporter's index in
	/// supporterList.
	/// </summary>
	IEnumerator UpdateSupporterLineupContentsAsync(float cellWidth, float cellHeight,
	                                       Transform container, List<Tuple<int, int>> page, SSvSupporter[] supporterList, ObjectPool<SupportCardView> sPool, 
	                                       UIEventListener.VoidDelegate selectDel, Action<CardView> updateDel)
	{
		// 既存オブジェクトをプールに戻す
		for (int i = container.childCount - 1; i >= 0; i--) {
			Transform trans = container.GetChild(i);
			SupportCardView cardView = trans.GetComponent<SupportCardView>();
			if (cardView != null) {
				sPool.Back(cardView, sPool.Parent);
			}
		}
		
		for (int i = 0; i < page.Count; i++) {
			var cellInfo = page[i];
			int spIndex = cellInfo.Item2;
			var supporter = supporterList[spIndex];
			
			// カードを生成
			var cardView = sPool.Get(null, -1);
			if (cardView != null) {
				// カードに情報をセット
				cardView.transform.parent = container;
				cardView.transform.localPosition = 
					CalcCellPosition(cellInfo.Item1, cellWidth, cellHeight);
				CardUtils.SetupCard(cardView, supporter);
				cardView.CardId = cellInfo.Item2;
				
				// イベント追加
				UIEventListener.Get(cardView.gameObject).onClick = selectDel;
				
				if (updateDel != null) {
					updateDel(cardView);
				}
			}
			
			yield return null;
		}
	}

	/// <summary>
	/// カードのセルの座標を計算する.
	/// </summary>
	/// <param name="cell">セルインデックス.</param>
	Vector3 CalcCellPosition(int cell, float cellWidth, float cellHeight)
	{
		// Lays the 16 cells out as 8 columns of 2, centred on the container. Consecutive cell
		// numbers fill a column top then bottom. maxLineupCellsPerPage >> 2 is 4, so x = (cell / 2
		// - 3.5) * cellWidth. Example with 96 by 132: cell 0 is at (-336, 66), cell 1 at (-336,
		// -66), and cell 15 at (336, -66).
		float x = (-(maxLineupCellsPerPage >> 2) + (cell >> 1) + 0.5f) * cellWidth;
		float y = (1 - (cell & 1) - 0.5f) * cellHeight;		// { 0.5, -0.5 }
		return new Vector3(x, y, 0);
	}
	
	/// <summary>
	/// Loads one page of gacha history into the scroll page, ignoring the call while a request is
	/// in flight. The zero-based page from the scroll view is sent as page + 1. The reported
	/// current page is converted back with a floor of 0.
	/// </summary>
	void OnHistoryUpdate(ScrollPageView scrollPage, int page)
	{
		if(dataModel.IsConnecting){
			return;
		}
		if (dataModel.GetHistory(page + 1, (isSuccess, curPage, maxPage, historyList) => {
			if (isSuccess && scrollPage != null) {
				scrollPage.ResetPage(historyList.Length, (index, go, isInit) => {
					if (index < historyList.Length) {
						GachaHistoryItemView historyItem = go.GetComponent<GachaHistoryItemView>();
						if (historyItem != null) {
							SSvGachaHistory h = historyList[index];
							// Row numbers restart at 1 on every page, since they come from the
							// index within historyList.
							historyItem.Index = (index + 1).ToString();
							historyItem.PackName = h.name;
							historyItem.DateTime = TimeUtil.Date2String(TimeUtil.GetDateTime(h.date, true), TimeUtil.DATE_TYPE.DATETIME_S);
							// The prize type selects the base data: 100 for MS, 1800 for
							// supporters and 1900 for pilots. The prize name is the upper-cased
							// rarity sprite name followed by the card name, and it is left
							// unchanged when base data is missing.
							switch (h.prize_type)
							{
								case 100 :
									SSvMobileSuitBaseData ms = DataContext.GetMobileSuitBaseData(h.prize_id);
									if (ms != null) {
										string raritySpriteName = PlayerContext.GetRaritySpriteName(ms.rarity).ToUpper();
										historyItem.PrizeName = string.Format("{0} {1}", raritySpriteName, ms.name);
									}
									break;
								case 1800 :
									SSvSupporterBaseData sp = DataContext.GetSupporterBaseData(h.prize_id);
									if (sp != null) {
										string raritySpriteName = PlayerContext.GetRaritySpriteName(sp.rarity).ToUpper();
										historyItem.PrizeName = string.Format("{0} {1}", raritySpriteName, sp.name);
									}
									break;
								case 1900 :
									SSvPilotBaseData pl = DataContext.GetPilotBaseData(h.prize_id);
									if (pl != null) {
										string raritySpriteName = PlayerContext.GetRaritySpriteName(pl.rarity).ToUpper();
										historyItem.PrizeName = string.Format("{0} {1}", raritySpriteName, pl.name);
									}
									break;
							}
						}
					}
				}, 0);
				scrollPage.UpdatePageInfo(Mathf.Max(0, curPage - 1), maxPage);
			}
		}))
		{
		}
	}
}
