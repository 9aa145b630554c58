/*
 * Reply of GachaBoxReset holding one gacha pack record, created empty in the constructor and then
 * filled by the shared parse helper; parse errors are captured through SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ガチャBOXリセット結果
/// </summary>
public class GachaBoxResetResponse : ServerWebResponse
{
	public SSvGachaPack pack;

	public GachaBoxResetResponse()
	{
		pack = new SSvGachaPack();

		__type = "GachaBoxReset";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_GachaBoxResetResponse(dictionary, this);
		while(true) {
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
