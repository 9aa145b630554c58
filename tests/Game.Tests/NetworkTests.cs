using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// Sends real requests through the game's network core (ServerWebRequestFacade, ServerWebAccessManager,
/// ServerWebAccessControl, HTTP.Request) to an HTTP listener on 127.0.0.1 that the test starts, while
/// the stand-in engine runs the frames.
/// </summary>
[Collection("Engine")]
public class NetworkTests
{
	[Fact]
	public void GetUrlRequestIsSentParsedAndAnErrorCodeReachesTheErrorPath()
	{
		int port;
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();

		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		var queries = new List<string>();
		string[] replies =
		{
			"{\"res_code\":0,\"asset_bundle_url\":\"http://assets/\",\"base_data_url\":\"http://base/\",\"notice_url\":\"http://notice/\",\"help_url\":\"\",\"enquete_url\":\"\",\"flag_dbrec_cl_err\":1}",
			"{\"res_code\":105,\"error_msg\":\"Not<BR>now\"}",
		};
		Task server = Task.Run(() =>
		{
			foreach (string reply in replies)
			{
				HttpListenerContext context = listener.GetContext();
				lock (queries)
				{
					queries.Add(context.Request.Url.AbsolutePath + "?" + context.Request.Url.Query.TrimStart('?'));
				}
				byte[] body = Encoding.UTF8.GetBytes(reply);
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		});

		try
		{
			NetworkContext.rootURL = "http://127.0.0.1:" + port + "/";
			ServerWebAccessManager manager = ServerWebAccessManager.Instance(SERVER_TYPE.SIM);
			if (manager == null)
			{
				// The game's own boot object makes the facade and, per server, the access control
				// and manager (SIM: parameters encrypted with ServerParamsUtil). They live as long
				// as the process, as in the game: ServerWebAccessControl accepts one per server.
				new GameObject("boot").AddComponent<ServerWebAccessInitializer>();
				Engine.RunFrames(1);
				manager = ServerWebAccessManager.Instance(SERVER_TYPE.SIM);
			}
			Assert.True(manager != null);

			// 1: success
			ServerWebResponse ok = null;
			bool okCalled = false, okFailed = false;
			ServerWebRequestFacade.Request(
				delegate(SERVER_TYPE serverType) { okCalled = true; ok = ServerWebAccessManager.Instance(serverType).GetResponseData(); },
				delegate(SERVER_TYPE serverType) { okFailed = true; },
				CommonGetUrlRequest.Create("2.0.0", 1),
				null, null);
			RunUntil(() => okCalled || okFailed);

			Assert.True(okCalled);
			var getUrl = Assert.IsType<CommonGetUrlResponse>(ok);
			Assert.True(getUrl.IsSuccess());
			Assert.Equal(0, getUrl.res_code);
			Assert.Equal("http://assets/", getUrl.asset_bundle_url);
			Assert.Equal("http://base/", getUrl.base_data_url);
			Assert.Equal("http://notice/", getUrl.notice_url);
			Assert.Equal((sbyte)1, getUrl.flag_dbrec_cl_err);
			Assert.Null(manager.Exception);
			Assert.False(manager.IsConnecting);

			var form = new WWWForm();
			form.AddField("check_code", "2.0.0");
			form.AddField("is_android", "1");
			string expected = "param=" + ServerParamsUtil.Encrypt(Encoding.ASCII.GetString(form.data), false);
			lock (queries)
			{
				Assert.Equal("/common/GetUrl.do?" + expected, queries[0]);
			}

			// 2: non-zero result code
			ServerWebResponse handled = null;
			ServerWebResponse failed = null;
			bool errCalled = false, succeeded = false;
			ServerWebRequestFacade.Request(
				delegate(SERVER_TYPE serverType) { succeeded = true; },
				delegate(SERVER_TYPE serverType) { errCalled = true; failed = ServerWebAccessManager.Instance(serverType).GetResponseData(); },
				CommonGetUrlRequest.Create("2.0.0", 1),
				delegate(ServerWebResponse response) { handled = response; return true; },
				null);
			RunUntil(() => errCalled || succeeded);

			Assert.True(errCalled);
			Assert.False(succeeded);
			Assert.Same(handled, failed);
			Assert.False(failed.IsSuccess());
			Assert.Equal(105, failed.res_code);
			var error = Assert.IsType<ServerWebResponseException>(failed.exception);
			Assert.Equal("Not\nnow", error.Message);
			Assert.Same(error, manager.Exception);
			Assert.False(manager.FatalError);
			Assert.True(server.Wait(5000));
		}
		finally
		{
			listener.Stop();
		}
	}

	private static void RunUntil(Func<bool> done)
	{
		var watch = Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < 10000)
		{
			Engine.RunFrames(1);
			Thread.Sleep(1);
		}
	}
}
