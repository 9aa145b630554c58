using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 合成画面の制御. Fills the card pagers of the SynthesisView from the SynthesisDataModel, keeps
/// the chosen base card and materials of the data model and the view in step, switches the card
/// type (tabs), the mode (skill enhance / skill acquire) and the card source (deck / present box),
/// and sends the synthesis after a confirmation. The scene arguments synth_type, synth_mode,
/// synth_card (the uid of the base card) and synth_skill_idx choose the start.
/// </summary>
public class SynthesisController : MonoBehaviour
{
	SynthesisDataModel dataModel;
	SynthesisView view;

	/// <summary>
	/// True while a request or its result is pending, so the back key stays on this screen.
	/// </summary>
	public bool LockBack { get; private set; }

	public void Setup(SynthesisDataModel dataModel, SynthesisView view)
	{
		this.dataModel = dataModel;
		this.view = view;

		view.onInitPager += OnInitPager;
		view.onSelectCard += OnSelectCard;
		view.onSelectBaseCard += OnSelectCard;
		view.onSelectAddCard += OnSelectCard;
		view.onAllowDrag += OnAllowDrag;
		view.onDropBase += OnDropBase;
		view.onDropAdd += OnDropAdd;
		view.onClearCard += OnClearCard;
		view.onChangePager += UpdatePossessions;
		view.MSPager.onUpdatePage += UpdateMSPage;
		view.PilotPager.onUpdatePage += UpdatePilotPage;
		view.SupportPager.onUpdatePage += UpdateSupportPage;

		view.onTapMs += () => ChangeType(SynthesisDataModel.SynthType.MS);
		view.onTapPilot += () => ChangeType(SynthesisDataModel.SynthType.PL);
		view.onTabSupport += () => ChangeType(SynthesisDataModel.SynthType.SP);
		view.onTapEnhance += () => ChangeMode(SynthesisDataModel.SynthMode.Enhance);
		view.onTapAcquire += () => ChangeMode(SynthesisDataModel.SynthMode.Acquire);
		view.onUnitCompose += () => {
			SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true);
		};
		view.onPresent += OnPresent;
		view.EnhanceView.onSynthesis += OnExecEnhance;
		view.AcquireView.onSynthesis += OnExecAcquire;

		view.isEnableDrag = true;
		view.TabEnable = true;

		// 開始時の種類とモード.
		SynthesisDataModel.SynthType type = SynthesisDataModel.SynthType.MS;
		SynthesisDataModel.SynthMode mode = SynthesisDataModel.SynthMode.Enhance;
		long baseUid = 0L;
		int skillIdx = -1;
		Dictionary<string, object> args = SceneManager.CurrentScene.args;
		object value;
		if (args != null) {
			if (args.TryGetValue("synth_type", out value)) {
				type = (SynthesisDataModel.SynthType)value;
			}
			if (args.TryGetValue("synth_mode", out value)) {
				mode = (SynthesisDataModel.SynthMode)value;
			}
			if (args.TryGetValue("synth_card", out value)) {
				baseUid = (long)value;
			}
			if (args.TryGetValue("synth_skill_idx", out value)) {
				skillIdx = (int)value;
			}
		}
		// Only machines learn skills.
		if (type != SynthesisDataModel.SynthType.MS) {
			mode = SynthesisDataModel.SynthMode.Enhance;
		}
		dataModel.NowMode.Item1 = type;
		dataModel.NowMode.Item2 = mode;
		view.Enhance.isChecked = (mode == SynthesisDataModel.SynthMode.Enhance);
		view.Acquire.isChecked = (mode == SynthesisDataModel.SynthMode.Acquire);
		ClearBase();
		SelectTab(type);

