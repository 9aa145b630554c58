/*
 * Receives the FieldNameSet reply, which carries only the user's owned-field list; ParseResponse
 * steps ServerResponseParseHelper's FieldNameSet parser and stops at the first exception, storing
 * it through SetException.
 */
using System.Collections; 
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class FieldNameSetResponse : ServerWebResponse
{
	public SSvFieldMapOwnFieldInfo[]    own_field_list;    // SSvFieldMapOwnFieldInfo : 自ユーザーの保有施設情報

	public FieldNameSetResponse()
	{
		// Null before parsing; __type equals the request's "FieldNameSet" tag.
		own_field_list = null;

		__type = "FieldNameSet";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var enumerator = ServerResponseParseHelper.ParseClass_FieldNameSetResponse(dictionary, this);

		while (true)
		{
			try
			{
				{
					if (!enumerator.MoveNext())
					{
						break;
					}
				}
			}
			catch (Exception e)
			{
				SetException(e);
				break;
			}
			yield return enumerator;
		}
	}
}
