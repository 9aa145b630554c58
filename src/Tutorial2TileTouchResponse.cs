/*
 * Holds the Tutorial2TileTouch reply: a tile schedule, resource info, and arrays of tiles and
 * builds. The schedule and resources start as empty objects while both arrays start null.
 * ParseResponse fills them by stepping ServerResponseParseHelper's coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial2TileTouchResponse : ServerWebResponse
{
	// SSvTownTileSchedule
	public SSvTownTileSchedule tile_sche;

	// SSvTownTileInfo[]
	public SSvTownTileInfo[] tiles;

	// SSvResourceInfo
	public SSvResourceInfo resource;

	// SSvTownBuildInfo[]
	public SSvTownBuildInfo[] build;

	public Tutorial2TileTouchResponse() 
	{
		tile_sche = new SSvTownTileSchedule();
		tiles = null;
		resource = new SSvResourceInfo();
		build = null;
		__type = "Tutorial2TileTouch";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_Tutorial2TileTouchResponse(dictionary,this);
		
		// A throw from MoveNext is captured by SetException and ends parsing.
		while(true)
		{
			try
			{
				if(false == enumerator.MoveNext())
				{
					break;
				}
			}
			catch(Exception e)
			{
				SetException(e);
				break;
			}
			yield return enumerator;
		}
	}
}
