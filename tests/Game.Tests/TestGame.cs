using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine is one world per process, as in the game: the tests take turns in it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game's first level once per test process, through the start's own FirstLevel, and
/// runs the stand-in engine's frames.
/// </summary>
public static class TestGame
{
	public static void Boot()
	{
		if (SceneManager.Instance != null) return;
		Engine.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Process.GetCurrentProcess().Id);
		// The boot scene is a level of no objects: no scene runs unless a test puts one in.
		Engine.AddLevel("test_level", delegate { });
		FirstLevel.Create("test_level");
		Engine.RunFrames(1);
	}

	/// <summary>Boots the game, points the game, common and base URLs at a new TestServer and logs in as account.</summary>
	public static TestServer Serve(string account)
	{
		Boot();
		TestServer server = new TestServer();
		NetworkContext.rootURL = server.Url;
		NetworkContext.commonURL = server.Url;
		NetworkContext.baseURL = server.Url;
		SaveContext.loginAccount = account;
		return server;
	}

	/// <summary>The query a request with these fields carries, encrypted as the game sends it (with or without the session).</summary>
	public static string Sent(bool session, params string[] fields)
	{
		WWWForm form = new WWWForm();
		for (int i = 0; i < fields.Length; i += 2) form.AddField(fields[i], fields[i + 1]);
		return "param=" + ServerParamsUtil.Encrypt(Encoding.ASCII.GetString(form.data), session);
	}

	/// <summary>Runs frames until done() holds; false when 10 seconds pass first.</summary>
	public static bool RunUntil(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done()) {
			if (watch.ElapsedMilliseconds > 10000) return false;
			Engine.RunFrames(1);
			Thread.Sleep(1);
		}
		return true;
	}

	/// <summary>
	/// The asset server's download list naming files: version 1.0.0, then each file with category
	/// "data", tag first_data, its size and its MD5.
	/// </summary>
	public static string DownloadList(IDictionary<string, byte[]> files)
	{
		StringBuilder list = new StringBuilder("1.0.0\n");
		foreach (KeyValuePair<string, byte[]> file in files) {
			string md5 = BitConverter.ToString(Utility.GetMD5Value(file.Value)).Replace("-", "");
			list.Append(file.Key + "\tdata\tfirst_data\t" + file.Value.Length + "\t" + md5 + "\n");
		}
		return list.ToString();
	}

	/// <summary>
	/// Puts files on the asset server (server.Url, with their DownloadList) and gets them the way the
	/// game does: AssetBundleData reads the list, AssetBundleDownload fetches each file, checks and
	/// stores it and loads it, so that ResourceLoader.Load gives each as a TextAsset. The list then
	/// names only these files.
	/// </summary>
	public static void Download(TestServer server, IDictionary<string, byte[]> files)
	{
		server.Reply(ABD.DOWNLOAD_TEXT_FILE, DownloadList(files));
		foreach (KeyValuePair<string, byte[]> file in files) server.Reply(file.Key, file.Value);
		NetworkContext.assetURL = server.Url;
		Exception error = null;
		bool done = false;
		AssetBundleData.Instance.Clear();
		AssetBundleData.Instance.StartSequence(delegate { done = true; }, delegate(Exception e) { error = e; });
		Assert.True(RunUntil(() => done || error != null));
		Assert.Null(error);
		done = false;
		foreach (string path in files.Keys) {
			if (File.Exists(ABD.GetFileLoadPath() + path)) File.Delete(ABD.GetFileLoadPath() + path);
			Assert.True(AssetBundleDownload.Instance.AddDownload(ABD.GetDataFullPath(path), true));
		}
		Assert.True(AssetBundleDownload.Instance.DownloadStart(delegate(Exception e) { error = e; done = true; }));
		Assert.True(RunUntil(() => done));
		Assert.Null(error);
	}
}

