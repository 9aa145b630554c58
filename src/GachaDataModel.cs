using System;
using System.Collections.Generic;

/// <summary>
/// ガシャ画面のデータ. Holds the pack list of the gacha response, sorted into the tabs by
/// SSvGachaPack.category (GameDef.GACHA_CATEGORY_*), the card counts of the player, and sends the
/// draw, lineup, box reset and history requests, one at a time.
/// </summary>
public class GachaDataModel : ConnectBase
{
	public delegate void PlayGachaDelegate(bool isSuccess, SSvMobileSuit[] msList, SSvSupporter[] supportList, SSvPilot[] pilotList, SSvGachaOrder[] orderList, int nextMulti, SSvResourceInfo resource, bool usePresentBox);

	public delegate void GetLineupDelegate(bool isSuccess, SSvMobileSuit[] msList, SSvSupporter[] supportList, SSvPilot[] pilotList, SSvGachaRemain[] remainList);

	private SSvGachaPack[] m_Packs;
	private SSvMobileSuit[] m_RecommendMSList;
	private SSvPilot[] m_RecommendPilotList;
	private SSvSupporter[] m_RecommendSupporterList;

	// 表示中のタブのパック (indices into m_Packs, in list order)
	private List<int> m_CategoryIndexList = new List<int>();
	private int m_GachaCategory = GameDef.GACHA_CATEGORY_EVENT;

	public GachaDataModel(GachaResponse response)
	{
		m_Packs = response.packs;
		m_RecommendMSList = response.recommend_monster_list;
		m_RecommendPilotList = response.recommend_pilot_list;
		m_RecommendSupporterList = response.recommend_supporter_list;

		HasMSNum = response.monster_now;
		MaxMSNum = response.monster_max;
		HasSupportNum = response.supporter_now;
		MaxSupportNum = response.supporter_max;
		HasPilotNum = response.pilot_now;
		MaxPilotNum = response.pilot_max;

		MakeCategoryIndex();
	}

	#region プロパティ
	// 所持数・最大数
	public int HasMSNum { get; set; }
	public int MaxMSNum { get; set; }
	public int HasSupportNum { get; set; }
	public int MaxSupportNum { get; set; }
	public int HasPilotNum { get; set; }
	public int MaxPilotNum { get; set; }

	/// <summary>
	/// 表示中のタブ (GameDef.GACHA_CATEGORY_*). Setting it rebuilds the pack order of the tab.
	/// </summary>
	public int GachaCategory
	{
		get { return m_GachaCategory; }
		set
		{
			m_GachaCategory = value;
			MakeCategoryIndex();
		}
	}

	/// <summary>
	/// 表示中のタブのパック数.
	/// </summary>
	public int GachaCount
	{
		get { return m_CategoryIndexList.Count; }
	}

	/// <summary>
	/// 期間限定ガシャがあるか (a pack in the timely tab).
	/// </summary>
	public bool LimitCheck
	{
		get { return Array.Exists(m_Packs, (p) => p != null && p.category == GameDef.GACHA_CATEGORY_TIMELY); }
	}

	public string FmtNotEnough
	{
		get { return Localization.Localize("GASHA_NOT_ENOUGH"); }
	}

	public string FmtPaymentConfirm
	{
		get { return Localization.Localize("GASHA_PAYMENT_CONFIRM"); }
	}

	public string FmtPaymentConfirm2
	{
		get { return Localization.Localize("GASHA_PAYMENT_CONFIRM2"); }
	}

	public string FmtToPresentBox
	{
		get { return Localization.Localize("GASHA_TO_PRESENTBOX"); }
	}
	#endregion

	#region パック
	/// <summary>
	/// The index in the pack list of the i-th pack of the shown tab, or -1 outside the tab.
	/// </summary>
	public int GetPackIndex(int i)
	{
		if (i < 0 || i >= m_CategoryIndexList.Count) {
			return -1;
		}
		return m_CategoryIndexList[i];
	}

	public SSvGachaPack GetPack(int index)
	{
		if (index < 0 || index >= m_Packs.Length) {
			return null;
		}
		return m_Packs[index];
	}

	public SSvGachaPack GetPackById(int id)
	{
		return Array.Find(m_Packs, (p) => p != null && p.id == id);
	}

