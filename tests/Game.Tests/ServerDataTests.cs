using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// What travels to and from the game server: the request-parameter encryption, the JSON text
/// parser, the typed responses filled by ServerResponseParseHelper, and the network core's error
/// paths beyond those NetworkTests covers.
/// </summary>
[Collection("Engine")]
public class ServerDataTests
{
	/// <summary>
	/// The request-parameter rule of ServerParamsUtil, computed here on its own: hex of the first 4
	/// bytes of md5(p), hex of p XOR md5(those 4 bytes), then hex md5(p + (account +
	/// "ABCDEFGHIJKL").Substring(2, 7) + " ").
	/// </summary>
	internal static string Encrypted(string p, string account)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] bytes = Encoding.ASCII.GetBytes(p);
			byte[] head = md5.ComputeHash(bytes).Take(4).ToArray();
			byte[] key = md5.ComputeHash(head);
			byte[] body = bytes.Select((b, i) => (byte)(b ^ key[i % key.Length])).ToArray();
			byte[] mac = md5.ComputeHash(Encoding.ASCII.GetBytes(p + (account + "ABCDEFGHIJKL").Substring(2, 7) + " "));
			return (Convert.ToHexString(head) + Convert.ToHexString(body) + Convert.ToHexString(mac)).ToLowerInvariant();
		}
	}

	// An example out of a session; in a session the login account keys the check, here over
	// parameters longer than the 16-byte key.
	[Fact]
	public void RequestParametersAreEncryptedByTheRule()
	{
		TestGame.Boot();
		SaveContext.loginAccount = "4711";
		Assert.Equal("727d60b4eabe5bd77a79575f2228ddb376d0e28c317757a03a240fabb6", ServerParamsUtil.Encrypt("user_id=1", false));
		string param = "type=1&filter=0&battle_id=7&id=9000000001&daily_begin_day_id=3&report_disp_type=0";
		Assert.Equal(Encrypted(param, "4711"), ServerParamsUtil.Encrypt(param, true));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void JsonTextBecomesADictionaryStepByStep(bool allString)
	{
		const string text = "{ \"id\" : -12,\r\n \"rate\":1.5, \"name\":\"a\\\"b\\n\\u3042\", \"on\":true,\"off\":FALSE,\"none\":null,\n" +
			" \"list\":[1,{\"k\":[]},\"x\",],\"obj\":{},}";
		var json = new ServerSimpleJSONAsync(text, allString);
		IEnumerator steps = json.parseAsync();
		int count = 0;
		while (steps.MoveNext()) count++;

		Assert.Null(json.Exception);
		Assert.True(count > 1);
		Dictionary<string, object> d = json.ResultDictionary;
		Assert.Equal(allString ? (object)"-12" : -12L, d["id"]);
		Assert.Equal(allString ? (object)"1.5" : 1.5f, d["rate"]);
		Assert.Equal("a\"b\n\u3042", d["name"]);
		Assert.Equal(true, d["on"]);
		Assert.Equal(false, d["off"]);
		Assert.True(d.ContainsKey("none") && d["none"] == null);
		var list = Assert.IsType<List<object>>(d["list"]);
		Assert.Equal(3, list.Count);
		Assert.Empty((List<object>)((Dictionary<string, object>)list[1])["k"]);
		Assert.Equal("x", list[2]);
		Assert.Empty((Dictionary<string, object>)d["obj"]);
	}

	[Theory]
	[InlineData("", 1)]
	[InlineData("[1]", 16)]
	[InlineData("{a:1}", 17)]
	[InlineData("{\"a\" 1}", 18)]
	[InlineData("{\"a\":x}", 32)]
	[InlineData("{\n\"a\":1.2.3}", 33)]
	[InlineData("{\"a\":12x}", 34)]
	[InlineData("{\"a\":tru}", 35)]
	public void MalformedJsonThrowsAFormatExceptionNamingTheCheck(string text, int code)
	{
		var ex = Assert.Throws<JSONFormatException>(() => new ServerSimpleJSON(text, false).parse());
		Assert.Equal(code, ex.ErrorCode);
	}

	// A decimal from the server keeps its point on a device whose language writes decimals with a
	// comma.
	[Fact]
	public void ADecimalNumberKeepsItsPointOnACommaDecimalDevice()
	{
		System.Globalization.CultureInfo before = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try {
			Assert.Equal(1.5f, new ServerSimpleJSON("{\"rate\":1.5}", false).parse()["rate"]);
		} finally {
			System.Globalization.CultureInfo.CurrentCulture = before;
		}
	}

	private static T Response<T>(string json) where T : ServerWebResponse, new()
	{
		var response = new T();
		IEnumerator steps = response.ParseResponse(new ServerSimpleJSON(json, false).parse());
		while (steps.MoveNext()) { }
		return response;
	}

	[Fact]
	public void TypedResponseTakesConvertibleValuesZeroesTheRestAndKeepsItsDefaults()
	{
		var r = Response<ReportBattleDetailResponse>("{\"res_code\":0,\"award\":[3,\"4\"],\"telop\":[\"hi\"],\"page\":\"12\",\"nation_a\":1.5,\"nation_d\":true," +
			"\"mons_a_list\":[{\"monster_id\":101,\"pilot\":{\"pilot_id\":501}}],\"cur_report\":{\"report_id\":9000000001,\"battle\":{\"field_name\":\"Luna\"}}}");
		Assert.True(r.IsSuccess());
		Assert.Equal(new[] { 3, 4 }, r.award);
		Assert.Equal(new[] { "hi" }, r.telop);
		Assert.Equal(12, r.page);
		Assert.Equal(0, r.nation_a);   // 1.5 is no int
		Assert.Equal(0, r.nation_d);
		Assert.Equal(501, r.mons_a_list.Single().pilot.pilot_id);
		Assert.Equal(9000000001L, r.cur_report.report_id);
		Assert.Equal("Luna", r.cur_report.battle.field_name);
		Assert.NotNull(r.supp_a);      // a missing object keeps the one the constructor made
		Assert.Null(r.mons_d_list);    // a missing array stays null
		Assert.Equal(string.Empty, r.battle_script);

		var map = Response<FieldMapResponse>("{\"res_code\":0,\"field_base\":{\"offset_x\":3,\"field_list\":[[{\"type\":1,\"value\":-5},{\"type\":2}],[{\"lev\":3}]]}}");
		Assert.Equal(3, map.field_base.offset_x);
		Assert.Equal(new[] { 2, 1 }, map.field_base.field_list.Select(row => row.Length));
		Assert.Equal((short)-5, map.field_base.field_list[0][0].value);
		Assert.Equal((sbyte)3, map.field_base.field_list[1][0].lev);

		// An object where the type needs another shape ends the parse with the error recorded.
		var broken = Response<ReportBattleDetailResponse>("{\"res_code\":0,\"cur_report\":5,\"page\":3}");
		Assert.IsType<InvalidCastException>(broken.exception);
		Assert.Equal(0, broken.page);
	}

	[Theory]
	[InlineData("{\"res_code\":3,\"error_msg\":\"Try<BR>later\",\"url\":\"http://info/\",\"award\":[1]}", 3, "Try\nlater", "http://info/")]
	[InlineData("{\"res_code\":-2}", -2, "(no message)", "")]
	public void ANonZeroResultCodeBecomesTheResponsesServerError(string json, int code, string message, string url)
	{
		var r = Response<ReportBattleDetailResponse>(json);
		var error = Assert.IsType<ServerWebResponseException>(r.exception);
		Assert.Equal(code, r.res_code);
		Assert.Equal(message, error.Message);
		Assert.Equal(url, r.url);
		Assert.Null(r.award);          // only url is read with an error
	}

	[Theory]
	[InlineData("{\"res_code\":-3,\"url\":\"http://maint/\"}", true, typeof(ServerWebResponseException), -3)] // fatal: the fatal handler
	[InlineData(null, false, typeof(StatusCodeException), 404)]                                               // HTTP error status
	[InlineData("", false, typeof(JSONFormatException), 1)]                                                    // empty body
	[InlineData("<html></html>", false, typeof(JSONFormatException), 16)]                                      // not JSON, caught by the parser
	[InlineData("{\"res_code\":0,\"help_url\":x}", false, typeof(JSONFormatException), 32)]                    // not JSON, thrown out of a parse step
	public void AFailedRequestGoesToItsErrorHandlerAndErrorDelegate(string reply, bool fatal, Type exception, int code)
	{
		TestGame.Boot();
		using (var server = new TestServer())
		{
			NetworkContext.rootURL = server.Url;
			if (reply != null) server.Reply("common/GetUrl.do", reply);
			ServerWebResponse normal = null, severe = null;
			bool succeeded = false, failed = false;
			ServerWebRequestFacade.Request(
				t => succeeded = true,
				t => failed = true,
				CommonGetUrlRequest.Create("2.0.0", 1),
				r => { normal = r; return true; },
				r => { severe = r; return true; });
			Assert.True(TestGame.RunUntil(() => succeeded || failed));

			Assert.True(failed);
			ServerWebAccessManager manager = ServerWebAccessManager.Instance(SERVER_TYPE.SIM);
			Assert.Equal(fatal, manager.FatalError);
			ServerWebResponse handled = fatal ? severe : normal;
			Assert.NotNull(handled);
			Assert.Null(fatal ? normal : severe);
			Assert.IsType(exception, handled.exception);
			Assert.Same(handled.exception, manager.Exception);
			Assert.Equal(code, Code(handled));
		}
	}

	// A screen's request that fails on the network (here an HTTP error status) and has no handler of
	// its own is offered again: the OK of the retry dialog, which NetworkExceptionDialog opens from
	// its prefab, sends the same query once more, and its success reaches the screen's callback.
	// UIManager's Initialize empties the dialog queue as at the game's start (an earlier test's
	// dialog had no prefab, so it never closed).
	[Fact]
	public void ANetworkFailureIsSentAgainWhenThePlayerRetries()
	{
		TestGame.Boot();
		SimpleDialog prefab = Screens.Make<SimpleDialog>("dialog_simple");
		prefab.gameObject.AddComponent<Animation>().AddClip(new AnimationClip(), "window_open");
		Engine.AddPrefab("Prefabs/System/dialog_simple", prefab.gameObject);
		UIManager.Instance.Initialize();
		using (var server = new TestServer())
		{
			try
			{
				NetworkContext.baseURL = server.Url;
				bool? done = null;
				Assert.True(ConnectManager.Request("mail", ok => done = ok, null));	// no reply set yet: 404
				Assert.True(TestGame.RunUntil(() => UIManager.GetUIObject("dialog_simple") != null));
				SimpleDialog dialog = UIManager.GetUIObject("dialog_simple").GetComponent<SimpleDialog>();
				Assert.True(TestGame.RunUntil(() => !dialog.IsPlaying));
				server.Reply("MailInBox.do", "{\"res_code\":0,\"cur_page\":1,\"max_page\":3}");
				Screens.Tap(dialog.transform.Find("m_EventOk"));
				Assert.True(TestGame.RunUntil(() => done.HasValue));

				Assert.True(done.Value);
				Assert.Equal(2, server.Queries.Count);
				Assert.Equal(server.Queries[0], server.Queries[1]);
				Assert.Equal(3, ConnectManager.Response<MailInBoxResponse>().max_page);
			}
			finally
			{
				ConnectManager.Abort();
				Engine.AddPrefab("Prefabs/System/dialog_simple", null);
				UnityEngine.Object.Destroy(prefab.gameObject);
				Engine.RunFrames(1);
			}
		}
	}

	private static int Code(ServerWebResponse r)
	{
		Exception ex = r.exception;
		if (ex is ServerWebResponseException) return r.res_code;
		if (ex is StatusCodeException) return (int)((StatusCodeException)ex).statusCode;
		return ((JSONFormatException)ex).ErrorCode;
	}
}
