/// <summary>
/// Receives a user profile: alliance, names, comment, ranks, battle level and experience,
/// favourites and several int arrays. The constructor presets ints to 0, strings to empty and
/// arrays to null. ParseResponse fills the fields by stepping ServerResponseParseHelper's parser,
/// and stops on the first exception after SetException records it.
/// </summary>
public class UserProfileResponse : ServerWebResponse
{
	public int isin_battle;
	public int nation_id;
	public int alliance_id;
	public string alliance_name;
	public int alliance_role;
	public int user_id;
	public string user_name;
	public string comment;
	public int defeat_rank;
	public int level;
	public int defeat_score;
	public string colony_name;
	/// <summary>
	/// The three int arrays start null rather than empty, so readers must check them before
	/// indexing in case the parser did not assign them.
	/// </summary>
	public int[] unlock_icon_list;
	public int user_char_icon;
	public int battle_level;
	public int battle_exp_prev;
	public int battle_exp_cur;
	public int battle_exp_next;
	public int title_id;
	public int chara_id_mons;
	public int chara_id_char;
	public int battle_id;
	public int frield_req_state;
	public int open_season_result;
	public string account_id;
	public int[] disp_season;
	public int[] disp_list;

	/// <summary>
	/// Every field gets an explicit default, so an instance read before or without parsing holds 0,
	/// empty text or null arrays.
	/// </summary>
	public UserProfileResponse()
	{
		isin_battle = 0;
		nation_id = 0;
		alliance_id = 0;
		alliance_name = string.Empty;
		alliance_role = 0;
		user_id = 0;
		user_name = string.Empty;
		comment = string.Empty;
		defeat_rank = 0;
		level = 0;
		defeat_score = 0;
		colony_name = string.Empty;
		unlock_icon_list = null;
		user_char_icon = 0;
		battle_level = 0;
		battle_exp_prev = 0;
		battle_exp_cur = 0;
		battle_exp_next = 0;
		title_id = 0;
		chara_id_mons = 0;
		chara_id_char = 0;
		battle_id = 0;
		frield_req_state = 0;
		open_season_result = 0;
		account_id = string.Empty;
		disp_season = null;
		disp_list = null;

		__type = "UserProfile";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_UserProfileResponse(dictionary, this);
		while( true )
		{
			try
			{
				if( ! __enumerator.MoveNext() )
				{	// no more steps
					break;
				}
			}
			catch( System.Exception __exception )
			{
				SetException( __exception );
				break;
			}

			// yield next object
			yield return __enumerator;
		}
	}
}
