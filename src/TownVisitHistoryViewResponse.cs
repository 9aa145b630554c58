/**
 * @file TownVisitHistoryViewResponse.cs
 * @brief <b>ビジターログ一覧取得レスポンスクラス</b>
 */
 
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * <b>ビジターログ一覧取得レスポンスクラス</b>
 * ビジターログ一覧取得レスポンスクラスです。
 */
public class TownVisitHistoryViewResponse : ServerWebResponse
{
	public int user_id;
	public string user_name;
	public int user_icon;
	public int alliance_id;
	public string alliance_name;
	public int total_num;
	public int today_num;
	public int cur_page;
	public int max_page;
	public SSvTownVisitor[] visitor_list;

	/// <summary>
	/// Numbers start at 0, names at string.Empty, and visitor_list at null, so a reply that leaves
	/// visitor_list unset yields null rather than an empty array.
	/// </summary>
	public TownVisitHistoryViewResponse () : base ()
	{
		user_id = 0;
		user_name = string.Empty;
		user_icon = 0;
		alliance_id = 0;
		alliance_name = string.Empty;
		total_num = 0;
		today_num = 0;
		cur_page = 0;
		max_page = 0;
		visitor_list = null;
		__type = "TownVisitHistoryView";
	}

	/// <summary>
	/// yield return is not allowed in a try with a catch, so the try wraps only MoveNext. On an
	/// exception the error is saved with SetException and iteration stops without rethrowing.
	/// </summary>
	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_TownVisitHistoryViewResponse( dictionary, this );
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
