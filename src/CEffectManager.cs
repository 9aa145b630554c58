/*
 * Keeps a fixed pool of CEffect instances for a stage and hands out slots by effect id. The
 * required order is CreateTable, which loads the effect table, then CreateInstance. CreateInstance
 * starts a coroutine that counts how many copies of each effect the mission's players, defending
 * players, bosses and enemies may need. The coroutine lays the pool out as one contiguous block
 * per id, instantiates every copy and sets m_load_end. SetEffect returns a slot index and a unique
 * number, and the other static methods resolve that pair through GetEffect, ignoring handles whose
 * slot has since ended or been reused. Exec must be called each frame to run active effects.
 */
using UnityEngine;
using System.Collections;

public class CEffectManager : MonoBehaviour
{
    static public GameObject[] m_ptc_obj=null;

    //	外部データ
    static public ActEffectData[] s_act_effect_data;
    
    //	参照データ
    static public   CEffect   [] m_effect;          // 全パーティクル
    /// <summary>
    /// Start of each id's block in m_effect. An id's slots run from m_effect[top] up to, but not
    /// including, m_effect[top + GetEffectDataCount(id)].
    /// </summary>
    static public   int       [] m_ptc_top_idx;     // パーティクルの先頭位置
    /// <summary>
    /// Length of m_effect and the bound for every loop over the pool.
    /// </summary>
    static public   int          m_total_eff_count; // 全パーティクル数

    static public ActEffectData GetActEffectData(ACT_EFFECT eff_id)
    {
        // Out-of-range ids fall back to the first table entry after the debug break.
        if( (int)eff_id < 0 || (int)eff_id >= 393 )
        {
            ActDef.DEBUG_BREAK();
            return s_act_effect_data[ 0 ];
        }
        return s_act_effect_data[ (int)eff_id ];
    }

    static public void CreateTable()
    {
		// Must run before ExecuteCreate. Without the table, GetEffectDataCount returns 0 for every
		// id and the pool stays empty.
		ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActEffectData>( ref s_act_effect_data   , ACT_LOAD_DATA.EFFECT_DATA );
	}

    //  エフェクト使用数の取得
    static public int GetEffectDataCount(ACT_EFFECT eff_id)
    {
        // Once the table is present, this needs m_eff_count and m_pl_job_count already filled by
        // ExecuteCreate.
        if (s_act_effect_data == null)
        {
            return 0;
        }
        if (s_act_effect_data.Length <= (int)eff_id)
        {
            return 0;
        }
        if (s_act_effect_data[(int)eff_id] == null)
        {
            return 0;
        }
        // Pool size is the table's fixed count, plus the uses counted for this stage, plus each
        // per-job count times the number of players with that job. For example, count 2, counted
        // uses 3 and a per-job count of 1 for a job held by two players give 2 + 3 + 2 = 7.
        int ans = s_act_effect_data[(int)eff_id].count;
        ans += m_eff_count[(int)eff_id];

        for (int i = 0; i < 40; i++)
        {
            ans += s_act_effect_data[(int)eff_id].pl_eff_count[i] * m_pl_job_count[i];
        }

        return ans;
    }

	//	オブジェクト生成
	static public void CreateInstance()
	{
		GameObject go;
        go = new GameObject("EffectManager");
		go.AddComponent<CEffectManager>();
        // Loading runs as a coroutine over later frames, so the pool is ready only once m_load_end
        // is true.
        go.GetComponent<CEffectManager>().StartCreate();
        m_instance_object = go;
    }

    //  パーティクル読み込み開始
    public void StartCreate()
    {
        StartCoroutine("ExecuteCreate");
    }

