// Stand-in for the Unity engine (UnityEngine.WWW, UnityEngine.WWWForm): WWWForm encodes its fields
// for real (application/x-www-form-urlencoded, repeated keys in order); WWW makes a real HTTP request
// through HttpClient, and a coroutine that yields it resumes once it is done.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		}

		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in m_fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
				}
				return Encoding.ASCII.GetBytes(sb.ToString());
			}
		}
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_client = new HttpClient();

		readonly Task m_task;
		byte[] m_bytes = new byte[0];
		string m_error;
		Dictionary<string, string> m_responseHeaders = new Dictionary<string, string>();
		volatile bool m_done;

		public WWW(string url)
		{
			m_task = Run(new HttpRequestMessage(HttpMethod.Get, url));
		}

		async Task Run(HttpRequestMessage req)
		{
			try
			{
				using (HttpResponseMessage resp = await s_client.SendAsync(req).ConfigureAwait(false))
				{
					Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					headers["STATUS"] = "HTTP/" + resp.Version + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
					foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers) headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Content.Headers) headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
					m_responseHeaders = headers;
					m_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_error = e.GetBaseException().Message;
			}
			finally
			{
				req.Dispose();
				m_done = true;
			}
		}

		public bool isDone { get { return m_done; } }

		/// <summary>
		/// This stub gives only 0 or 1. Unity's progress climbs between them while the body
		/// downloads.
		/// </summary>
		public float progress { get { return m_done ? 1f : 0f; } }

		public string error { get { return m_done ? m_error : null; } }

		public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }

		public string text { get { return m_done ? new UTF8Encoding(false).GetString(m_bytes) : ""; } }

		/// <summary>
		/// The body is empty here, so a request that is still running goes on to its end. Unity's
		/// Dispose aborts a download in progress.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