	// The position of a pack in its tab, used to open the tab on it; 0 when the tab has no such pack.
	public int GetEventPackIndexForGachaId(int gachaId)
	{
		return GetPackIndexForGachaId(GameDef.GACHA_CATEGORY_EVENT, gachaId);
	}

	public int GetGoldPackIndexForGachaId(int gachaId)
	{
		return GetPackIndexForGachaId(GameDef.GACHA_CATEGORY_GOLD, gachaId);
	}

	public int GetMedaltPackIndexForGachaId(int gachaId)
	{
		return GetPackIndexForGachaId(GameDef.GACHA_CATEGORY_MEDAL, gachaId);
	}

	public int GetDpPackIndexForGachaId(int gachaId)
	{
		return GetPackIndexForGachaId(GameDef.GACHA_CATEGORY_DP, gachaId);
	}

	public int GetComposePackIndexForGachaId(int gachaId)
	{
		return GetPackIndexForGachaId(GameDef.GACHA_CATEGORY_COMPOSE, gachaId);
	}

	public int GetSettlementPackIndexForGachaId(int gachaId)
	{
		return GetPackIndexForGachaId(GameDef.GACHA_CATEGORY_SETTLEMENT, gachaId);
	}

	public int GetTimelyPackIndexForGachaId(int gachaId)
	{
		return GetPackIndexForGachaId(GameDef.GACHA_CATEGORY_TIMELY, gachaId);
	}

	private int GetPackIndexForGachaId(int category, int gachaId)
	{
		int n = 0;
		foreach (SSvGachaPack pack in m_Packs) {
			if (pack == null || pack.category != category) {
				continue;
			}
			if (pack.id == gachaId) {
				return n;
			}
			n++;
		}
		return 0;
	}

	private void MakeCategoryIndex()
	{
		m_CategoryIndexList.Clear();
		for (int i = 0; i < m_Packs.Length; i++) {
			if (m_Packs[i] != null && m_Packs[i].category == m_GachaCategory) {
				m_CategoryIndexList.Add(i);
			}
		}
	}

	// Replaces the pack list (or one pack) with the one the server sent back, keeping the tab.
	private void UpdatePacks(SSvGachaPack[] packs, SSvGachaPack pack)
	{
		if (packs != null) {
			m_Packs = packs;
		} else if (pack != null) {
			int index = Array.FindIndex(m_Packs, (p) => p != null && p.id == pack.id);
			if (index >= 0) {
				m_Packs[index] = pack;
			}
		}
		MakeCategoryIndex();
	}
	#endregion

	#region おすすめカード
	/// <summary>
	/// The recommended machines of a pack, each with its index in the pack's recommend list (the
	/// pack view shows recommend i on page i + 1).
	/// </summary>
	public Tuple<int, SSvMobileSuit>[] GetMsList(int packId)
	{
		return GetRecommendList(packId, GameDef.CARD_TYPE_MONSTER, m_RecommendMSList, (ms, id) => ms.mid == id);
	}

	public Tuple<int, SSvPilot>[] GetPiltList(int packId)
	{
		return GetRecommendList(packId, GameDef.CARD_TYPE_PILOT, m_RecommendPilotList, (pilot, id) => pilot.pid == id);
	}

	public Tuple<int, SSvSupporter>[] GetSupporterList(int packId)
	{
		return GetRecommendList(packId, GameDef.CARD_TYPE_SUPPORTER, m_RecommendSupporterList, (sp, id) => sp.sid == id);
	}

	private Tuple<int, T>[] GetRecommendList<T>(int packId, int cardType, T[] cards, Func<T, int, bool> match) where T : class
	{
		SSvGachaPack pack = GetPackById(packId);
		if (pack == null || pack.recommend_list == null || cards == null) {
			return null;
		}
		List<Tuple<int, T>> list = new List<Tuple<int, T>>();
		for (int i = 0; i < pack.recommend_list.Length; i++) {
			SSvGachaRecomment recommend = pack.recommend_list[i];
			if (recommend == null || recommend.card_type != cardType) {
				continue;
			}
			T card = Array.Find(cards, (c) => c != null && match(c, recommend.card_id));
			if (card != null) {
				list.Add(new Tuple<int, T>(i, card));
			}
		}
		return list.ToArray();
	}
	#endregion

