/*
 * Receives the LoginStamp reply: current stamp id and name, day counters, a bonus flag and
 * message, and the cell records. ParseResponse feeds them through the parse helper.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class LoginStampResponse : ServerWebResponse{
	public int	current_stamp_id;
	public string	current_stamp_name;
	public int	day_of_stamp;
	public int	total_day;
	public sbyte	is_get_bonus;
	public string	bonus_msg;
	public SSvLoginStamp[] cell;

	/// <summary>
	/// Strings start as string.Empty rather than null and cell starts null, so a reader sees these
	/// defaults for anything the helper does not set.
	/// </summary>
	public LoginStampResponse() {
		current_stamp_id = 0;
		current_stamp_name = string.Empty;
		day_of_stamp = 0;
		total_day = 0;
		is_get_bonus = 0;
		bonus_msg = string.Empty;
		cell = null;
		__type = "LoginStamp";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_LoginStampResponse(dictionary, this);
		while(true)
		{
			// Each step is tried separately from the yield, as C# requires. Errors are kept by
			// SetException rather than thrown.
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
