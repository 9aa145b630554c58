using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;

/// <summary>
/// サーバ通信の管理(サーバタイプごとに1つ)
/// Takes the requests of one server in order, hands each to the ServerWebAccessControl of the same
/// SERVER_TYPE, parses the reply into the response object of the request and calls its delegates.
/// A non-zero res_code or an exception goes to the request's error handlers; when none handles it,
/// to NetworkExceptionDialog. A negative res_code is fatal (the errmsgHandlerFatal and FatalError);
/// a network or parse error is offered again with a retry dialog.
/// </summary>
public class ServerWebAccessManager : MonoBehaviour
{
	/// <summary>
	/// エラー時に呼ばれる。true を返すとエラーを処理済みとし、既定のエラー表示をしない。
	/// </summary>
	public delegate bool ErrorMessageHandler(ServerWebResponse response);

	public class ConfigParam
	{
		public bool verbose;	// 通信内容をログに出す
	}

	private enum Phase
	{
		Listen,		// リクエスト待ち
		Connect,	// 通信中
		Parse,		// 解析中
		Dialog,		// リトライダイアログの応答待ち
	}

	// 1フレームで解析に使う時間(ミリ秒)
	private const long PARSE_TIME_SLICE_MSEC = 10;

	public SERVER_TYPE ServerType { get; set; }

	public ConfigParam Config { get; set; }

	/// <summary>
	/// Called with every parsed response, successful or not, before the request's delegates.
	/// </summary>
	public Action<ServerWebResponse> ResponseDelegate;

	private ServerWebAccessControl m_AccessControl;
	private List<ServerWebRequest> m_Queue = new List<ServerWebRequest>();
	private ServerWebRequest m_Current;
	private ServerWebResponse m_Response;
	private Exception m_Exception;
	private bool m_FatalError;
	private Phase m_Phase = Phase.Listen;
	private IEnumerator m_Parse;

	static Dictionary<SERVER_TYPE, ServerWebAccessManager> instanceDic = new Dictionary<SERVER_TYPE, ServerWebAccessManager>();

	/// <summary>
	/// インスタンスの取得(作られていなければ null)
	/// </summary>
	public static ServerWebAccessManager Instance(SERVER_TYPE serverType)
	{
		ServerWebAccessManager manager;
		instanceDic.TryGetValue(serverType, out manager);
		return manager;
	}

	public ServerWebAccessManager Init(SERVER_TYPE serverType, ServerWebAccessControl accessControl, ConfigParam config)
	{
		this.ServerType = serverType;
		this.Config = config;
		this.m_AccessControl = accessControl;

		if (instanceDic.ContainsKey(serverType) && instanceDic[serverType] != null)
		{
			Destroy(this);
			return null;
		}

		instanceDic[serverType] = this;
		return this;
	}

	void OnDestroy()
	{
		if (instanceDic.ContainsKey(ServerType) && instanceDic[ServerType] == this)
		{
			instanceDic.Remove(ServerType);
		}
	}

	/// <summary>
	/// 通信中(待ちのリクエストがある、またはエラーの応答待ち)
	/// </summary>
	public bool IsConnecting
	{
		get { return m_Current != null || m_Queue.Count > 0; }
	}

	/// <summary>
	/// 最後に終わった通信の例外(成功なら null)
	/// </summary>
	public Exception Exception
	{
		get { return m_Exception; }
	}

	/// <summary>
	/// 最後に終わった通信が致命的なエラー(負の res_code)だったか
	/// </summary>
	public bool FatalError
	{
		get { return m_FatalError; }
	}

	/// <summary>
	/// 最後に終わった通信のレスポンスを受け取る。受け取ったレスポンスは手放す。
	/// </summary>
	public ServerWebResponse GetResponseData()
	{
		ServerWebResponse response = m_Response;
		m_Response = null;
		return response;
	}

	/// <summary>
	/// リクエストを順番待ちに加える
	/// </summary>
	public void Request(ServerWebRequest request)
	{
		m_Queue.Add(request);
	}

	/// <summary>
	/// リクエストを取り消す。デリゲートは呼ばれない。
	/// </summary>
	public void Abort(ServerWebRequest request)
	{
		if (m_Queue.Remove(request))
		{
			return;
		}
		if (m_Current == request)
		{
			if (m_Phase == Phase.Connect)
			{
				m_AccessControl.Abort(request);
			}
			m_Current = null;
			m_Parse = null;
			m_Phase = Phase.Listen;
		}
	}

	void Update()
	{
		switch (m_Phase)
		{
		case Phase.Listen:
			if (m_Queue.Count > 0)
			{
				m_Current = m_Queue[0];
				m_Queue.RemoveAt(0);
				m_Response = null;
				m_Exception = null;
				m_FatalError = false;
				Send();
			}
			break;
		case Phase.Connect:
			if (m_Current.Exception != null)
			{
				m_Response = m_Current.CreateResponse();
				m_Response.SetException(m_Current.Exception);
				Finish();
			}
			else if (m_Current.isDone)
			{
				if (Config != null && Config.verbose)
				{
					Debug.Log(string.Format("[{0}] {1} <- {2}", ServerType, m_Current.stType, m_Current.stReturn));
				}
				m_Response = m_Current.CreateResponse();
				m_Parse = Parse(m_Current.stReturn, m_Response);
				m_Phase = Phase.Parse;
			}
			break;
		case Phase.Parse:
			// 1フレームに決まった時間だけ解析を進める
			Stopwatch watch = Stopwatch.StartNew();
			bool parsing = true;
			while (parsing && watch.ElapsedMilliseconds < PARSE_TIME_SLICE_MSEC)
			{
				parsing = m_Parse.MoveNext();
			}
			if (!parsing)
			{
				m_Parse = null;
				Finish();
			}
			break;
		case Phase.Dialog:
			break;
		}
	}

