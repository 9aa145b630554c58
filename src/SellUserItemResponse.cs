/**
 * 
 * @file  SellUserItemResponse.cs
 * @brief 支援キャラ売却のBuilder
 * @date  2014/3/26
 * 
 **/

public class SellUserItemResponse : ServerWebResponse
{
	/* members */
	public SSvResourceInfo resource;
	/// <summary>
	/// possess_items starts as null, while resource, commander_num_info and news start as empty
	/// objects.
	/// </summary>
	public SSvItem[] possess_items;
	public SSvBattleShipNum commander_num_info;
	public SSvNewsIcon news;

	/* constructor */
	public SellUserItemResponse() : base() {
		this.resource = new SSvResourceInfo();
		this.possess_items = null;
		this.commander_num_info = new SSvBattleShipNum();
		this.news = new SSvNewsIcon();
		// __type names the API call for this response.
		this.__type = "SellUserItem";
	}

	/* functions */
	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string,object> dictionary)
	{
		// Steps the parse helper and turns any thrown exception into a SetException call that ends
		// the loop.
		System.Collections.IEnumerator parse_iterator = ServerResponseParseHelper.ParseClass_SellUserItemResponse(dictionary, this);
		while (true) {
			try {
				if (!parse_iterator.MoveNext()) {
					break;
				}
			} catch (System.Exception e) {
				SetException(e);
				break;
			}
			// The yield sits outside the try, as C# requires.
			yield return parse_iterator;
		}
	}
	
}

/* End of File */
