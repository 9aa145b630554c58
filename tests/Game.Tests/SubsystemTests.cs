using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs that need no screen: local save data, the temporary buffer and the server clock. The
/// chat service is in FeatureJobTests (J6); the asset-bundle downloader in DownloadTests.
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
}
