/**
 * @file TownVisitSupportTileResponse.cs
 * @brief <b>戦力結集エリア解放レスポンスクラス</b>
 */
 
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * <b>戦力結集エリア解放レスポンスクラス</b>
 * 戦力結集エリア解放レスポンスクラスです。
 */
public class TownVisitSupportTileResponse : ServerWebResponse
{
	public SSvTownTileInfo[] tiles;
	public long[] roads;
	public SSvTownExtensionArea[] areas;
	public SSvTownTileSchedule tile_sche;
	public int prize_type;
	public int prize_id;
	public int prize_num;
	public SSvSocialPrizeCount prize_count;
	public sbyte is_prize_get;
	public SSvResourceInfo resource;

	/// <summary>
	/// Arrays tiles, roads and areas start null; prize numbers and is_prize_get start at 0;
	/// tile_sche, prize_count and resource start as empty instances.
	/// </summary>
	public TownVisitSupportTileResponse () : base ()
	{
		tiles = null;
		roads = null;
		areas = null;
		tile_sche = new SSvTownTileSchedule();
		prize_type = 0;
		prize_id = 0;
		prize_num = 0;
		prize_count = new SSvSocialPrizeCount();
		is_prize_get = 0;
		resource = new SSvResourceInfo();
		__type = "TownVisitSupportTile";
	}

	/// <summary>
	/// The try guards only MoveNext, since yield return cannot be inside a try with a catch. A
	/// failure is saved with SetException and ends the loop quietly.
	/// </summary>
	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_TownVisitSupportTileResponse( dictionary, this );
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
			yield return e;
		}
	}
}
