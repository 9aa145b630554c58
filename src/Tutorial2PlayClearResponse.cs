/**
 * @file Tutorial2PlayClearResponse.cs
 * @brief <b>チュートリアル戦闘クリアレスポンスクラス</b>
 */
 
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * <b>チュートリアル戦闘クリアレスポンスクラス</b>
 * チュートリアル戦闘クリアレスポンスクラスです。
 */
public class Tutorial2PlayClearResponse : ServerWebResponse
{

	/// <summary>
	/// With no data fields, only __type is set; the reply is used through the base class alone.
	/// </summary>
	public Tutorial2PlayClearResponse () : base ()
	{
		__type = "Tutorial2PlayClear";
	}

	/// <summary>
	/// The parse helper runs even though this class has no fields of its own. Any exception from
	/// MoveNext is stored with SetException and stops iteration, since yield return cannot be
	/// inside a try with a catch.
	/// </summary>
	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_Tutorial2PlayClearResponse( dictionary, this );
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
