/**
 * @file TradeExecResponse.cs
 * @brief <b>交易所レスポンスクラス</b>
 */
 
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * <b>交易所レスポンスクラス</b>
 * 交易所レスポンスクラスです。
 */
public class TradeExecResponse : ServerWebResponse
{
	public SSvResourceInfo resource;
	public SSvQuest[] quest;
	public SSvSkit skit;
	public int[] quest_client_action;
	public SSvNewsIcon news;

	/// <summary>
	/// quest and quest_client_action start null; resource, skit and news start as empty instances.
	/// </summary>
	public TradeExecResponse () : base ()
	{
		resource = new SSvResourceInfo();
		quest = null;
		skit = new SSvSkit();
		quest_client_action = null;
		news = new SSvNewsIcon();
		__type = "TradeExec";
	}

	/// <summary>
	/// MoveNext is wrapped alone because yield return cannot sit in a try with a catch. An
	/// exception is passed to SetException and ends iteration.
	/// </summary>
	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_TradeExecResponse( dictionary, this );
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
