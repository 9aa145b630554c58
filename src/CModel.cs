/*
 * Loads a character model prefab chosen by ACT_MDL_ID, places the instance at the origin, and tags
 * it with a CharaObjectIdx that holds the character type and index. It then maps each ACT_NODE
 * slot to the child transform whose name matches ActDef.s_act_node_name_tbl once "tcl_" and
 * "BONE:" are stripped. Load also attaches a CharacterController that Exec moves each frame;
 * LoadNoCharaController does not, so Exec only reads back the position. Node getters return the
 * bone's values, or call ActDef.DEBUG_BREAK and return identity or zero when the slot is empty.
 */
using UnityEngine;

/// <summary>
/// lbN
/// </summary>
public class CModel
{
	public GameObject m_mdl;
    public Vector3 m_pos;
    public Vector3 m_scale;
	public float m_rot_y;

    /// <summary>
    /// Slots stay null for node names that are not found in the loaded hierarchy.
    /// </summary>
    public Transform[] m_node_trans = new Transform[(int)ACT_NODE.MAX];

    public Renderer   m_renderer;
	public CharacterController m_chara_controller;
	public CharaObjectIdx m_chara_object_idx = null;

	public CModel()
	{
		m_pos = Vector3.zero;
		m_rot_y = 0.0f;
		m_scale.Set(1.0f,1.0f,1.0f);
		m_chara_object_idx = null;
	}

	
	//--------------------------
	//! LbhΔtmbVWw
	//--------------------------
	public void LoadNoCharaController(ACT_MDL_ID mdl_id,ACT_CHARA_TYPE chara_type,int index)
	{
		string model_name = CActModelName.s_act_model_name_tbl[(int)mdl_id];

        GameObject prefab = ResourceLoader.Load(model_name) as GameObject;

		// If the resource is missing or is not a GameObject, no field is set, so Init and Exec
		// need a load that succeeded.
		if(prefab != null){
			m_mdl = GameObject.Instantiate(prefab) as GameObject;
			m_mdl.transform.position = Vector3.zero;
	        m_mdl.transform.rotation = Quaternion.identity;

            // Collected before components are added, and includes the root transform itself.
            Transform[] trans = m_mdl.GetComponentsInChildren<Transform>();

            m_chara_object_idx = m_mdl.AddComponent(typeof(CharaObjectIdx)) as CharaObjectIdx;
            if(m_chara_object_idx != null){
            	m_chara_object_idx.m_chara_type = chara_type;
            	m_chara_object_idx.m_index      = index;
            }

			m_renderer = m_mdl.GetComponentInChildren<Renderer>();

			// Every transform is tested against every node name with no break, so when two
			// transforms strip to the same name the later one wins; e.g. "tcl_BONE:X" and "BONE:X"
			// both become "X".
			foreach(var t in trans){
				for(int i=0;i<(int)ACT_NODE.MAX;++i){
					string t_name = t.name.Replace("tcl_", string.Empty);//アニメーション最適化時に追加された文字を削除
					t_name = t_name.Replace("BONE:", string.Empty);//アニメーション最適化時に追加された文字を削除
					if(t_name == ActDef.s_act_node_name_tbl[i]){
						m_node_trans[i] = t;
					}
				}
			}
			prefab = null;
		}
	}

