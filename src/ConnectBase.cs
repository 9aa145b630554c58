/*
 * Wraps server requests with a connecting flag, an optional loading indicator and a completion
 * callback. Request marks the object as connecting, shows and counts the indicator if asked, and
 * hands success and failure delegates to the request facade. Each delegate resets the state and
 * hides one counted indicator before reporting the response. Abort and the finalizer hide every
 * counted indicator and cancel the stored request.
 */
using UnityEngine;

public class ConnectBase
{
	protected enum Mode
	{
		Wait,	///< 待機中.
		Connecting,	///< 接続中.
	}
	protected Mode m_Mode = Mode.Wait;

	public bool IsConnecting
	{
		get{ return m_Mode == Mode.Connecting; }
	}

	private ServerWebRequest m_CurrentWebRequest = null;
	/// <summary>
	/// Number of indicator shows not yet hidden; two overlapping indicator requests make it 2, and
	/// Abort then hides twice.
	/// </summary>
	private int m_Counter = 0;

	~ConnectBase()
	{
		// 通信中ならば通信を終了させる.
		if ( IsConnecting )
		{
			Abort();
		}
	}

	/**
	 * 
	 * @param	req				サーバリクエスト.
	 * @param	dlgt			成功失敗問わず通信終了時に呼ばれるデリゲート.
	 * @return	成功失敗を返します.
	 */
	public bool Request( ServerWebRequestFunctions req, System.Action<bool, ServerWebResponse> dlgt )
	{
		return Request( req, dlgt, false );
	}
	public bool Request( ServerWebRequestFunctions req, System.Action<bool, ServerWebResponse> dlgt, bool indicator )
	{
		return Request( req, dlgt, indicator, null );
	}
	public bool Request( ServerWebRequestFunctions req, System.Action<bool, ServerWebResponse> dlgt, bool indicator, ServerWebAccessManager.ErrorMessageHandler errmsgHandler )
	{
		return Request( req, dlgt, indicator, errmsgHandler, null );
	}
	public bool Request( ServerWebRequestFunctions req, System.Action<bool, ServerWebResponse> dlgt, bool indicator, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal )
	{
		m_Mode = Mode.Connecting;

		if ( indicator )
		{
			SystemFunction.ShowIndicator( true );
			// フェードカウンタ増.
			++m_Counter;
		}
		// Only the latest request is kept, so an earlier one still running can no longer be
		// reached by Abort.
		m_CurrentWebRequest = ServerWebRequestFacade.Request
		(
				// 成功.
				delegate(SERVER_TYPE serverType)
				{
					m_Mode = Mode.Wait;
					m_CurrentWebRequest = null;

					if ( indicator )
					{
						if ( m_Counter > 0 )
						{
							SystemFunction.ShowIndicator( false );
							--m_Counter;
						}
					}
					ServerWebResponse res = ServerWebAccessManager.Instance( serverType ).GetResponseData();
					// When the response is null or not successful, dlgt is not called on this
					// path.
					if ( res != null && res.IsSuccess() )
					{
						if ( dlgt != null ) { dlgt( true, res ); }
					}
				},
				// 失敗.
				delegate(SERVER_TYPE serverType)
				{
					m_Mode = Mode.Wait;
					m_CurrentWebRequest = null;

					if ( indicator )
					{
						if ( m_Counter > 0 )
						{
							SystemFunction.ShowIndicator( false );
							--m_Counter;
						}
					}
					ServerWebResponse res = ServerWebAccessManager.Instance( serverType ).GetResponseData();
					// dlgt gets false together with whatever response the manager holds, without a
					// null check.
					if ( dlgt != null ) { dlgt( false, res ); }
				},
				req,
				errmsgHandler,
				errmsgHandlerFatal
		);
		// Returns true in every case; completion is reported only through dlgt.
		return true;
	}

	// 通信を終了させます.
	public void Abort()
	{
		// フェードを解除.
		while ( m_Counter > 0 )
		{
			SystemFunction.ShowIndicator( false );
			--m_Counter;
		}

		if ( m_CurrentWebRequest != null )
		{
			ServerWebRequestFacade.Abort( m_CurrentWebRequest );
			m_CurrentWebRequest = null;
		}
		m_Mode = Mode.Wait;
	}
}