	/// <summary>
	/// 現在のリクエストを ServerWebAccessControl に渡す
	/// </summary>
	private void Send()
	{
		m_Current.isDone = false;
		m_Current.Exception = null;
		m_Current.stReturn = null;
		if (Config != null && Config.verbose)
		{
			Debug.Log(string.Format("[{0}] {1} -> {2}", ServerType, m_Current.stType, m_Current.stURL));
		}
		if (m_AccessControl.Receive(m_Current))
		{
			m_Phase = Phase.Connect;
		}
		else
		{
			// The access control still holds another request: wait for it on the next frame.
			m_Queue.Insert(0, m_Current);
			m_Current = null;
			m_Phase = Phase.Listen;
		}
	}

	/// <summary>
	/// 受信した文字列を JSON として解析し、レスポンスに読み込む。例外はレスポンスに記録する。
	/// </summary>
	private IEnumerator Parse(string stReturn, ServerWebResponse response)
	{
		ServerSimpleJSONAsync json = null;
		IEnumerator en = null;
		try
		{
			json = new ServerSimpleJSONAsync(stReturn, false);
			en = json.parseAsync();
		}
		catch (Exception ex)
		{
			response.SetException(ex);
			yield break;
		}

		while (true)
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				response.SetException(ex);
				yield break;
			}
			yield return null;
		}

		if (json.Exception != null)
		{
			response.SetException(json.Exception);
			yield break;
		}
		if (json.ResultDictionary == null)
		{
			response.SetException(new JSONFormatException(1, 0, "*** NO RESPONSE ***"));
			yield break;
		}

		// ParseResponse records its own exceptions through SetException.
		en = response.ParseResponse(json.ResultDictionary);
		while (en.MoveNext())
		{
			yield return null;
		}
	}

	/// <summary>
	/// 通信の終了。成功ならレスポンスを通知し、失敗ならエラー処理に回す。
	/// </summary>
	private void Finish()
	{
		if (m_Current.Exception == null && ResponseDelegate != null)
		{
			ResponseDelegate(m_Response);
		}

		if (m_Response.IsSuccess())
		{
			Complete(true);
		}
		else
		{
			Error();
		}
	}

	/// <summary>
	/// エラー処理。まずリクエストのハンドラに渡し、処理されなければ既定のダイアログを出す。
	/// </summary>
	private void Error()
	{
		ServerWebRequest request = m_Current;
		ServerWebResponse response = m_Response;
		m_Exception = response.exception;

		bool fatal = response.res_code < 0;
		m_FatalError = fatal;

		ErrorMessageHandler handler = fatal ? request.errmsgHandlerFatal : request.errmsgHandler;
		if (handler != null && handler(response))
		{
			Complete(false);
			return;
		}

		if (!(response.exception is ServerWebResponseException))
		{
			// 通信エラー: 同じリクエストをもう一度送るか尋ねる
			m_Phase = Phase.Dialog;
			NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_RETRY, response.exception, delegate
			{
				if (m_Current == request)
				{
					m_Response = null;
					m_Exception = null;
					Send();
				}
			});
		}
		else if (fatal)
		{
			// 致命的なエラー: タイトルに戻る (メンテナンスとデータ更新は再ダウンロード)
			NetworkExceptionDialog.CALLER_ID id;
			Action end = SceneManager.ReDownload;
			switch (response.res_code)
			{
			case GameDef.RES_CODE_MAINTENANCE:			id = NetworkExceptionDialog.CALLER_ID.WEBACCESS_MAINTENANCE;	break;
			case GameDef.RES_CODE_DATA_VERSION_UPDATE:	id = NetworkExceptionDialog.CALLER_ID.WEBACCESS_DATAUPDATE;	break;
			default:	id = NetworkExceptionDialog.CALLER_ID.WEBACCESS_FATAL;	end = SceneManager.ReturnTitle;	break;
			}
			NetworkExceptionDialog.Request(id, response.exception, end);
			Complete(false);
		}
		else
		{
			NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_NORMAL, response.exception, null);
			Complete(false);
		}
	}

	/// <summary>
	/// リクエストを終え、成功または失敗のデリゲートを呼ぶ。デリゲートは GetResponseData でレスポンスを受け取る。
	/// </summary>
	private void Complete(bool success)
	{
		ServerWebRequest request = m_Current;
		m_Current = null;
		m_Phase = Phase.Listen;

		ServerResponseDelegate dlgt = success ? request.rspDelegate : request.rspErrDelegate;
		if (dlgt != null)
		{
			dlgt(ServerType);
		}
	}
}
