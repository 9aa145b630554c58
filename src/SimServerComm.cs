/*
 * Base component that runs one server request at a time with an optional loading indicator.
 * RequestComm starts a request only in WAIT mode, then switches to SVCOMM_WAIT. Every handler it
 * passes to ServerWebRequestFacade hides the indicator. The success and failure handlers also
 * clear the callback, return to WAIT and drop the stored request. Abort and OnDestroy do the same
 * cleanup from outside the request.
 */
using UnityEngine;


public class SimServerComm : MonoBehaviour
{
	public delegate void CommProcessDelegate(bool success, ServerWebResponse response);
	/// <summary>
	/// Caller callback for the request in progress. RequestComm sets it, and it is cleared once
	/// used or abandoned.
	/// </summary>
	private CommProcessDelegate m_CommProcDelg = null;

	// Interface
	public bool ShowIndicator
	{
		get { return m_ShowIndicator; }
		set { m_ShowIndicator = value; }
	}
	/// <summary>
	/// Records whether this object currently has the indicator on. ShowIndicator only says whether
	/// RequestComm should turn it on.
	/// </summary>
	public bool showedIndicator
	{
		get { return m_showedIndicator; }
		set { m_showedIndicator = value; }
	}

	// Disposer process
	protected virtual void OnDestroy()
	{
		if(showedIndicator)
		{
			SystemFunction.ShowIndicator(false);
			showedIndicator = false;
		}
		if(m_CurrentWebRequest != null)
		{
			ServerWebRequestFacade.Abort(m_CurrentWebRequest);
			m_CurrentWebRequest = null;
		}
	}

	// Main communication
	protected bool RequestComm(	ServerWebRequestFunctions reqFunc,
								CommProcessDelegate procDelg,
								ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null,
								ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal = null)
	{
		bool result = false;
		if(m_Mode == MODE.WAIT)
		{
			// Turns off an indicator left on earlier before it may be shown again.
			if(showedIndicator)
			{
				SystemFunction.ShowIndicator(false);
				showedIndicator = false;
			}

			if(ShowIndicator)
			{
				SystemFunction.ShowIndicator(true);
				showedIndicator = true;
			}

			// サーバー通信
			m_CurrentWebRequest = ServerWebRequestFacade.Request(
				delegate(SERVER_TYPE serverType)
				{
					// 結果受取り
					ServerWebResponse serverwebResponse = ServerWebAccessManager.Instance(serverType).GetResponseData();
					// 成功時処理
					if ((serverwebResponse != null) && serverwebResponse.IsSuccess()) {
						// On this path a null response or a failed IsSuccess ends the request
						// without calling the callback at all.
						if (m_CommProcDelg != null) {
							m_CommProcDelg(true, serverwebResponse);
						}
					}

					m_CommProcDelg = null;
					if(showedIndicator)
					{
						SystemFunction.ShowIndicator(false);
						showedIndicator = false;
					}
					m_Mode = MODE.WAIT;
					m_CurrentWebRequest = null;
				},
				delegate(SERVER_TYPE serverType)
				{
					// 結果受取り
					ServerWebResponse serverwebResponse = ServerWebAccessManager.Instance(serverType).GetResponseData();

					// 失敗時処理
					if (m_CommProcDelg != null)
					{
						m_CommProcDelg(false, serverwebResponse);
					}

					m_CommProcDelg = null;
					if(showedIndicator)
					{
						SystemFunction.ShowIndicator(false);
						showedIndicator = false;
					}
					m_Mode = MODE.WAIT;
					m_CurrentWebRequest = null;
				},
				reqFunc,
				// いわゆるデフォルト処理
				delegate(ServerWebResponse response)
				{
					if(showedIndicator)
					{
						SystemFunction.ShowIndicator(false);
						showedIndicator = false;
	                }

					// Without a handler the result is false, and the indicator is hidden either
					// way.
					return (errmsgHandler != null) ? errmsgHandler(response) : false;
				}
                , delegate(ServerWebResponse response)
                {
					if(showedIndicator)
					{
						SystemFunction.ShowIndicator(false);
						showedIndicator = false;
	                }
                    return (errmsgHandlerFatal != null) ? errmsgHandlerFatal(response) : false;
                }
			);
			m_Mode = MODE.SVCOMM_WAIT;
			m_CommProcDelg = procDelg;
			result = true;
		}
		// False means a request was already in progress and this call did nothing.
		return result;
	}

	/// <summary>
	/// 通信を中断する
	/// </summary>
	public void Abort()
	{
		if(m_CurrentWebRequest != null)
		{
			ServerWebRequestFacade.Abort(m_CurrentWebRequest);
		}

		// The callback is dropped without being called, so the caller gets no result for an
		// aborted request.
		m_CommProcDelg = null;
		if(showedIndicator)
		{
			SystemFunction.ShowIndicator(false);
			showedIndicator = false;
		}
		m_Mode = MODE.WAIT;
		m_CurrentWebRequest = null;
	}

	// Mode Protocol
	protected enum MODE { WAIT = 0, SVCOMM_WAIT, }
	protected MODE m_Mode = MODE.WAIT;

	// 通信中のリクエスト情報
	private ServerWebRequest m_CurrentWebRequest;

	private bool m_ShowIndicator = true;
	private bool m_showedIndicator = false;	// 現在画面表示してるかどうか
}
