/*
 * Sends profile-related server requests and caches each typed response so the profile screens can
 * read it later. Every Request method passes a request object and its matching private callback to
 * the inherited Request call. When that call accepts the request, the method shows the loading
 * indicator and parks the caller's completion delegate in the single shared m_Delegate slot. The
 * callback hides the indicator and stores the response in its own field, but only when the call
 * succeeded and the response has the expected type. It then hands the success flag to the parked
 * delegate once and clears the slot; a failed call leaves the previous cached value readable.
 */
using UnityEngine;

public class ProfileConnector : ConnectBase
{
    /// <summary>
    /// Single slot for the pending caller's completion delegate; each accepted request overwrites
    /// it, so when two accepted requests overlap, only the delegate given last is still stored when
    /// a callback runs.
    /// </summary>
    private System.Action<bool> m_Delegate;

    /// <summary>
    /// ユーザ情報.
    /// </summary>
    private UserProfileResponse m_UserProfileResponse;
    /// <summary>
    /// ユーザ情報.
    /// </summary>
    public UserProfileResponse UserProfile
    {
        get { return m_UserProfileResponse; }
        // Also writable from outside: ProfileMain nulls it when its singleton wakes and fills it
        // from ConnectManager after the first connection, without going through
        // RequestUserProfile.
        set { m_UserProfileResponse = value; }
    }

    /// <summary>
    /// いち押しガンダム設定.
    /// </summary>
    private UserProfileSetFavoriteResponse m_UserProfileSetFavoriteResponse;
    /// <summary>
    /// いち押しガンダム設定.
    /// </summary>
    public UserProfileSetFavoriteResponse UserProfileSetFavorite
    {
        get { return m_UserProfileSetFavoriteResponse; }
    }

    /// <summary>
    /// 自己紹介文設定.
    /// </summary>
    private UserProfileCommentSetResponse m_UserProfileCommentSetResponse;
    /// <summary>
    /// 自己紹介文設定.
    /// </summary>
    public UserProfileCommentSetResponse UserProfileCommentSet
    {
        get { return m_UserProfileCommentSetResponse; }
    }

    /// <summary>
    /// コロニー名設定.
    /// </summary>
    private UserProfileColonyNameSetResponse m_UserProfileColonyNameSetResponse;
    /// <summary>
    /// コロニー名設定.
    /// </summary>
    public UserProfileColonyNameSetResponse UserProfileColonyNameSet
    {
        get { return m_UserProfileColonyNameSetResponse; }
    }

    /// <summary>
    /// ユーザアイコン設定.
    /// </summary>
    private UserProfileSetIconResponse m_UserProfileSetIconResponse;
    /// <summary>
    /// ユーザアイコン設定.
    /// </summary>
    public UserProfileSetIconResponse UserProfileSetIcon
    {
        get { return m_UserProfileSetIconResponse; }
    }
    /// <summary>
    /// 制圧フィールド情報.
    /// </summary>
    private UserLandResponse m_UserLandResponse;
    /// <summary>
    /// 制圧フィールド情報.
    /// </summary>
    public UserLandResponse UserLand
    {
        get { return m_UserLandResponse; }
        // Also writable from outside; CallbackUserLand replaces it only on a successful, correctly
        // typed response.
        set { m_UserLandResponse = value; }
    }
    /// <summary>
    /// エリア名設定.
    /// </summary>
    private FieldNameSetResponse m_FieldNameSetResponse;
    /// <summary>
    /// エリア名設定.
    /// </summary>
    public FieldNameSetResponse FieldNameSet
    {
        get { return m_FieldNameSetResponse; }
    }

	/// <summary>
	/// 共通情報キャッシュ用.
	/// </summary>
	private CommonWorldSelectResponse	m_CommonWorldSelectResponse;
	/// <summary>
	/// 共通情報キャッシュ用のプロパティ.
	/// </summary>
	public CommonWorldSelectResponse	CommonWorldSelect
	{
		get { return m_CommonWorldSelectResponse; }
	}

	/// <summary>
	/// リクエストをおこなう.
	/// </summary>
	public bool RequestCommonWorldSelect(System.Action<bool> dlgt)
	{
		// Login details are read from SaveContext on every call, so a changed account, UUID or
		// language is used by the next request.
		var loginInfo = new LoginUtil.LoginInfo(SaveContext.loginAccount, SaveContext.UUID, SaveContext.language);
		// When the inherited Request does not accept the request, it returns false; then no
		// indicator is shown and dlgt is not stored.
		bool ret = Request(CommonWorldSelectRequest.Create(loginInfo.account, loginInfo.secure_id, loginInfo.check_code,
                                               loginInfo.uuid, loginInfo.language, loginInfo.platform_id, loginInfo.store_id), CallbackCommonWorldSelect);
		// The indicator is shown only on acceptance, which matches the ShowIndicator(false) that
		// every callback of this class runs first.
		if (ret)
		{
			SystemFunction.ShowIndicator(true);
			m_Delegate = dlgt;
		}
		return ret;
	}

