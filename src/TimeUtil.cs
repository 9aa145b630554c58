using System;

/// <summary>
/// Formats times for labels. Server times are unix seconds.
/// </summary>
public static class TimeUtil
{
	/// <summary>
	/// 残り時間の表示形式.
	/// </summary>
	public enum TIME_TYPE
	{
		HHMMSS,		// 01:02:03
		HHHMMSS,	// 001:02:03
		MMSS,		// 62:03
		DHHMMSS,	// 1d 01:02:03
		DHHMM,		// 1d 01:02
	}

	/// <summary>
	/// 日時の表示形式.
	/// </summary>
	public enum DATE_TYPE
	{
		DATETIME,	// 2014/01/02 03:04
		DATETIME_S,	// 2014/01/02 03:04:05
		TIME,		// 03:04
		TIME_S,		// 03:04:05
	}

	private static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// 秒数を文字列にする.
	/// </summary>
	public static string Time2String(long sec)
	{
		return Time2String(sec, TIME_TYPE.HHMMSS);
	}

	/// <summary>
	/// 秒数を文字列にする. A negative count is shown as zero.
	/// </summary>
	public static string Time2String(long sec, TIME_TYPE type)
	{
		if (sec < 0)
		{
			sec = 0;
		}
		long s = sec % 60;
		long m = (sec / 60) % 60;
		long h = sec / 3600;
		long d = sec / 86400;
		switch (type)
		{
		case TIME_TYPE.HHHMMSS:
			return string.Format("{0:D3}:{1:D2}:{2:D2}", h, m, s);
		case TIME_TYPE.MMSS:
			return string.Format("{0:D2}:{1:D2}", sec / 60, s);
		case TIME_TYPE.DHHMMSS:
			return string.Format("{0}d {1:D2}:{2:D2}:{3:D2}", d, h % 24, m, s);
		case TIME_TYPE.DHHMM:
			return string.Format("{0}d {1:D2}:{2:D2}", d, h % 24, m);
		default:
			return string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);
		}
	}

	/// <summary>
	/// 日時を文字列にする.
	/// </summary>
	public static string Date2String(DateTime date, DATE_TYPE type)
	{
		switch (type)
		{
		case DATE_TYPE.DATETIME_S:
			return date.ToString("yyyy/MM/dd HH:mm:ss");
		case DATE_TYPE.TIME:
			return date.ToString("HH:mm");
		case DATE_TYPE.TIME_S:
			return date.ToString("HH:mm:ss");
		default:
			return date.ToString("yyyy/MM/dd HH:mm");
		}
	}

	/// <summary>
	/// unix秒を日時にする. UTC unless isLocal.
	/// </summary>
	public static DateTime GetDateTime(long time, bool isLocal = false)
	{
		DateTime date = UNIX_EPOCH.AddSeconds(time);
		if (isLocal)
		{
			return date.ToLocalTime();
		}
		return date;
	}

	/// <summary>
	/// サーバー時間をローカルの日時にする; the same clock as GetDateTime(time, true), so the two
	/// can be compared and subtracted.
	/// </summary>
	public static DateTime ServerTime2DateTime(long time)
	{
		return GetDateTime(time, true);
	}
}
