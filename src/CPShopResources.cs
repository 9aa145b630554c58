/*
 * Maps shop catalog ids to sprite names and texture file paths. Any id not listed in the switch
 * gets an empty sprite name, and the five cost ids share one sprite.
 */
using UnityEngine;

public class CPShopResources
{
	public static string SpriteName_CatalogItem( int id )
	{
		switch ( id ) {
			case 1001500:
				return "spr_shop_money_15up";
			case 1011500:
				return "spr_shop_oil_15up";
			case 1021500:
				return "spr_shop_iron_15up";
				
			case 2001000:
				return "spr_shop_attack_10up";
			case 2002000:
				return "spr_shop_deffence_10up";
			case 2003000:
				return "spr_shop_msexp_30up";
				
			case 2005100:
			case 2005200:
			case 2005300:
			case 2005400:
			case 2005500:
				return "spr_shop_ms_cost";
				
			case 5001000:
				return "spr_shop_action_entry";
		}
		
		return string.Empty;
	}
	
	public static string TexturePath_CatalogItem( int id )
	{
		// D7 zero-pads the id to seven digits, so id 42 gives "item_0000042.png" appended to the
		// SHOP texture folder.
		return TextureUtil.GetPath( TextureUtil.Path.SHOP ) + string.Format( "item_{0:D7}.png", id );
	}
}
