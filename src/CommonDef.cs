/*
 * Static helpers shared across screens: tip counts, quest tab and route codes, war state, unit
 * status text and item sprite names. The war properties read PlayerContext.warInfo, and
 * GetQuestTab scans PlayerContext.quest.
 */
using UnityEngine;

public class CommonDef
{
	/// <summary>
	/// Number of simulation and action loading tips; AssetBundleWaitMain cycles through the same
	/// counts, 10 and 12.
	/// </summary>
	public const int SIM_TIPS_MAX = 10;

	public const int ACT_TIPS_MAX = 12;

	// クエストのタブ (SSvQuest.quest_tree_tab), as GameDef.QUEST_TREE_TAB_* and the IsQuestTab*
	// checks below
	public enum QUEST_CATEGORY
	{
		FARMING = GameDef.QUEST_TREE_TAB_SIM,
		STRATEGY = GameDef.QUEST_TREE_TAB_BATTLE,
		ACTION = GameDef.QUEST_TREE_TAB_ACTION,
		DAILY = GameDef.QUEST_TREE_TAB_EVENT,
		MAIN = GameDef.QUEST_TREE_TAB_MAIN,
	}

	/// <summary>
	/// Any nonzero tab counts as a quest map.
	/// </summary>
	public static bool IsQuestTypeQuestMap(int tab)
	{
		return tab != 0;
	}

	public static bool IsQuestTab(int quest_tab, int tab)
	{
		return quest_tab == tab;
	}

	/// <summary>
	/// Tab codes checked here: 5 event, 2 farming, 3 strategy, 4 action, 6 main.
	/// </summary>
	public static bool IsQuestTabEvent(int quest_tab)
	{
		return quest_tab == 5;
	}

	public static bool IsQuestTabFarming(int quest_tab)
	{
		return quest_tab == 2;
	}

	public static bool IsQuestTabStrategy(int quest_tab)
	{
		return quest_tab == 3;
	}

	public static bool IsQuestTabAction(int quest_tab)
	{
		return quest_tab == 4;
	}

	public static bool IsQuestTabMain(int quest_tab)
	{
		return quest_tab == 6;
	}

	public static bool IsQuestRoute(int quest_node, int node)
	{
		return quest_node == node;
	}

	/// <summary>
	/// Route codes: 0 main route, 1 sub route up, 2 sub route down; IsQuestRouteSub accepts both
	/// sub codes.
	/// </summary>
	public static bool IsQuestRouteMain(int quest_node)
	{
		return quest_node == 0;
	}

	public static bool IsQuestRouteSubUp(int quest_node)
	{
		return quest_node == 1;
	}

	public static bool IsQuestRouteSubDown(int quest_node)
	{
		return quest_node == 2;
	}

	public static bool IsQuestRouteSub(int quest_node)
	{
		return quest_node == 1 || quest_node == 2;
	}

	/// <summary>
	/// Scans the first PlayerContext.questNum entries of PlayerContext.quest; returns null when
	/// quests is null or nothing matches.
	/// </summary>
	public static SSvQuest GetQuestTab(SSvQuest[] quests, int tab)
	{
		if (quests == null)
		{
			return null;
		}
		SSvQuest sSvQuest = null;
		for (int i = 0; i < PlayerContext.questNum; i++)
		{
			SSvQuest sSvQuest2 = PlayerContext.quest[i];
			if (CommonDef.IsQuestRouteMain(sSvQuest2.quest_tree_node))
			{
				if (CommonDef.IsQuestTab(sSvQuest2.quest_tree_tab, tab))
				{
					// The >= lets a later quest with an equal view_priority_idx replace an earlier
					// one, so the lowest index wins and ties go to the last: main-route priorities
					// 3, 1, 1 select the third quest.
					if (sSvQuest == null || sSvQuest.view_priority_idx >= sSvQuest2.view_priority_idx)
					{
						sSvQuest = sSvQuest2;
					}
				}
			}
		}
		// Sub-route quests of the tab are considered only when no main-route quest matched.
		if (sSvQuest == null)
		{
			for (int j = 0; j < PlayerContext.questNum; j++)
			{
				SSvQuest sSvQuest3 = PlayerContext.quest[j];
				if (CommonDef.IsQuestRouteSub(sSvQuest3.quest_tree_node))
				{
					if (CommonDef.IsQuestTab(sSvQuest3.quest_tree_tab, tab))
					{
						if (sSvQuest == null || sSvQuest.view_priority_idx >= sSvQuest3.view_priority_idx)
						{
							sSvQuest = sSvQuest3;
						}
					}
				}
			}
		}
		return sSvQuest;
	}

