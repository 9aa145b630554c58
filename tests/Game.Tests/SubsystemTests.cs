using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs that need no screen: local save data, the temporary buffer, the server clock and the
/// asset-bundle downloader. The chat
/// service is in FeatureJobTests (J6).
/// </summary>
[Collection("Engine")]
public class SubsystemTests
{
	[Fact]
	public void SaveDataGoesThroughPlayerPrefsWithDefaultsAndPerUserKeys()
	{
		TestGame.Boot();
		string[] keys = { "login_account", "login_world", "sound_volume_bgm", "graphics_shader_quality", "popup_enable" };
		foreach (string key in keys) PlayerPrefs.DeleteKey(key);
		try
		{
			SaveAndLoad();
		}
		finally
		{
			foreach (string key in keys) PlayerPrefs.DeleteKey(key);
		}
	}

	private static void SaveAndLoad()
	{
		Assert.Equal(string.Empty, SaveContext.loginAccount);
		Assert.Equal(-1, SaveContext.loginWorld);
		Assert.Equal(OptionContext.DEFAULT_VOLUME_BGM, OptionContext.volumeBGM);
		Assert.True(OptionContext.IsQualityUnknown);
		Assert.True(OptionContext.popupEnabled);

		string told = null;
		Action<string> listener = delegate(string value) { told = value; };
		SaveContext.onLoginAccountUpdated += listener;
		try
		{
			SaveContext.loginAccount = "acc-1";
		}
		finally
		{
			SaveContext.onLoginAccountUpdated -= listener;
		}
		SaveContext.loginWorld = 3;
		OptionContext.volumeBGM = 40;
		OptionContext.shaderQuality = OptionContext.SHADER_QUALITY.LOW;
		OptionContext.popupEnabled = false;
		Assert.Equal("acc-1", told);
		Assert.Equal("acc-1", PlayerPrefs.GetString("login_account", null));
		Assert.Equal(3, SaveContext.loginWorld);
		Assert.Equal(40, OptionContext.volumeBGM);
		Assert.True(OptionContext.IsQualityLow);
		Assert.False(OptionContext.popupEnabled);
		Assert.Equal(0, PlayerPrefs.GetInt("popup_enable", 1));

		// per-user keys: one user's value is not another's
		int user = PlayerContext.userID;
		try
		{
			PlayerContext.userID = 501;
			SystemFunction.SaveUserInt("t4_filter", 7);
			SystemFunction.SaveLocalInt("t4_filter", 9);
			Assert.Equal(7, SystemFunction.LoadUserInt("t4_filter", 0));
			Assert.Equal(9, SystemFunction.LoadLocalInt("t4_filter", 0));
			Assert.Equal(7, PlayerPrefs.GetInt("id=501:t4_filter", 0));
			Assert.Equal(9, PlayerPrefs.GetInt("id=501:world=3:t4_filter", 0));
			PlayerContext.userID = 502;
			Assert.Equal(0, SystemFunction.LoadUserInt("t4_filter", 0));
			Assert.False(SystemFunction.HasUserKey("t4_filter"));
		}
		finally
		{
			PlayerContext.userID = user;
		}
	}

	[Fact]
	public void TemporaryBufferKeepsTheFirstValueAndGivesItOnce()
	{
		StaticManager.ClearTemporaryBuffer();
		StaticManager.SetTemporaryBuffer("t4", "first");
		StaticManager.SetTemporaryBuffer("t4", "second");
		Assert.Equal("first", StaticManager.GetTemporaryBuffer("t4"));
		Assert.Null(StaticManager.GetTemporaryBuffer("t4"));
		Assert.Equal("none", StaticManager.GetTemporaryBuffer("t4", "none"));
		StaticManager.SetTemporaryBuffer("t4", "third");
		Assert.Equal("third", StaticManager.GetTemporaryBuffer("t4"));
	}

	[Fact]
	public void ServerTimesBecomeDatesAndTheServerClockKeepsCounting()
	{
		DateTime utc = TimeUtil.GetDateTime(1388631845L);
		Assert.Equal(new DateTime(2014, 1, 2, 3, 4, 5, DateTimeKind.Utc), utc);
		Assert.Equal("2014/01/02 03:04", TimeUtil.Date2String(utc, TimeUtil.DATE_TYPE.DATETIME));
		Assert.Equal("2014/01/02 03:04:05", TimeUtil.Date2String(utc, TimeUtil.DATE_TYPE.DATETIME_S));
		Assert.Equal("03:04:05", TimeUtil.Date2String(utc, TimeUtil.DATE_TYPE.TIME_S));
		Assert.Equal(utc.ToLocalTime(), TimeUtil.ServerTime2DateTime(1388631845L));

		long saved = TimeManager.ServerTime;
		try
		{
			TimeManager.ServerTime = 1000L;
			Assert.Equal(1000L, TimeManager.ServerTime);
			long now = TimeManager.CurrentTime;
			Assert.InRange(now, 1000L, 1002L);
		}
		finally
		{
			TimeManager.ServerTime = saved;
		}
	}

