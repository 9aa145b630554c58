/**
 * 
 * @file  MixMonsterSkillRemoveResponse.cs
 * @brief モンスタースキル削除（忘却）のBuilder
 * @date  2014/3/26
 * 
 **/

public class MixMonsterSkillRemoveResponse : ServerWebResponse
{
	/* members */
	public SSvMobileSuit monster;
	/// <summary>
	/// monster starts as an empty object but unit_list starts as null, so only unit_list needs a
	/// null check.
	/// </summary>
	public SSvUnit[] unit_list;
	
	/* constructor */
	public MixMonsterSkillRemoveResponse() : base() {
		this.monster = new SSvMobileSuit();
		this.unit_list = null;
		this.__type = "MixMonsterSkillRemove";
	}

	/* functions */
	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string,object> dictionary)
	{
		// Any exception from a parse step is kept through SetException and ends the enumeration
		// quietly.
		System.Collections.IEnumerator parse_iterator = ServerResponseParseHelper.ParseClass_MixMonsterSkillRemoveResponse(dictionary, this);
		while (true) {
			try {
				if (!parse_iterator.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}
			// The yield is kept outside the try, where C# allows it.
			yield return parse_iterator;
		}
	}
	
}

/* End of File */
