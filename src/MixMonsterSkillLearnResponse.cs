/**
 * 
 * @file  MixMonsterSkillLearnResponse.cs
 * @brief モンスタースキル習得のBuilder
 * @date  2014/3/25
 * 
 **/

public class MixMonsterSkillLearnResponse : ServerWebResponse
{
	/* members */
	public long add_uniq_id;
	/// <summary>
	/// learn_skill_id and add_uniq_id start at zero, while monster and resource start as empty
	/// objects rather than null.
	/// </summary>
	public int learn_skill_id;
	public SSvMobileSuit monster;
	public SSvResourceInfo resource;
	public SSvUnit[] unit_list;
	public SSvMobileSuit[] monster_list;
	
	/* constructor */
	public MixMonsterSkillLearnResponse() : base() {
		this.add_uniq_id = 0L;
		this.learn_skill_id = 0;
		this.monster = new SSvMobileSuit();
		this.resource = new SSvResourceInfo();
		// unit_list and monster_list stay null until they are assigned, so check them before use.
		this.unit_list = null;
		this.monster_list = null;
		this.__type = "MixMonsterSkillLearn";
	}

	/* functions */
	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string,object> dictionary)
	{
		// Steps the parse helper one step at a time; any exception is recorded with SetException
		// and stops the loop rather than being thrown to the caller.
		System.Collections.IEnumerator parse_iterator = ServerResponseParseHelper.ParseClass_MixMonsterSkillLearnResponse(dictionary, this);
		while (true) {
			try {
				if (!parse_iterator.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}
			// Each yield hands the inner iterator back to whoever is enumerating this method.
			yield return parse_iterator;
		}
	}
	
}

/* End of File */
