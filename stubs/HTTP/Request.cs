// Stands in for HTTP.Request of UnityHTTP (the HTTP client library the game's ServerWebAccessControl
// uses). A small working replacement over System.Net.Http.HttpClient: Send starts the request in the
// background, isDone turns true when the answer (or an exception) is in, response holds it.
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace HTTP
{
	public class Request
	{
		// Cookies shared by every request, as in UnityHTTP.
		public static CookieContainer cookies = new CookieContainer();

		public string method;
		public Uri uri;
		public Headers headers = new Headers();
		public bool enableKeepAlive = true;
		// Milliseconds.
		public int connectTimeout = 100000;

		public Response response;
		public Exception exception;

		private volatile bool m_IsDone;
		private CancellationTokenSource m_Cancel;

		public bool isDone
		{
			get { return m_IsDone; }
		}

		public Request(string method, string uri)
		{
			this.method = method;
			this.uri = new Uri(uri);
		}

		public void Send()
		{
			m_IsDone = false;
			response = null;
			exception = null;
			m_Cancel = new CancellationTokenSource();
			CancellationToken token = m_Cancel.Token;
			Task.Run(() => SendCore(token));
		}

		public void Abort()
		{
			CancellationTokenSource cancel = m_Cancel;
			if (cancel != null)
			{
				cancel.Cancel();
			}
		}

		private async Task SendCore(CancellationToken token)
		{
			try
			{
				var handler = new HttpClientHandler();
				handler.CookieContainer = cookies;
				handler.UseCookies = true;
				using (var client = new HttpClient(handler))
				using (var message = new HttpRequestMessage(new HttpMethod(method), uri))
				{
					client.Timeout = TimeSpan.FromMilliseconds(connectTimeout);
					foreach (string name in headers.Keys)
					{
						message.Headers.TryAddWithoutValidation(name, headers.Get(name));
					}
					if (!enableKeepAlive)
					{
						message.Headers.ConnectionClose = true;
					}
					using (HttpResponseMessage answer = await client.SendAsync(message, token).ConfigureAwait(false))
					{
						var res = new Response();
						res.status = (int)answer.StatusCode;
						res.message = answer.ReasonPhrase;
						foreach (var h in answer.Headers)
						{
							res.headers.Set(h.Key, string.Join(",", h.Value));
						}
						foreach (var h in answer.Content.Headers)
						{
							res.headers.Set(h.Key, string.Join(",", h.Value));
						}
						res.Bytes = await answer.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						response = res;
					}
				}
			}
			catch (Exception ex)
			{
				exception = ex;
			}
			m_IsDone = true;
		}
	}
}
