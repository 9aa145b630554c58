/**
 * 
 * @file  MixPilotAbilityGrowResponse.cs
 * @brief [能力開花]（パイロット or 支援キャラのスキルに経験値を追加すること。）のBuilder
 * @date  2014/3/25
 * 
 **/

public class MixPilotAbilityGrowResponse : ServerWebResponse
{
	/* members */
	public int add_exp;
	/// <summary>
	/// mix_awake_num and is_awaken are ints that start at zero. old_lv_info and new_lv_info start
	/// as empty level info objects, not null.
	/// </summary>
	public int mix_awake_num;
	public int is_awaken;
	public SSvSkillLevelInfo old_lv_info;
	public SSvSkillLevelInfo new_lv_info;
	public SSvPilot pilot;
	/// <summary>
	/// add_supporter_uniqid, add_pilot_uniqid and the three list arrays start as null, so each
	/// needs a null check before use.
	/// </summary>
	public long[] add_supporter_uniqid;
	public long[] add_pilot_uniqid;
	public SSvResourceInfo resource;
	public SSvUnit[] unit_list;
	public SSvPilot[] pilot_list;
	public SSvSupporter[] supporter_list;

	/* constructor */
	public MixPilotAbilityGrowResponse() : base() {
		this.add_exp = 0;
		this.mix_awake_num = 0;
		this.is_awaken = 0;
		this.old_lv_info = new SSvSkillLevelInfo();
		this.new_lv_info = new SSvSkillLevelInfo();
		this.pilot = new SSvPilot();
		this.add_supporter_uniqid = null;
		this.add_pilot_uniqid = null;
		this.resource = new SSvResourceInfo();
		this.unit_list = null;
		this.pilot_list = null;
		this.supporter_list = null;
		// __type names the API call this response belongs to.
		this.__type = "MixPilotAbilityGrow";
	}

	/* functions */
	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string,object> dictionary)
	{
		// Advances the parse helper step by step; an exception is saved with SetException and
		// stops the loop instead of propagating.
		System.Collections.IEnumerator parse_iterator = ServerResponseParseHelper.ParseClass_MixPilotAbilityGrowResponse(dictionary, this);
		while (true) {
			try {
				if (!parse_iterator.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}
			// The yield stays outside the try because C# forbids yield return inside a try with a
			// catch.
			yield return parse_iterator;
		}
	}
	
}

/* End of File */