	[Fact]
	public void DownloadReadsTheListFromTheAssetServerAndStoresTheFirstDataFiles()
	{
		TestGame.Boot();
		string first = "first bundle bytes";
		string later = "later";
		string list = "1.2.3\n"
			+ "ui/first.unity3d\tui\tfirst_data\t" + first.Length + "\t" + Md5(first) + "\n"
			+ "ui/later.unity3d\tui\tlater\t" + later.Length + "\t" + Md5(later) + "\n";
		string stored = ABD.GetFileLoadPath();
		if (Directory.Exists(stored)) Directory.Delete(stored, true);
		using (TestServer server = new TestServer())
		{
			NetworkContext.assetURL = server.Url;
			server.Reply("download_data.txt", list);
			server.Reply("ui/first.unity3d", first);
			server.Reply("ui/later.unity3d", later);

			GameObject go = new GameObject("download");
			DownloadMain main = go.AddComponent<DownloadMain>();
			try
			{
				Assert.True(TestGame.RunUntil(() => main.isDone));
			}
			finally
			{
				UnityEngine.Object.Destroy(go);
				Engine.RunFrames(1);
			}

			Assert.Equal(2, ABD.MinorVer);
			Assert.Equal(2, ABD.Data.Count);
			Assert.StartsWith(Application.persistentDataPath, stored);
			Assert.Equal(first, File.ReadAllText(Path.Combine(stored, "ui/first.unity3d")));
			Assert.False(File.Exists(Path.Combine(stored, "ui/later.unity3d")));
			Assert.True(ABD.GetDataFullPath("ui/first.unity3d").Exists);
			Assert.False(ABD.GetDataFullPath("ui/later.unity3d").Exists);
			Assert.Single(ABD.TagDictionary["first_data"]);
			Assert.Equal(new[] { "download_data.txt", "ui/first.unity3d" }, server.Paths.ToArray());

			// an up-to-date file is not queued again
			Assert.False(AssetBundleDownload.Instance.AddDownload("ui/first.unity3d"));
			Assert.True(AssetBundleDownload.Instance.AddDownload("ui/later.unity3d"));
			Exception error = new Exception("not called");
			Assert.True(AssetBundleDownload.Instance.DownloadStart(delegate(Exception e) { error = e; }));
			Assert.True(TestGame.RunUntil(() => error == null));
			Assert.True(ABD.GetDataFullPath("ui/later.unity3d").Exists);
		}
	}

	[Fact]
	public void DownloadReportsAShortFileAndABadList()
	{
		TestGame.Boot();
		using (TestServer server = new TestServer())
		{
			NetworkContext.assetURL = server.Url;
			server.Reply("download_data.txt", "1.0.0\nui/short.unity3d\tui\t\t100\t00\n");
			server.Reply("ui/short.unity3d", "abc");
			string stored = ABD.GetFileLoadPath();
			if (Directory.Exists(stored)) Directory.Delete(stored, true);

			bool listed = false;
			Exception listError = null;
			AssetBundleData.Instance.Clear();
			AssetBundleData.Instance.StartSequence(delegate() { listed = true; }, delegate(Exception e) { listError = e; });
			Assert.True(TestGame.RunUntil(() => listed || listError != null));
			Assert.True(listed);

			Exception error = null;
			bool called = false;
			Assert.True(AssetBundleDownload.Instance.AddDownload("ui/short.unity3d"));
			Assert.True(AssetBundleDownload.Instance.DownloadStart(delegate(Exception e) { called = true; error = e; }));
			Assert.True(TestGame.RunUntil(() => called));
			AssetBundleDownloadException dl = Assert.IsType<AssetBundleDownloadException>(error);
			Assert.Equal(AssetBundleDownloadException.ERRORCODE.FILEEOF, dl.errorCode);
			Assert.False(File.Exists(Path.Combine(stored, "ui/short.unity3d")));
			Assert.False(AssetBundleDownload.Instance.IsDownload);

			// a list line without its five fields is refused and the list left empty
			server.Reply("download_data.txt", "1.0.0\nui/short.unity3d\tui\n");
			listed = false;
			AssetBundleData.Instance.StartSequence(delegate() { listed = true; }, delegate(Exception e) { listError = e; });
			Assert.True(TestGame.RunUntil(() => listed || listError != null));
			Assert.IsType<AssetBundleData.ParseDownloadDataException>(listError);
			Assert.Empty(ABD.Data);
		}
	}

	private static string Md5(string text)
	{
		using (MD5 md5 = MD5.Create())
		{
			return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
		}
	}
}
