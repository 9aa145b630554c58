/*
 * Sends alliance requests to the server through the inherited Request call and caches each kind of
 * reply in its own field, read back through a matching property. Each public Request method builds
 * a request with its Create factory and pairs it with a private callback. Only when Request
 * returns true does it turn the busy indicator on and store the caller's delegate in the single
 * slot m_Delegate. Each callback turns the indicator off and stores the reply when success is true
 * and the cast fits. It then empties the slot and passes the success flag to the stored delegate.
 */
using UnityEngine;

//! サーバへ同盟関連情報の取得を行うクラス
public class AllianceConnector : ConnectBase
{
    // 今この通信で保持している書き込み関数
    private System.Action<bool>         m_Delegate = null;                      //!< 戻りデリゲート

	/// <summary>
	/// One cache field per reply kind. Each is assigned only in its own callback, and only when
	/// success is true and the reply casts to that exact type. So a field is null until its first
	/// such reply and keeps the last good reply after a later failed call.
	/// </summary>
	private AllianceRecruitResponse     m_AllianceRecruitResponse;              //!< 募集の応答データ
	private AllianceInviteResponse      m_AllianceInviteResponse;               //!< 勧誘の応答データ
    private AllianceLeaveResponse       m_AllianceLeaveResponse;                //!< 脱退の応答データ
    private AllianceJoinReqResponse     m_AllianceJoinReqResponse;              //!< 加入申請実行の応答データ
    private AllianceJoinAutoResponse    m_AllianceJoinAutoResponse;             //!< 加入即承諾実行の応答データ
    private AllianceJoinReqAcceptResponse   m_AllianceJoinReqAcceptResponse;    //!< 加入申請承認実行の応答データ
    private AllianceJoinReqDenyResponse     m_AllianceJoinReqDenyResponse;      //!< 加入申請拒否実行の応答データ
    private AllianceJoinReqCancelResponse   m_AllianceJoinReqCancelResponse;    //!< 加入申請取消実行の応答データ
    private AllianceInviteReqResponse       m_AllianceInviteReqResponse;        //!< 誘い申請実行の応答データ
    private AllianceInviteReqAcceptResponse m_AllianceInviteReqAcceptResponse;  //!< 誘い申請承認実行の応答データ
    private AllianceInviteReqDenyResponse   m_AllianceInviteReqDenyResponse;    //!< 誘い申請拒否実行の応答データ
    private AllianceInviteReqCancelResponse m_AllianceInviteReqCancelResponse;  //!< 誘い申請取消実行の応答データ
    private AllianceDonationResponse    m_AllianceDonationResponse; //!< 寄付の応答データ
    private AllianceNameChangeResponse  m_AllianceNameChangeResponse; //!< 名称変更の応答データ
    private AllianceCommentSetResponse  m_AllianceCommentSetResponse; //!< コメント変更の応答データ
    private AllianceReceiveReqListResponse  m_AllianceReceiveReqListResponse; //!< 受申請一覧の応答データ
    private AllianceSendReqListResponse m_AllianceSendReqListResponse; //!< 発申請一覧の応答データ
	private AllianceReportListResponse  m_AllianceReportListResponse;  //!<伝令一覧の応答データ

    /// <summary>
    /// Same rule as the fields above: each is assigned in exactly one callback and never set back
    /// to null by this class. Reading the property after a failed call returns the reply from the
    /// last successful call of that kind, if there was one.
    /// </summary>
    private AllianceSubleaderSetResponse        m_AllianceSubleaderSetResponse;         //!< サブリーダー補佐代理人設定実行の応答データ
    private AllianceSubleaderClearResponse      m_AllianceSubleaderClearResponse;       //!< サブリーダー補佐代理人解除実行の応答データ
    private AllianceLeaderChangeResponse        m_AllianceLeaderChangeResponse;         //!< リーダー変更実行の応答データ
    private AllianceMemberBanishExecResponse    m_AllianceMemberBanishExecResponse;     //!< メンバー追放実行の応答データ
    private AllianceLeaderMenuResponse          m_AllianceLeaderMenuResponse;           //!< リーダー変更メニューの応答データ
    private AllianceSubleaderMenuResponse       m_AllianceSubleaderMenuResponse;        //!< サブリーダー補佐代理人メニューの応答データ
    private AllianceMemberBanishMenuResponse    m_AllianceMemberBanishMenuResponse;     //!< メンバー追放メニューの応答データ

