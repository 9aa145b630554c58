/**
 * @file TownTileScheduleStartObstacleClearResponse.cs
 * @brief <b>障害物撤去開始レスポンスクラス</b>
 */
 
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * <b>障害物撤去開始レスポンスクラス</b>
 * 障害物撤去開始レスポンスクラスです。
 */
public class TownTileScheduleStartObstacleClearResponse : ServerWebResponse
{
	public SSvResourceInfo resource;
	public SSvTownTileInfo[] tiles;
	public SSvTownBuildInfo[] build;
	public SSvNewsIcon news;
	public SSvQuest[] quest;
	public SSvSkit skit;
	public int[] quest_client_action;
	public SSvTownTileSchedule tile_sche;

	/// <summary>
	/// Arrays tiles, build, quest and quest_client_action start null; resource, news, skit and
	/// tile_sche start as empty instances, so they are never null before parsing.
	/// </summary>
	public TownTileScheduleStartObstacleClearResponse () : base ()
	{
		resource = new SSvResourceInfo();
		tiles = null;
		build = null;
		news = new SSvNewsIcon();
		quest = null;
		skit = new SSvSkit();
		quest_client_action = null;
		tile_sche = new SSvTownTileSchedule();
		__type = "TownTileScheduleStartObstacleClear";
	}

	/// <summary>
	/// Only MoveNext sits in the try, because C# forbids yield return inside a try with a catch. A
	/// parse failure is recorded through SetException and silently ends iteration.
	/// </summary>
	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_TownTileScheduleStartObstacleClearResponse( dictionary, this );
		while( true )
		{
			try
			{
				if( !e.MoveNext() )	break;
			}
			catch( System.Exception exc )
			{
				SetException( exc );
				break;
			}
			// Yields the inner enumerator object on each step rather than its Current value.
			yield return e;
		}
	}
}