    //  パーティクル読み込み実行
    private IEnumerator ExecuteCreate()
    {
        //  エフェクト使用数
        m_eff_count = new int[393];
        for (int i = 0; i < 393; i++)
        {
            m_eff_count[i] = 0;
        }

        //  プレイヤーJOB毎使用数
        m_pl_job_count = new int[40];
        // Counts how many loaded players hold each job, skipping players with no job.
        for (int pl_id = 0; pl_id < 6; pl_id++)
        {
            if (ActDef.act_load_param.player[pl_id].job != ACT_PL_JOB.NONE)
            {
                m_pl_job_count[(int)ActDef.act_load_param.player[pl_id].job]++;
            }
        }

        //  プレイヤー使用数
        for (int pl_id = 0; pl_id < 6; pl_id++)
        {
            if (ActDef.act_load_param.player[pl_id].job != ACT_PL_JOB.NONE)
            {
                // Each player adds the effect uses of its job, level and skills into m_eff_count.
                CActPlayer.CalcUseEffectCount(ref m_eff_count
                                            , ActDef.act_load_param.player[pl_id].job
                                            , ActDef.act_load_param.player[pl_id].lv
                                            , ActDef.act_load_param.player[pl_id].skill_id
                                            , ActDef.act_load_param.player[pl_id].skill_eff_lv);
            }
        }
          
        //  敵使用数
        ActMissionData mission_data = CActStage.GetActMissionData(ActMainCore.m_stage_set.m_mission_id);
        // Each floor set used by the mission adds the effect uses of its placements.
        for (int i = 0; i < 5; i++)
        {
            if (mission_data.floor_set_id[i] == ACT_FLOOR_SET.NONE)
            {
                continue;
            }
            ActFloorSetData floor_set_data = CActStage.GetActFloorSetData(mission_data.floor_set_id[i]);
            ActFloorData floor_data = CActStage.GetActFloorData_kaisou(floor_set_data, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);
            ActPlacementData place_data = CActStage.GetActPlacementData_kaisou(floor_data, ActMainCore.m_stage_set, ActMainCore.m_stage_set.m_kaisou);

            //  プレイヤーDEF
            for (int pl_id = 0; pl_id < 2; pl_id++)
            {
                if (place_data.pl_def[pl_id] == ACT_PL_DEF.NONE)
                {
                    continue;
                }
                ActPlDefenseData def_data = CActCharaBase.GetActPlDefenseData(place_data.pl_def[pl_id]);
                ActPlayerData pl_data = CActCharaBase.GetActPlayerData(def_data.job_id);
                // Defending players are counted at level 1 with every skill at effect level LV1.
                ACT_PL_SKILL[] skill_id = new ACT_PL_SKILL[7];
                ACT_SKILL_EFF_LV[] skill_eff_lv = new ACT_SKILL_EFF_LV[7];
                for (int j = 0; j < 7; j++)
                {
                    skill_id[j] = pl_data.skill[j];
                    skill_eff_lv[j] = ACT_SKILL_EFF_LV.LV1;
                }
                CActPlayer.CalcUseEffectCount(ref m_eff_count
                                            , def_data.job_id
                                            , 1
                                            , skill_id
                                            , skill_eff_lv);
            }

            //  ボスDEF
            for (int boss_id = 0; boss_id < 5; boss_id++)
            {
                if (place_data.boss[boss_id].ai_id == ACT_ENB_AI.NONE)
                {
                    continue;
                }
                CActEnemyBoss.CalcUseEffectCount(ref m_eff_count
                                               , place_data.boss[boss_id].ai_id);
            }

            //  雑魚敵
            for (int pack = 0; pack < 20; pack++)
            {
                if(place_data.place_stage[ pack ].place_en == ACT_PLACEMENT_EN.NONE )
                {
                    continue;
                }
                ActPlaceStageData place_stage_data = place_data.place_stage[ pack ];
                ActPlacementEnData place_en_data = CActStage.GetActPlacementEnData( place_stage_data.place_en );

                for (int en = 0; en < 8; en++)
                {
                    if (place_en_data.enemy[ en ].ai_id == ACT_EN_AI.NONE)
                    {
                        continue;
                    }
                    CActEnemy.CalcUseEffectCount(ref m_eff_count
                                                , place_en_data.enemy[ en ].ai_id);
                }
            }
        }

        //  パーティクル先頭位置の計算
        m_ptc_top_idx = new int[393];
        // The top indices form a prefix sum of pool sizes. Counts of 2, 0 and 3 for the first
        // three ids give top indices 0, 2 and 2, with 5 slots so far.
        m_total_eff_count = 0;

		for( int i = 0; i < 393; i++ )
		{
			m_ptc_top_idx[ i ] = m_total_eff_count;

			// These counts must match the creation loop below, which calls GetEffectDataCount
			// again; nothing between the two loops changes its inputs.
			int eff_count = GetEffectDataCount((ACT_EFFECT)i);
			m_total_eff_count += eff_count;
		}

        //  パーティクル生成
        m_effect = new CEffect[m_total_eff_count];
        int count = 0;
        // Every instance is parented under the scene object with this name.
        GameObject act_main_core = GameObject.Find("ActMainCore");
        for (int i = 0; i < 393; i++)
		{
			int max_count = GetEffectDataCount((ACT_EFFECT)i);
			if( max_count > 0 )
			{
				ActEffectData eff_data = GetActEffectData((ACT_EFFECT)i);
				int idx = (int)eff_data.ptc_id;
				string ptc_name = CActParticleName.s_act_particle_name_tbl[idx];
                GameObject ptc_prefab = ResourceLoader.Load(ptc_name) as GameObject;
                for (int j = 0; j < max_count; j++)
                {
                    // Slots are filled in id order, so count always equals the current id's top
                    // index plus j.
                    m_effect[count] = new CEffect();
                    m_effect[count].Create(ptc_prefab, act_main_core.transform);
                    // Init follows Create, so every slot starts free with m_uniq at 0.
                    m_effect[count].Init();
                    count++;
                }
                ptc_prefab = null;
                // One frame is yielded per id that has slots, which spreads instantiation over
                // frames.
                yield return null;
			}
		}

        // Callers should wait for this flag before starting effects.
        m_load_end = true;
    }

