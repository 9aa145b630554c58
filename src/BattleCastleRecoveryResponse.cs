/*
 * Holds the BattleCastleRecovery reply and fills it through ServerResponseParseHelper. A parse
 * exception is recorded with SetException instead of leaving the enumerator.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleCastleRecoveryResponse : ServerWebResponse
{
    public SSvNewsIcon	news;

	public BattleCastleRecoveryResponse()
	{
		news				= new SSvNewsIcon();
		__type				= "BattleCastleRecovery";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleCastleRecoveryResponse(dictionary, this);
		// Only MoveNext sits inside the try, because C# does not allow a yield return inside a try
		// block that has a catch clause.
		while (true) {
			try {
				if (!e.MoveNext())
					break;
			}
			catch (System.Exception ex) {
				SetException(ex);
				break;
			}
			yield return e;
		}
	}
};
