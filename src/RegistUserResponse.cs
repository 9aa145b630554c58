/*
 * Receives the RegistUser reply: the new user_id and a skit object. The skit starts as an empty
 * instance rather than null until the parse helper writes it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class RegistUserResponse : ServerWebResponse{
	public int	user_id;
	public SSvSkit	skit;

	public RegistUserResponse() {
		user_id = 0;
		skit = new SSvSkit();
		__type = "RegistUser";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_RegistUserResponse(dictionary, this);
		while(true)
		{
			// The try holds only MoveNext, as C# forbids a yield in a try with a catch. An
			// exception is stored with SetException.
			try
			{
				if(!enu.MoveNext())
				{
					break;
				}
			}
			catch(System.Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return enu;
		}
	}
}
