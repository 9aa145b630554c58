/*
 * Static lookups that turn a nation id or an attribute value into a sprite name, returning
 * string.Empty for anything unlisted. The first three methods accept the same four ids.
 */
using UnityEngine;

public class NationSymbol
{
	public static string GetSymbolIconName( int nation_id )
	{
		switch ( nation_id )
		{
		case 1010: return "symbol_efsf";
		case 1020: return "symbol_zeon";
		case 1030: return "symbol_omni";
		case 1040: return "symbol_zaft";
		}
		return string.Empty;
	}

	public static string GetNationIconName( int nation_id )
	{
		switch ( nation_id )
		{
		case 1010: return "nation_icon_efsf";
		case 1020: return "nation_icon_zeon";
		case 1030: return "nation_icon_omni";
		case 1040: return "nation_icon_zaft";
		}
		return string.Empty;
	}

	public static string GetNationColorIconName( int nation_id )
	{
		switch ( nation_id )
		{
		case 1010: return "spr_efsf";
		case 1020: return "spr_zeon";
		case 1030: return "spr_omni";
		case 1040: return "spr_zaft";
		}
		return string.Empty;
	}

	public static string GetNationColorIconNameByAttr( int attr )
	{
		// Attribute values 0 to 3 give the same names that GetNationColorIconName gives for ids
		// 1010 to 1040, in that order.
		switch ( attr )
		{
		case 0: return "spr_efsf";
		case 1: return "spr_zeon";
		case 2: return "spr_omni";
		case 3: return "spr_zaft";
		}
		return string.Empty;
	}
}
