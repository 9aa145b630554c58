/**
 * @file Tutorial2TileScheduleStartBuildResponse.cs
 * @brief <b>敵基地ロード前の希望の光出現レスポンスクラス</b>
 */
 
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * <b>敵基地ロード前の希望の光出現レスポンスクラス</b>
 * 敵基地ロード前の希望の光出現レスポンスクラスです。
 */
public class Tutorial2TileScheduleStartBuildResponse : ServerWebResponse
{
	public SSvResourceInfo resource;
	public SSvTownTileInfo[] tiles;
	public SSvTownBuildInfo[] build;
	public SSvTownTileSchedule tile_sche;

	/// <summary>
	/// resource and tile_sche start as empty instances, while tiles and build stay null until
	/// parsing assigns them, so callers reading the arrays must allow for null.
	/// </summary>
	public Tutorial2TileScheduleStartBuildResponse () : base ()
	{
		resource = new SSvResourceInfo();
		tiles = null;
		build = null;
		tile_sche = new SSvTownTileSchedule();
		__type = "Tutorial2TileScheduleStartBuild";
	}

	/// <summary>
	/// yield return is barred from a try with a catch, so only MoveNext is guarded. A parse
	/// exception is stored through SetException and ends the loop.
	/// </summary>
	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_Tutorial2TileScheduleStartBuildResponse( dictionary, this );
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
