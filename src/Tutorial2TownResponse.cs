/*
 * Holds the Tutorial2Town reply: builds, tiles, nation_id, a tile schedule, resources, server_tm,
 * areas and roads. The arrays start null and the numbers 0, while the schedule and resources start
 * as empty objects, so a field the parser skips keeps that default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial2TownResponse : ServerWebResponse
{
	// SSvTownBuildInfo[]
	public SSvTownBuildInfo[] build;

	// SSvTownTileInfo[]
	public SSvTownTileInfo[] tiles;

	// int
	public int nation_id;

	// SSvTownTileSchedule
	public SSvTownTileSchedule tile_sche;

	// SSvResourceInfo
	public SSvResourceInfo resource;

	// long
	public long server_tm;

	// SSvTownExtensionArea[]
	public SSvTownExtensionArea[] areas;

	// long[]
	public long[] roads;

	public Tutorial2TownResponse() 
	{
		build = null;
		tiles = null;
		nation_id = 0;
		tile_sche = new SSvTownTileSchedule();
		resource = new SSvResourceInfo();
		server_tm = 0;
		areas = null;
		roads = null;
		__type = "Tutorial2Town";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_Tutorial2TownResponse(dictionary,this);
		
		// Each step yields the helper's enumerator. An exception is recorded with SetException and
		// stops the loop.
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