    /// <summary>
    /// Unlike the fields above, these three are also exposed through setters on AllianceManage,
    /// AllianceMember and Alliance, so code outside this class can replace or clear them. The next
    /// successful reply of that kind overwrites whatever was assigned.
    /// </summary>
    private AllianceManageResponse      m_AllianceManageResponse; //!< 一覧の応答データ
    private AllianceMemberListResponse  m_AllianceMemberListResponse; //!< メンバー一覧の応答データ
    private AllianceResponse  m_AllianceResponse; //!< 詳細の応答データ

    #region Callback

    //! 募集の応答データ
    public AllianceRecruitResponse AllianceRecruit
    {
        // Reads the cache only and never contacts the server. The callback stores the reply before
        // running the delegate, so reading this inside the delegate passed to
        // RequestAllianceRecruit sees the new reply when the delegate gets true and the cast fit.
        get
        {
            return m_AllianceRecruitResponse;
        }
    }

    //! 勧誘の応答データ
    public AllianceInviteResponse AllianceInvite
    {
        get
        {
            // Null until CallbackAllianceInvite has stored an AllianceInviteResponse, so a caller
            // reading it before any successful RequestAllianceInvite must handle null.
            return m_AllianceInviteResponse;
        }
    }

    //! 脱退の応答データ
    public AllianceLeaveResponse AllianceLeave
    {
        get
        {
            return m_AllianceLeaveResponse;
        }
    }

    //! 加入申請実行の応答データ
    public AllianceJoinReqResponse AllianceJoinReq
    {
        get
        {
            // Holds the plain join request reply only. The reply to RequestAllianceJoinAuto is
            // kept apart in AllianceJoinAuto, so neither overwrites the other.
            return m_AllianceJoinReqResponse;
        }
    }

    //! 加入即承諾実行の応答データ
    public AllianceJoinAutoResponse AllianceJoinAuto
    {
        get
        {
            return m_AllianceJoinAutoResponse;
        }
    }

    //! 加入申請承認実行の応答データ
    public AllianceJoinReqAcceptResponse AllianceJoinReqAccept
    {
        get
        {
            return m_AllianceJoinReqAcceptResponse;
        }
    }

    //! 加入申請拒否実行の応答データ
    public AllianceJoinReqDenyResponse AllianceJoinReqDeny
    {
        get
        {
            return m_AllianceJoinReqDenyResponse;
        }
    }

    //! 加入申請取消実行の応答データ
    public AllianceJoinReqCancelResponse AllianceJoinReqCancel
    {
        get
        {
            return m_AllianceJoinReqCancelResponse;
        }
    }

    //! 誘い申請実行の応答データ
    public AllianceInviteReqResponse AllianceInviteReq
    {
        get
        {
            return m_AllianceInviteReqResponse;
        }
    }

    //! 誘い申請承認実行の応答データ
    public AllianceInviteReqAcceptResponse AllianceInviteReqAccept
    {
        get
        {
            return m_AllianceInviteReqAcceptResponse;
        }
    }

    //! 誘い申請拒否実行の応答データ
    public AllianceInviteReqDenyResponse AllianceInviteReqDeny
    {
        get
        {
            return m_AllianceInviteReqDenyResponse;
        }
    }

    //! 誘い申請取消実行の応答データ
    public AllianceInviteReqCancelResponse AllianceInviteReqCancel
    {
        get
        {
            // After a failed RequestAllianceInviteReqCancel this still returns the reply of an
            // earlier successful cancel, not null. The delegate's bool is the only sign of whether
            // this call worked.
            return m_AllianceInviteReqCancelResponse;
        }
    }

    //! 寄付の応答データ
    public AllianceDonationResponse AllianceDonation
    {
        get
        {
            return m_AllianceDonationResponse;
        }
    }

    //! 名称変更の応答データ
    public AllianceNameChangeResponse AllianceNameChange
    {
        get
        {
            return m_AllianceNameChangeResponse;
        }
    }

    //! コメント変更の応答データ
    public AllianceCommentSetResponse AllianceCommentSet
    {
        get
        {
            return m_AllianceCommentSetResponse;
        }
    }

    //! 受申請一覧の応答データ
    public AllianceReceiveReqListResponse AllianceReceiveReqList
    {
        get
        {
            return m_AllianceReceiveReqListResponse;
        }
    }