/// <summary>
/// A game server for one test on 127.0.0.1: answers each request with the reply set for its path
/// (the path after the root, e.g. "common/GetUrl.do"), and records what it was sent. It answers
/// http and, on the same port, https (as the login and the registration ask) with a certificate for
/// 127.0.0.1 that the test process makes and writes to the file SSL_CERT_FILE names, which the test
/// run sets (test.runsettings), so that the process trusts it as a machine trusts its root
/// certificates.
/// </summary>
public sealed class TestServer : IDisposable
{
	private static readonly X509Certificate2 s_Certificate = MakeCertificate();
	private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
	private readonly Dictionary<string, byte[]> m_Replies = new Dictionary<string, byte[]>();
	public readonly List<string> Paths = new List<string>();
	public readonly List<string> Queries = new List<string>();
	public readonly List<string> Bodies = new List<string>();
	public readonly List<string> Schemes = new List<string>();
	public readonly string Url;

	public TestServer()
	{
		m_Listener.Start();
		Url = "http://127.0.0.1:" + ((IPEndPoint)m_Listener.LocalEndpoint).Port + "/";
		new Thread(Serve) { IsBackground = true }.Start();
	}

	private static X509Certificate2 MakeCertificate()
	{
		using (ECDsa key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
		{
			CertificateRequest request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256);
			SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
			names.AddIpAddress(IPAddress.Loopback);
			request.CertificateExtensions.Add(names.Build());
			X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
			string file = Environment.GetEnvironmentVariable("SSL_CERT_FILE");
			if (!string.IsNullOrEmpty(file)) File.WriteAllText(file, certificate.ExportCertificatePem());
			return certificate;
		}
	}

	/// <summary>Sets the JSON that a path answers with.</summary>
	public void Reply(string path, string json)
	{
		Reply(path, Encoding.UTF8.GetBytes(json));
	}

	/// <summary>Sets the bytes that a path answers with (a file on the asset server).</summary>
	public void Reply(string path, byte[] data)
	{
		lock (m_Replies) m_Replies[path] = data;
	}

	private void Serve()
	{
		while (true) {
			TcpClient client;
			try { client = m_Listener.AcceptTcpClient(); } catch (Exception) { return; }
			ThreadPool.QueueUserWorkItem(delegate { Answer(client); });
		}
	}

	// One request per connection: a TLS handshake (its first byte 22) makes it https.
	private void Answer(TcpClient client)
	{
		using (client)
		{
			try {
				Stream stream = client.GetStream();
				byte[] first = new byte[1];
				bool https = client.Client.Receive(first, SocketFlags.Peek) == 1 && first[0] == 22;
				if (https) {
					SslStream ssl = new SslStream(stream);
					ssl.AuthenticateAsServer(s_Certificate);
					stream = ssl;
				}
				StringBuilder head = new StringBuilder();
				while (!head.ToString().EndsWith("\r\n\r\n")) {
					int b = stream.ReadByte();
					if (b < 0) return;
					head.Append((char)b);
				}
				string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
				byte[] body = new byte[0];
				foreach (string line in lines) {
					if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) body = new byte[int.Parse(line.Substring(15).Trim())];
				}
				for (int read = 0; read < body.Length; ) {
					int n = stream.Read(body, read, body.Length - read);
					if (n <= 0) return;
					read += n;
				}
				Uri uri = new Uri(new Uri(Url), lines[0].Split(' ')[1]);
				string path = uri.AbsolutePath.TrimStart('/');
				lock (Paths) {
					Paths.Add(path);
					Queries.Add(uri.Query.TrimStart('?'));
					Bodies.Add(Encoding.UTF8.GetString(body));
					Schemes.Add(https ? "https" : "http");
				}
				byte[] reply;
				lock (m_Replies) {
					if (!m_Replies.TryGetValue(path, out reply)) reply = null;
				}
				byte[] bytes = reply ?? Encoding.UTF8.GetBytes("{}");
				byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + (reply == null ? "404 Not Found" : "200 OK")
					+ "\r\nContent-Type: application/json\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(header, 0, header.Length);
				stream.Write(bytes, 0, bytes.Length);
				stream.Flush();
			} catch (Exception) {
				// a client that went away, or refused the certificate
			}
		}
	}

	public void Dispose()
	{
		m_Listener.Stop();
	}
}