	//--------------------------
	//! LbhΔtmbVWw
	//--------------------------
	public void Load(ACT_MDL_ID mdl_id,ACT_CHARA_TYPE chara_type,int index)
	{
		string model_name = CActModelName.s_act_model_name_tbl[(int)mdl_id];

        GameObject prefab = ResourceLoader.Load(model_name) as GameObject;

		if(prefab != null){
			m_mdl = GameObject.Instantiate(prefab) as GameObject;
			m_mdl.transform.position = Vector3.zero;
	        m_mdl.transform.rotation = Quaternion.identity;

            Transform[] trans = m_mdl.GetComponentsInChildren<Transform>();

            m_chara_controller = m_mdl.AddComponent(typeof(CharacterController)) as CharacterController;
            m_chara_controller.slopeLimit = 45.0f;
            m_chara_controller.stepOffset = 0.3f;
            // Height is left at the component default; only center, radius, slope and step are
            // set.
            m_chara_controller.center     = new Vector3(0.0f, 1.0f, 0.0f);
            m_chara_controller.radius     = 0.6f;

            m_chara_object_idx = m_mdl.AddComponent(typeof(CharaObjectIdx)) as CharaObjectIdx;
            if(m_chara_object_idx != null){
            	m_chara_object_idx.m_chara_type = chara_type;
            	m_chara_object_idx.m_index      = index;
            }

			m_renderer = m_mdl.GetComponentInChildren<Renderer>();

			foreach(var t in trans){
				for(int i=0;i<(int)ACT_NODE.MAX;++i){
					string t_name = t.name.Replace("tcl_", string.Empty);//アニメーション最適化時に追加された文字を削除
					t_name = t_name.Replace("BONE:", string.Empty);//アニメーション最適化時に追加された文字を削除
					if(t_name == ActDef.s_act_node_name_tbl[i]){
						m_node_trans[i] = t;
					}
				}
			}
			prefab = null;
		}
	}


    public bool IsLoadFinish(){
        return true;
    }

	//--------------------------
	//! 後片付け
	//--------------------------
	public void Cleanup()
	{
		if(m_mdl != null){
			// Unity destroys the object at the end of the frame, and m_mdl keeps its reference.
			GameObject.Destroy(m_mdl);
		}
	}

	//--------------------------
	//! 初期化
	//--------------------------
	public void Init()
	{
		// Hides the first Renderer found at load, so the model must have one.
		m_renderer.enabled = false;
		m_scale.Set(1.0f,1.0f,1.0f);
	}

	//--------------------------
	//! 毎フレームの処理部分
	//--------------------------
	public void Exec(Vector3 move_speed)
	{
		if(m_chara_controller != null){
			// Move takes this call's displacement, and collisions may shorten it, so m_pos is read
			// back only after the move.
			m_chara_controller.Move(move_speed);
		}

		m_pos = m_mdl.transform.position;

        // Rotation is rebuilt from m_rot_y alone; the X component is a fixed near-zero constant.
        m_mdl.transform.rotation = Quaternion.Euler(0.00001f, m_rot_y, 0.0f);
	}

	//--------------------------
	//! ボーンの行列を取得
	//--------------------------
	public Matrix4x4 GetNodeMtx(ACT_NODE node)
	{
		// Unity's Transform bool test is false for null and for destroyed objects.
		if(m_node_trans[(int)node]){
			// The inverse of the bone's world transform, mapping world space into bone space.
			return m_node_trans[(int)node].worldToLocalMatrix;
		}
		ActDef.DEBUG_BREAK();
		return Matrix4x4.identity;
	}

	//--------------------------
	//! ボーンの座標を取得
	//--------------------------
	public Vector3 GetNodePos(ACT_NODE node)
	{
		if(m_node_trans[(int)node]){
			return m_node_trans[(int)node].position;
		}
		ActDef.DEBUG_BREAK();
		return Vector3.zero;
	}

	//--------------------------
	//! ボーンの座標を取得
	//--------------------------
	public Vector3 GetNodeLocalPos(ACT_NODE node)
	{
		if(m_node_trans[(int)node]){
			// Relative to the bone's parent, not world space.
			return m_node_trans[(int)node].localPosition;
		}
		ActDef.DEBUG_BREAK();
		return Vector3.zero;
	}

	//--------------------------
	//! ボーンの角度を取得
	//--------------------------
	public Quaternion GetNodeRotation(ACT_NODE node)
	{
		if(m_node_trans[(int)node]){
			return m_node_trans[(int)node].rotation;
		}
		ActDef.DEBUG_BREAK();
		return Quaternion.identity;
	}
}