	//	パーティクル解放
	static public void Release()
	{
        //  テーブル解放
        s_act_effect_data = null;
        m_ptc_top_idx = null;

        //  テーブルの解放
        for (int i = 0; i < m_total_eff_count; i++)
        {
            // Each CEffect only drops its references; the instantiated objects are not destroyed
            // here.
            if (m_effect != null && m_effect[i] != null)
            {
                m_effect[i].Release();
                m_effect[i] = null;
            }
        }
        m_effect = null;
        m_instance = null;
    }

    //  初期化
    static public void Init()
    {
        for (int i = 0; i < m_total_eff_count; i++)
        {
            if (m_effect[i] != null)
            {
                m_effect[i].Init();
            }
        }
    }

	//	実行
	static public void Exec()
	{
		// 各パーティクルを実行
		for( int i=0;i<m_total_eff_count;i++ )
		{
			// Only active slots run. A slot cleared by End or Destroy is skipped until it is
			// started again.
			if( m_effect[i] != null && m_effect[i].m_flag == true )
			{ 
				m_effect[i].Exec();
            }
		}
	}

	//	循環を考慮して空いているスロットを探して返す１
	static public CEffect SetEffect_core( ref int p_out_idx , ACT_EFFECT eff_id )
	{
		//	古くから使われているスロットのインデックスと
		//	カウント値をワークの宣言
		int oldest_count=-1;
		// Both stay -1 when the block has no non-null slot, which makes the method return null.
		int oldest_idx=-1;
	
		//	もしスタートスロットが指定されていれば
		if( eff_id != ACT_EFFECT.NONE )
		{
			//	先頭位置・終了位置を設定
			int start_idx = m_ptc_top_idx[ (int)eff_id ];
			int end_idx = start_idx + GetEffectDataCount( eff_id );

			//	範囲内を検査
			for( int i=start_idx;i<end_idx;i++ )
			{
				if( m_effect[ i ] != null )
				{
					//	空いているスロットがあったらそれを使用
					if( m_effect[i].m_flag == false )
					{
						// The index handed out is relative to the id's block, not to m_effect.
						p_out_idx = i - start_idx;
						return m_effect[i];
					}
	
					//	古いスロットを探して更新
					if( oldest_count < m_effect[i].m_counter )
					{
						oldest_count = m_effect[i].m_counter;
						oldest_idx = i;
					}
				}
			}
	
			if( oldest_idx != -1 )
			{
				p_out_idx = oldest_idx - start_idx;
				if( m_effect[ oldest_idx ] != null )
				{
					return m_effect[oldest_idx];
				}
			}
		}
	
		// Returns null for NONE, for an id with no slots, or for a block of null entries. The
		// caller's index then stays -1.
		return null;
	}

    //  エフェクト表示（ワンショット）
    static public void SetEffectOneshot( ACT_EFFECT _eff_id, Vector3 pos, float rot_y )
	{
		//	共通
		int idx = -1;
		int uniq = -1;
		
		// The handle is discarded, so this effect cannot be addressed afterwards and ends on its
		// own or through EndEffectAll.
		SetEffect( ref idx , ref uniq , _eff_id , pos , rot_y , false );
	}