    //! 発申請一覧の応答データ
    public AllianceSendReqListResponse AllianceSendReqList
    {
        get
        {
            return m_AllianceSendReqListResponse;
        }
    }

    //! 伝令一覧の応答データ
    public AllianceReportListResponse AllianceReportList
    {
        get
        {
            // Holds one page at a time: each successful RequestAllianceReportList replaces the
            // whole cached reply, whatever page was asked for.
            return m_AllianceReportListResponse;
        }
    }

    //! サブリーダー補佐代理人設定実行の応答データ
    public AllianceSubleaderSetResponse AllianceSubleaderSet
    {
        get
        {
            return m_AllianceSubleaderSetResponse;
        }
    }

    //! サブリーダー補佐代理人解除実行の応答データ
    public AllianceSubleaderClearResponse AllianceSubleaderClear
    {
        get
        {
            return m_AllianceSubleaderClearResponse;
        }
    }

    //! リーダー変更実行の応答データ
    public AllianceLeaderChangeResponse AllianceLeaderChange
    {
        get
        {
            return m_AllianceLeaderChangeResponse;
        }
    }

    //! メンバー追放実行の応答データ
    public AllianceMemberBanishExecResponse AllianceMemberBanishExec
    {
        get
        {
            return m_AllianceMemberBanishExecResponse;
        }
    }

    //! リーダー変更メニューの応答データ
    public AllianceLeaderMenuResponse AllianceLeaderMenu
    {
        get
        {
            // Filled by RequestAllianceLeaderMenu only. RequestAllianceLeaderChange caches its
            // reply in AllianceLeaderChange and leaves this value as it was.
            return m_AllianceLeaderMenuResponse;
        }
    }

    //! サブリーダー補佐代理人メニューの応答データ
    public AllianceSubleaderMenuResponse AllianceSubleaderMenu
    {
        get
        {
            return m_AllianceSubleaderMenuResponse;
        }
    }

    //! メンバー追放メニューの応答データ
    public AllianceMemberBanishMenuResponse AllianceMemberBanishMenu
    {
        get
        {
            return m_AllianceMemberBanishMenuResponse;
        }
    }

    //! 一覧の応答データ
    public AllianceManageResponse AllianceManage
    {
        get
        {
            // Besides CallbackAllianceManage, the setter below can change this value, so it may
            // hold data that did not come from the server.
            return m_AllianceManageResponse;
        }
        set
        {
            // Assigning here does not cancel a pending RequestAllianceManage. If that call later
            // succeeds, its callback overwrites the value set here.
            m_AllianceManageResponse = value;
        }
    }

    //! メンバー一覧の応答データ
    public AllianceMemberListResponse AllianceMember
    {
        get
        {
            return m_AllianceMemberListResponse;
        }
        set
        {
            // Setting null here makes AllianceMember return null until the next successful
            // RequestAllianceMember; a failed request does not bring back the old value.
            m_AllianceMemberListResponse = value;
        }
    }

    //! 詳細の応答データ
    public AllianceResponse Alliance
    {
        get
        {
            return m_AllianceResponse;
        }
        set
        {
            // Same overwrite rule as the other two setters: a value set here stays only until
            // CallbackAlliance stores a successful AllianceResponse.
            m_AllianceResponse = value;
        }
    }

    #endregion

    #region InterfaceToServer

