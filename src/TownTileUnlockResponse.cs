/**
 * @file TownTileUnlockResponse.cs
 * @brief <b>タイル解放レスポンスクラス</b>
 */
 
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * <b>タイル解放レスポンスクラス</b>
 * タイル解放レスポンスクラスです。
 */
public class TownTileUnlockResponse : ServerWebResponse
{
	public SSvItem[] possess_items;
	public int[] unlock_tile;
	public SSvNewsIcon news;

	/// <summary>
	/// news starts as an empty instance, while possess_items and unlock_tile stay null until
	/// parsing assigns them.
	/// </summary>
	public TownTileUnlockResponse () : base ()
	{
		possess_items = null;
		unlock_tile = null;
		news = new SSvNewsIcon();
		__type = "TownTileUnlock";
	}

	/// <summary>
	/// A parse exception is caught around MoveNext only, stored via SetException, and ends the
	/// loop, since yield return cannot sit in a try with a catch.
	/// </summary>
	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_TownTileUnlockResponse( dictionary, this );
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