	//	パーティクル開始
	static public CEffect SetEffect( ref int out_idx , ref int out_uniq , ACT_EFFECT eff_id , Vector3 pos , float rot_y , bool force_loop )
	{
		//	今回作成したエフェクトのインデックス値
		int created_slot = -1;
		int set_uniq = -1;
	
		// エフェクトのスロットを検索
		CEffect ef = SetEffect_core( ref created_slot , eff_id );
		if( ef != null )
		{
			//	上書き実行
			if( ef.m_flag == true )
			{
				// Reusing a busy slot first clears it through its current uniq, which still
				// matches at this point.
				DestroyEffect( eff_id, created_slot, ef.m_uniq );
			}
	
			// エフェクトにスロット情報を加えて生成の実行
			Quaternion qua = Quaternion.Euler( 0.0001f, rot_y, 0f );
			int top_idx = m_ptc_top_idx[ (int)eff_id ];
			// top_idx + created_slot is ef's own index in m_effect, so this starts ef itself.
			if( m_effect[ top_idx + created_slot ] != null )
			{
				m_effect[ top_idx + created_slot ].Start( pos, qua, force_loop );
			}
			// Raising m_uniq after the restart invalidates older handles. A caller still holding 3
			// gets null from GetEffect once the slot is reused and carries 4.
			ef.m_uniq++;
	
			//	リターン値を設定
			set_uniq = ef.m_uniq;
		}
	
		out_idx = created_slot;
		out_uniq = set_uniq;
		return ef;
	}

    //  エフェクト表示（ワンショット）
    static public void SetEffectOneshot( ACT_EFFECT _eff_id, Vector3 pos, Quaternion qua )
    {
        //	共通
        int idx = -1;
        int uniq = -1;

        SetEffect(ref idx, ref uniq, _eff_id, pos, qua, false);
    }

    //  エフェクト表示（ワンショット）
    static public void SetEffectOneshotRotScale( ACT_EFFECT _eff_id, Vector3 pos, float rot_y, float scale )
    {
        //	共通
        int idx = -1;
        int uniq = -1;

        SetEffect(ref idx, ref uniq, _eff_id, pos, rot_y, false);

        Vector3 inscl = new Vector3(scale, scale, scale);
        // idx and uniq from SetEffect address the new effect. If no slot was found, idx is -1 and
        // the scaling does nothing.
        SetOffsetScale(_eff_id, idx, uniq, inscl );
    }

	//	パーティクル開始
	static public CEffect SetEffect( ref int out_idx , ref int out_uniq , ACT_EFFECT eff_id , Vector3 pos , Quaternion qua, bool force_loop )
	{
		//	今回作成したエフェクトのインデックス値
		int created_slot = -1;
        int set_uniq = -1;

        // エフェクトのスロットを検索
        CEffect ef = SetEffect_core( ref created_slot , eff_id );
		if( ef != null )
		{
			//	上書き実行
			if( ef.m_flag == true )
			{
				DestroyEffect( eff_id, created_slot, ef.m_uniq );
			}
	
			// エフェクトにスロット情報を加えて生成の実行
			ef.m_flag = true;
			int top_idx = m_ptc_top_idx[ (int)eff_id ];
			if( m_effect[ top_idx + created_slot ] != null )
			{
				m_effect[ top_idx + created_slot ].Start( pos, qua, force_loop );
			}
			ef.m_uniq++;
	
			//	リターン値を設定
			set_uniq = ef.m_uniq;
		}
	
		out_idx = created_slot;
		out_uniq = set_uniq;
		return ef;
	}

	//	パーティクル終了（該当するidソート）（フェード）
	static public void EndEffect( ACT_EFFECT eff_id, int idx , int uniq , float fade )
	{
		CEffect ef = GetEffect( eff_id, idx, uniq );
		if( ef != null )
		{
            // A positive fade lets Exec finish the effect later; otherwise it ends at once.
            ef.Stop(fade);
		}
	}

	//	パーティクル削除（該当するidソート）（唐突に消滅）
	static public void DestroyEffect( ACT_EFFECT eff_id, int idx, int uniq )
	{
		CEffect ef = GetEffect( eff_id, idx, uniq );
		if( ef != null )
		{
            // Clears the flag without hiding the object.
            ef.Destroy();
		}
	}