	public static bool IsJoinedWar
	{
		get
		{
			// A nonzero battle_id means the player is in a war. The type properties below also
			// require this, so battle_type alone never reports a war.
			return PlayerContext.warInfo.battle_id != 0;
		}
	}

	public static bool IsJoinedFullScaleWar
	{
		get
		{
			// battle_type codes: 0 full scale, 3 limited, 1 daily, 2 quest.
			return CommonDef.IsJoinedWar && PlayerContext.warInfo.battle_type == 0;
		}
	}

	public static bool IsJoinedLimitedWar
	{
		get
		{
			return CommonDef.IsJoinedWar && PlayerContext.warInfo.battle_type == 3;
		}
	}

	public static bool IsJoinedDailyWar
	{
		get
		{
			return CommonDef.IsJoinedWar && PlayerContext.warInfo.battle_type == 1;
		}
	}

	public static bool IsJoinedQuestWar
	{
		get
		{
			return CommonDef.IsJoinedWar && PlayerContext.warInfo.battle_type == 2;
		}
	}

	public static int BattleQuestId
	{
		get
		{
			return PlayerContext.warInfo.battle_quest_id;
		}
	}

	public static string GetIconRaritySpriteName(int rarity)
	{
		return "spr_icon_rarity_" + PlayerContext.GetRaritySpriteName(rarity);
	}

	/// <summary>
	/// An inactive unit always shows as unused, whatever its status. Statuses 0, 5, 6 and 7 get
	/// text wrapped in NGUI color markup closed by [-], and any other status returns null.
	/// </summary>
	public static string GetUnitStatusMessage(int status, bool is_active)
	{
		if (!is_active)
		{
			return "[AFEAB7]" + Localization.Localize("UNIT_STATE_UNUSED") + "[-]";
		}
		switch (status)
		{
		case 0:
			return "[7FE0FE]" + Localization.Localize("UNIT_STATE_WAIT") + "[-]";
		case 5:
			return "[C52927]" + Localization.Localize("UNIT_STATE_SORTIE") + "[-]";
		case 6:
			return "[FEB952]" + Localization.Localize("UNIT_STATE_RETURN") + "[-]";
		case 7:
			return "[34E00E]" + Localization.Localize("UNIT_STATE_REINFORCE") + "[-]";
		}
		return null;
	}

	/// <summary>
	/// Only assigned units get a specific state text: 0 to 4 and 8 show as waiting, while
	/// unassigned units or unknown states show as unused.
	/// </summary>
	public static string GetUnitListState(bool assign, int state)
	{
		if (assign)
		{
			switch (state)
			{
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 8:
				return Localization.Localize("UNIT_STATE_WAIT");
			case 5:
				return Localization.Localize("UNIT_STATE_SORTIE");
			case 6:
				return Localization.Localize("UNIT_STATE_RETURN");
			case 7:
				return Localization.Localize("UNIT_STATE_REINFORCE");
			}
		}
		return Localization.Localize("UNIT_STATE_UNUSED");
	}

	/// <summary>
	/// Maps item ids to sprite names: 70001 to 70014 share one sprite, 80001 to 80006 share
	/// another, and every unlisted id falls back to the default name.
	/// </summary>
	public static string ItemId2SprName(int itemId)
	{
		switch (itemId)
		{
		case 50001:
			return "k_a";
		case 50002:
			return "k_b";
		case 50003:
			return "k_c";
		case 50004:
			return "k_d";
		case 50005:
			return "k_e";
		case 50006:
			return "k_f";
		case 50007:
			return "k_g";
		case 60001:
			return "scope";
		case 60002:
			return "ro";
		case 60003:
			return "lader";
		case 60004:
			return "cpu";
		case 60005:
			return "sluster";
		case 90001:
			return "license";
		case 70001:
		case 70002:
		case 70003:
		case 70004:
		case 70005:
		case 70006:
		case 70007:
		case 70008:
		case 70009:
		case 70010:
		case 70011:
		case 70012:
		case 70013:
		case 70014:
			return "manufacture";
		case 80001:
		case 80002:
		case 80003:
		case 80004:
		case 80005:
		case 80006:
			return "design_drawings";
		default:
			return "atush_attache_case";
		}
	}
}
