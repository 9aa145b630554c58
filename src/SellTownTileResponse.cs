/**
 * 
 * @file  SellTownTileResponse.cs
 * @brief 施設削除のBuilder
 * @date  2014/3/27
 * 
 **/

public class SellTownTileResponse : ServerWebResponse
{
	/* members */
	public SSvResourceInfo resource;
	/// <summary>
	/// tiles, build, quest and quest_client_action are arrays that start as null. Every other field
	/// starts as an empty object.
	/// </summary>
	public SSvTownTileInfo[] tiles;
	public SSvTownBuildInfo[] build;
	public SSvBattleShipNum commander_num_info;
	public SSvQuest[] quest;
	public SSvSkit skit;
	public int[] quest_client_action;
	public SSvNewsIcon news;
	public SSvTownTileSchedule tile_sche;
	public SSvResourceTimeRate mat_per_hour;
	public SSvBattleShipBonus commander_bonus;

	/* constructor */
	public SellTownTileResponse() : base() {
		this.resource = new SSvResourceInfo();
		this.tiles = null;
		this.build = null;
		// Object fields are created up front so that code reading a fresh response finds empty
		// objects there, not null.
		this.commander_num_info = new SSvBattleShipNum();
		this.quest = null;
		this.skit = new SSvSkit();
		this.quest_client_action = null;
		this.news = new SSvNewsIcon();
		this.tile_sche = new SSvTownTileSchedule();
		this.mat_per_hour = new SSvResourceTimeRate();
		this.commander_bonus = new SSvBattleShipBonus();
		// __type names the API call this response belongs to.
		this.__type = "SellTownTile";
	}

	/* functions */
	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string,object> dictionary)
	{
		// An exception from any parse step is saved with SetException and stops the loop instead
		// of reaching the caller.
		System.Collections.IEnumerator parse_iterator = ServerResponseParseHelper.ParseClass_SellTownTileResponse(dictionary, this);
		while (true) {
			try {
				if (!parse_iterator.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}
			// The yield is outside the try because C# forbids yield return inside a try with a
			// catch.
			yield return parse_iterator;
		}
	}
	
}

/* End of File */
