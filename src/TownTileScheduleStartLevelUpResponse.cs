/**
 * @file TownTileScheduleStartLevelUpResponse.cs
 * @brief <b>タイル開発開始レスポンスクラス</b>
 */
 
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * <b>タイル開発開始レスポンスクラス</b>
 * タイル開発開始レスポンスクラスです。
 */
public class TownTileScheduleStartLevelUpResponse : ServerWebResponse
{
	public SSvResourceInfo resource;
	public SSvTownTileInfo[] tiles;
	public SSvTownBuildInfo[] build;
	public SSvItem[] possess_items;
	public SSvBattleShipNum commander_num_info;
	public SSvQuest[] quest;
	public SSvSkit skit;
	public int[] quest_client_action;
	public SSvNewsIcon news;
	public SSvTownTileSchedule tile_sche;

	/// <summary>
	/// Object fields start as fresh empty instances and array fields start null. Until parsing
	/// assigns them, readers see null for tiles, build, possess_items, quest and
	/// quest_client_action.
	/// </summary>
	public TownTileScheduleStartLevelUpResponse () : base ()
	{
		resource = new SSvResourceInfo();
		tiles = null;
		build = null;
		possess_items = null;
		commander_num_info = new SSvBattleShipNum();
		quest = null;
		skit = new SSvSkit();
		quest_client_action = null;
		news = new SSvNewsIcon();
		tile_sche = new SSvTownTileSchedule();
		__type = "TownTileScheduleStartLevelUp";
	}

	/// <summary>
	/// yield return cannot appear inside a try that has a catch, so only MoveNext is guarded. An
	/// exception from the parse helper is stored with SetException and ends the loop instead of
	/// reaching the caller.
	/// </summary>
	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_TownTileScheduleStartLevelUpResponse( dictionary, this );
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
			// Hands back the helper's enumerator object itself, not its Current value, once for
			// each step the helper takes.
			yield return e;
		}
	}
}
