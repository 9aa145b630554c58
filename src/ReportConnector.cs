/*
 * Sends battle-history and battle-report requests through the base class Request method and keeps
 * the last parsed reply of each kind for callers to read through the properties. Each Request
 * method builds a request object and passes it with a matching callback. Only when Request returns
 * true does it show the loading indicator and store the caller's delegate in the single shared
 * m_Delegate slot. When a reply arrives, the callback hides the indicator. If the call succeeded,
 * it casts the reply to its expected type and stores it, then invokes the stored delegate once
 * with the success flag and clears it. The alliance raid, practice arena and event arena detail
 * replies are copied field by field into a ReportBattleDetailResponse, so ReportBattleDetail
 * serves all four detail requests.
 */
using System;

public class ReportConnector : ConnectBase
{
	//戦歴戦報報告リストの要求に対する応答.
	private Action<bool> m_Delegate;
	//戦歴戦報報告リクエストのレスポンスパラメータ.
	private BattleReportBattleListResponse m_BattleReportBattleListResponse;
	//戦歴戦報報告リクエストのレスポンスパラメータ.
	private BattleReportQuestBattleListResponse m_BattleReportQuestBattleListResponse;
	//戦歴ストーリー戦報リストリクエストのレスポンスパラメータ.
	private	BattleReportListResponse	m_BattleReportListResponse;
	//戦歴戦報詳細リクエストのレスポンスパラメータ.
	private ReportBattleDetailResponse m_ReportBattleDetailResponse;
	//戦歴通常戦闘結果リクエストのレスポンスパラメータ.
	private BattleFinResultResponse m_BattleFinResultResponse;
	//戦歴クイック戦闘結果リクエストのレスポンスパラメータ.
	private BattleQuickFinResultResponse m_BattleQuickFinResultResponse;
	//戦歴戦報報告リストの要求に対する応答.
	private BattleReportDailyBattleListResponse m_BattleReportDailyBattleListResponse;
	//戦歴戦報報告リストの要求に対する応答.
	private BattleReportDailyListResponse m_BattleReportDailyListResponse;
	//クイック戦歴戦報報告リストの要求に対する応答.
	private BattleReportQuickBattleListResponse m_BattleReportQuickBattleListResponse;
    
	//戦歴戦報報告リクエストのプロパティ.
	public BattleReportBattleListResponse BattleReportBattleList
    {
        // Holds the last list reply that both succeeded and cast to this type; it stays null until
        // then and is not cleared when a later request fails.
        get{return this.m_BattleReportBattleListResponse;}
		// Setting this lets a caller drop or replace the cached list; the next successful callback
		// overwrites it regardless.
		set{this.m_BattleReportBattleListResponse = value;}
	}

	//戦歴戦報報告リクエストのプロパティ.
	public BattleReportQuestBattleListResponse BattleReportQuestBattleList
    {
        // Filled only by CallbackBattleQuestReportBattleList, so it changes only after
        // RequestBattleReportQuestBattleList.
        get{return this.m_BattleReportQuestBattleListResponse;}
		set{this.m_BattleReportQuestBattleListResponse = value;}
	}

	//戦歴ストーリー戦報リストリクエストのプロパティ.
	public BattleReportListResponse BattleReportList
    {
		// Read this after the delegate passed to RequestBattleReportList fires with true; a failed
		// reply leaves the previous page here.
		get{ return this.m_BattleReportListResponse;	}
		set{ this.m_BattleReportListResponse = value;	}
	}
	
	//戦歴戦報詳細リクエストのプロパティ.
	public ReportBattleDetailResponse ReportBattleDetail
    {
        // Four callbacks write this field: the plain detail reply and the converted alliance raid,
        // practice arena and event arena replies, so it holds whichever of these completed last.
        get{ return this.m_ReportBattleDetailResponse; }
		set{ this.m_ReportBattleDetailResponse = value; }
	}
	
	//戦歴通常戦闘結果リクエストのプロパティ.
	public BattleFinResultResponse BattleFinResult
    {
        // Set only by CallbackBattleFinResult when its reply casts to BattleFinResultResponse.
        get{ return this.m_BattleFinResultResponse; }
		set{ this.m_BattleFinResultResponse = value; }
	}

	//戦歴クイック戦闘結果リクエストのプロパティ.
	public BattleQuickFinResultResponse BattleQuickFinResult
    {
        // Set only by CallbackBattleQuickFinResult when its reply casts to
        // BattleQuickFinResultResponse.
        get{ return this.m_BattleQuickFinResultResponse; }
		set{ this.m_BattleQuickFinResultResponse = value; }
	}

