/**
 * 
 * @file  MixMonsterSkillGrowResponse.cs
 * @brief [モンスタースキル研究]（モンスタースキル経験値）追加のBuilder
 * @date  2014/3/25
 * 
 **/

public class MixMonsterSkillGrowResponse : ServerWebResponse
{
	/* members */
	public int add_exp;
	/// <summary>
	/// add_exp, mix_awake_num and is_awaken all start at zero, and is_awaken is an int rather than
	/// a bool, so read it as a number.
	/// </summary>
	public int mix_awake_num;
	public int is_awaken;
	public SSvSkillLevelInfo old_lv_info;
	public SSvSkillLevelInfo new_lv_info;
	public SSvMobileSuit monster;
	/// <summary>
	/// add_uniqid, unit_list and monster_list start as null rather than empty arrays, so code that
	/// reads them must check for null before iterating.
	/// </summary>
	public long[] add_uniqid;
	public SSvResourceInfo resource;
	public SSvUnit[] unit_list;
	public SSvMobileSuit[] monster_list;

	/* constructor */
	public MixMonsterSkillGrowResponse() : base() {
		this.add_exp = 0;
		this.mix_awake_num = 0;
		this.is_awaken = 0;
		this.old_lv_info = new SSvSkillLevelInfo();
		this.new_lv_info = new SSvSkillLevelInfo();
		this.monster = new SSvMobileSuit();
		this.add_uniqid = null;
		this.resource = new SSvResourceInfo();
		this.unit_list = null;
		this.monster_list = null;
		this.__type = "MixMonsterSkillGrow";
	}

	/* functions */
	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string,object> dictionary)
	{
		// Each outer step advances the helper's iterator once; an exception from that step is
		// stored with SetException and ends the loop instead of reaching the caller.
		System.Collections.IEnumerator parse_iterator = ServerResponseParseHelper.ParseClass_MixMonsterSkillGrowResponse(dictionary, this);
		while (true) {
			try {
				if (!parse_iterator.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}
			// The yield sits outside the try because C# does not allow yield return inside a try
			// block that has a catch clause.
			yield return parse_iterator;
		}
	}
	
}

/* End of File */
