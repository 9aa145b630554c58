/*
 * Maps skill types to asset names. GetSkillPlateName casts an int to the skill type and builds a
 * plate model name, and GetSkillIconName turns an icon type into a sprite name.
 */
using UnityEngine;

/// <summary>
/// アクションに依存する処理をまとめたクラス.
/// </summary>
public class ActionUtility
{
	/// <summary>
	/// スキルのタイプからPlateモデルの名前を取得する.
	/// </summary>
	/// <returns>ModelのAssetName.</returns>
	public static string GetSkillPlateName(int type)
	{
		string fileName = string.Empty;
		
		// The int is cast without a range check, and MS shares the default branch. So only PILOT
		// gives btn_plate_pilot_skill, and every other value gives btn_plate_ms_skill.
		switch((SSPrVActResultInfo.SKILL_TYPE)type){
		case SSPrVActResultInfo.SKILL_TYPE.MS:
		default:
			fileName = "ms_skill";
			break;
		case SSPrVActResultInfo.SKILL_TYPE.PILOT:
			fileName = "pilot_skill";
			break;
		}
		
		return "btn_plate_" + fileName;
	}
	
	/// <summary>
	/// アイコンタイプから、アイコンテクスチャ名を取得する.
	/// </summary>
	/// <returns>Modelのasset名.</returns>
	public static string GetSkillIconName(ACT_SKILL_ICON_TYPE iconType)
	{
		string fileName = string.Empty;
		
		// Unlisted icon types fall back to slash. Suffixes are not always the lowercased enum
		// name, e.g. ATK_UP gives atkup and DASH_UP gives dash.
		switch(iconType){
		case ACT_SKILL_ICON_TYPE.SLASH:
		default:
			fileName = "slash";
			break;
		case ACT_SKILL_ICON_TYPE.SLASH_AREA:
			fileName = "slash_area";
			break;
		case ACT_SKILL_ICON_TYPE.SHOOT:
			fileName = "shoot";
			break;
		case ACT_SKILL_ICON_TYPE.SHOOT_AREA:
			fileName = "shoot_area";
			break;
		case ACT_SKILL_ICON_TYPE.BOMB:
			fileName = "bomb";
			break;
		case ACT_SKILL_ICON_TYPE.STAN:
			fileName = "stan";
			break;
		case ACT_SKILL_ICON_TYPE.ATK_UP:
			fileName = "atkup";
			break;
		case ACT_SKILL_ICON_TYPE.ATK_UP_AREA:
			fileName = "atkup_area";
			break;
		case ACT_SKILL_ICON_TYPE.DEF_UP:
			fileName = "defup";
			break;
		case ACT_SKILL_ICON_TYPE.DEF_UP_AREA:
			fileName = "defup_area";
			break;
		case ACT_SKILL_ICON_TYPE.DASH_UP:
			fileName = "dash";
			break;
		case ACT_SKILL_ICON_TYPE.DASH_UP_AREA:
			fileName = "dash_area";
			break;
		case ACT_SKILL_ICON_TYPE.REPAIR:
			fileName = "repair";
			break;
		case ACT_SKILL_ICON_TYPE.REPAIR_AREA:
			fileName = "repair_area";
			break;
		case ACT_SKILL_ICON_TYPE.HP_UP_PL:
			fileName = "hpup_pl";
			break;
		case ACT_SKILL_ICON_TYPE.EN_UP_PL:
			fileName = "enup_pl";
			break;
		case ACT_SKILL_ICON_TYPE.ATK_UP_PL:
			fileName = "atkup_pl";
			break;
		case ACT_SKILL_ICON_TYPE.DEF_UP_PL:
			fileName = "defup_pl";
			break;
		case ACT_SKILL_ICON_TYPE.DASH_UP_PL:
			fileName = "dash_pl";
			break;
		case ACT_SKILL_ICON_TYPE.FUNNEL:
			fileName = "funnel";
			break;
        case ACT_SKILL_ICON_TYPE.TRANSFORM:
            fileName = "transform";
            break;
		}
		
		// For example, SHOOT_AREA yields spr_icon_skill_shoot_area.
		return string.Format("spr_icon_skill_{0}" , fileName);
	}
}
