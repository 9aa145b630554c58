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
}

/// <summary>
/// A game server for one test on 127.0.0.1: answers each request with the reply set for its path
/// (the path after the root, e.g. "common/GetUrl.do"), and records what it was sent.
/// </summary>
public sealed class TestServer : IDisposable
{
	private readonly HttpListener m_Listener = new HttpListener();
	private readonly Dictionary<string, string> m_Replies = new Dictionary<string, string>();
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
		lock (m_Replies) m_Replies[path] = json;
	}

	private void Serve()
	{
		while (m_Listener.IsListening) {
			HttpListenerContext context;
			try { context = m_Listener.GetContext(); } catch (Exception) { return; }
			string path = context.Request.Url.AbsolutePath.TrimStart('/');
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			string reply;
			lock (m_Replies) {
				Paths.Add(path);
				Queries.Add(context.Request.Url.Query.TrimStart('?'));
				Bodies.Add(body);
				if (!m_Replies.TryGetValue(path, out reply)) reply = null;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "{}");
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
