/*
 * Holds the resource paths of the battle scene's prefabs as string constants, grouped by kind
 * (actors, groups, props, status icons, captions). It also has three static helpers that pick a
 * cut-in or image path from flags or a size code. Nothing here loads anything; callers pass these
 * strings to an instantiation helper.
 */
using UnityEngine;

namespace BattleScene
{
	//--------------------------------------------------------------------------
	//	バトルシーンで使うプレハブの固定文言
	//--------------------------------------------------------------------------
	public class PrefabName
	{
		//	アクター

		public const string		ActorMobileSuit				= "Actors/actor_mobilesuit_main";


		//	グループ

		public const string		GroupMobileSuitHL			= "Groups/group_mobilesuit_hl";
		public const string		GroupMobileSuitVL			= "Groups/group_mobilesuit_vl";
		public const string		GroupMobileSuitS			= "Groups/group_mobilesuit_s";


		//	プロップ
		
		public const string		PropDamageNumber			= "Props/prop_damage_number";
		public const string		PropParameter				= "Props/prop_parameter";
		public const string		PropWordBarrier				= "Props/prop_word_barrier";
		public const string		PropWordCritical			= "Props/prop_word_critical";
		public const string		PropWordGuard				= "Props/prop_word_guard";
		public const string		PropWordMiss				= "Props/prop_word_miss";
		public const string		PropWordNoDamage			= "Props/prop_word_no_damage";


		//	アイコン

		public const string		StatusIconBarrier			= "Icons/status_icon_barrier";
		public const string		StatusIconBarrierBreak		= "Icons/status_icon_barrier_break";
		public const string		StatusIconGuard				= "Icons/status_icon_guard";
		public const string		StatusIconOverheat			= "Icons/status_icon_overheat";
		public const string		StatusIconStun				= "Icons/status_icon_stun";


		//	キャプション

		public const string		CaptionBattleStart				= "Captions/caption_battle_start";
		public const string		CaptionStartUp					= "Captions/caption_start_up";
		public const string		CaptionTurn_					= "Captions/caption_turn_";
		public const string		CaptionWin						= "Captions/caption_win";
		public const string		CaptionLose						= "Captions/caption_lose";
		public const string		CaptionDraw						= "Captions/caption_draw";


		//	以下静的関数
		public static string GetCutinSkillName(bool leftSide, bool clairsentience)
		{
			// The clairsentience flag is checked first and overrides the side:
			// GetCutinSkillName(false, true) still returns the _nt path. Only when it is false
			// does leftSide choose attack (true) or defense (false).
			if (clairsentience == true)
			{
				return "Cutins/cutin_skill_attack_nt";
			}
			else
			{
				if (leftSide == true)
				{
					return "Cutins/cutin_skill_attack";
				}
				else
				{
					return "Cutins/cutin_skill_defense";
				}
			}
		}

		/// <summary>
		/// Returns the attack variant for the left side and the defense variant otherwise. This is
		/// the same side split the skill cut-in uses when clairsentience is off.
		/// </summary>
		public static string GetCutinBreakdownName(bool leftSide)
		{
			if (leftSide == true)
			{
				return "Cutins/cutin_breakdown_attack";
			}
			else
			{
				return "Cutins/cutin_breakdown_defense";
			}
		}

		public static string GetMobileSuitImageName(int size)
		{
			// Size codes 2 and 3 share the vl image and 1 maps to hl. Every other value, including
			// 0 and negatives, falls to the default s image.
			switch (size)
			{
			case	2:
			case	3:
				return "Images/image_mobilesuit_vl";

			case	1:
				return "Images/image_mobilesuit_hl";

			default:
				return "Images/image_mobilesuit_s";
			}
		}
	}
}
