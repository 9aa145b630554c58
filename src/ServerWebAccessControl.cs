/*
 * Runs HTTP GET requests for one server type, one at a time, and hands the results back on the
 * ServerWebRequest object. Receive stores a request. Update then moves Phase from Listen through a
 * start delay, starts the WebGet coroutine, and waits for it to report completion or an error
 * through the shared fields eHTTPPhase, stException, stReturn and oWebHeaderCollection. WebGet
 * builds the URL and headers, sends the request, polls each frame against a timeout, and records
 * the headers, cookies and body. Init registers each instance per SERVER_TYPE in a static
 * dictionary, and Instance looks it up.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;

// サーバアクセス制御をまとめるクラス
public class ServerWebAccessControl : MonoBehaviour
{
	private Phase ePhase;
	private HTTPPhase eHTTPPhase;
	
	private ServerWebRequest oWebRequest;

	private HTTP.Request oRequest;
	
	private HttpStatusCode oHttpStatusCode = HttpStatusCode.OK;
	
	private Dictionary<string, string> oWebHeaderCollection;

	/// <summary>
	/// Cookies collected from earlier responses; they are added to the shared HTTP.Request.cookies
	/// store before each request and extended after each response.
	/// </summary>
	private CookieCollection oCookieCollection;

	private Exception stException;
	private string stReturn;
	private bool m_TimeoutFlg;

	/// <summary>
	/// The delay in seconds before a received request is sent, and the time spent waiting so far.
	/// </summary>
	protected float m_accessWaitTime;
	protected float m_accessWaitCount;
	
	private string m_RequestCoroutineName;
	
	void Awake() {}
	// Use this for initialization
	void Start ()
	{
		ePhase = Phase.Listen;
		eHTTPPhase = HTTPPhase.Listen;
	}

	/// <summary>
	/// 通信待機時間をセット.
	/// </summary>
	/// <param name="time">待機フレーム数</param>
	public void SetAccessWaitTime(int time)
	{
		// A negative count keeps the previous delay; otherwise, at the fixed 30 per second, 15
		// frames become 0.5 seconds. The elapsed time is reset in either case.
		if (time >= 0) {
			//待機時間を秒に変換
			m_accessWaitTime = (float)time / 30.0f;
		}
		m_accessWaitCount = 0;
	}

	/// <summary>
	/// サーバタイプを設定
	/// </summary>
	public SERVER_TYPE ServerType { get; set;}


	public ConfigParam Config { get; set;}
	
	public ServerWebRequest CurrentRequest
	{
		get
		{
			return this.oWebRequest;
		}
	}
	
	/// <summary>
	/// サーバー通信.
	/// true の場合、通信タイムアウト。
	/// </summary>
	private bool TimeoutFlg
	{
		get
		{
			return m_TimeoutFlg;
		}
		set
		{
			m_TimeoutFlg = value;
		}
	}

	// Update is called once per frame
	void Update()
	{
		switch (ePhase)
		{
		case Phase.Listen://	Requestを受けているか、受けていないか
			if(this.oWebRequest != null){
				ePhase = Phase.RequestWait;
        		// 通信開始待機時間
				this.m_accessWaitCount = 0;
			}
			break;
		case Phase.RequestWait:
			// 待機時間
			this.m_accessWaitCount += Time.deltaTime;

			if( this.m_accessWaitCount < this.m_accessWaitTime ){
				break;
			}

			// Clearing the previous error and the timeout flag here stops a result from an earlier
			// request from ending this one.
			this.stException = null;
			//サーバー通信.
			this.m_TimeoutFlg = false;
			ePhase = Phase.Request;
			break;
		case Phase.Request:
			// 通信コルーチン開始
			m_RequestCoroutineName = "WebGet";
			StartCoroutine(m_RequestCoroutineName, this.oWebRequest);
			ePhase = Phase.Requested;
			break;
		case Phase.Requested:
			// Waits until WebGet has left HTTPPhase.Listen, meaning it has either sent the request
			// or failed.
			if(this.eHTTPPhase != HTTPPhase.Listen){
				ePhase = Phase.Wait;
			}
			break;
		case Phase.Wait:
			// A stored exception takes priority over completion. HTTPPhase.Done alone does not end
			// the wait; only Complete does, which WebGet sets for a 200 response.
			if (this.stException != null){
				ePhase = Phase.Error;
			}
			else if(this.eHTTPPhase == HTTPPhase.Complete){// HTTP通信完了
				ePhase = Phase.Done;
			}
			else{
				break;
			}
			break;
		case Phase.Done://	正常に通信完了
			// The request object receives the body and a fresh copy of the response headers, then
			// is released so that Receive accepts the next request.
			this.oWebRequest.isDone = true;
			this.oWebRequest.Exception = null;
			this.oWebRequest.stReturn = this.stReturn;
			this.oWebRequest.dcResponseHeader = new Dictionary<string, string>();
			if (this.oWebHeaderCollection != null)
			{
				foreach (string stKey in this.oWebHeaderCollection.Keys)
				{
					this.oWebRequest.dcResponseHeader[stKey] = this.oWebHeaderCollection[stKey];
				}
			}
			
			this.oWebRequest = null;
			
			ePhase = Phase.Listen;
			eHTTPPhase = HTTPPhase.Listen;
			break;
		case Phase.Error://	エラー
			// On error the request gets the stored exception, or a generic one if none was stored,
			// but isDone is not set here.
			if (this.oWebRequest != null)
			{
				if (this.stException != null)
				{
					this.oWebRequest.Exception = this.stException;
				}
				else
				{
					this.oWebRequest.Exception = new Exception("error");
				}
				this.oWebRequest = null;
			}
			
			ePhase = Phase.Listen;
			eHTTPPhase = HTTPPhase.Listen;
			break;
		}
	}

	void OnDestroy()
    {
        // The entry is cleared only while it still points to this instance. The key stays in the
        // dictionary, so Instance returns null for this type afterwards.
        if (instanceDic.ContainsKey(ServerType) && instanceDic[ServerType] == this)
        {
            instanceDic[ServerType] = null;
        }
	}

    static Dictionary<SERVER_TYPE, ServerWebAccessControl> instanceDic = new Dictionary<SERVER_TYPE, ServerWebAccessControl>();

	/// <summary>
	/// インスタンスの取得
	/// </summary>
    public static ServerWebAccessControl Instance(SERVER_TYPE serverType)
	{
        if (!instanceDic.ContainsKey(serverType))
        {
            // サーバー通信用インスタンスが作られていない場合はnullを返す
            return null;
        }
        
        return instanceDic[serverType];
	}

	public ServerWebAccessControl Init(SERVER_TYPE serverType, ConfigParam config)
	{
        this.ServerType = serverType;
        this.Config = config;

        // A second control for an already registered type destroys its own GameObject and returns
        // null, so the first control stays in use.
        if (instanceDic.ContainsKey(serverType))
        {
            Destroy(this.gameObject);
            return null;
        }
        
        instanceDic[serverType] = this;
        DontDestroyOnLoad(this.gameObject);
		
		return this;
	}

	/// <summary>
	/// リクエストデータをセット
	/// </summary>
	/// <param name='oWebRequest'>
	/// クエリー情報
	/// </param>
	public bool Receive(ServerWebRequest oWebRequest)
	{
		return this.receive(oWebRequest);
	}

	public void Abort(ServerWebRequest oWebRequest)
	{
		this.abort(oWebRequest);
	}

	public CookieCollection GetCookieCollection()
	{
		return oCookieCollection;
	}

	private bool receive(ServerWebRequest oWebRequest)
	{
		// Returns false while another request is held; the held request is released in Done, in
		// Error, or by abort.
		if (this.oWebRequest != null)
		{
			return false;
		}
		
		this.oWebRequest = oWebRequest;
		return true;
	}

	private void abort(ServerWebRequest oWebRequest)
	{
		// Does nothing unless the given request is the one held now. Otherwise it cancels the HTTP
		// request, stops WebGet by name and returns both phases to Listen.
		if (this.oWebRequest == oWebRequest)
		{
			if (this.oRequest != null)
			{
          		this.oRequest.Abort();
			}
			this.oRequest = null;
			StopCoroutine(m_RequestCoroutineName);
			this.eHTTPPhase = HTTPPhase.Listen;

			this.oWebRequest = null;

			this.ePhase = Phase.Listen;
		}
	}

	IEnumerator WebGet(ServerWebRequest serverWebRequest)
	{
		if (this.eHTTPPhase != HTTPPhase.Listen)
		{
			yield return null;
		}

		var start = System.DateTime.Now;
		var timeout = start.AddMilliseconds(NetworkContext.timeoutMsec);

		try
		{
			string stURL = serverWebRequest.stURL;
			byte[] abDataForPostData = serverWebRequest.oWWWForm.data;

			// Form data goes into the query string of the GET. With encryptParam, the whole form
			// becomes a single param value from ServerParamsUtil.Encrypt, which uses the login
			// account only when the request has a session.
			if (abDataForPostData.Length > 0)
			{
				if (this.Config.encryptParam)
				{
					string reqparam = System.Text.Encoding.ASCII.GetString(abDataForPostData);
					bool account_in_session = serverWebRequest.sessionExist;
					string paramEncoded = "param=" + ServerParamsUtil.Encrypt(reqparam, account_in_session);
					stURL = stURL + "?" + paramEncoded;
				}
				else
				{
					stURL = stURL + "?" + System.Text.Encoding.ASCII.GetString(abDataForPostData);
				}
			}

			this.oRequest = new HTTP.Request("GET", stURL);
			if (stURL.StartsWith("https:", StringComparison.CurrentCultureIgnoreCase))
			{
				// SSL使用時はKeep-aliveしない
				oRequest.enableKeepAlive = false;
			}

			oRequest.connectTimeout = NetworkContext.timeoutMsec;
			if (this.oCookieCollection != null)
			{
				HTTP.Request.cookies.Add(this.oCookieCollection);
			}

			oRequest.headers.Set("User-Agent", this.Config.stUserAgent);
			if (!string.IsNullOrEmpty(NetworkContext.authUser))
			{
				var enc = System.Text.Encoding.ASCII;
				// Builds the Basic authentication value: user and password joined by ':' in ASCII,
				// then encoded in Base64.
				var base64 = System.Convert.ToBase64String(enc.GetBytes(NetworkContext.authUser + ":" + NetworkContext.authPassword));

				oRequest.headers.Set("Authorization", "Basic " + base64);
			}

			// タイムアウト用時間の再計算
			var sendstart = System.DateTime.Now;
			// The timeout is measured again from just before Send, so time spent building the URL
			// and headers does not count against it.
			timeout = sendstart.AddMilliseconds(NetworkContext.timeoutMsec);

			// リクエスト発行
			oRequest.Send();

			eHTTPPhase = HTTPPhase.Busy;
		}
		catch (Exception ex)
		{
			stException = ex;
			eHTTPPhase = HTTPPhase.Error;
		}

		if (eHTTPPhase == HTTPPhase.Error)
		{
			oRequest = null;
			yield break;
		}

		// Polls once per frame. When the deadline passes, the request is aborted, TimeoutFlg is
		// set and a TimeoutException is stored, which Update turns into the Error phase.
		while (oRequest.isDone == false)
		{
			try {
				// 時間切れ
				if (System.DateTime.Now > timeout)
				{
					oRequest.Abort();

					TimeoutFlg = true;

					throw new System.TimeoutException("Request Time Out");
				}
			}
			catch (Exception ex)
			{
				stException = ex;
				eHTTPPhase = HTTPPhase.Error;
			}

			if (eHTTPPhase == HTTPPhase.Error)
			{
				oRequest = null;
				yield break;
			}

			yield return new WaitForEndOfFrame();
		}

		try
		{
			if (oRequest.exception != null)
			{
				throw oRequest.exception;
			}

			var resp = oRequest.response;

			oWebHeaderCollection = new Dictionary<string, string>();
			foreach (var key in resp.headers.Keys)
			{
				oWebHeaderCollection[key] = resp.headers.Get(key);
			}

			// Cookies for this request's uri are copied from the shared store into
			// oCookieCollection and, after the first response, merged into the existing
			// collection.
			if (HTTP.Request.cookies.Count > 0)
			{
				if (this.oCookieCollection == null)
				{
					this.oCookieCollection = HTTP.Request.cookies.GetCookies(oRequest.uri);
				}
				else
				{
					this.oCookieCollection.Add(HTTP.Request.cookies.GetCookies(oRequest.uri));
				}
			}

			this.oHttpStatusCode = (HttpStatusCode)resp.status;
			eHTTPPhase = HTTPPhase.Done;

			// Only status 200 gives a body, decoded as UTF-8; any other status becomes a
			// StatusCodeException carrying the response message and status code.
			if (oHttpStatusCode == HttpStatusCode.OK)
			{
				System.Text.Encoding enc = System.Text.Encoding.UTF8;
				this.stReturn = enc.GetString(resp.Bytes);

				eHTTPPhase = HTTPPhase.Complete;
			}
			else
			{
				// エラー
				throw new StatusCodeException(resp.message, oHttpStatusCode);
			}
		}
		catch (Exception ex)
		{
			this.stException = ex;
			eHTTPPhase = HTTPPhase.Error;
		}
		
		oRequest = null;//	変数oRequestをnullにして処理終了
		
		yield return null;
	}
	
	public enum Phase
	{
		Listen,//	クエリを受けているか
		RequestWait,//	クエリを受けている場合、リクエスト用の待ちを入れる(スタンバイ時間)
		Request,//	リクエストを受けた場合の処理
		Requested,// リクエスト処理完了　呼び出し元に処理を任せる
		Wait,//	通信の終了を待っている
		Done,//	通信完了
		Error,//	エラー
		//	一番下に追加の場合はMAX加えて注意
		MAX
	}

	public enum HTTPPhase
	{
		Listen,
		Busy,
		Done,
		Complete,
		Error,
		//	一番下に追加の場合はMAX加えて注意
		MAX
	}

	public class ConfigParam
	{
		public bool encryptParam;
		public string stUserAgent;	//通信設定
	}
}