	#region 通信
	/// <summary>
	/// ガシャを引く. Returns false when no request was sent. The new cards are counted as owned
	/// unless they went to the present box.
	/// </summary>
	public bool PlayGacha(int gachaId, int packIdx, PlayGachaDelegate dlgt)
	{
		ServerWebRequestFunctions req;
		if (TutorialManager.IsTutorial) {
			req = Tutorial2GachaExecRequest.Create();
		} else {
			req = GachaExecRequest.Create(gachaId, packIdx);
		}
		return Request(req, (success, response) => {
			GachaExecResponse res = response as GachaExecResponse;
			Tutorial2GachaExecResponse tutorialRes = response as Tutorial2GachaExecResponse;
			if (success && res != null) {
				OnPlayGacha(res.packs, res.pack, res.monster_list, res.supporter_list, res.pilot_list, res.order_list, res.next_multi_num, res.resource, res.is_use_present_box != 0, dlgt);
			} else if (success && tutorialRes != null) {
				OnPlayGacha(tutorialRes.packs, tutorialRes.pack, tutorialRes.monster_list, tutorialRes.supporter_list, tutorialRes.pilot_list, tutorialRes.order_list, tutorialRes.next_multi_num, tutorialRes.resource, tutorialRes.is_use_present_box != 0, dlgt);
			} else if (dlgt != null) {
				dlgt(false, null, null, null, null, 0, null, false);
			}
		}, true);
	}

	private void OnPlayGacha(SSvGachaPack[] packs, SSvGachaPack pack, SSvMobileSuit[] msList, SSvSupporter[] supportList, SSvPilot[] pilotList, SSvGachaOrder[] orderList, int nextMulti, SSvResourceInfo resource, bool usePresentBox, PlayGachaDelegate dlgt)
	{
		UpdatePacks(packs, pack);
		if (!usePresentBox) {
			HasMSNum += msList.Length;
			HasPilotNum += pilotList.Length;
			if (supportList != null) {
				HasSupportNum += supportList.Length;
			}
		}
		if (dlgt != null) {
			dlgt(true, msList, supportList, pilotList, orderList, nextMulti, resource, usePresentBox);
		}
	}

	/// <summary>
	/// ラインナップ取得. Returns false when no request was sent.
	/// </summary>
	public bool GetLineup(int gachaId, GetLineupDelegate dlgt)
	{
		return Request(GachaListRequest.Create(gachaId), (success, response) => {
			GachaListResponse res = response as GachaListResponse;
			if (dlgt == null) {
				return;
			}
			if (success && res != null) {
				dlgt(true,
					res.monster_list,
					res.supporter_list,
					res.pilot_list,
					res.remain_list);
			} else {
				dlgt(false, null, null, null, null);
			}
		}, true);
	}

	/// <summary>
	/// BOXガシャのリセット. The callback gets the pack's remaining count after the reset. Returns
	/// false when no request was sent.
	/// </summary>
	public bool ResetBox(int gachaId, Action<bool, int> dlgt)
	{
		return Request(GachaBoxResetRequest.Create(gachaId), (success, response) => {
			GachaBoxResetResponse res = response as GachaBoxResetResponse;
			int remain = 0;
			if (success && res != null && res.pack != null) {
				UpdatePacks(null, res.pack);
				remain = res.pack.box_remain;
			}
			if (dlgt != null) {
				dlgt(success && res != null, remain);
			}
		}, true);
	}

	/// <summary>
	/// ガシャ履歴 of a page (from 1). The callback gets the page, the page count and the entries.
	/// Returns false when no request was sent.
	/// </summary>
	public bool GetHistory(int page, Action<bool, int, int, SSvGachaHistory[]> dlgt)
	{
		return Request(GachaHistoryListRequest.Create(page), (success, response) => {
			GachaHistoryListResponse res = response as GachaHistoryListResponse;
			if (dlgt == null) {
				return;
			}
			if (success && res != null) {
				dlgt(true, res.cur_page, res.max_page, res.history);
			} else {
				dlgt(false, 0, 0, null);
			}
		}, true);
	}
	#endregion
}