    /// <summary>
    /// リクエストをおこなう.
    /// </summary>
    public bool RequestUserProfile(int id, System.Action<bool> dlgt)
    {
        // Fetches the profile for id; the result lands in UserProfile, which ProfileFavorite
        // compares with PlayerContext.userID to decide whether the viewer may edit it.
        bool ret = Request(UserProfileRequest.Create(id), CallbackUserProfile);
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }
        return ret;
    }
    /// <summary>
    /// リクエストをおこなう.
    /// </summary>
    public bool RequestUserProfileSetIcon(int icon_id, System.Action<bool> dlgt)
    {
        bool ret = Request(UserProfileSetIconRequest.Create(icon_id), CallbackUserProfileSetIcon);
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }
        return ret;
    }
    /// <summary>
    /// リクエストをおこなう.
    /// </summary>
    public bool RequestUserProfileSetFavorite(int title_id, int chara_id_mons, int chara_id_char, System.Action<bool> dlgt)
    {
        // The three ids go out in the order title, monster, character; ProfileFavorite passes
        // ProfileTop's TitleId, MonsId and CharaId.
        bool ret = Request(UserProfileSetFavoriteRequest.Create(title_id, chara_id_mons, chara_id_char), CallbackUserProfileSetFavorite);
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }
        return ret;
    }
    /// <summary>
    /// リクエストをおこなう.
    /// </summary>
    public bool RequestUserProfileCommentSet(string comment, System.Action<bool> dlgt)
    {
        bool ret = Request(UserProfileCommentSetRequest.Create(comment), CallbackUserProfileCommentSet);
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }
        return ret;
    }
    /// <summary>
    /// リクエストをおこなう.
    /// </summary>
    public bool RequestUserProfileColonyNameSet(string name, System.Action<bool> dlgt)
    {
        bool ret = Request(UserProfileColonyNameSetRequest.Create(name), CallbackUserProfileColonyNameSet);
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }
        return ret;
    }
    /// <summary>
    /// リクエストをおこなう.
    /// </summary>
    public bool RequestUserLand(int id, System.Action<bool> dlgt)
    {
        bool ret = Request(UserLandRequest.Create(id), CallbackUserLand);
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }
        return ret;
    }
    /// <summary>
    /// リクエストをおこなう.
    /// </summary>
    public bool RequestFieldNameSet(int field_id, string name, System.Action<bool> dlgt)
    {
        // field_id selects the field whose name is set; the reply is kept in FieldNameSet.
        bool ret = Request(FieldNameSetRequest.Create(field_id,name), CallbackFieldNameSet);
        if (ret)
        {
            SystemFunction.ShowIndicator(true);
            m_Delegate = dlgt;
        }
        return ret;
    }

    /// <summary>
    /// Completion handler for RequestCommonWorldSelect; the seven callbacks below follow the same
    /// steps, each with its own response type and field.
    /// </summary>
    private void CallbackCommonWorldSelect(bool success, ServerWebResponse response)
    {
		// Hidden before anything else, so the indicator goes away even when the call failed.
		SystemFunction.ShowIndicator(false);
		if (success)
		{
			// A successful call whose response is not a CommonWorldSelectResponse leaves the cache
			// unchanged, yet the delegate below still receives true. For example, success = true
			// with a null response keeps the old cache and reports true.
			var com_res = response as CommonWorldSelectResponse;
			if (com_res != null)
			{
				m_CommonWorldSelectResponse = com_res;
			}
		}

		if (m_Delegate != null)
		{
			// m_Delegate is cleared before the callback is invoked, so a request started from
			// the callback keeps its own callback.
			var dlgt = m_Delegate;
			m_Delegate = null;
			dlgt(success);
		}
    }

    private void CallbackUserProfile(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);

        if (success)
        {
            // Replaces the cached profile only on a correctly typed reply; on failure the previous
            // profile, possibly another user's, stays in UserProfile.
            var res = response as UserProfileResponse;
            if (res != null)
            {
                m_UserProfileResponse = res;
            }
        }

        if (m_Delegate != null)
        {
            var dlgt = m_Delegate;
            m_Delegate = null;
            // The caller gets only the success flag and must read the result from the matching
            // property.
            dlgt(success);
        }
    }
    private void CallbackUserProfileSetIcon(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);

        if (success)
        {
            var res = response as UserProfileSetIconResponse;
            if (res != null)
            {
                m_UserProfileSetIconResponse = res;
            }
        }

        if (m_Delegate != null)
        {
            var dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }
    private void CallbackUserProfileSetFavorite(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);

        if (success)
        {
            var res = response as UserProfileSetFavoriteResponse;
            if (res != null)
            {
                m_UserProfileSetFavoriteResponse = res;
            }
        }

        if (m_Delegate != null)
        {
            var dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }
    private void CallbackUserProfileCommentSet(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);

        if (success)
        {
            var res = response as UserProfileCommentSetResponse;
            if (res != null)
            {
                m_UserProfileCommentSetResponse = res;
            }
        }

        if (m_Delegate != null)
        {
            var dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }
    private void CallbackUserProfileColonyNameSet(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);

        if (success)
        {
            var res = response as UserProfileColonyNameSetResponse;
            if (res != null)
            {
                m_UserProfileColonyNameSetResponse = res;
            }
        }

        if (m_Delegate != null)
        {
            var dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }
    private void CallbackUserLand(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);

        if (success)
        {
            var res = response as UserLandResponse;
            if (res != null)
            {
                m_UserLandResponse = res;
            }
        }

        if (m_Delegate != null)
        {
            var dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }
    private void CallbackFieldNameSet(bool success, ServerWebResponse response)
    {
        SystemFunction.ShowIndicator(false);

        if (success)
        {
            var res = response as FieldNameSetResponse;
            if (res != null)
            {
                // Only the latest area-name reply is kept; a newer one replaces the older one.
                m_FieldNameSetResponse = res;
            }
        }

        if (m_Delegate != null)
        {
            var dlgt = m_Delegate;
            m_Delegate = null;
            dlgt(success);
        }
    }
}
