/*
 * Fetches the server URL set through m_Proc, which Update executes every frame. GetUrl sends the
 * request. On success, CallbackGetUrl stores the returned URLs in NetworkContext and sets isDone.
 * On failure it keeps the response and switches to Error, which shows a dialog chosen by res_code.
 * The dialog's callbacks set GetUrl again to retry.
 */
using UnityEngine;

public class GetUrlMain : SingletonBase<GetUrlMain>
{
	public bool isDone
	{
		get { return m_Done; }
	}

	private void Start()
	{
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	protected override void OnSingletonAwake()
	{
		m_Proc.FuncExec = GetUrl;
	}

	protected override void OnSingletonDestroy()
	{
		m_Proc = null;
		// Aborts a request still in flight before the connector is dropped.
		if (m_Connector != null && m_Connector.IsConnecting)
		{
			m_Connector.Abort();
		}
		m_Connector = null;
		m_Response = null;
	}

	private void GetUrl()
	{
		int platformType = 1;

		m_Response = null;
		m_Connector.Request(CommonGetUrlRequest.Create("2.0.0", platformType), CallbackGetUrl, false, ErrorHandlerGetUrl, FatalErrorHandlerGetUrl);
		// Cleared right after sending so the request is not repeated while the reply is pending.
		m_Proc.Func = null;
	}

	private void Error()
	{
		// Returns before clearing m_Proc.Func, so Error remains the current step while the logo
		// scene is active.
		if (SceneManager.IsCurrentScene("logo"))
		{
			return;
		}

		if(m_Response != null)
		{
			if (m_Response.res_code == -4)
			{
				if (string.IsNullOrEmpty(m_Response.url))
				{
					// With no URL, the dialog offers only a retry.
					NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_MAINTENANCE, m_Response.exception, () =>
					{
						m_Proc.Func = GetUrl;
					});
				}
				else
				{
					// With a URL, a second button opens it in a web view whose close callback also
					// retries.
					NetworkExceptionDialog.Request
						(
							NetworkExceptionDialog.CALLER_ID.WEBACCESS_MAINTENANCE,
							m_Response.exception,
							null,
							() =>
							{
								m_Proc.Func = GetUrl;
							},
							() =>
							{
								CommonWebView.Create(m_Response.url, Localization.Localize("TITLE_TITLE_ADVERTISEMENT"), "system", false, () => { m_Proc.Func = GetUrl; });
							}, Localization.Localize("OTHER_BUTTON_NOTICE")
						);
				}
			}
			else if (m_Response.res_code == -7)
			{
				NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_DATAUPDATE, m_Response.exception, () => { m_Proc.Func = GetUrl; });
			}
			else if (m_Response.res_code == -2)
			{
				NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_FATAL, m_Response.exception, () => { m_Proc.Func = GetUrl; });
			}
			else
			{
				NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_NORMAL, m_Response.exception, () => { m_Proc.Func = GetUrl; });
			}
		}
		// Cleared so no further dialog is requested; only the dialog callbacks set GetUrl again.
		m_Proc.Func = null;
	}
	
	private void CallbackGetUrl(bool success, ServerWebResponse response)
	{
		if (success)
		{
			CommonGetUrlResponse getUrlResponse = response as CommonGetUrlResponse;
			NetworkContext.assetURL			= getUrlResponse.asset_bundle_url;
			NetworkContext.commonURL		= getUrlResponse.base_data_url;
			NetworkContext.noticeWebURL		= getUrlResponse.notice_url;
			NetworkContext.helpWebURL		= getUrlResponse.help_url;
			NetworkContext.enqueteURL	= getUrlResponse.enquete_url;
			// Any nonzero flag enables recording.
			NetworkExceptionDialog.RecordExceptionEnable = (getUrlResponse.flag_dbrec_cl_err == 0) ? false : true;

			// Never reset, so isDone stays true for the rest of this instance's life.
			m_Done = true;
			m_Proc.Func = null;
		}
		else
		{
			m_Response = response;
			m_Proc.Func = Error;
		}
	}
	
	private bool ErrorHandlerGetUrl(ServerWebResponse response)
	{
		return true;
	}

	private bool FatalErrorHandlerGetUrl(ServerWebResponse response)
	{
		return true;
	}

	private bool m_Done = false;
	private ServerWebResponse m_Response = null;

	private ConnectBase m_Connector = new ConnectBase();
	private Procedure m_Proc = new Procedure();
}
