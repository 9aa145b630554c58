/*
 * Picks and plays background music per scene. StartScene maps a scene name to a BGM_INDEX and
 * tears down the current track when the index changes. It then loads the new track through
 * CriAtomWrapper and, if that succeeds, ChangeBGM destroys every other BGM prefab and instantiates
 * the new one. Load, Unload, UnloadCurrent, StartBGM, EndBGM and ChangeBGM do nothing, or return
 * false, until CriWareInitializer reports it is initialized, while EndCurrentBGM runs regardless.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BgmManager
{

    /// <summary>
    /// Holds the index of the prefab last started; EndBGM, EndCurrentBGM and UnloadCurrent reset it
    /// to None.
    /// </summary>
    private static BGM_INDEX mBgmIndex = BGM_INDEX.None;

    /// <summary>
    /// Holds the live BGM prefab instance per index; StartBGM adds one only when the index is
    /// absent.
    /// </summary>
    private static Dictionary<BGM_INDEX, GameObject> mBGMPrefabDic = new Dictionary<BGM_INDEX, GameObject>();

    // Background Music index.


    public enum BGM_INDEX
    {
        None = 0,
        Title,
        Colony, 
        Strategy,    //  ﾌﾞﾘｰﾌ以外の戦略
        Battle,
        ActLobby,    //  ﾌﾞﾘｰﾌ
        ActResultVictory, // 戦果・勝利
        ActResultDefeat, // 戦果・敗北
        ActPlay_Desert, // 砂漠ステージ
        ActPlay_City, // 都市ステージ
        ActPlay_Forest, // 森ステージ
        ActPlay_Boss, // ボスステージ
    };


    public static void StartScene(string scene)
    {
        // Scene names not listed below fall through to Colony.
        BGM_INDEX nextBgmIndex = BGM_INDEX.Colony;

        switch(scene)
        {
            case "logo":
            case "debug_login":
            case "debug_scene_select":
            case "first_download_wait":
            case "title":
            case "action_top_tutorial":
            case "action_result":
            case "benchmark":
            case "tutorial_action_start":
            case "re_download":
            case "event_passive_anim":
            case "tutorial_colony_start":
            case "tutorial_finalizer":
                nextBgmIndex = BGM_INDEX.None;
                break;
            case "title_bgm":
            case "option":
            case "option_bundle_download":
            case "option_game":
            case "option_graphics":
            case "option_license":
            case "option_notification":
            case "option_popup":
            case "option_sound":
            case "option_user_takeover":
			case "option_report":
            case "prologue":
            case "after_prologue":
            case "login_select_world":
                nextBgmIndex = BGM_INDEX.Title;
                break;
            case "fieldmap":
            case "war_selection":
            case "battle_quick":
            case "battle_quick_vs":
            case "situation":
            case "report":
            case "report_list":
            case "report_detail":
            case "fin_result":
            case "event_passive":
            case "event_passive_raid":
            case "event_passive_ranking":
            case "event_passive_report":
            case "epilogue":
            case "colosseum_portal":
            case "colosseum_result":
            case "colosseum_report":
            case "colosseum_ranking":
            case "colosseum_top":
            case "colosseum_exam":
                nextBgmIndex = BGM_INDEX.Strategy;
                break;
            case "battle_scene":
                nextBgmIndex = BGM_INDEX.Battle;
                break;
            case "action_briefing":
			case "action_ms_purchase":
			case "action_ms_skill_config":
			case "action_ms_top":
            case "action_room":
            case "action_top_mission":
            case "action_top_room":
            	nextBgmIndex = BGM_INDEX.ActLobby;
            	break;
            case "action_result_win": // 戦果・勝利
            	nextBgmIndex = BGM_INDEX.ActResultVictory;
            	break;
            case "action_result_lose": // 戦果・敗北
            	nextBgmIndex = BGM_INDEX.ActResultDefeat;
            	break;
            // Action stage scenes keep whatever index is current, so nothing is torn down; for
            // example, entering "ActStg01_M_01M" from "action_room" keeps ActLobby.
            case "ActStg01_M_01M":
            case "ActStg01_M_01E":
            case "ActStg01_M_01N":
            case "ActStg01_M_02M":
            case "ActStg01_M_02E":
            case "ActStg01_M_02N":
            case "ActStg01_S_01M":
            case "ActStg01_S_01E":
            case "ActStg01_S_01N":
            case "ActStg02_M_01M":
            case "ActStg02_M_02M":
            case "ActStg02_S_01M":
            case "ActStg03_M_01M":
            case "ActStg03_M_01N":
            case "ActStg03_M_01E":
            case "ActStg03_M_02M":
            case "ActStg03_M_02N":
            case "ActStg03_M_02E":
            case "ActStg03_S_01M":
            case "ActStg03_S_01N":
            case "ActStg03_S_01E":
            case "ActStg03_S_02M":
            case "ActStg03_S_02N":
            case "ActStg03_S_02E":
            case "ActStg04_M_01M":
            case "ActStg04_M_02M":
            case "ActStg04_S_01M":
                nextBgmIndex = mBgmIndex;
                break;
        }

        // For example, going from "title" to "fieldmap" changes Title to Strategy, so Title is
        // unloaded and its prefab destroyed; EndBGM also sets mBgmIndex to None.
        if (nextBgmIndex != mBgmIndex)
        {
            BgmManager.Unload(mBgmIndex);
            BgmManager.EndBGM(mBgmIndex);
        }

        // Load is called even when the index is unchanged; in that case ChangeBGM finds the prefab
        // already present, keeps it and returns false.
        if(BgmManager.Load(nextBgmIndex))
        {
            BgmManager.ChangeBGM(nextBgmIndex);
        }
    }

    public static bool Load(BGM_INDEX bgmIndex)
    {
        if (!CriWareInitializer.IsInitialized())
        {
            return false;
        }
        // BgmName gives the name passed to CriAtomWrapper, which differs from the prefab name that
        // StartBGM uses.
        return CriAtomWrapper.LoadBGM(BgmName(bgmIndex));
    }

    public static void Unload(BGM_INDEX bgmIndex)
    {
        if (!CriWareInitializer.IsInitialized())
        {
            return;
        }
		CriAtomWrapper.UnloadBGM(BgmName(bgmIndex));
	}

    public static void UnloadCurrent()
    {
        if (!CriWareInitializer.IsInitialized())
        {
            return;
        }
        CriAtomWrapper.UnloadBGM(BgmName(mBgmIndex));
        // Only the current index is reset; any prefab instance stays in mBGMPrefabDic.
        mBgmIndex = BGM_INDEX.None;
	}

    public static string BGMPrefabPath(BGM_INDEX index)
    {
        string name = BGMPrefabName(index);

        // For example, Battle gives "Assets/Resources/Sounds/Bgm/battle.prefab".
        return "Assets/Resources/Sounds/Bgm/" + name + ".prefab";
    }


    public static bool StartBGM(BGM_INDEX index)
    {
        if (!CriWareInitializer.IsInitialized())
        {
            return false;
        }
        // An index already present returns false without restarting, and mBgmIndex changes only
        // when a new instance is created.
        if (!mBGMPrefabDic.ContainsKey(index))
        {
            GameObject obj = ResourceLoader.Instantiate(BGMPrefabPath(index)) as GameObject;

            if (obj != null)
            {
                // The instance is parented under the "cri" child of StaticManager's transform.
                obj.transform.parent = StaticManager.Instance.transform.FindChild("cri");
                mBGMPrefabDic[index] = obj;
                mBgmIndex = index;
                return true;
            }
        }
        return false;
    }


	public static void EndBGM(BGM_INDEX index)
    {
        if (!CriWareInitializer.IsInitialized())
        {
            return;
        }
        if (mBGMPrefabDic.ContainsKey(index))
        {
            GameObject obj = mBGMPrefabDic[index];
            UnityEngine.Object.Destroy(obj);
            mBGMPrefabDic.Remove(index);
            // This resets to None whichever index was ended, even one that was not current.
            mBgmIndex = BGM_INDEX.None;
        }
    }


	public static void EndCurrentBGM()
	{
		// Keys are gathered first and removed after the loop, because removing from the dictionary
		// while enumerating its Keys throws.
		List<BGM_INDEX> emitIndex = new List<BGM_INDEX>();
		foreach (BGM_INDEX index in mBGMPrefabDic.Keys)
		{
			GameObject obj = mBGMPrefabDic[index];
			UnityEngine.Object.Destroy(obj);
			emitIndex.Add(index);
		}
		foreach (BGM_INDEX index in emitIndex)
		{
			mBGMPrefabDic.Remove(index);
		}

		mBgmIndex = BGM_INDEX.None;
	}

    public static bool ChangeBGM(BGM_INDEX index)
    {
        if (!CriWareInitializer.IsInitialized())
        {
            return false;
        }

        // Uses the same two-pass removal as EndCurrentBGM, keeping only the requested index.
        List<BGM_INDEX> removeList = new List<BGM_INDEX>();

        foreach (BGM_INDEX key in mBGMPrefabDic.Keys)
        {
            if (key != index)
            {
                GameObject obj = mBGMPrefabDic[key];
                UnityEngine.Object.Destroy(obj);
                removeList.Add(key);
            }
        }
        foreach (BGM_INDEX key in removeList)
        {
            mBGMPrefabDic.Remove(key);
        }

        // Returns StartBGM's result, so the result is also false when the requested prefab was
        // already present.
        return StartBGM(index);

    }


    private static string BgmName(BGM_INDEX bgmIndex)
    {
        // These are the names for CriAtomWrapper; None and any unlisted value give an empty
        // string.
        switch (bgmIndex)
        {
            case BGM_INDEX.Title:
                {
                    return "Title";
                }
            case BGM_INDEX.Colony:
                {
                    return "Colony";
                }
            case BGM_INDEX.Strategy:
                {
                    return "Strategy";
                }
            case BGM_INDEX.Battle:
                {
                    return "Battle";
                }
            case BGM_INDEX.ActLobby:
                {
                    return "ActLobby";
                }
            case BGM_INDEX.ActResultVictory:
                {
                    return "ActResultVictory";
                }
            case BGM_INDEX.ActResultDefeat:
                {
                    return "ActResultDefeat";
                }
            case BGM_INDEX.ActPlay_Desert:
                {
                    return "ActStageDesert";
                }
            case BGM_INDEX.ActPlay_City:
                {
                    return "ActStageCity";
                }
            case BGM_INDEX.ActPlay_Forest:
                {
                    return "ActStageForest";
                }
            case BGM_INDEX.ActPlay_Boss:
                {
                    return "ActStageBoss";
                }
            default:
                {
                    return string.Empty;
                }
        }
    }

    private static string BGMPrefabName(BGM_INDEX index)
    {
        string name = string.Empty;

        // These are the lower-case prefab file names used by BGMPrefabPath; None stays empty.
        switch (index)
        {
            case BGM_INDEX.Title: name = "title"; break;
            case BGM_INDEX.Colony: name = "colony"; break;
            case BGM_INDEX.Strategy: name = "strategy"; break;
            case BGM_INDEX.Battle: name = "battle"; break;
            case BGM_INDEX.ActLobby: name = "act_lobby"; break;
            case BGM_INDEX.ActResultVictory: name = "act_result_victory"; break;
            case BGM_INDEX.ActResultDefeat: name = "act_result_defeat"; break;
            case BGM_INDEX.ActPlay_Desert: name = "act_stage_desert"; break;
            case BGM_INDEX.ActPlay_City: name = "act_stage_city"; break;
            case BGM_INDEX.ActPlay_Forest: name = "act_stage_forest"; break;
            case BGM_INDEX.ActPlay_Boss: name = "act_stage_boss"; break;
        }

        return name;
    }
}