    //! 同盟名称変更
    /*!
        \param  name    同盟名
        \param  dlgt    戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceNameChange(string name, System.Action<bool> dlgt)
    {
        // On a false return nothing else happens: the indicator stays off and dlgt is not stored,
        // so no callback of this class will call it. The caller must handle false itself.
        bool result = Request(AllianceNameChangeRequest.Create(name), CallbackAllianceNameChange);
        // The delegate is stored only after Request has returned, so CallbackAllianceNameChange
        // finds it only when it runs after this method returns.
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! コメント変更
    /*!
        \param  comment コメント
        \param  dlgt    戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceCommentSet(string comment, System.Action<bool> dlgt)
    {
        // comment is passed to AllianceCommentSetRequest.Create as given, with no check here. On a
        // true return, dlgt replaces any delegate already held in m_Delegate.
        bool result = Request(AllianceCommentSetRequest.Create(comment), CallbackAllianceCommentSet);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 受申請一覧
    /*!
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceReceiveReqList(int page, System.Action<bool> dlgt)
    {
        // page is passed to the factory unchanged. The callback assigns the whole reply to
        // m_AllianceReceiveReqListResponse, so fetching page 2 after page 1 leaves only the page 2
        // reply cached.
        bool result = Request(AllianceReceiveReqListRequest.Create(page), CallbackAllianceReceiveReqList);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 発申請一覧
    /*!
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceSendReqList(int page, System.Action<bool> dlgt)
    {
        // Same page handling as RequestAllianceReceiveReqList, but the reply lands in
        // m_AllianceSendReqListResponse. The received and sent lists are cached apart, and
        // fetching one leaves the other as it was.
        bool result = Request(AllianceSendReqListRequest.Create(page), CallbackAllianceSendReqList);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 伝令一覧
    /*!
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceReportList(int page, System.Action<bool> dlgt)
    {
        // page goes straight into AllianceReportListRequest.Create. The reply read through
        // AllianceReportList is replaced only when the call succeeds, so a failed page request
        // keeps the previous page cached.
        bool result = Request(AllianceReportListRequest.Create(page), CallbackAllianceReportList);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 募集
    /*!
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceRecruit(int flag,System.Action<bool> dlgt)
    {
        // flag is handed to AllianceRecruitRequest.Create unchanged; this method places no limit
        // on its value.
        bool result = Request(AllianceRecruitRequest.Create(flag), CallbackAllianceRecruit);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 誘う
    /*!
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceInvite(int flag, System.Action<bool> dlgt)
    {
        // Same int flag shape as RequestAllianceRecruit, but the reply goes to
        // CallbackAllianceInvite and is cached in m_AllianceInviteResponse, apart from the recruit
        // reply.
        bool result = Request(AllianceInviteRequest.Create(flag), CallbackAllianceInvite);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 脱退
    /*!
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceLeave(int state, System.Action<bool> dlgt)
    {
        // state is forwarded as given. The cached AllianceLeave reply is replaced only if the
        // callback later receives success true together with an AllianceLeaveResponse.
        bool result = Request(AllianceLeaveRequest.Create(state), CallbackAllianceLeave);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 加入申請
    /*!
        \param  alliance_id 参加したい同盟のID
        \param  msg         伝令
        \param  dlgt        戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceJoinReq(int alliance_id, string msg, System.Action<bool> dlgt)
    {
        // alliance_id and msg reach AllianceJoinReqRequest.Create in that order. While this call
        // is pending, any later request that returns true overwrites m_Delegate. Whichever
        // callback arrives first then runs that newer delegate and clears the slot.
        bool result = Request(AllianceJoinReqRequest.Create(alliance_id, msg), CallbackAllianceJoinReq);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 加入申請即承諾
    /*!
        \param  id  申請者のID
        \param  msg         伝令
        \param  dlgt        戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceJoinAuto(int id, string msg, System.Action<bool> dlgt)
    {
        // id and msg go to AllianceJoinAutoRequest.Create in that order. The reply is cached in
        // m_AllianceJoinAutoResponse, apart from the plain join request reply.
        bool result = Request(AllianceJoinAutoRequest.Create(id, msg), CallbackAllianceJoinAuto);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 加入申請承認
    /*!
        \param  dlgt    戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceJoinReqAccept(int alliance_id, System.Action<bool> dlgt)
    {
        // Only alliance_id is forwarded. dlgt receives the success flag alone, so the caller reads
        // AllianceJoinReqAccept to get the reply data.
        bool result = Request(AllianceJoinReqAcceptRequest.Create(alliance_id), CallbackAllianceJoinReqAccept);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 加入申請拒否
    /*!
        \param  dlgt    戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceJoinReqDeny(int alliance_id, System.Action<bool> dlgt)
    {
        // Mirrors RequestAllianceJoinReqAccept with its own factory and callback. Both the
        // indicator and the stored delegate depend on the same true return.
        bool result = Request(AllianceJoinReqDenyRequest.Create(alliance_id), CallbackAllianceJoinReqDeny);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);
            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 加入申請取消
    /*!
        \param  dlgt    戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceJoinReqCancel(int alliance_id, System.Action<bool> dlgt)
    {
        // The Request result is returned unchanged, so the caller can tell from it whether dlgt
        // was stored for this cancel.
        bool result = Request(AllianceJoinReqCancelRequest.Create(alliance_id), CallbackAllianceJoinReqCancel);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);
            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 誘い申請
    /*!
        \param  alliance_id  同盟のID
        \param  msg     伝令
        \param  dlgt    戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceInviteReq(int alliance_id, string msg, System.Action<bool> dlgt)
    {
        // alliance_id and msg are forwarded in that order. The reply is cached in
        // m_AllianceInviteReqResponse, not in the m_AllianceInviteResponse filled by
        // RequestAllianceInvite.
        bool result = Request(AllianceInviteReqRequest.Create(alliance_id, msg), CallbackAllianceInviteReq);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);
            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 誘い申請承認
    /*!
        \param  dlgt    戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceInviteReqAccept(int alliance_id, System.Action<bool> dlgt)
    {
        // alliance_id alone is forwarded. The accept reply is cached in
        // m_AllianceInviteReqAcceptResponse and can be read through AllianceInviteReqAccept once
        // dlgt has been called with true.
        bool result = Request(AllianceInviteReqAcceptRequest.Create(alliance_id), CallbackAllianceInviteReqAccept);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);
            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 誘い申請拒否
    /*!
        \param  dlgt    戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceInviteReqDeny(int alliance_id, System.Action<bool> dlgt)
    {
        // Same shape as the accept call. A true return here replaces any delegate still held from
        // an earlier pending request.
        bool result = Request(AllianceInviteReqDenyRequest.Create(alliance_id), CallbackAllianceInviteReqDeny);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);
            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 誘い申請取消し
    /*!
        \param  dlgt    戻りデリゲート
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceInviteReqCancel(int alliance_id, System.Action<bool> dlgt)
    {
        // alliance_id is forwarded to AllianceInviteReqCancelRequest.Create. A null dlgt is
        // accepted: the callback still caches the reply but has nothing to call.
        bool result = Request(AllianceInviteReqCancelRequest.Create(alliance_id), CallbackAllianceInviteReqCancel);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);
            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 寄付実行
    public bool RequestAllianceDonation(int coin, int iron, int oil, int alliance_id, System.Action<bool> dlgt)
    {
        // The three amounts and alliance_id go to AllianceDonationRequest.Create in the order
        // coin, iron, oil, alliance_id. All four are int, so arguments swapped at a call site pass
        // through here unnoticed.
        bool result = Request(AllianceDonationRequest.Create(coin, iron, oil, alliance_id), CallbackAllianceDonation);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! サブリーダー補佐代理人設定メニュー
    public bool RequestAllianceSubleaderMenu(System.Action<bool> dlgt)
    {
        // Takes no request arguments; AllianceSubleaderMenuRequest.Create is called with none, and
        // the reply is cached in m_AllianceSubleaderMenuResponse.
        bool result = Request(AllianceSubleaderMenuRequest.Create(), CallbackAllianceSubleaderMenu);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! サブリーダー補佐代理人設定実行
    public bool RequestAllianceSubleaderSet(int user_id, System.Action<bool> dlgt)
    {
        // user_id is forwarded to AllianceSubleaderSetRequest.Create. The set reply is cached
        // apart from the menu reply, so both stay readable after this call.
        bool result = Request(AllianceSubleaderSetRequest.Create(user_id), CallbackAllianceSubleaderSet);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! サブリーダー補佐代理人解除実行
    public bool RequestAllianceSubleaderClear(System.Action<bool> dlgt)
    {
        // Unlike RequestAllianceSubleaderSet, no user_id is passed;
        // AllianceSubleaderClearRequest.Create is called with no arguments.
        bool result = Request(AllianceSubleaderClearRequest.Create(), CallbackAllianceSubleaderClear);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! リーダー変更メニュー
    public bool RequestAllianceLeaderMenu(System.Action<bool> dlgt)
    {
        // No arguments reach AllianceLeaderMenuRequest.Create; the reply lands in
        // m_AllianceLeaderMenuResponse through CallbackAllianceLeaderMenu.
        bool result = Request(AllianceLeaderMenuRequest.Create(), CallbackAllianceLeaderMenu);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! リーダー変更実行
    public bool RequestAllianceLeaderChange(int user_id, System.Action<bool> dlgt)
    {
        // user_id is forwarded unchanged. The change reply is cached in
        // m_AllianceLeaderChangeResponse and does not touch the leader menu reply.
        bool result = Request(AllianceLeaderChangeRequest.Create(user_id), CallbackAllianceLeaderChange);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! メンバー追放メニュー
    public bool RequestAllianceMemberBanishMenu(System.Action<bool> dlgt)
    {
        // Called with no arguments, like the other menu requests; its reply is kept apart from the
        // banish exec reply.
        bool result = Request(AllianceMemberBanishMenuRequest.Create(), CallbackAllianceMemberBanishMenu);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! メンバー追放実行
    public bool RequestAllianceMemberBanishExec(int user_id, System.Action<bool> dlgt)
    {
        // user_id goes to AllianceMemberBanishExecRequest.Create. The indicator shown here stays
        // on until CallbackAllianceMemberBanishExec turns it off.
        bool result = Request(AllianceMemberBanishExecRequest.Create(user_id), CallbackAllianceMemberBanishExec);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! リストの情報要求
    /*!
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceManage(System.Action<bool> dlgt)
    {
        // No arguments. The reply is stored in m_AllianceManageResponse, which the AllianceManage
        // setter can also change, so a later successful call overwrites any value set there.
        bool result = Request(AllianceManageRequest.Create(), CallbackAllianceManage);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! メンバー一覧の情報要求
    /*!
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAllianceMember(int alliance_id, int page, int is_ignore_own, System.Action<bool> dlgt)
    {
        // alliance_id, page and is_ignore_own reach AllianceMemberListRequest.Create in that
        // order. All three are int, so argument order at the call site is not checked here.
        bool result = Request(AllianceMemberListRequest.Create(alliance_id, page, is_ignore_own), CallbackAllianceMember);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    //! 同盟情報の情報要求
    /*!
        \return リクエストを投げれた場合はtrueが返ります
    */
    public bool RequestAlliance(int alliance_id, System.Action<bool> dlgt)
    {
        // alliance_id is the only argument. The reply goes to m_AllianceResponse, which stays as
        // it was if this call fails.
        bool result = Request(AllianceRequest.Create(alliance_id), CallbackAlliance);
        if(result == true)
        {
            // 通信中はグルグル出す
            SystemFunction.ShowIndicator(true);

            // デリゲートを登録しておく
            m_Delegate = dlgt;
        }
        return result;
    }