	//戦歴戦報報告リクエストのプロパティ.
	public BattleReportDailyBattleListResponse BattleReportDailyBattleList
    {
        // Written by the inline callback inside RequestBattleReportDailyBattleList rather than by
        // a named method.
        get{return this.m_BattleReportDailyBattleListResponse;}
		set{this.m_BattleReportDailyBattleListResponse = value;}
	}
	
	//戦歴戦報報告リクエストのプロパティ.
	public BattleReportDailyListResponse BattleReportDailyList
    {
        // Written by the inline callback inside RequestBattleReportDailyList.
        get{return this.m_BattleReportDailyListResponse;}
		set{this.m_BattleReportDailyListResponse = value;}
	}

	//戦歴戦報報告リクエストのプロパティ.
	public BattleReportQuickBattleListResponse BattleReportQuickBattleList
    {
        // Filled by CallbackBattleQuickReportBattleList after RequestBattleReportQuickBattleList.
        get{return this.m_BattleReportQuickBattleListResponse;}
		set{this.m_BattleReportQuickBattleListResponse = value;}
	}

	/// <summary>
	/// 戦歴戦報報告リストリクエスト
	/// </summary>
    public bool RequestBattleReportBattleList(int flag_view_alliance,
                                              int page, 
                                              Action<bool> dlgt)
    {
		// Request reports through its return value whether the request was accepted; the callback
		// stores the reply and releases the indicator later.
		bool ret = base.Request(BattleReportBattleListRequest.Create(flag_view_alliance, page),
		                        this.CallbackBattleReportBattleList);
		// On false no indicator is shown and dlgt is never stored, so the caller learns the
		// outcome only from this return value.
		if (ret)	{
            SystemFunction.ShowIndicator(true);
            // m_Delegate is one slot shared by every request method. Starting another request
            // before this reply arrives overwrites dlgt, and this reply's callback then invokes
            // and clears the newer delegate instead.
            m_Delegate = dlgt;
		}

		return	ret;
    }

	/// <summary>
	/// 戦歴戦報報告リストリクエスト
	/// </summary>
    public bool RequestBattleReportQuestBattleList(int page,
                                              Action<bool> dlgt)
    {
		// Takes only a page number; its callback stores into the quest list field, not the general
		// battle list.
		bool ret = base.Request(BattleReportQuestBattleListRequest.Create(page),
		                        this.CallbackBattleQuestReportBattleList);
		if (ret)	{
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
		}

		return	ret;
    }

	/// <summary>
	/// クイック戦歴戦報報告リストリクエスト
	/// </summary>
    public bool RequestBattleReportQuickBattleList(int page,
                                              Action<bool> dlgt)
    {
		// Pairs with CallbackBattleQuickReportBattleList, which fills BattleReportQuickBattleList.
		bool ret = base.Request(BattleReportQuickBattleListRequest.Create(page),
		                        this.CallbackBattleQuickReportBattleList);
		if (ret)	{
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
		}

		return	ret;
    }
    
	/// <summary>
	/// 戦歴ストーリー戦報リストリクエスト
	/// </summary>
    public bool RequestBattleReportList(int  battle_id,
										int  type, 
                                        int  page,
										int	 filter,
                                        Action<bool>	dlgt)
    {
		// All four arguments go into the request unchanged; page and filter get no range check
		// here.
		bool ret = base.Request(BattleReportListRequest.Create(battle_id, type, page, filter),
		                        this.CallbackBattleReportList);
		if (ret)	{
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
		}

		return	ret;
    }

    /// <summary>
	/// 戦歴戦報詳細リクエスト
	/// </summary>
    public bool RequestReportBattleDetail(int type, 
								   int filter, 
								   int battle_id,
								   long id,
								   int daily_begin_day_id,
                                   Action<bool> dlgt)
    {
        // Forwards with report_disp_type 0, so this call sends the same request as the longer
        // overload given 0.
        return RequestReportBattleDetail(type, filter, battle_id, id, daily_begin_day_id, 0, dlgt);
    }
    public bool RequestReportBattleDetail(int type, 
								   int filter, 
								   int battle_id,
								   long id,
								   int daily_begin_day_id,
                                   int report_disp_type,
                                   Action<bool> dlgt)
    {
		// The reply lands in ReportBattleDetail through CallbackReportBattleDetail.
		bool ret = base.Request(ReportBattleDetailRequest.Create(type, filter, battle_id, id, daily_begin_day_id, report_disp_type),
		                        this.CallbackReportBattleDetail);
		if (ret)	{
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;			
		}

		return	ret;
    }

