/*
 * Holds a card album page: the card_type echoed back, the all_card and get_card counts, several
 * integer id lists, and parameter arrays for mobile suits, pilots and supporters, plus a skit
 * record. The shared parse helper fills these from the reply dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class UserProfileCardAlbumResponse : ServerWebResponse
{
	public int card_type;
	public int all_card;
	public int get_card;
	public int[] unlock_list;
	public int[] new_list;
	public SSvMobileSuit[] ms_param_list;
	public SSvPilot[] pl_param_list;
	public SSvSupporter[] sp_param_list;
	public SSvSkit skit;
	public int[] disp_list;

	/// <summary>
	/// Every array starts null and every count starts at 0, but skit starts as a new SSvSkit
	/// instance. So skit is non-null even when the helper never assigns it, while the arrays can
	/// stay null.
	/// </summary>
	public UserProfileCardAlbumResponse()
	{
		this.card_type = 0;
		this.all_card = 0;
		this.get_card = 0;
		this.unlock_list = null;
		this.new_list = null;
		this.ms_param_list = null;
		this.pl_param_list = null;
		this.sp_param_list = null;
		this.skit = new SSvSkit();
		this.disp_list = null;
		this.__type = "UserProfileCardAlbum";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_UserProfileCardAlbumResponse(dictionary, this);
		for (;;)
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception exception)
			{
				Exception ex = exception;
				this.SetException(ex);
				break;
			}
			// An exception from MoveNext is recorded through SetException and ends the loop, so
			// the caller sees a finished enumerator rather than an exception.
			yield return en;
		}
		yield break;
	}
}