    #endregion

    #region CallbackServer

    //! 同盟名変更のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceNameChange(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        // ShowIndicator(false) above runs first and on every path, so the indicator shown by
        // RequestAllianceNameChange is turned off even when the call failed.
        if(success)
        {
            // The as cast yields null when response is null or of another type. In that case
            // m_AllianceNameChangeResponse keeps its old value while dlgt below still gets true.
            AllianceNameChangeResponse response_data = response as AllianceNameChangeResponse;
            if(response_data != null)
            {
                m_AllianceNameChangeResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            // The slot is cleared before the call, so a request started from inside the delegate
            // keeps its own delegate.
            m_Delegate = null;
            // dlgt gets only the success flag; the caller reads AllianceNameChange for the reply
            // itself.
            dlgt(success);
        }
    }

    //! コメント変更のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceCommentSet(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        // When success is false, the doc comment above treats response as invalid data; it is
        // never examined, and the cached reply is left as it was.
        if(success)
        {
            AllianceCommentSetResponse response_data = response as AllianceCommentSetResponse;
            if(response_data != null)
            {
                m_AllianceCommentSetResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            // The slot is cleared before the delegate is invoked. A re-entrant request made inside
            // it keeps its own delegate.
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            // If dlgt throws, m_Delegate is already null, so a later callback does not run it
            // again.
            dlgt(success);
        }
    }

