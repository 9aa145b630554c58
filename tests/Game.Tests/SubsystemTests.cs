using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs that need no screen: local save data, the temporary buffer, time formatting and the
/// server clock, the fleet's move state and UI groups. The chat service is in FeatureJobTests (J6);
/// the asset-bundle downloader in DownloadTests.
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

	[Theory]
	[InlineData(3723L, TimeUtil.TIME_TYPE.HHMMSS, "01:02:03")]
	[InlineData(3723L, TimeUtil.TIME_TYPE.HHHMMSS, "001:02:03")]
	[InlineData(3723L, TimeUtil.TIME_TYPE.MMSS, "62:03")]
	[InlineData(93784L, TimeUtil.TIME_TYPE.DHHMMSS, "1d 02:03:04")]
	[InlineData(93784L, TimeUtil.TIME_TYPE.DHHMM, "1d 02:03")]
	[InlineData(93784L, TimeUtil.TIME_TYPE.HHMMSS, "26:03:04")]
	[InlineData(-5L, TimeUtil.TIME_TYPE.HHMMSS, "00:00:00")]
	public void Time2StringFormatsRemainingSeconds(long sec, TimeUtil.TIME_TYPE type, string expected)
	{
		Assert.Equal(expected, TimeUtil.Time2String(sec, type));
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

	// Field ids and the fleet's move time and reach are in FeatureJobTests (J21); this is the
	// state the field map shows for a chosen target.
	[Theory]
	[InlineData(4, 3, false, FieldDef.FLEET_MOVE_STATE.MOVE_OK)]
	[InlineData(3, 3, false, FieldDef.FLEET_MOVE_STATE.TOO_FAR)]	// exactly at the limit
	[InlineData(9, 9, true, FieldDef.FLEET_MOVE_STATE.MOVING)]		// moving: whatever the distance
	public void FleetMoveStateIsMovingOrWithinTheLimit(int limit, int toCol, bool moving, FieldDef.FLEET_MOVE_STATE expected)
	{
		SSvBattleShipBonus saved = PlayerContext.battleshipBonus;
		try
		{
			PlayerContext.battleshipBonus = null;
			SSvBattleShipBaseData ship = new SSvBattleShipBaseData { move_speed = 100, move_limit = limit };
			FieldDef.Fleet fleet = new FieldDef.Fleet();
			fleet.grid = new FieldDef.Grid(0, 0);
			if (moving) fleet.tgtGrid = new FieldDef.Grid(1, 1);
			else fleet.tgtGrid.invalidate();	// not moving, as FieldmapCommData sets it
			FieldDef.Grid target = new FieldDef.Grid(toCol, 0);
			Assert.Equal(expected, FieldUtil.GetFleetMoveState(fleet, target, ship));
			Assert.Equal(FieldDef.FLEET_MOVE_STATE.NONE, FieldUtil.GetFleetMoveState(fleet, target, null));
		}
		finally
		{
			PlayerContext.battleshipBonus = saved;
		}
	}

	[Fact]
	public void UiGroupsHoldWhatIsMadeBetweenBeginAndEndAndClearGroupDestroysIt()
	{
		TestGame.Boot();
		Camera ui = UIManager.GetCamera("ui");
		Assert.NotNull(ui);
		Assert.Null(UIManager.GetCamera("t4_none"));
		Assert.Null(UIManager.Instantiate("Assets/Resources/Prefabs/Inventory/Presentbox/presentbox.prefab", "ui", UIAnchor.Side.Center));

		GameObject prefab = new GameObject("t4_prefab");
		UIManager.BeginGroup("t4_group");
		GameObject inGroup = UIManager.Instantiate(prefab, "ui", UIAnchor.Side.Center, null, "t4_window");
		GameObject panel = UIManager.InstantiatePanel(prefab, "ui_fore", "t4_panel");
		UIManager.EndGroup();
		GameObject outside = UIManager.Instantiate(prefab, "ui", UIAnchor.Side.Center, null, "t4_outside");

		Assert.True(inGroup.transform.IsChildOf(ui.transform));
		Assert.True(panel.transform.IsChildOf(UIManager.GetCamera("ui_fore").transform));
		Assert.True(UIManager.IsExist("t4_group"));
		Assert.Same(inGroup, UIManager.GetUIObject("t4_window"));

		UIManager.ClearGroup("t4_group");
		Engine.RunFrames(1);
		Assert.True(inGroup == null);
		Assert.True(panel == null);
		Assert.False(UIManager.IsExist("t4_group"));
		Assert.Null(UIManager.GetUIObject("t4_window"));
		Assert.Same(outside, UIManager.GetUIObject("t4_outside"));

		UIManager.RemoveUIObject("t4_outside");
		UnityEngine.Object.Destroy(prefab);
		Engine.RunFrames(1);
		Assert.Null(UIManager.GetUIObject("t4_outside"));
	}
}
