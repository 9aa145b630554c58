/**
 * @file TownVisitResponse.cs
 * @brief <b>街閲覧レスポンスクラス</b>
 */
 
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * <b>街閲覧レスポンスクラス</b>
 * 街閲覧レスポンスクラスです。
 */
public class TownVisitResponse : ServerWebResponse
{
	public SSvTownTileInfo[] tiles;
	public long[] roads;
	public SSvTownExtensionArea[] areas;
	public long support_tile_uniq_id;
	public sbyte is_already_visit;
	public sbyte is_exist_support_tile;
	public int user_defeat_rank;
	public int nation_id;
	public string colony_name;
	public int user_id;
	public int user_icon_id;
	public string user_name;
	public int battle_level;
	public int battle_exp_cur;
	public int battle_exp_next;
	public int alliance_id;
	public string alliance_name;
	public SSvSocialMapFeed[] feed_list;
	public SSvTownTileSchedule tile_sche;
	public SSvMobileSuitRepair[] task_create;
	public SSvSocialPrizeCount prize_count;

	/// <summary>
	/// Only tile_sche and prize_count start as instances; arrays start null, numbers and sbyte
	/// flags at 0, and names at string.Empty, so callers reading the arrays must allow for null
	/// until parsing fills them.
	/// </summary>
	public TownVisitResponse () : base ()
	{
		tiles = null;
		roads = null;
		areas = null;
		support_tile_uniq_id = 0L;
		is_already_visit = 0;
		is_exist_support_tile = 0;
		user_defeat_rank = 0;
		nation_id = 0;
		colony_name = string.Empty;
		user_id = 0;
		user_icon_id = 0;
		user_name = string.Empty;
		battle_level = 0;
		battle_exp_cur = 0;
		battle_exp_next = 0;
		alliance_id = 0;
		alliance_name = string.Empty;
		feed_list = null;
		tile_sche = new SSvTownTileSchedule();
		task_create = null;
		prize_count = new SSvSocialPrizeCount();
		__type = "TownVisit";
	}

	/// <summary>
	/// An exception from the helper during MoveNext is caught, kept through SetException, and ends
	/// the loop, because yield return cannot be inside a try with a catch.
	/// </summary>
	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_TownVisitResponse( dictionary, this );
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
			// Yields the helper enumerator object itself at each step, not its Current value.
			yield return e;
		}
	}
}
