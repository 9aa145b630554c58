/*
 * Wraps four ranking-related server requests (battle situation, personal ranking, alliance
 * ranking, quick battle ranking) and caches the last typed response of each. A Request method
 * builds a request object and passes it to the inherited Request with a private callback. If the
 * request is accepted, it stores the caller's delegate. When the reply arrives, the callback
 * stores the response only if it succeeded and has the expected type. It then invokes the stored
 * delegate once and clears it. The quick battle ranking shares its delegate slot with the personal
 * ranking, so only one of those two callbacks is held at a time.
 */
using System;

public class RankingConnector : ConnectBase
{
	/// <summary>
	/// Pending callback for RequestBattleSituation; cleared after it fires so each request notifies
	/// its caller once.
	/// </summary>
	private Action<bool> m_Delegate;
	/// <summary>
	/// Written by both RequestRankingViewPersonal and RequestBattleQuickRanking and read by both of
	/// their callbacks.
	/// </summary>
	private Action<bool> m_PersonalDelegate;
	private Action<bool> m_AllianceDelegate;
	/// <summary>
	/// Cached responses start null; a null value is how callers tell that a kind of ranking has not
	/// been fetched yet.
	/// </summary>
	private BattleSituationViewResponse m_BattleSituation = null;
	private RankingViewPersonalResponse m_RankingViewPersonal = null;
	private RankingViewAllianceResponse m_RankingViewAlliance = null;
	private BattleQuickRankingResponse m_BattleQuickRanking = null;
	
	public BattleSituationViewResponse BattleSituation
	{
		get { return m_BattleSituation; }
		set { m_BattleSituation = value; }
	}
	/// <summary>
	/// Public setter lets other code place a response fetched elsewhere into the cache, as
	/// RankingMain does on connect.
	/// </summary>
	public RankingViewPersonalResponse rankingPersonal
	{
		get { return m_RankingViewPersonal; }
		set { m_RankingViewPersonal = value; }
	}
	public RankingViewAllianceResponse rankingAlliance
	{
		get { return m_RankingViewAlliance; }
		set { m_RankingViewAlliance = value; }
	}
	public BattleQuickRankingResponse BattleQuickRanking
	{
		get { return m_BattleQuickRanking; }
		set { m_BattleQuickRanking = value; }
	}
	
	public bool RequestBattleSituation(Action<bool> dlgt)
	{
		BattleSituationViewRequest request = BattleSituationViewRequest.Create() as BattleSituationViewRequest;
		
		// The delegate is stored only when Request returns true, so a rejected request leaves any
		// earlier pending delegate in place and the caller must handle the false return itself.
		bool result = Request(request, CallbackBattleSituation, true);
		if (result) {
			m_Delegate = dlgt;
		}
		return result;
	}
	public bool RequestRankingViewPersonal(int war_planet_key, int faction, int focus, int sort, int page, int is_search, string search_word, Action<bool> dlgt)
	{
		RankingViewPersonalRequest request = RankingViewPersonalRequest.Create(war_planet_key, faction, focus, sort, page, is_search, search_word) as RankingViewPersonalRequest;
		
		bool result = Request(request, CallbackRankingViewPersonal, true);
		if (result) {
			m_PersonalDelegate = dlgt;
		}
		return result;
	}
	public bool RequestRankingViewAlliance(int war_planet_key, int faction, int sort, int page, int is_search, string search_word, Action<bool> dlgt)
	{
		RankingViewAllianceRequest request = RankingViewAllianceRequest.Create(war_planet_key, faction, sort, page, is_search, search_word) as RankingViewAllianceRequest;
		
		bool result = Request(request, CallbackRankingViewAlliance, true);
		if (result) {
			m_AllianceDelegate = dlgt;
		}
		return result;
	}
	public bool RequestBattleQuickRanking(int battle_id, int side, int sort, int page, Action<bool> dlgt)
	{
		BattleQuickRankingRequest request = BattleQuickRankingRequest.Create(battle_id, side, sort, page) as BattleQuickRankingRequest;
		
		bool result = Request(request, CallbackBattleQuickRanking, true);
		if (result) {
			// Overwrites the same slot used for personal rankings, so a personal request still in
			// flight would then notify this caller instead.
			m_PersonalDelegate = dlgt;
		}
		return result;
	}
	
	
	private void CallbackBattleSituation(bool success, ServerWebResponse response)
    {
        // On failure, or when the response is of another type, the previously cached value is
        // kept, so callers may see stale data after success is false.
        if(success) {
            if(response is BattleSituationViewResponse) {
                BattleSituationViewResponse auto_response = response as BattleSituationViewResponse;
                m_BattleSituation = auto_response;
            }
        }
        // The delegate gets the raw success flag, which can be true even when the type check above
        // rejected the response.
        if(m_Delegate != null) {
            m_Delegate(success);
            m_Delegate = null;
        }
    }
	private void CallbackRankingViewPersonal(bool success, ServerWebResponse response)
    {
        if(success) {
            if(response is RankingViewPersonalResponse) {
                RankingViewPersonalResponse auto_response = response as RankingViewPersonalResponse;
                m_RankingViewPersonal = auto_response;
            }
        }
        if(m_PersonalDelegate != null) {
            m_PersonalDelegate(success);
            m_PersonalDelegate = null;
        }
    }
	private void CallbackRankingViewAlliance(bool success, ServerWebResponse response)
    {
        if(success) {
            if(response is RankingViewAllianceResponse) {
                RankingViewAllianceResponse auto_response = response as RankingViewAllianceResponse;
                m_RankingViewAlliance = auto_response;
            }
        }
        if(m_AllianceDelegate != null) {
            m_AllianceDelegate(success);
            m_AllianceDelegate = null;
        }
    }
	private void CallbackBattleQuickRanking(bool success, ServerWebResponse response)
    {
        if(success) {
            if(response is BattleQuickRankingResponse) {
                BattleQuickRankingResponse auto_response = response as BattleQuickRankingResponse;
                m_BattleQuickRanking = auto_response;
            }
        }
        if(m_PersonalDelegate != null) {
            m_PersonalDelegate(success);
            m_PersonalDelegate = null;
        }
    }
}
