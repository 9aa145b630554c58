using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
		FirstLevel.Create("test_level");
		Engine.RunFrames(1);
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
/// (the path after the root, e.g. "common/GetUrl.do"), and records what it was sent.
/// </summary>
public sealed class TestServer : IDisposable
{
	private readonly HttpListener m_Listener = new HttpListener();
	private readonly Dictionary<string, byte[]> m_Replies = new Dictionary<string, byte[]>();
	public readonly List<string> Paths = new List<string>();
	public readonly List<string> Queries = new List<string>();
	public readonly List<string> Bodies = new List<string>();
	public readonly string Url;

	public TestServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port + "/";
		m_Listener.Prefixes.Add(Url);
		m_Listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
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
		while (m_Listener.IsListening) {
			HttpListenerContext context;
			try { context = m_Listener.GetContext(); } catch (Exception) { return; }
			string path = context.Request.Url.AbsolutePath.TrimStart('/');
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			byte[] reply;
			lock (m_Replies) {
				Paths.Add(path);
				Queries.Add(context.Request.Url.Query.TrimStart('?'));
				Bodies.Add(body);
				if (!m_Replies.TryGetValue(path, out reply)) reply = null;
			}
			byte[] bytes = reply ?? Encoding.UTF8.GetBytes("{}");
			context.Response.StatusCode = reply == null ? 404 : 200;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	public void Dispose()
	{
		m_Listener.Stop();
	}
}