	//	パーティクル終了したか？（該当するidソート）
	static public bool IsEndEffect( ACT_EFFECT eff_id, int idx, int uniq )
	{
		bool result = false;
	
		// GetEffect already returns null for ended or reused slots, so any stale handle reports
		// the effect as ended.
		CEffect ef = GetEffect( eff_id, idx, uniq );
		if( ef != null )
		{
			if( ef.m_flag == false || ef.m_uniq != uniq )
			{
				result = true;
			}
		}
		else
		{
			result = true;
		}
		return result;
	}

	//	パーティクルが生成されているか
	static public bool IsCreatedEffect( ACT_EFFECT eff_id )
	{
		bool ret = true;
		int top_idx = m_ptc_top_idx[ (int)eff_id ];
		int count = GetEffectDataCount( eff_id );
		// An id with no slots counts as created.
		if( count > 0 )
		{
			for( int i = 0; i < count; i++ )
			{
				if( m_effect[ top_idx + i ] == null )
				{
					ret = false;
				}
			}
		}
		return ret;
	}

	//	パーティクルスケール設定（該当するidソート）
	static public void SetOffsetScale( ACT_EFFECT eff_id, int idx, int uniq , Vector3 scale )
	{
		CEffect ef = GetEffect( eff_id, idx, uniq );
		if( ef != null )
		{
			ef.SetOffsetScale( scale );
		}
	}

	//	パーティクル再生スピード設定（該当するidソート）
	static public void SetPlaySpeed( ACT_EFFECT eff_id, int idx, int uniq , float spd )
	{
		CEffect ef = GetEffect( eff_id, idx, uniq );
		if( ef != null )
		{
			ef.SetPlaySpeed( spd );
		}
	}

	//	全エフェクト終了
	static public void EndEffectAll()
	{
		for( int i=0;i<m_total_eff_count;i++ )
		{
			if( m_effect[i] != null && m_effect[i].m_flag == true )
			{ 
				// A zero fade ends every active effect immediately.
				m_effect[i].Stop( 0.0f );
			}
		}
	}
	
	//	エフェクト取得
	static public CEffect GetEffect( ACT_EFFECT eff_id, int idx , int uniq )
	{
		CEffect ret = null;
		// -1 is the index SetEffect returns when no slot was found.
		if( idx != -1 )
		{
			int top_idx = m_ptc_top_idx[ (int)eff_id ];
			// A handle resolves only while the slot is active and still carries the same uniq.
			if( m_effect[ top_idx + idx ] != null &&
				m_effect[ top_idx + idx ].m_flag == true &&
				m_effect[ top_idx + idx ].m_uniq == uniq )
			{
				ret = m_effect[ top_idx + idx ];
			}
		}
		return ret;
	}

	//	パーティクル座標設定（該当するidソート）
	static public void SetPos( ACT_EFFECT eff_id, int idx , int uniq , Vector3 pos )
	{
		CEffect ef = GetEffect( eff_id, idx , uniq );
		if( ef != null )
		{
			ef.SetPos( pos );
		}
	}

	//	パーティクル回転設定（該当するidソート）
	static public void SetRot( ACT_EFFECT eff_id, int idx , int uniq , Quaternion qua )
	{
		CEffect ef = GetEffect( eff_id, idx , uniq );
		if( ef != null )
		{
			ef.SetRotation( qua );
		}
	}

	//	パーティクル座標・回転設定（該当するidソート）
	static public void SetPosRot( ACT_EFFECT eff_id, int idx, int uniq , Vector3 pos ,Quaternion qua )
	{
		CEffect ef = GetEffect( eff_id, idx, uniq );
		if( ef != null )
		{
			ef.SetPos( pos );
			ef.SetRotation( qua );
		}
	}

	//	マトリックス設定（該当するidソート）
	static public void SetMtx( ACT_EFFECT _eff_id, int idx, int uniq , Matrix4x4 mtx )
	{
	}

  	static public GameObject m_instance_object=null;
  	static public CEffectManager m_instance=null;   

    /// <summary>
    /// Effect uses per id counted by ExecuteCreate for this stage, read by GetEffectDataCount.
    /// </summary>
    static public int[]     m_eff_count=null;
    static	public	int		m_mission_eff_no;
    /// <summary>
    /// Number of loaded players per job, indexed by job value.
    /// </summary>
    static public int[]     m_pl_job_count=null;
    /// <summary>
    /// Set at the end of ExecuteCreate, once every pool instance exists.
    /// </summary>
    static public bool      m_load_end = false;
}
