/*
 * Turns the synthesis screen's view events into changes of a SynthesisDataModel and turns those
 * changes back into view updates. Setup wires every handler, so nothing reacts before it runs.
 * NowMode (card type, mode, card source) is the shared state that the tab, mode and drop handlers
 * read and write. Base and material changes end with UpdateSynthesisEnable and Refresh, so the
 * buttons and the browser's selection marks follow the data model. A synthesis runs through a
 * confirm dialog, then a payment dialog, then a data model request, then OnExecFinished; LockBack
 * is held from the request until the list reload answers or the call fails.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 合成画面の制御. Fills the card pagers of the SynthesisView from the SynthesisDataModel, keeps
/// the chosen base card and materials of the data model and the view in step, switches the card
/// type (tabs), the mode (skill enhance / skill acquire) and the card source (deck / present box),
/// and sends the synthesis paid in the currency the player chooses (DP or CP) after the payment
/// confirmation; the result plays through SynthEffects and its result dialogs. The scene arguments
/// synth_type, synth_mode, synth_card (the uid of the base card) and synth_skill_idx choose the
/// start.
/// </summary>
public class SynthesisController : MonoBehaviour
{
	SynthesisDataModel dataModel;
	SynthesisView view;

	/// <summary>
	/// True while a request or its result is pending, so the back key stays on this screen.
	/// </summary>
	public bool LockBack { get; private set; }

	/// <summary>
	/// Must be called once, because each call adds the handlers again and a second call would run
	/// every handler twice per event.
	/// </summary>
	public void Setup(SynthesisDataModel dataModel, SynthesisView view)
	{
		this.dataModel = dataModel;
		this.view = view;

		view.onInitPager += OnInitPager;
		view.onSelectCard += OnSelectCard;
		// Taps on the base and material slots open the same detail view as a tap in the browser.
		view.onSelectBaseCard += OnSelectCard;
		view.onSelectAddCard += OnSelectCard;
		view.onAllowDrag += OnAllowDrag;
		view.onDropBase += OnDropBase;
		view.onDropAdd += OnDropAdd;
		view.onClearCard += OnClearCard;
		// Switching pagers redraws the possession count for the pager now shown.
		view.onChangePager += UpdatePossessions;
		// Each pager asks for one page at a time, and the handler fills that page's deck.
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
		view.EnhanceView.onSelect += OnSelectSkill;
		view.AcquireView.onSynthesis += OnExecAcquire;

		view.isEnableDrag = true;
		view.TabEnable = true;

		// 開始時の種類とモード.
		SynthesisDataModel.SynthType type = SynthesisDataModel.SynthType.MS;
		SynthesisDataModel.SynthMode mode = SynthesisDataModel.SynthMode.Enhance;
		long baseUid = 0L;
		int skillIdx = -1;
		// Each argument is optional, and a missing one keeps the default above. Unboxing needs the
		// stored object to be exactly that type, so synth_card must be a long and synth_skill_idx
		// an int, or the cast throws InvalidCastException.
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
		// NowMode is written before ClearBase, which reads Item1 for the accent tab. The check
		// boxes are set from the already corrected mode, so the view and the data model agree.
		dataModel.NowMode.Item1 = type;
		dataModel.NowMode.Item2 = mode;
		view.Enhance.isChecked = (mode == SynthesisDataModel.SynthMode.Enhance);
		view.Acquire.isChecked = (mode == SynthesisDataModel.SynthMode.Acquire);
		ClearBase();
		SelectTab(type);

		// A uid of 0 means no start card. The base is set after SelectTab, so it lands in the type
		// and mode already active.
		if (baseUid != 0L) {
			SetBaseByUid(type, baseUid, skillIdx);
		}
	}

	#region ページ
	/// <summary>
	/// The view calls this when a pager needs its page count; a pager that is none of the three is
	/// ignored.
	/// </summary>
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
		// No cards give zero pages.
		int slot = deckPrefab.SlotCount;
		// Ceiling division. Example: 25 cards and 12 slots give 3 pages.
		pager.Restart((count + slot - 1) / slot);
	}

	/// <summary>
	/// Rebuilds the pagers already shown (NowPage &gt;= 0), after the card lists changed.
	/// </summary>
	private void Refresh()
	{
		// A pager with a negative NowPage has not been shown and is not rebuilt here.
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
			// D3 pads to three digits, so 7 of 100 shows as 007/100; larger numbers keep all their
			// digits.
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
		// Example with 25 cards and 12 slots: page 2 gives offset 24 and count min(1, 12) = 1, so
		// slot 0 is filled and slots 1 to 11 are blanked. A page past the end gives a negative
		// count, the loop does not run and every slot is blanked.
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
		// Same paging as UpdateMSPage, over the data model's sorted pilot list.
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
		// Same paging as UpdateMSPage, over the data model's sorted supporter list.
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
			// A negative CardId marks the slot empty; OnSelectCard and SetBase ignore such cards.
			card.CardId = -1;
			card.SetStatus(true, false);
		}
	}

	// The base card and the chosen materials show as selected in the browser.
	private void UpdateCardSelection(CardView card, SynthesisDataModel.SynthType type)
	{
		// A card counts as chosen when it is the base or is already a material of the given type;
		// the flag goes inverted into the second argument of SetStatus.
		bool selected = dataModel.IsEqualBaseCard(card) || dataModel.IsAddCard(type, card.CardId);
		card.SetStatus(false, !selected);
	}
	#endregion

	#region タブ・モード
	/// <summary>
	/// Checks the matching tab toggle and then applies the type; a type outside the three checks no
	/// tab.
	/// </summary>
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

	/// <summary>
	/// Only the shown page and the mode switch change here. A base of another type stays chosen
	/// unless the mode has to fall back from Acquire.
	/// </summary>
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
		// Leaving the machine tab while acquiring drops to Enhance, and ChangeMode then clears the
		// base and refreshes.
		if (type != SynthesisDataModel.SynthType.MS && dataModel.NowMode.Item2 == SynthesisDataModel.SynthMode.Acquire) {
			view.Enhance.isChecked = true;
			ChangeMode(SynthesisDataModel.SynthMode.Enhance);
		}
		UpdatePossessions();
	}

	private void ChangeMode(SynthesisDataModel.SynthMode mode)
	{
		// The same mode returns early, so a repeated tap on the checked mode keeps the base and
		// its materials.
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
		// Empties the data model's base, both material areas and the base slot, then turns on the
		// accent for the tab of NowMode.Item1.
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
		// Ignored while the data model is connecting.
		if (dataModel.IsConnecting) {
			return;
		}
		// The target source is the one that NowMode.Item3 is not.
		SynthesisDataModel.SynthFrom from = (dataModel.NowMode.Item3 == SynthesisDataModel.SynthFrom.Deck)
			? SynthesisDataModel.SynthFrom.Presentbox : SynthesisDataModel.SynthFrom.Deck;
		Action switched = () => {
			view.IsPresent = (from == SynthesisDataModel.SynthFrom.Presentbox);
			ClearBase();
			Refresh();
		};
		// If Initialize accepts the target source, the switch happens at once. Otherwise the
		// present box list is fetched first, and the switch runs only on a successful answer.
		if (dataModel.Initialize(from)) {
			switched();
			return;
		}
		// LockBack covers the fetch. It is released in the callback, or at once when
		// GetPresentboxList returns false.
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
		return !dataModel.IsConnecting;
	}

	private void OnSelectCard(CardView card)
	{
		// Blank slots (CardId -1) and null cards open nothing.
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
		// Any other view gives None, which SetBase rejects.
		return SynthesisDataModel.SynthType.None;
	}

	private void OnDropBase(CardView droppedCard)
	{
		// A dropped base starts with its first skill (index 0) as the target.
		SetBase(GetCardType(droppedCard), droppedCard.CardId, 0);
	}

	private void SetBaseByUid(SynthesisDataModel.SynthType type, long uid, int skillIdx)
	{
		// The value stays -1 when the uid is not in the current list, and then nothing is set.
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
			// The default skillIdx of -1 is raised to 0, the first skill.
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
		// In Acquire mode only machines can be a base; other drops change nothing.
		bool acquire = (dataModel.NowMode.Item2 == SynthesisDataModel.SynthMode.Acquire);
		if (acquire && type != SynthesisDataModel.SynthType.MS) {
			return;
		}
		// The view's material slots are emptied before the new base is shown.
		view.RemoveEnhanceAddAll();
		view.RemoveAcquireAdd();
		switch (type) {
		case SynthesisDataModel.SynthType.MS: {
				SSvMobileSuit ms = dataModel.GetMS(cardId);
				// A missing card or missing base data gives an empty name rather than an error.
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
		// The target skill is set after SetBaseCard, so it applies to the new base.
		dataModel.SetTargetSkill(skillIdx);
		view.IsBaseCard = false;
		view.HideAccentTab();
		// UpdateSynthesisEnable also redraws the enhance panel for the new target, and Refresh
		// marks the new base in the browser.
		UpdateSynthesisEnable();
		Refresh();
	}

	/// <summary>
	/// 素材を追加 (on the base shown; the base itself cannot be its own material).
	/// </summary>
	private void OnDropAdd(CardView droppedCard)
	{
		// A material needs a base first.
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
		// A card already chosen is not added twice, and a material that SetAddCard refuses gets no
		// view slot.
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
			// Acquire shows only one material, so its whole slot is emptied; Enhance removes only
			// this card's slot.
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
		// A synthesis needs a base and at least one material, and both panels share this flag.
		bool enable = dataModel.IsBaseCard && dataModel.IsAddCard();
		view.EnhanceView.IsEnableSynthesis = enable;
		view.AcquireView.IsEnableSynthesis = enable;
		UpdateEnhanceView();
	}

	/// <summary>
	/// 強化ビューの表示: the target skill's level, and its experience now and after the materials.
	/// </summary>
	private void UpdateEnhanceView()
	{
		// Nothing is drawn when the target skill has no info.
		SkillAdapter.ISkillInfo info = dataModel.GetBaseSkillData().GetSkillInfo(dataModel.TargetSkill);
		if (info == null) {
			return;
		}
		int exp = dataModel.CalcEnhanceExp();
		view.EnhanceView.Name = info.Name;
		view.EnhanceView.SkillLvNow = info.Level.ToString();
		view.EnhanceView.SkillLvMax = info.MaxLevel.ToString();
		view.EnhanceView.AcquireExp = exp.ToString();
		// These are fractions for the gauges. Example: Exp 30, MaxExp 100 and 90 from the
		// materials give NowExp 0.3 and ResultExp min(1, 1.2) = 1, a full bar. A MaxExp of 0 gives
		// 0 instead of Infinity or NaN from the float division.
		view.EnhanceView.NowExp = (info.MaxExp > 0) ? (float)info.Exp / info.MaxExp : 0f;
		view.EnhanceView.ResultExp = (info.MaxExp > 0) ? Mathf.Min(1f, (float)(info.Exp + exp) / info.MaxExp) : 0f;
	}

	/// <summary>
	/// スキル選択: which skill of the base the materials enhance.
	/// </summary>
	private void OnSelectSkill()
	{
		// The dialog opens on the current target; a choice applies it, redraws the panel and
		// closes the dialog.
		SkillEnhanceSelectDialog dialog = SkillEnhanceSelectDialog.Open("ui_fore", dataModel.GetBaseSkillData(), dataModel.TargetSkill);
		dialog.onSelect = (idx) => {
			dataModel.SetTargetSkill(idx);
			UpdateEnhanceView();
			dialog.Close();
		};
	}
	#endregion

	#region 合成
	private void OnExecEnhance()
	{
		// Does nothing while a request is running or without both a base and a material.
		if (dataModel.IsConnecting || !dataModel.IsBaseCard || !dataModel.IsAddCard()) {
			return;
		}
		// The price grows with the material count: three materials cost 3 ×
		// CARDMIX_GROW_PRICE_VALUE, and the same amount is shown for DP and CP.
		int price = GameDef.CARDMIX_GROW_PRICE_VALUE * dataModel.AddCardCount;
		SkillEnhanceConfirmDialog dialog = SkillEnhanceConfirmDialog.Open("ui_fore", dataModel.FmtEnhanceConfirm,
			dataModel.FmtEnhanceCount.Replace("[VALUE_01]", dataModel.AddCardCount.ToString()), dataModel.AddCardCount,
			price, PlayerContext.resource.dp, price, PlayerContext.resource.cp, dataModel);
		// Both buttons share one handler. The tapped button's listener parameter must be a boxed
		// bool, and true picks CP.
		dialog.execGpEvent.onClick = dialog.execCpEvent.onClick = (go) => {
			dialog.Close();
			ConfirmPayment((bool)UIEventListener.Get(go).parameter, price, ExecEnhance);
		};
	}

	private void OnExecAcquire()
	{
		if (dataModel.IsConnecting || !dataModel.IsBaseCard || !dataModel.IsAddCard()) {
			return;
		}
		// The learning rates of the material's skill, for DP and for CP.
		SkillAdapter.ISkillData add = dataModel.GetSkillData(dataModel.GetAddCard(SynthesisDataModel.SynthType.MS, 0), SynthesisDataModel.SynthType.MS);
		SkillAdapter.ISkillInfo skill = add.GetSkillInfo(0);
		// Item1 is the DP rate and Item2 the CP rate, matching the dialog's arguments; the price
		// is fixed whatever the material.
		Tuple<int, int> rate = dataModel.CalcAcquireRate(add.Rarity, skill.GrowType, skill.Level);
		int price = GameDef.CARDMIX_LEARN_PRICE_VALUE;
		SkillAcquireConfirmDialog dialog = SkillAcquireConfirmDialog.Open("ui_fore", dataModel.FmtAcquireConfirm,
			rate.Item1, price, PlayerContext.resource.dp, rate.Item2, price, PlayerContext.resource.cp, null);
		dialog.execGpEvent.onClick = dialog.execCpEvent.onClick = (go) => {
			dialog.Close();
			ConfirmPayment((bool)UIEventListener.Get(go).parameter, price, ExecAcquire);
		};
	}

	/// <summary>
	/// 支払いの確認 (as the gacha's): OK sends the synthesis paid in the chosen currency (CP when
	/// cp, else DP).
	/// </summary>
	private void ConfirmPayment(bool cp, int price, Action<int> exec)
	{
		PaymentConfirmDialog paymentConfirm = PaymentConfirmDialog.Open("ui_fore",
			dataModel.FmtPaymentConfirm.Replace("[PAYMENT_01]", price.ToString()), price,
			cp ? PlayerContext.resource.cp : PlayerContext.resource.dp,
			cp ? PaymentConfirmDialog.Means.Cp : PaymentConfirmDialog.Means.Dp);
		// Only OK sends the synthesis, passing the price type of the chosen currency; closing the
		// dialog any other way sends nothing.
		paymentConfirm.okEvent.onClick += (_) => {
			paymentConfirm.Close();
			exec(cp ? GameDef.SKILLMIX_PRICE_TYPE_CP : GameDef.SKILLMIX_PRICE_TYPE_DP);
		};
	}

	private void ExecEnhance(int priceType)
	{
		// LockBack holds from here until OnExecFinished ends, and a false return from the data
		// model releases it at once.
		LockBack = true;
		// The result coroutine is wrapped in a Func, so it and its fallback skill data are built
		// only after OnExecFinished has stored the new resources.
		if (!dataModel.ExecEnhance(priceType,
			(isSuccess, resource, addExp, awakeNum, isAwaken, newSkillInfo, oldSkillInfo, nowSkillTotal, nowAwake, isStar, awakeMsg, skillData) => {
				// A supporter's result comes without skill data: the updated base gives it.
				StartCoroutine(OnExecFinished(isSuccess, resource, () => PlayEnhanceResult(addExp, awakeNum, isAwaken, newSkillInfo, oldSkillInfo, nowSkillTotal, nowAwake, isStar, awakeMsg,
					(skillData != null) ? skillData : dataModel.GetBaseSkillData())));
			})) {
			LockBack = false;
		}
	}

	private void ExecAcquire(int priceType)
	{
		LockBack = true;
		if (!dataModel.ExecAcquire(priceType, (isSuccess, resource, isAcquire) => {
				StartCoroutine(OnExecFinished(isSuccess, resource, () => PlayAcquireResult(isAcquire)));
			})) {
			LockBack = false;
		}
	}

	/// <summary>
	/// 強化の結果: the effects, then SynthEffects' result dialog (for mobile suits and pilots the
	/// skill's text, for supporters the card's).
	/// </summary>
	private IEnumerator PlayEnhanceResult(int addExp, int awakeNum, bool isAwaken, SSvSkillLevelInfo newSkillInfo, SSvSkillLevelInfo oldSkillInfo,
		int nowSkillTotal, int nowAwake, bool isStar, string awakeMsg, SkillAdapter.ISkillData skillData)
	{
		// Supporters take the other branch: no grow table, then LevelUp and SkillOpen. Machines
		// and pilots get SkillUp for the target skill.
		bool support = (dataModel.BaseCardType == SynthesisDataModel.SynthType.SP);
		// cardtype is the numeric SynthType, used for the grow cells lookup and by the result
		// window.
		int cardtype = (int)dataModel.BaseCardType;
		SkillAdapter.ISkillInfo skillInfo = skillData.GetSkillInfo(dataModel.TargetSkill);
		SynthEffects effects = SynthEffects.Open(null, null);
		effects.Reset();
		if (support) {
			effects.Init(newSkillInfo, oldSkillInfo, addExp, nowSkillTotal);
		} else {
			effects.Init(newSkillInfo, oldSkillInfo, addExp, nowSkillTotal, DataContext.GetSkillGrowBaseDataCellList(cardtype, skillInfo.GrowType), skillInfo);
		}
		effects.StartIntro();
		// Each step waits on its own coroutine, so the animations play one after another in this
		// order.
		yield return StartCoroutine(effects.WaitForIntroEnd());
		yield return StartCoroutine(effects.PlayAnimCompo());
		yield return StartCoroutine(effects.PlayAnimResult());
		if (support) {
			yield return StartCoroutine(effects.PlayAnimLevelUp(newSkillInfo.lv, oldSkillInfo.lv));
			yield return StartCoroutine(effects.PlayAnimSkillOpen((SSvSupporter)dataModel.BaseCard));
		} else {
			yield return StartCoroutine(effects.PlayAnimSkillUp(newSkillInfo.lv, oldSkillInfo.lv));
		}
		yield return StartCoroutine(effects.PlayAnimAwakeUp(awakeNum, nowAwake));
		yield return StartCoroutine(effects.PlayAnimAwakeMax(isAwaken));
		yield return StartCoroutine(effects.PlayAnimStarTransplant(isStar));
		yield return StartCoroutine(effects.PlayAnimResultWindow(dataModel, skillData, skillInfo, cardtype, awakeMsg));
		effects.Close();
	}

	/// <summary>
	/// 取得の結果: the effects, then the result dialog.
	/// </summary>
	private IEnumerator PlayAcquireResult(bool isAcquire)
	{
		SynthEffects effects = SynthEffects.Open(null, null);
		effects.Reset();
		// Each Start call is followed by its Wait, so the intro, composition and result play in
		// sequence.
		effects.StartIntro_Acquire();
		yield return StartCoroutine(effects.WaitForIntroEnd());
		effects.StartCompo_Acquire();
		yield return StartCoroutine(effects.WaitForCompoEnd());
		effects.StartResult_Acquire(isAcquire);
		yield return StartCoroutine(effects.WaitForResultEnd());
		effects.DispInfoAcquire(isAcquire);
		yield return StartCoroutine(effects.WaitForTouch());
		// The result dialog opens after the touch with the success or failure text, and the
		// effects close right after it.
		SynthResultDialog.Open("ui_fore", isAcquire, isAcquire ? dataModel.FmtAcquireResultSuccess : dataModel.FmtAcquireResultFailure);
		effects.Close();
	}

	// After a synthesis the result plays; the materials are gone: the lists are fetched again and
	// the base cleared.
	private IEnumerator OnExecFinished(bool isSuccess, SSvResourceInfo resource, Func<IEnumerator> result)
	{
		// A failed call only releases the lock; the base, the materials and the lists stay as they
		// were.
		if (!isSuccess) {
			LockBack = false;
			yield break;
		}
		if (resource != null) {
			PlayerContext.resource = resource;
		}
		// The list reload starts only after the whole result has played.
		yield return StartCoroutine(result());
		// The reload's result is not checked: the base is cleared and the browser rebuilt even
		// when the fetch fails.
		Action<bool> reloaded = (success) => {
			LockBack = false;
			ClearBase();
			Refresh();
		};
		// The list of the source now shown is fetched again. When no request is made, reloaded
		// runs directly, so LockBack is not left on.
		bool requested = (dataModel.NowMode.Item3 == SynthesisDataModel.SynthFrom.Presentbox)
			? dataModel.GetPresentboxList((success) => reloaded(success))
			: dataModel.GetDeckList((success) => reloaded(success));
		if (!requested) {
			reloaded(false);
		}
	}
	#endregion
}