    //! 受申請一覧のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceReceiveReqList(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceReceiveReqListResponse response_data = response as AllianceReceiveReqListResponse;
            if(response_data != null)
            {
                // Replaces the whole cached list reply; nothing is merged with an earlier page.
                m_AllianceReceiveReqListResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            // Runs after the cache update, so dlgt reading AllianceReceiveReqList sees the reply
            // stored just above.
            dlgt(success);
        }
    }

    //! 発申請一覧のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceSendReqList(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        // A false success skips the cast entirely, but the callback still goes on to the delegate
        // step. A stored delegate hears of the failure too.
        if(success)
        {
            AllianceSendReqListResponse response_data = response as AllianceSendReqListResponse;
            if(response_data != null)
            {
                // Only this field changes; m_AllianceReceiveReqListResponse is untouched by a
                // sent-list reply.
                m_AllianceSendReqListResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 伝令一覧のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceReportList(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceReportListResponse response_data = response as AllianceReportListResponse;
            // The null check is needed because the as cast returns null for a reply of another
            // type rather than throwing.
            if(response_data != null)
            {
                m_AllianceReportListResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            // If no delegate was stored, for example when the caller passed null, this block is
            // skipped and the reply is still cached.
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 募集後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceRecruit(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            // success true with a reply that is not an AllianceRecruitResponse is treated as if no
            // update happened: the field stays, yet dlgt gets true.
            AllianceRecruitResponse response_data = response as AllianceRecruitResponse;
            if(response_data != null)
            {
                m_AllianceRecruitResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 誘い後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceInvite(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            // Casting to AllianceInviteResponse keeps this callback from storing a reply of any
            // other type in m_AllianceInviteResponse.
            AllianceInviteResponse response_data = response as AllianceInviteResponse;
            if(response_data != null)
            {
                m_AllianceInviteResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            // The flag passed on is the raw success value, not whether a reply was stored.
            dlgt(success);
        }
    }

    //! 脱退申請後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceLeave(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        // The indicator is cleared before this test, so a failed leave call does not leave it
        // showing.
        if(success)
        {
            AllianceLeaveResponse response_data = response as AllianceLeaveResponse;
            if(response_data != null)
            {
                m_AllianceLeaveResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 加入申請後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceJoinReq(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceJoinReqResponse response_data = response as AllianceJoinReqResponse;
            if(response_data != null)
            {
                m_AllianceJoinReqResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            // The slot is emptied by every callback that finds a delegate, so each stored delegate
            // runs at most once.
            dlgt(success);
        }
    }

    //! 加入申請即承諾後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceJoinAuto(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceJoinAutoResponse response_data = response as AllianceJoinAutoResponse;
            if(response_data != null)
            {
                // Stored apart from m_AllianceJoinReqResponse; the two join replies never
                // overwrite each other.
                m_AllianceJoinAutoResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 加入申請承認の後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceJoinReqAccept(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            // A reply of another type, or a null response, leaves m_AllianceJoinReqAcceptResponse
            // unchanged. The bool alone does not tell callers this case apart from a stored reply.
            AllianceJoinReqAcceptResponse response_data = response as AllianceJoinReqAcceptResponse;
            if(response_data != null)
            {
                m_AllianceJoinReqAcceptResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            // dlgt runs after ShowIndicator(false), so if it starts another request, that
            // request's indicator stays shown.
            dlgt(success);
        }
    }

    //! 加入申請拒否の後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceJoinReqDeny(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        // Only a true success leads to the cast; on false, response is not read.
        if(success)
        {
            AllianceJoinReqDenyResponse response_data = response as AllianceJoinReqDenyResponse;
            if(response_data != null)
            {
                m_AllianceJoinReqDenyResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            // If m_Delegate was null because no request set one, this block is skipped and the
            // callback ends after the cache step.
            dlgt(success);
        }
    }

    //! 加入申請取消の後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceJoinReqCancel(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceJoinReqCancelResponse response_data = response as AllianceJoinReqCancelResponse;
            if(response_data != null)
            {
                // Assigned only on success with a matching type. A failed cancel leaves the reply
                // of any earlier successful cancel in place.
                m_AllianceJoinReqCancelResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 誘い申請後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceInviteReq(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            // Cast to AllianceInviteReqResponse, not AllianceInviteResponse, so this reply never
            // lands in the field used by RequestAllianceInvite.
            AllianceInviteReqResponse response_data = response as AllianceInviteReqResponse;
            if(response_data != null)
            {
                m_AllianceInviteReqResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 誘い申請承認の後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceInviteReqAccept(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        // The indicator was already turned off above, whatever success says. This matches the
        // single ShowIndicator(true) in RequestAllianceInviteReqAccept.
        if(success)
        {
            AllianceInviteReqAcceptResponse response_data = response as AllianceInviteReqAcceptResponse;
            if(response_data != null)
            {
                m_AllianceInviteReqAcceptResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 誘い申請拒否の後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceInviteReqDeny(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceInviteReqDenyResponse response_data = response as AllianceInviteReqDenyResponse;
            if(response_data != null)
            {
                m_AllianceInviteReqDenyResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            // dlgt receives the same success value this callback was given, unchanged.
            dlgt(success);
        }
    }

    //! 誘い申請取消の後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceInviteReqCancel(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceInviteReqCancelResponse response_data = response as AllianceInviteReqCancelResponse;
            if(response_data != null)
            {
                // Overwrites any earlier cancel reply; there is one slot per reply kind, not a
                // history.
                m_AllianceInviteReqCancelResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 寄付後のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceDonation(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceDonationResponse response_data = response as AllianceDonationResponse;
            if(response_data != null)
            {
                // Only the server's reply is kept; this class keeps no copy of the coin, iron and
                // oil amounts that were sent.
                m_AllianceDonationResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! サブリーダー補佐代理人設定メニューのコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceSubleaderMenu(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceSubleaderMenuResponse response_data = response as AllianceSubleaderMenuResponse;
            if(response_data != null)
            {
                // Stores the menu reply only. The set and clear callbacks write other fields, so
                // this value survives them.
                m_AllianceSubleaderMenuResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! サブリーダー補佐代理人設定実行のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceSubleaderSet(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceSubleaderSetResponse response_data = response as AllianceSubleaderSetResponse;
            if(response_data != null)
            {
                // Replaced only by a successful set call; a clear call does not reset it.
                m_AllianceSubleaderSetResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! サブリーダー補佐代理人解除実行のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceSubleaderClear(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            // Cast to AllianceSubleaderClearResponse. The set reply cached by
            // CallbackAllianceSubleaderSet stays unchanged.
            AllianceSubleaderClearResponse response_data = response as AllianceSubleaderClearResponse;
            if(response_data != null)
            {
                m_AllianceSubleaderClearResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! リーダー変更メニューのコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceLeaderMenu(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceLeaderMenuResponse response_data = response as AllianceLeaderMenuResponse;
            if(response_data != null)
            {
                // Written only here; a later leader change reply does not replace the cached menu
                // reply.
                m_AllianceLeaderMenuResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! リーダー変更実行のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceLeaderChange(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceLeaderChangeResponse response_data = response as AllianceLeaderChangeResponse;
            if(response_data != null)
            {
                // Replaced only on success, so after a failed leader change AllianceLeaderChange
                // still returns the reply of the last successful change, if any.
                m_AllianceLeaderChangeResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! メンバー追放メニューのコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceMemberBanishMenu(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceMemberBanishMenuResponse response_data = response as AllianceMemberBanishMenuResponse;
            if(response_data != null)
            {
                // The menu reply is kept apart from the banish exec reply, so both stay readable
                // after an exec call.
                m_AllianceMemberBanishMenuResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! メンバー追放実行のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceMemberBanishExec(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceMemberBanishExecResponse response_data = response as AllianceMemberBanishExecResponse;
            if(response_data != null)
            {
                m_AllianceMemberBanishExecResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            // dlgt is called with the raw success flag; the exec reply, if stored, is read through
            // AllianceMemberBanishExec.
            dlgt(success);
        }
    }

    //! リストのコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceManage(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceManageResponse response_data = response as AllianceManageResponse;
            if(response_data != null)
            {
                // Overwrites any value put in through the AllianceManage setter; after a failed
                // call, a value set there stays in place.
                m_AllianceManageResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! メンバー一覧のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAllianceMember(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceMemberListResponse response_data = response as AllianceMemberListResponse;
            if(response_data != null)
            {
                // Assigned as a whole, so a reply for another alliance_id or page fully replaces
                // the previous member list reply.
                m_AllianceMemberListResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }

    //! 同盟情報のコールバック
    /*!
        \param  success     成功したらtrue 失敗したらfalse
        \param  response    成功したら受け取ったデータ 失敗したら無効なデータ
    */
    private void CallbackAlliance(bool success, ServerWebResponse response)
    {
        // 通信止まったのでグルグルを止める
        SystemFunction.ShowIndicator(false);

        if(success)
        {
            AllianceResponse response_data = response as AllianceResponse;
            if(response_data != null)
            {
                // Replaces whatever the Alliance setter or an earlier reply left; a failed call
                // keeps it.
                m_AllianceResponse = response_data;
            }
        }
        
        // デリゲートを実行
        if (m_Delegate != null)
        {
            System.Action<bool> dlgt = m_Delegate;
            m_Delegate = null;
            // As in the other callbacks, dlgt is the last thing run, so any request it starts
            // begins with the indicator off and the slot empty.
            dlgt(success);
        }
    }
    #endregion
}
