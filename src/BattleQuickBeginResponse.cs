/*
 * Reply to BattleQuickBegin, holding a war info record, a matching rank string, type and map
 * numbers, and the team list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleQuickBeginResponse : ServerWebResponse
{
	public SSvWarInfo battle_sche_info;

	public string matching_rank;

	public int battle_quick_type;

	public int map_type;

	public SSvBattleQuickTeam[] team_list;

	public BattleQuickBeginResponse()
	{
		this.battle_sche_info = new SSvWarInfo();
		// matching_rank starts as an empty string rather than null, and battle_sche_info as a new
		// object, so both can be read without a null check; team_list starts null.
		this.matching_rank = string.Empty;
		this.battle_quick_type = 0;
		this.map_type = 0;
		this.team_list = null;
		this.__type = "BattleQuickBegin";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleQuickBeginResponse(dictionary, this);
		for (;;)
		{
			try
			{
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				base.SetException(ex);
				break;
			}
			yield return enumerator;
		}
		yield break;
	}
}
