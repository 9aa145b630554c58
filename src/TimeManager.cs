using System;

/// <summary>
/// Server clock. ServerTime is the server's time (unix seconds) from the last response that
/// carried it; CurrentTime is that time moved on by the local time passed since, so it keeps
/// counting between responses. Before any response it is the local clock.
/// </summary>
public static class TimeManager
{
	private static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// 最後に受け取ったサーバー時間.
	/// </summary>
	private static long s_ServerTime = LocalTime;

	/// <summary>
	/// サーバー時間を受け取った時のローカル時間.
	/// </summary>
	private static long s_ReceivedLocalTime = LocalTime;

	private static long LocalTime
	{
		get { return (long)(DateTime.UtcNow - UNIX_EPOCH).TotalSeconds; }
	}

	/// <summary>
	/// サーバー時間(秒).
	/// </summary>
	public static long ServerTime
	{
		get { return s_ServerTime; }
		set
		{
			s_ServerTime = value;
			s_ReceivedLocalTime = LocalTime;
		}
	}

	/// <summary>
	/// 現在のサーバー時間(秒).
	/// </summary>
	public static long CurrentTime
	{
		get { return s_ServerTime + (LocalTime - s_ReceivedLocalTime); }
	}
}
