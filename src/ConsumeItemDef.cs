/*
 * Declares 33 distinct integer constants grouped by leading digit: 50001–50007, 60001–60005,
 * 70001–70014, 80001–80006 and a single 90001.
 */
using UnityEngine;

public class ConsumeItemDef
{
	/// <summary>
	/// Seven consecutive values, 50001 to 50007, in step with the letters A to G.
	/// </summary>
	public const int AREA_LICENSE_A = 50001;
	public const int AREA_LICENSE_B = 50002;
	public const int AREA_LICENSE_C = 50003;
	public const int AREA_LICENSE_D = 50004;
	public const int AREA_LICENSE_E = 50005;
	public const int AREA_LICENSE_F = 50006;
	public const int AREA_LICENSE_G = 50007;
	/// <summary>
	/// Five values, 60001 to 60005, again in step with the letters A to E.
	/// </summary>
	public const int MAT_TILE_BASE_A = 60001;
	public const int MAT_TILE_BASE_B = 60002;
	public const int MAT_TILE_BASE_C = 60003;
	public const int MAT_TILE_BASE_D = 60004;
	public const int MAT_TILE_BASE_E = 60005;
	/// <summary>
	/// This is the only value in the 90000 range, and it is declared between the 60000 and 70000
	/// blocks, so declaration order does not follow value order.
	/// </summary>
	public const int BATTLE_LICENSE = 90001;
	/// <summary>
	/// Fourteen consecutive values, 70001 to 70014.
	/// </summary>
	public const int MAT_CMDR_WHITEBASE = 70001;
	public const int MAT_CMDR_SALAMIS = 70002;
	public const int MAT_CMDR_MEDEA = 70003;
	public const int MAT_CMDR_MUSAI = 70004;
	public const int MAT_CMDR_ZANZIBAR = 70005;
	public const int MAT_CMDR_GALLOP = 70006;
	public const int MAT_CMDR_GAW = 70007;
	public const int MAT_CMDR_MADANGLER = 70008;
	public const int MAT_CMDR_ARCHANGEL = 70009;
	public const int MAT_CMDR_ETERNAL = 70010;
	public const int MAT_CMDR_KUSANAGI = 70011;
	public const int MAT_CMDR_VESALIUS = 70012;
	public const int MAT_CMDR_LESSEPS = 70013;
	public const int MAT_CMDR_BARNARD = 70014;
	/// <summary>
	/// Six consecutive values, 80001 to 80006, forming the last block declared.
	/// </summary>
	public const int MAT_TILE_HOUSE_SHORT = 80001;
	public const int MAT_TILE_IRON_SHORT = 80002;
	public const int MAT_TILE_OIL_SHORT = 80003;
	public const int MAT_TILE_RADAR = 80004;
	public const int MAT_TILE_ANTAINER = 80005;
	public const int MAT_TILE_P_ESP_UP = 80006;
}
