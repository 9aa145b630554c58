/*
 * Fills the shared load parameters in ActDef.act_load_param from values set on this component and,
 * while m_auto is set, loads the "action" scene additively. OnSingletonAwake first loads the
 * "bootstrap" level additively when no StaticManager singleton instance exists. SetParam writes
 * the mission and kaisou, five floor and placement indices, and job, ghost, shutugeki and three
 * skill ids for each of six players. It then resets the item drop settings.
 */
using UnityEngine;

public class ActBootMain : SingletonBase<ActBootMain>
{
    /// <summary>
    /// SetParam casts the entries of m_skill to int and uses the result to index pTable.skill, so
    /// SKILL_1 selects pTable.skill[2] and SKILL_5 selects pTable.skill[6].
    /// </summary>
    public enum ACT_BOOT_PLAYER_SKILL
    {
        SKILL_1=2,
        SKILL_2=3,
        SKILL_3=4,
        SKILL_4=5,
        SKILL_5=6
    }

    public bool m_auto;
    public ACT_MISSION m_mission;
    public int m_kaisou;
    /// <summary>
    /// SetParam reads indices 0 to 4 of this array and of m_placement_idx, so each needs at least
    /// five entries.
    /// </summary>
    public int[] m_floor_idx;
    public int[] m_placement_idx;
    /// <summary>
    /// SetParam reads indices 0 to 5 of this array and of m_ghost, so each needs at least six
    /// entries.
    /// </summary>
    public ACT_PL_JOB[] m_job;
    /// <summary>
    /// Only the first three entries are read, and the same three are applied to every player.
    /// </summary>
    public ACT_BOOT_PLAYER_SKILL[] m_skill;
    public bool[] m_ghost;

    // Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
    void Update()
    {
        if (m_auto)
        {
            // SetParam runs before the scene load so that act_load_param is filled when the load
            // is requested.
            SetParam();
            SceneManager.LoadAdditive("action");
        }
    }

    public void EnabledButtons()
    {
    }

    public void DisabledButtons()
    {
    }

    protected override void OnSingletonAwake()
    {
        if (SingletonBase<StaticManager>.Instance == null)
        {
            Application.LoadLevelAdditive("bootstrap");
        }
    }

    protected override void OnSingletonDestroy()
    {
    }

    private void SendCompleteFadein()
    {
    }

    private void SendCompleteConnect()
    {
    }

    private void SendCompleteAssetBundle()
    {
    }

    private void SendCompleteFadeout()
    {
    }

    // パラメータセット
    public void SetParam()
    {
        ActDef.act_load_param.mission_id = m_mission;
        ActDef.act_load_param.kaisou = m_kaisou;

        for (int i = 0; i < 5; i++)
        {
            ActDef.act_load_param.floor_idx[i] = m_floor_idx[i];
            ActDef.act_load_param.placement_idx[i] = m_placement_idx[i];
        }
        for (int i = 0; i < 6; i++)
        {
            ActDef.act_load_param.player[i].job = m_job[i];
            ActDef.act_load_param.player[i].ghost = m_ghost[i];
            ActDef.act_load_param.player[i].shutugeki = 15;                     // ゴーストの登場はデフォルトで15コマ
            // If the player data is null or the job is negative, skill_id[2] to [4] keep whatever
            // values they already held.
            if (CActCharaBase.s_act_pl_data != null && m_job[i] >= 0)
            {
                ActPlayerData pTable = CActCharaBase.GetActPlayerData(m_job[i]);
                if (pTable != null)
                {
                    ActDef.act_load_param.player[i].skill_id[2] = pTable.skill[(int)m_skill[0]];    // デフォルトスキルセット
                    ActDef.act_load_param.player[i].skill_id[3] = pTable.skill[(int)m_skill[1]];
                    ActDef.act_load_param.player[i].skill_id[4] = pTable.skill[(int)m_skill[2]];
                }
            }
        }

        //アイテムデフォ数
        ActDef.act_load_param.item_drop_rand = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                // Every cell of the 5 by 3 grid is set to 5.
                ActDef.act_load_param.item_drop_count[i, j] = 5;
            }
        }


    }
}