	/// <summary>
	/// イベント同盟襲撃戦報詳細リクエスト
	/// </summary>
	public bool RequestEventAllianceRaidReportBattleDetail(int event_id,
														long id,
                                                        int	flg_own,
                                                        Action<bool> dlgt)
	{
		// The raid reply has its own type, but its callback converts it into ReportBattleDetail so
		// the same detail reader can use it.
		bool ret = base.Request(EventAllianceRaidReportDetailRequest.Create(event_id, id, flg_own),
		                        this.CallbackEventAllianceRaidReportDetaill);
		if (ret)	{
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;			
		}
		
		return	ret;
	}

    /// <summary>
    /// 模擬戦戦報詳細リクエスト
    /// </summary>
    /// <param name="reportId"></param>
    /// <param name="dlgt"></param>
    /// <returns></returns>
    public bool RequestPracticeArenaReportBattleDetail(long reportId, Action<bool> dlgt)
    {
        // reportId alone identifies the practice arena report; its callback converts the reply
        // into ReportBattleDetail.
        bool ret = base.Request(PracticeArenaReportDetailRequest.Create(reportId),
                                this.CallbackPracticeArenaReportBattleDetail);
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }

        return ret;
    }
    /// <summary>
    /// イベント闘技場戦報詳細取得
    /// </summary>
    /// <param name="reportId"></param>
    /// <param name="dlgt"></param>
    /// <returns></returns>
    public bool RequestEventArenaReportBattleDetail(long reportId, int eventId, Action<bool> dlgt)
    {
        // Create takes the report id first and the event id second, in the same order as this
        // method's parameters.
        bool ret = base.Request(EventArenaReportDetailRequest.Create(reportId, eventId),
                                this.CallbackEventArenaReportBattleDetail);
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }

        return ret;
    }
	/// <summary>
	/// 戦歴通常戦闘結果リクエスト
	/// </summary>
	public bool RequestBattleFinResult(long battle_id,
                                       Action<bool> dlgt)
	{
		// battle_id is a long here, unlike the int battle_id of the list and detail requests.
		bool ret = base.Request(BattleFinResultRequest.Create(battle_id),
		                        this.CallbackBattleFinResult);
		if (ret)	{
			SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
		}
		
		return	ret;
	}

	/// <summary>
	/// 戦歴クイック戦闘結果リクエスト
	/// </summary>
	public bool RequestBattleQuickFinResult(long battle_id,
	                                        Action<bool> dlgt)
	{
		// Uses the same long battle_id as the normal result request but a different request type
		// and callback.
		bool ret = base.Request(BattleQuickFinResultRequest.Create(battle_id),
		                        this.CallbackBattleQuickFinResult);
		if (ret)	{
			SystemFunction.ShowIndicator(true);
			m_Delegate = dlgt;
		}
		
		return	ret;
	}
    /// <summary>
	/// 戦歴戦報報告リストリクエスト
	/// </summary>
    public bool RequestBattleReportDailyBattleList(int page,
                                              Action<bool> dlgt)
    {
		// The callback is an inline lambda that repeats the named callbacks' steps: hide the
		// indicator, store the reply if the call succeeded and the cast works, then fire and clear
		// m_Delegate.
		bool ret = base.Request(BattleReportDailyBattleListRequest.Create(page),
                                 new System.Action<bool, ServerWebResponse>((success, response) =>
                                 {
                                     SystemFunction.ShowIndicator(false);
                                     if (success)
                                     {
                                         var typedResponse = response as BattleReportDailyBattleListResponse;
                                         if (typedResponse != null)
                                         {
                                             this.m_BattleReportDailyBattleListResponse = typedResponse;
                                         }
                                     }
                                     // The lambda reads m_Delegate when the reply arrives, not
                                     // dlgt, so it invokes whatever delegate is stored at that
                                     // moment.
                                     if (this.m_Delegate != null)
                                     {
                                         this.m_Delegate(success);
                                         // Clearing makes each delegate fire once; a later reply
                                         // with no new request finds null and calls nothing.
                                         this.m_Delegate = null;
                                     }

                                 })
                                );
		if (ret)	{
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
		}

		return	ret;
    }
    /// <summary>
    /// 戦歴戦報報告リストリクエスト
    /// </summary>
    public bool RequestBattleReportDailyList(int page, int daily_begin_day_id,
                                              Action<bool> dlgt)
    {
        // daily_begin_day_id is sent along with the page; the reply fills BattleReportDailyList
        // through the lambda below.
        bool ret = base.Request(BattleReportDailyListRequest.Create(page, daily_begin_day_id),
                                 new System.Action<bool, ServerWebResponse>((success, response) =>
                                 {
                                     SystemFunction.ShowIndicator(false);
                                     if (success)
                                     {
                                         // A reply of another type gives null here and leaves the
                                         // earlier daily list in place.
                                         var typedResponse = response as BattleReportDailyListResponse;
                                         if (typedResponse != null)
                                         {
                                             this.m_BattleReportDailyListResponse = typedResponse;
                                         }
                                     }
                                     if (this.m_Delegate != null)
                                     {
                                         this.m_Delegate(success);
                                         this.m_Delegate = null;
                                     }

                                 })
                                );
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }

        return ret;
    }
	/// <summary>
	/// 戦歴戦報報告リストが返信された時のコールバック.
	/// </summary>
    private void CallbackBattleReportBattleList(bool success, ServerWebResponse response)
    {
        // The indicator is hidden first, on failure as well, which balances the
        // ShowIndicator(true) made when the request was accepted.
        SystemFunction.ShowIndicator(false);
        if (success)
        {
            // If the cast gives null, the previous list stays, yet the delegate below still
            // receives true, so a caller may read an older or null value.
            var typedResponse = response as BattleReportBattleListResponse;
            if (typedResponse != null)
            {
                this.m_BattleReportBattleListResponse = typedResponse;
            }
        }

		if (this.m_Delegate != null)
		{
			// The delegate gets the success flag passed to the callback, not whether a response
			// was stored.
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
    }

	/// <summary>
	/// 戦歴戦報報告リストが返信された時のコールバック.
	/// </summary>
    private void CallbackBattleQuestReportBattleList(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);
        if (success)
        {
            // Casts to the quest list type; any other reply type leaves the quest field unchanged.
            var typedResponse = response as BattleReportQuestBattleListResponse;
            if (typedResponse != null)
            {
                this.m_BattleReportQuestBattleListResponse = typedResponse;
            }
        }

		if (this.m_Delegate != null)
		{
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
    }

	/// <summary>
	/// クイック戦歴戦報報告リストが返信された時のコールバック.
	/// </summary>
    private void CallbackBattleQuickReportBattleList(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);
        if (success)
        {
            // Casts to the quick list type; any other reply type leaves the quick field unchanged.
            var typedResponse = response as BattleReportQuickBattleListResponse;
            if (typedResponse != null)
            {
                this.m_BattleReportQuickBattleListResponse = typedResponse;
            }
        }
                                     
		if (this.m_Delegate != null)
		{
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
    }

	/// <summary>
	/// 戦歴ストーリー戦報リスト が返信された時のコールバック.
	/// </summary>
	private void CallbackBattleReportList(bool success,ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		
		if(success)
		{
			// A failed or mistyped reply keeps the previous story list, so a caller paging forward
			// may still see the old page when it reads after a false.
			var typeResponse = response as BattleReportListResponse;
			if (typeResponse != null)
			{
				this.m_BattleReportListResponse = typeResponse;
			}
		}
		
		if (this.m_Delegate != null)
		{
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
	}
	
	/// <summary>
	/// 戦歴戦報詳細 が返信された時のコールバック.
	/// </summary>
	private void CallbackReportBattleDetail(bool success,ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		
		if(success)
		{
			// Only a ReportBattleDetailResponse is stored here; the other detail kinds go through
			// the converting callbacks.
			var typeResponse = response as ReportBattleDetailResponse;
			if (typeResponse != null)
			{
				this.m_ReportBattleDetailResponse = typeResponse;
			}
		}
		
		if (this.m_Delegate != null)
		{
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
	}

	/// <summary>
	/// 戦歴戦報詳細 が返信された時のコールバック.
	/// </summary>
	private void CallbackEventAllianceRaidReportDetaill(bool success,ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		
		// response is checked for null before the cast. The cast alone would also give null, so in
		// either case nothing is stored and the delegate still receives success.
		if(success && response != null)
		{
			var typeResponse = response as EventAllianceRaidReportDetailResponse;
			if (typeResponse != null)
			{
				// Builds a new ReportBattleDetailResponse and sets only these thirteen members
				// from the raid reply. The stored detail is replaced as a whole rather than
				// updated in place.
				this.m_ReportBattleDetailResponse = new ReportBattleDetailResponse {
					battle_result = typeResponse.battle_result,
					battle_script = typeResponse.battle_script,
					cur_report = typeResponse.cur_report,
					mons_a_list = typeResponse.mons_a_list,
					mons_d_list = typeResponse.mons_d_list,
					supp_a = typeResponse.supp_a,
					supp_d = typeResponse.supp_d,
					dead_msg_list = typeResponse.dead_msg_list,
					supporter_msg_list = typeResponse.supporter_msg_list,
					nation_a = typeResponse.nation_a,
					nation_d = typeResponse.nation_d,
					up_report = typeResponse.up_report,
					down_report = typeResponse.down_report,
				};
			}
		}
		
		if (this.m_Delegate != null)
		{
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
	}

    /// <summary>
    /// 模擬戦の戦報詳細が返信された時のコールバック
    /// </summary>
    /// <param name="success"></param>
    /// <param name="response"></param>
    private void CallbackPracticeArenaReportBattleDetail(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);

        if (success && response != null)
        {
            var typeResponse = response as PracticeArenaReportDetailResponse;
            if (typeResponse != null)
            {
                // Uses the same thirteen-member mapping as the raid callback. The three converting
                // callbacks list the members identically, so a member handled in one and not the
                // others would leave it unset for that source.
                this.m_ReportBattleDetailResponse = new ReportBattleDetailResponse
                {
                    battle_result = typeResponse.battle_result,
                    battle_script = typeResponse.battle_script,
                    cur_report = typeResponse.cur_report,
                    mons_a_list = typeResponse.mons_a_list,
                    mons_d_list = typeResponse.mons_d_list,
                    supp_a = typeResponse.supp_a,
                    supp_d = typeResponse.supp_d,
                    dead_msg_list = typeResponse.dead_msg_list,
                    supporter_msg_list = typeResponse.supporter_msg_list,
                    nation_a = typeResponse.nation_a,
                    nation_d = typeResponse.nation_d,
                    up_report = typeResponse.up_report,
                    down_report = typeResponse.down_report,
                };
            }
        }

        if (this.m_Delegate != null)
        {
            this.m_Delegate(success);
            this.m_Delegate = null;
        }
    }

    /// <summary>
    /// イベント闘技場の戦報詳細が返信された時のコールバック
    /// </summary>
    /// <param name="success"></param>
    /// <param name="response"></param>
    private void CallbackEventArenaReportBattleDetail(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);

        if (success && response != null)
        {
            // Casts to the event arena type; a practice arena or raid reply arriving here would
            // give null and store nothing.
            var typeResponse = response as EventArenaReportDetailResponse;
            if (typeResponse != null)
            {
                // Same thirteen-member mapping as the raid and practice arena callbacks.
                this.m_ReportBattleDetailResponse = new ReportBattleDetailResponse
                {
                    battle_result = typeResponse.battle_result,
                    battle_script = typeResponse.battle_script,
                    cur_report = typeResponse.cur_report,
                    mons_a_list = typeResponse.mons_a_list,
                    mons_d_list = typeResponse.mons_d_list,
                    supp_a = typeResponse.supp_a,
                    supp_d = typeResponse.supp_d,
                    dead_msg_list = typeResponse.dead_msg_list,
                    supporter_msg_list = typeResponse.supporter_msg_list,
                    nation_a = typeResponse.nation_a,
                    nation_d = typeResponse.nation_d,
                    up_report = typeResponse.up_report,
                    down_report = typeResponse.down_report,
                };
            }
        }

        if (this.m_Delegate != null)
        {
            this.m_Delegate(success);
            this.m_Delegate = null;
        }
    }

	/// <summary>
	/// 戦歴通常戦闘結果 が返信された時のコールバック.
	/// </summary>
	private void CallbackBattleFinResult(bool success,ServerWebResponse response)
	{
		// Hides the indicator before storing the result, even if the call failed.
		SystemFunction.ShowIndicator(false);
		
		if(success)
		{
			var typeResponse = response as BattleFinResultResponse;
			if (typeResponse != null)
			{
				// Replaces the previous normal battle result only on a successful, correctly typed
				// reply.
				this.m_BattleFinResultResponse = typeResponse;
			}
		}
		
		if (this.m_Delegate != null)
		{
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
	}

	/// <summary>
	/// 戦歴クイック戦闘結果 が返信された時のコールバック.
	/// </summary>
	private void CallbackBattleQuickFinResult(bool success,ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		
		if(success)
		{
			var typeResponse = response as BattleQuickFinResultResponse;
			if (typeResponse != null)
			{
				// Replaces the previous quick battle result only on a successful, correctly typed
				// reply.
				this.m_BattleQuickFinResultResponse = typeResponse;
			}
		}
		
		if (this.m_Delegate != null)
		{
			// The quick result delegate is cleared after one call, like every other callback here.
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
	}
}
