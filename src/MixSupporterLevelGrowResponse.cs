/**
 * 
 * @file  MixSupporterLevelGrowResponse.cs
 * @brief [強化]（支援キャラにEXPを振る場合のみ）のBuilder
 * @date  2014/3/26
 * 
 **/

public class MixSupporterLevelGrowResponse : ServerWebResponse
{
	/* members */
	public int add_exp;
	/// <summary>
	/// The counters start at zero, and is_awaken is a number, not a bool.
	/// </summary>
	public int mix_awake_num;
	public int is_awaken;
	public SSvSkillLevelInfo old_lv_info;
	public SSvSkillLevelInfo new_lv_info;
	public SSvSupporter supporter;
	public long[] add_supporter_uniqid;
	public long[] add_pilot_uniqid;
	public SSvResourceInfo resource;
	/// <summary>
	/// awaken_message starts as an empty string rather than null, so it can be read without a null
	/// check.
	/// </summary>
	public string awaken_message;
	public SSvPilot[] pilot_list;
	public SSvSupporter[] supporter_list;

	/* constructor */
	public MixSupporterLevelGrowResponse() : base() {
		this.add_exp = 0;
		this.mix_awake_num = 0;
		this.is_awaken = 0;
		this.old_lv_info = new SSvSkillLevelInfo();
		this.new_lv_info = new SSvSkillLevelInfo();
		this.supporter = new SSvSupporter();
		// The uniqid arrays and pilot_list and supporter_list start as null.
		this.add_supporter_uniqid = null;
		this.add_pilot_uniqid = null;
		this.resource = new SSvResourceInfo();
		this.awaken_message = string.Empty;
		this.pilot_list = null;
		this.supporter_list = null;
		// __type records the API name of this response.
		this.__type = "MixSupporterLevelGrow";
	}

	/* functions */
	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string,object> dictionary)
	{
		// Steps the helper's iterator one step at a time; the first exception is kept with
		// SetException and ends parsing.
		System.Collections.IEnumerator parse_iterator = ServerResponseParseHelper.ParseClass_MixSupporterLevelGrowResponse(dictionary, this);
		while (true) {
			try {
				if (!parse_iterator.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}
			// Each step yields the inner iterator, outside the try as C# requires.
			yield return parse_iterator;
		}
	}
	
}

/* End of File */
