/*
 * Holds the Tutorial2RecoveryMonster reply. monster and resource are created empty up front, so
 * they are not null before parsing, while recovery_tm starts at 0. ParseResponse steps the
 * helper's parser and stops at the first exception, passing it to SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial2RecoveryMonsterResponse : ServerWebResponse
{
	public int recovery_tm;

	public SSvMobileSuit monster;

	public SSvResourceInfo resource;

	public Tutorial2RecoveryMonsterResponse()
	{
		recovery_tm = 0;
		monster = new SSvMobileSuit();
		resource = new SSvResourceInfo();
		__type = "Tutorial2RecoveryMonster";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_Tutorial2RecoveryMonsterResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return en;
		}
	}
}