		if (baseUid != 0L) {
			SetBaseByUid(type, baseUid, skillIdx);
		}
	}

	#region ページ
	private void OnInitPager(CardBrowserView.Pager pager)
	{
		if (pager == view.MSPager) {
			RestartPager(view.MSPager, view.MSDeckPrefab, dataModel.GetMSIndexCount());
		} else if (pager == view.PilotPager) {
			RestartPager(view.PilotPager, view.PilotDeckPrefab, dataModel.GetPilotIndexCount());
		} else if (pager == view.SupportPager) {
			RestartPager(view.SupportPager, view.SupportDeckPrefab, dataModel.GetSupportIndexCount());
		}
	}

	private void RestartPager(CardBrowserView.Pager pager, CardDeckView deckPrefab, int count)
	{
		int slot = deckPrefab.SlotCount;
		// Ceiling division. Example: 25 cards and 12 slots give 3 pages.
		pager.Restart((count + slot - 1) / slot);
	}

	/// <summary>
	/// Rebuilds the pagers already shown (NowPage &gt;= 0), after the card lists changed.
	/// </summary>
	private void Refresh()
	{
		if (view.MSPager.NowPage >= 0) {
			OnInitPager(view.MSPager);
		}
		if (view.PilotPager.NowPage >= 0) {
			OnInitPager(view.PilotPager);
		}
		if (view.SupportPager.NowPage >= 0) {
			OnInitPager(view.SupportPager);
		}
		UpdatePossessions();
	}

	private void UpdatePossessions()
	{
		if (view.CurrentPager == view.MSPager) {
			view.Possessions = string.Format("{0:D3}/{1:D3}", dataModel.HasMSNum, dataModel.MaxMSNum);
		} else if (view.CurrentPager == view.PilotPager) {
			view.Possessions = string.Format("{0:D3}/{1:D3}", dataModel.HasPilotNum, dataModel.MaxPilotNum);
		} else if (view.CurrentPager == view.SupportPager) {
			view.Possessions = string.Format("{0:D3}/{1:D3}", dataModel.HasSupportNum, dataModel.MaxSupportNum);
		}
	}

	private void UpdateMSPage(int page, Transform container)
	{
		CardDeckView deck = container.GetComponentInChildren<CardDeckView>();
		if (deck == null) {
			return;
		}
		int offset = page * deck.SlotCount;
		int count = Mathf.Min(dataModel.GetMSIndexCount() - offset, deck.SlotCount);
		int i = 0;
		for (; i < count; i++) {
			MSSkillCardView card = deck[i] as MSSkillCardView;
			if (card != null) {
				CardUtils.SetupCard(card, dataModel.GetMSBySort(offset + i), dataModel);
				UpdateCardSelection(card, SynthesisDataModel.SynthType.MS);
			}
		}
		ClearSlots(deck, i);
	}

	private void UpdatePilotPage(int page, Transform container)
	{
		CardDeckView deck = container.GetComponentInChildren<CardDeckView>();
		if (deck == null) {
			return;
		}
		int offset = page * deck.SlotCount;
		int count = Mathf.Min(dataModel.GetPilotIndexCount() - offset, deck.SlotCount);
		int i = 0;
		for (; i < count; i++) {
			PilotSkillCardView card = deck[i] as PilotSkillCardView;
			if (card != null) {
				CardUtils.SetupCard(card, dataModel.GetPilotBySort(offset + i), dataModel);
				UpdateCardSelection(card, SynthesisDataModel.SynthType.PL);
			}
		}
		ClearSlots(deck, i);
	}

	private void UpdateSupportPage(int page, Transform container)
	{
		CardDeckView deck = container.GetComponentInChildren<CardDeckView>();
		if (deck == null) {
			return;
		}
		int offset = page * deck.SlotCount;
		int count = Mathf.Min(dataModel.GetSupportIndexCount() - offset, deck.SlotCount);
		int i = 0;
		for (; i < count; i++) {
			SupportSkillCardView card = deck[i] as SupportSkillCardView;
			if (card != null) {
				CardUtils.SetupCard(card, dataModel.GetSupportBySort(offset + i), dataModel);
				UpdateCardSelection(card, SynthesisDataModel.SynthType.SP);
			}
		}
		ClearSlots(deck, i);
	}

	// The rest of a partly filled page is blanked with CardId -1.
	private void ClearSlots(CardDeckView deck, int from)
	{
		for (int i = from; i < deck.SlotCount; i++) {
			CardView card = deck[i];
			card.CardId = -1;
			card.SetStatus(true, false);
		}
	}

	// The base card and the chosen materials show as selected in the browser.
	private void UpdateCardSelection(CardView card, SynthesisDataModel.SynthType type)
	{
		bool selected = dataModel.IsEqualBaseCard(card) || dataModel.IsAddCard(type, card.CardId);
		card.SetStatus(false, !selected);
	}
	#endregion

	#region タブ・モード
	private void SelectTab(SynthesisDataModel.SynthType type)
	{
		switch (type) {
		case SynthesisDataModel.SynthType.MS:
			view.MSTab.isChecked = true;
			break;
		case SynthesisDataModel.SynthType.PL:
			view.PLTab.isChecked = true;
			break;
		case SynthesisDataModel.SynthType.SP:
			view.SPTab.isChecked = true;
			break;
		}
		ChangeType(type);
	}

	private void ChangeType(SynthesisDataModel.SynthType type)
	{
		dataModel.NowMode.Item1 = type;
		switch (type) {
		case SynthesisDataModel.SynthType.MS:
			view.ActivateMSPage();
			break;
		case SynthesisDataModel.SynthType.PL:
			view.ActivatePilotPage();
			break;
		case SynthesisDataModel.SynthType.SP:
			view.ActivateSupportPage();
			break;
		}
		// Skills are learnt by machines only.
		view.SwitchAcquire.SetActive(type == SynthesisDataModel.SynthType.MS);
		if (type != SynthesisDataModel.SynthType.MS && dataModel.NowMode.Item2 == SynthesisDataModel.SynthMode.Acquire) {
			view.Enhance.isChecked = true;
			ChangeMode(SynthesisDataModel.SynthMode.Enhance);
		}
		UpdatePossessions();
	}

	private void ChangeMode(SynthesisDataModel.SynthMode mode)
	{
		if (dataModel.NowMode.Item2 == mode) {
			return;
		}
		dataModel.NowMode.Item2 = mode;
		// A base chosen for the other mode no longer fits.
		ClearBase();
		Refresh();
	}

	private void ClearBase()
	{
		dataModel.ClearBaseCard();
		view.RemoveEnhanceAddAll();
		view.RemoveAcquireAdd();
		view.ClearBase(dataModel.FmtBaseCaption);
		view.IsBaseCard = true;
		view.ShowAccentTab(dataModel.NowMode.Item1);
	}

	/// <summary>
	/// 贈り物の切替: the browser shows the deck or the present box; the present box list is fetched
	/// the first time.
	/// </summary>
	private void OnPresent()
	{
		if (dataModel.IsConnecting) {
			return;
		}
		SynthesisDataModel.SynthFrom from = (dataModel.NowMode.Item3 == SynthesisDataModel.SynthFrom.Deck)
			? SynthesisDataModel.SynthFrom.Presentbox : SynthesisDataModel.SynthFrom.Deck;
		Action switched = () => {
			view.IsPresent = (from == SynthesisDataModel.SynthFrom.Presentbox);
			ClearBase();
			Refresh();
		};
		if (dataModel.Initialize(from)) {
			switched();
			return;
		}
		LockBack = true;
		if (!dataModel.GetPresentboxList((success) => {
			LockBack = false;
			if (success) {
				switched();
			}
		})) {
			LockBack = false;
		}
	}
	#endregion

	#region カード
	private bool OnAllowDrag(CardView card)
	{
		// Dragging is blocked while a server request is running.
		return !dataModel.IsConnecting;
	}

	private void OnSelectCard(CardView card)
	{
		if (card == null || card.CardId < 0) {
			return;
		}
		if (card is MSCardBaseView) {
			CardUtils.ShowMSDetail(card.CardId, dataModel, gameObject);
		} else if (card is PilotCardBaseView) {
			CardUtils.ShowPilotDetail(card.CardId, dataModel, gameObject);
		} else if (card is SupportCardBaseView) {
			CardUtils.ShowSupportDetail(card.CardId, dataModel, gameObject);
		}
	}

	private SynthesisDataModel.SynthType GetCardType(CardView card)
	{
		if (card is MSCardBaseView) return SynthesisDataModel.SynthType.MS;
		if (card is PilotCardBaseView) return SynthesisDataModel.SynthType.PL;
		if (card is SupportCardBaseView) return SynthesisDataModel.SynthType.SP;
		return SynthesisDataModel.SynthType.None;
	}

	private void OnDropBase(CardView droppedCard)
	{
		SetBase(GetCardType(droppedCard), droppedCard.CardId, 0);
	}

	private void SetBaseByUid(SynthesisDataModel.SynthType type, long uid, int skillIdx)
	{
		int cardId = -1;
		switch (type) {
		case SynthesisDataModel.SynthType.MS: {
				Tuple<int, SSvMobileSuit> pack = dataModel.GetMSById(uid);
				if (pack != null) cardId = pack.Item1;
			}
			break;
		case SynthesisDataModel.SynthType.PL: {
				Tuple<int, SSvPilot> pack = dataModel.GetPilotById(uid);
				if (pack != null) cardId = pack.Item1;
			}
			break;
		case SynthesisDataModel.SynthType.SP: {
				Tuple<int, SSvSupporter> pack = dataModel.GetSupportById(uid);
				if (pack != null) cardId = pack.Item1;
			}
			break;
		}
		if (cardId >= 0) {
			SetBase(type, cardId, Mathf.Max(0, skillIdx));
		}
	}

	/// <summary>
	/// 合成ベースを設定: the card goes to the enhance or acquire base of the view and the data model;
	/// materials chosen for an earlier base are dropped.
	/// </summary>
	private void SetBase(SynthesisDataModel.SynthType type, int cardId, int skillIdx)
	{
		if (type == SynthesisDataModel.SynthType.None || cardId < 0) {
			return;
		}
		bool acquire = (dataModel.NowMode.Item2 == SynthesisDataModel.SynthMode.Acquire);
		if (acquire && type != SynthesisDataModel.SynthType.MS) {
			return;
		}
		view.RemoveEnhanceAddAll();
		view.RemoveAcquireAdd();
		switch (type) {
		case SynthesisDataModel.SynthType.MS: {
				SSvMobileSuit ms = dataModel.GetMS(cardId);
				SSvMobileSuitBaseData baseData = (ms != null) ? DataContext.GetMobileSuitBaseData(ms.mid) : null;
				string name = (baseData != null) ? baseData.name : string.Empty;
				dataModel.SetBaseCard(cardId, type, ms);
				MSSkillCardView card = acquire ? view.SetupAcquireMS(name) : view.SetupEnhanceMS(name, dataModel.FmtMaterialSkillExp);
				CardUtils.SetupCard(card, cardId, dataModel);
			}
			break;
		case SynthesisDataModel.SynthType.PL: {
				SSvPilot pl = dataModel.GetPL(cardId);
				SSvPilotBaseData baseData = (pl != null) ? DataContext.GetPilotBaseData(pl.pid) : null;
				dataModel.SetBaseCard(cardId, type, pl);
				PilotSkillCardView card = view.SetupEnhancePilot((baseData != null) ? baseData.name : string.Empty, dataModel.FmtMaterialSkillExp);
				CardUtils.SetupCard(card, cardId, dataModel);
			}
			break;
		case SynthesisDataModel.SynthType.SP: {
				SSvSupporter sp = dataModel.GetSP(cardId);
				SSvSupporterBaseData baseData = (sp != null) ? DataContext.GetSupporterBaseData(sp.sid) : null;
				dataModel.SetBaseCard(cardId, type, sp);
				SupportSkillCardView card = view.SetupEnhanceSupport((baseData != null) ? baseData.name : string.Empty, dataModel.FmtMaterialExp);
				CardUtils.SetupCard(card, cardId, dataModel);
			}
			break;
		}
		dataModel.SetTargetSkill(skillIdx);
		view.IsBaseCard = false;
		view.HideAccentTab();
		UpdateSynthesisEnable();
		Refresh();
	}

	/// <summary>
	/// 素材を追加 (on the base shown; the base itself cannot be its own material).
	/// </summary>
	private void OnDropAdd(CardView droppedCard)
	{
		if (!dataModel.IsBaseCard || dataModel.IsEqualBaseCard(droppedCard)) {
			return;
		}
		SynthesisDataModel.SynthType type = GetCardType(droppedCard);
		bool acquire = (dataModel.NowMode.Item2 == SynthesisDataModel.SynthMode.Acquire);
		// Acquiring takes one machine; a new one replaces the old.
		if (acquire) {
			if (type != SynthesisDataModel.SynthType.MS) {
				return;
			}
			view.RemoveAcquireAdd();
		}
		if (dataModel.IsAddCard(type, droppedCard.CardId) || !dataModel.SetAddCard(type, droppedCard.CardId)) {
			return;
		}
		switch (type) {
		case SynthesisDataModel.SynthType.MS: {
				MSSkillCardView card = acquire ? view.SetupAcquireAddMS() : view.SetupEnhanceAddMS();
				if (card != null) CardUtils.SetupCard(card, droppedCard.CardId, dataModel);
			}
			break;
		case SynthesisDataModel.SynthType.PL: {
				PilotSkillCardView card = view.SetupEnhanceAddPilot();
				if (card != null) CardUtils.SetupCard(card, droppedCard.CardId, dataModel);
			}
			break;
		case SynthesisDataModel.SynthType.SP: {
				SupportSkillCardView card = view.SetupEnhanceAddSupport();
				if (card != null) CardUtils.SetupCard(card, droppedCard.CardId, dataModel);
			}
			break;
		}
		UpdateSynthesisEnable();
		Refresh();
	}

	/// <summary>
	/// A base or material card dragged back onto the browser is taken out; taking out the base
	/// clears everything.
	/// </summary>
	private void OnClearCard(CardView card)
	{
		if (dataModel.IsEqualBaseCard(card)) {
			ClearBase();
		} else {
			SynthesisDataModel.SynthType type = GetCardType(card);
			dataModel.ResetAddCard(type, card.CardId);
			if (dataModel.NowMode.Item2 == SynthesisDataModel.SynthMode.Acquire) {
				view.RemoveAcquireAdd();
			} else {
				view.RemoveEnhanceAdd(card);
			}
			UpdateSynthesisEnable();
		}
		Refresh();
	}

	private void UpdateSynthesisEnable()
	{
		bool enable = dataModel.IsBaseCard && dataModel.IsAddCard();
		view.EnhanceView.IsEnableSynthesis = enable;
		view.AcquireView.IsEnableSynthesis = enable;
	}
	#endregion

	#region 合成
	private void OnExecEnhance()
	{
		if (dataModel.IsConnecting || !dataModel.IsBaseCard || !dataModel.IsAddCard()) {
			return;
		}
		ConfirmDialog.Open(dataModel.FmtEnhanceConfirm, "overlay", null, null, null, () => {
			LockBack = true;
			if (!dataModel.ExecEnhance(GameDef.SKILLMIX_PRICE_TYPE_CP,
				(isSuccess, resource, addExp, awakeNum, isAwaken, newSkillInfo, oldSkillInfo, nowSkillTotal, nowAwake, isStar, awakeMsg, skillData) => {
					OnExecFinished(isSuccess, resource, dataModel.FmtEnhanceResult);
				})) {
				LockBack = false;
			}
		});
	}

	private void OnExecAcquire()
	{
		if (dataModel.IsConnecting || !dataModel.IsBaseCard || !dataModel.IsAddCard()) {
			return;
		}
		ConfirmDialog.Open(dataModel.FmtAcquireConfirm, "overlay", null, null, null, () => {
			LockBack = true;
			if (!dataModel.ExecAcquire(GameDef.SKILLMIX_PRICE_TYPE_CP, (isSuccess, resource, isAcquire) => {
					OnExecFinished(isSuccess, resource, isAcquire ? dataModel.FmtAcquireResultSuccess : dataModel.FmtAcquireResultFailure);
				})) {
				LockBack = false;
			}
		});
	}

	// After a synthesis the materials are gone: the lists are fetched again and the base cleared.
	private void OnExecFinished(bool isSuccess, SSvResourceInfo resource, string message)
	{
		if (!isSuccess) {
			LockBack = false;
			return;
		}
		if (resource != null) {
			PlayerContext.resource = resource;
		}
		SimpleDialog.Open(message, "overlay");
		Action<bool> reloaded = (success) => {
			LockBack = false;
			ClearBase();
			Refresh();
		};
		bool requested = (dataModel.NowMode.Item3 == SynthesisDataModel.SynthFrom.Presentbox)
			? dataModel.GetPresentboxList((success) => reloaded(success))
			: dataModel.GetDeckList((success) => reloaded(success));
		if (!requested) {
			reloaded(false);
		}
	}
	#endregion
}
