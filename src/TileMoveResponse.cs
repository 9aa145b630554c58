/**
 * 
 * @file  TileMoveResponse.cs
 * @brief タウンのタイル移動のBuilder
 * @date  2014/3/25
 * 
 **/

public class TileMoveResponse : ServerWebResponse
{
	/* members */
	public SSvResourceInfo resource;
	/// <summary>
	/// tiles, quest and quest_client_action start as null, while the other fields start as empty
	/// objects.
	/// </summary>
	public SSvTownTileInfo[] tiles;
	public SSvQuest[] quest;
	public SSvSkit skit;
	public int[] quest_client_action;
	public SSvNewsIcon news;
	public SSvTownTileSchedule tile_sche;
	public SSvResourceTimeRate mat_per_hour;

	/* constructor */
	public TileMoveResponse() : base() {
		this.resource = new SSvResourceInfo();
		this.tiles = null;
		this.quest = null;
		this.skit = new SSvSkit();
		this.quest_client_action = null;
		this.news = new SSvNewsIcon();
		this.tile_sche = new SSvTownTileSchedule();
		this.mat_per_hour = new SSvResourceTimeRate();
		// __type names the API call for this response.
		this.__type = "TileMove";
	}

	/* functions */
	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string,object> dictionary)
	{
		// Each parse step runs inside try/catch; the first exception is saved with SetException
		// and ends enumeration.
		System.Collections.IEnumerator parse_iterator = ServerResponseParseHelper.ParseClass_TileMoveResponse(dictionary, this);
		while (true) {
			try {
				if (!parse_iterator.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}
			// The yield is kept outside the try because C# forbids yield return inside a try with
			// a catch.
			yield return parse_iterator;
		}
	}
	
}

/* End of File */
