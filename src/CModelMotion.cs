/*
 * Runs an animated character model. Load instantiates the prefab under ActMainCore's object and
 * adds a CharacterController and a CharaObjectIdx. It collects renderers and tints shared
 * materials whose shader appears in ActMain.Instance.ShaderList. It also maps ACT_NODE slots to
 * bones and, when the prefab carries ActModelBlur, builds inactive CModelBlur copies and blur
 * colors. SetMotion starts clips by name from CActMotionName.s_act_motion_name_tbl. Exec, called
 * each frame, moves the controller, applies the motion speed and rebuilds the yaw. It then
 * refreshes m_pos, m_vec_pos and m_kosi_pos, keeping last frame's values in the m_old_ fields.
 * Frame getters convert clip seconds at 30 per second. Most methods dereference m_mdl, so Load
 * must succeed first.
 */
using UnityEngine;
using System.Collections.Generic;

//====================================================================
/* C++で言うところのクラス */
//====================================================================
public class CModelMotion
{
	//-----------------------------------
	//! メンバ変数
	//-----------------------------------
	public GameObject m_mdl;
	public Vector3    m_pos;		//モデルだけの座標、キャラクターコントローラの座標なので足場の段差とかも拾ってくる座標

	public Vector3    m_old_pos;         //モデルだけの座標(1フレ前)

	public Vector3    m_vec_pos;	//動かす前の座標(腰位置へのベクトル用座標)センターの座標

	public Vector3    m_old_vec_pos;     //動かす前の座標(1フレ前)

	public Vector3    m_kosi_pos;	//腰の実際の座標の取得用

	public Vector3    m_scale;
	public float      m_rot_y;
	public Quaternion m_quaternion;//回転補間用変数

	public int        m_is_shadow_on;
	public int        m_node_vector_t;	//ベクトルの始点
	public int        m_node_vector_r;	//デフォルトはm_node_vector_tと同じ 浮きフラグ設定時にベクトルの始点を変更
	public int        m_node_buki_l;
	public int        m_node_buki_r;
	public int        m_node_kosi;
	public float      m_motion_speed;

	/// <summary>
	/// A slot stays null when no transform matches its name.
	/// </summary>
	public Transform[] m_node_trans = new Transform[(int)ACT_NODE.MAX];
	public Animation   m_animation = null;//モーション
	public ACT_MOT_ID  m_mot_id;

	public Vector3    m_mot_local_pos;     //モーション用位置ポイント
    public Vector3 m_old_mot_local_pos;     //モーション用位置ポイント(一フレ前)

	public CharacterController m_chara_controller;

	public SkinnedMeshRenderer[] m_skin_renderer;//キャラクターのスキンメッシュ
	public MeshRenderer[] m_mesh_renderer;       //キャラクターのメッシュ
	public List<Renderer> m_renderer;            //レンダラリスト

	public CharaObjectIdx m_chara_object_idx = null;

    //--------
    /// Blur
    //--------
    public CModelBlur[] m_blur = null;

    /// Blur: ColorTiem
    public Color[] m_blur_color;
    public bool    m_color_timer;
    public float m_color_time;



    //--------------------------
    //! コンストラクタ
    //--------------------------
    public CModelMotion()
	{
		m_pos          = Vector3.zero;
		m_old_pos      = Vector3.zero;// ポジションコピー用(ブラー

		m_vec_pos      = Vector3.zero;  
		m_old_vec_pos      = Vector3.zero;  

		m_kosi_pos     = Vector3.zero;

		m_old_mot_local_pos   = Vector3.zero;// モーションオフセット用(ブラー

		m_mot_local_pos       = Vector3.zero;  
        m_rot_y        = 0.0f;
		m_is_shadow_on = 0;
        m_node_vector_t     = -1;
        m_node_vector_r     = -1;
        m_node_buki_l  = -1;
        m_node_buki_r  = -1;
        m_node_kosi    = -1;
		m_scale.Set(1.0f,1.0f,1.0f);
		m_motion_speed 		  = 1.0f;
		m_quaternion          = Quaternion.identity;
		m_skin_renderer       = null;
		m_mesh_renderer       = null;
		m_renderer            = null;
		m_chara_object_idx    = null;
		m_blur                = null;
		m_blur_color          = null;
		m_color_timer         = false;
		// Default 10.0, replaced by ActModelBlur's m_ColorTime when present.
		m_color_time          = 100.0f / 10.0f;
	}

	//--------------------------
	//! 読み込み開始処理
	//--------------------------
	public void Load(ACT_MDL_ID mdl_id, ACT_CHARA_TYPE chara_type, int index)
	{
		string model_name = CActModelName.s_act_model_name_tbl[(int)mdl_id];
        
		GameObject prefab = ResourceLoader.Load(model_name) as GameObject;

	    if(prefab != null){
			m_mdl = GameObject.Instantiate(prefab) as GameObject;
	        m_mdl.transform.position = Vector3.zero;
	        m_mdl.transform.rotation = Quaternion.identity;
			// Requires ActMainCore.m_instance to exist at load time.
			m_mdl.transform.parent = ActMainCore.m_instance.gameObject.transform;

			m_chara_controller = m_mdl.AddComponent(typeof(CharacterController)) as CharacterController;
			//コントローラ設定
			m_chara_controller.slopeLimit = 45.0f;
			m_chara_controller.stepOffset = 0.3f;
			// Center 0.5 and height 1.0 span y 0 to 1 from the root; radius 0.5 is half the
			// height, so the capsule is a sphere.
			m_chara_controller.center     = new Vector3(0.0f, 0.5f, 0.0f);
			m_chara_controller.height     = 1.0f;
			m_chara_controller.radius     = 0.5f;

			m_chara_object_idx = m_mdl.AddComponent(typeof(CharaObjectIdx)) as CharaObjectIdx;
			if(m_chara_object_idx != null){
				m_chara_object_idx.m_chara_type = chara_type;
				m_chara_object_idx.m_index      = index;
			}

			m_animation    = m_mdl.GetComponentInChildren<Animation>();
			m_skin_renderer = m_mdl.GetComponentsInChildren<SkinnedMeshRenderer>();
			m_mesh_renderer = m_mdl.GetComponentsInChildren<MeshRenderer>();
			m_renderer = new List<Renderer>();
			m_renderer.Clear();
			m_renderer.AddRange(m_skin_renderer);
			m_renderer.AddRange(m_mesh_renderer);
			// sharedMaterial is the material asset, so the colors reach every renderer using it,
			// not only this instance. If several list entries share a shader, the last one wins.
			foreach(var shader_init in ActMain.Instance.ShaderList)
			{
				foreach(var renderer in m_renderer)
				{
					if( renderer == null )continue;
					var _renderer = renderer;
					if( shader_init.shader.Equals(_renderer.sharedMaterial.shader) )
					{
						_renderer.sharedMaterial.SetColor( "_Color", shader_init.color );				// キャラ用
						_renderer.sharedMaterial.SetColor( "_HeightColor", shader_init.color );		
						_renderer.sharedMaterial.SetColor( "_OutlineColor", shader_init.color );		
					}
				}
			}

			Transform[] trans = m_mdl.GetComponentsInChildren<Transform>();
			// Unlike CModel, each node breaks on its first matching transform, so the earliest
			// transform wins.
			for(int i=0;i<(int)ACT_NODE.MAX;++i){
				foreach(var t in trans){
					string t_name = t.name.Replace("tcl_", string.Empty);
					t_name = t_name.Replace("BONE:", string.Empty);
					if(t_name == ActDef.s_act_node_name_tbl[i]){
						m_node_trans[i] = t;
						break;
					}
				}
			}

			//ブラー加算オーラ取得
			ActModelBlur blurtable = m_mdl.GetComponentInChildren<ActModelBlur>();
			if (blurtable != null)
			{
				if (blurtable.m_BlurNum > 0)
				{
					// Each copy is cloned from m_mdl as it stands now, including the
					// CharacterController and CharaObjectIdx added above, and starts inactive.
					m_blur = new CModelBlur[blurtable.m_BlurNum];
					for (int i = 0; i < blurtable.m_BlurNum; i++)
					{
						m_blur[i] = new CModelBlur(this);
						m_blur[i].SetActive(false);
					}
				}
				// Colors are read even when m_BlurNum is 0 and no copies are made.
				m_blur_color          = new Color[3];
				m_blur_color[0]       = blurtable.m_BlurColor;
				m_blur_color[1]       = blurtable.m_BlurHiColor;
				m_blur_color[2]       = blurtable.m_BlurOutColor;
				m_color_timer         = blurtable.m_EnableColorTimer;
				m_color_time          = blurtable.m_ColorTime;
			}

			prefab = null;
	   }
	}

	//--------------------------
	//! モーションセット
	//--------------------------
	public void SetMotion(ACT_MOT_ID mot_id)
	{
        // NONE is rejected before it can index the name table.
        if (mot_id == ACT_MOT_ID.NONE)
        {
            ActDef.DEBUG_BREAK();
            return;
		}

		// Stopping first makes Play restart the clip from zero instead of continuing it.
		if(mot_id == m_mot_id){
			m_mdl.animation.Stop();
		}

		m_mot_id = mot_id;


		string mot_name = CActMotionName.s_act_motion_name_tbl[(int)mot_id];
        m_mdl.animation.Play(mot_name, PlayMode.StopAll);
		m_mot_local_pos = Vector3.zero;

	}

	//--------------------------
	//! モーションセット
	//--------------------------
	public void SetMotionVec(ACT_MOT_ID mot_id)
	{
		// Snaps the root to the VECTOR_T bone before the clip changes, so the next clip starts
		// where that bone ended.
		CalcPositionRotY();

		SetMotion(mot_id);
	}

	//--------------------------
	//! モーションセット(腰中心シュート用に、モーションセットと共に座標補正を行う)
	//--------------------------
	public void SetMotionKosi(ACT_MOT_ID mot_id)
	{
		CalcPositionRotY_Kosi();

		float old_pos_y = m_vec_pos.y;

		SetMotion(mot_id);
		Exec(Vector3.zero);

		// Trace: old y 1.0, and Exec sets m_vec_pos.y to 1.2, so adjust is 0.2 and the final y is
		// 1.4.
		float adjust_y = m_vec_pos.y - old_pos_y;

		m_vec_pos.y += adjust_y;
	}
	//--------------------------
	//! 座標と角度を計算
	//--------------------------
	public void CalcPositionRotY()
	{
		//現在の座標と角度を取得
		m_pos   = m_node_trans[(int)ACT_NODE.VECTOR_T].position;
		// Needs the VECTOR_T slot filled; both values are in world space.
		m_rot_y = m_node_trans[(int)ACT_NODE.VECTOR_T].eulerAngles.y;

        m_vec_pos = m_pos;

		// Sets the transform directly, without CharacterController.Move, so no collision is
		// applied.
		m_mdl.transform.position = m_pos;

		//0.0001fはどうでもいい値　Unity側の移動の際に角度が0だと座標のズレが発生 

		m_mdl.transform.rotation = Quaternion.Euler(0.00001f, m_rot_y, 0.0f);
	}

	//--------------------------
	//! 座標と角度を計算(腰)
	//--------------------------
	public void CalcPositionRotY_Kosi()
	{
	}

	//--------------------------
	//! ボーンの角度を取得
	//--------------------------
	public Quaternion GetNodeRotation(ACT_NODE node)
	{
		if(node == ACT_NODE.NONE){
			ActDef.DEBUG_BREAK();
			return Quaternion.identity;
		}
		// Unity's bool test is also false for a destroyed bone.
		if(m_node_trans[(int)node]){
			return m_node_trans[(int)node].rotation;
		}
		ActDef.DEBUG_BREAK();
		return Quaternion.identity;
	}

	//--------------------------
	//! ボーンの座標を取得
	//--------------------------
	public Vector3 GetNodePos(ACT_NODE node)
	{
		if(node == ACT_NODE.NONE){
			ActDef.DEBUG_BREAK();
			return Vector3.zero;
		}
		if(m_node_trans[(int)node]){
			return m_node_trans[(int)node].position;
		}
		ActDef.DEBUG_BREAK();
		return Vector3.zero;
	}

	//--------------------------
	//! ボーンがあるかどうか
	//--------------------------
	public bool IsNode(ACT_NODE node)
	{
		// Only NONE triggers the debug break; a missing bone just returns false, so call this
		// before the getters when a bone is optional.
		if(node == ACT_NODE.NONE){
			ActDef.DEBUG_BREAK();
			return false;
		}
		if(m_node_trans[(int)node]){
			return true;
		}

		return false;
	}

    public bool IsLoadFinish(){
        return true;
    }

	//--------------------------
	//! 後片付け
	//--------------------------
	public void Cleanup()
	{
		if(m_blur != null){
			// Blur copies are separate root objects, so each one is destroyed here along with the
			// model.
			foreach(var blur in m_blur){
				GameObject.Destroy(blur.m_mdl);
			}
		}
		if(m_mdl != null){
			GameObject.Destroy(m_mdl);
		}
	}

	//--------------------------
	//! 初期化
	//--------------------------
	public void Init()
	{
		m_scale.Set(1.0f,1.0f,1.0f);
		m_motion_speed        = 1.0f;
	}

	public int GetNodeIdx(string name)
	{
		return -1;
	}

	//--------------------------
	//! 毎フレームの処理部分
	//--------------------------
	public void Exec(Vector3 move_speed)
	{
        //前のポジを記録
        m_old_pos          = m_pos;
		m_old_vec_pos      = m_vec_pos;
		// A NaN in any axis discards the whole move rather than passing it to the controller.
		if(float.IsNaN(move_speed.x) || float.IsNaN(move_speed.y) || float.IsNaN(move_speed.z)) {
			ActDef.DEBUG_BREAK();
			move_speed   = Vector3.zero;
		}

		// The move runs before m_pos is read, so m_pos holds the position after collision.
		m_chara_controller.Move(move_speed);

		//再生
		string mot_name = CActMotionName.s_act_motion_name_tbl[(int)m_mot_id];

		if(m_mdl.animation[mot_name] == null){
		}

		// Set every frame, so a change to m_motion_speed reaches the current clip; the clip must
		// exist by that name.
		m_mdl.animation[mot_name].speed = m_motion_speed;

		m_pos = m_mdl.transform.position;

		//角度の設定開始

		float rot_y = m_rot_y;

		if(rot_y <= 0.01f && rot_y >= -0.01f){//回転情報がちょっと動いたときのデータがnanに変わってしまう対処
			rot_y = 0.001f;
		}
		// A NaN m_rot_y fails both range tests above and reaches this check; m_rot_y is then reset
		// to 0 before the rotation below.
		if(float.IsNaN(rot_y)){
			ActDef.DEBUG_BREAK();
			m_rot_y = 0;
		}

		//角度の設定 0.0001fはCalcPositionRotYと同様どうでもいい値
		m_mdl.transform.rotation = Quaternion.Euler(0.0001f, m_rot_y, 0.0f);

		//センター
		m_vec_pos = GetVectorPos();

		//腰の座標を毎フレーム取得 揺れる予定(腰を支点とした回転が出来るように)
		m_kosi_pos = GetNodePos(ACT_NODE.KOSI);
	}

	//--------------------------
	//! 描画処理　テスト
	//--------------------------
	public void Draw()
	{
	}

	//--------------------------
	//! モーションが再生されているフレーム取得
	//--------------------------
	public int GetMotionFrame()
	{
		string mot_name = CActMotionName.s_act_motion_name_tbl[((int)m_mot_id)];
        float frame     = 0.0f;
        if (m_mdl != null
            && m_mdl.animation != null
            && m_mdl.animation[mot_name] != null
            )
        {
            float result = m_mdl.animation[mot_name].time;
            // Seconds times 30, truncated on return; e.g. 1.25 s gives 37.5, then 37.
            frame = result * 30;
        }
		return (int)frame;
	}

	//--------------------------
	//! モーションが再生されているフレーム取得(最大)
	//--------------------------
	public int GetMotionFrameMax()
	{
		float anim_len  = 0.0f;
		float frame = 0.0f;
		if (m_mdl != null)
		{
			string mot_name = CActMotionName.s_act_motion_name_tbl[((int)m_mot_id)];
			if (m_mdl != null
				&& m_mdl.animation != null
				&& m_mdl.animation[mot_name] != null
				)
			{
				anim_len = m_mdl.animation[mot_name].length;
				// Clip length 2.0 s gives 60.
				frame = (anim_len * 30);
			}
		}
		return (int)frame;
	}

	//--------------------------
	//! モーションの再生が終わったかどうか
	//--------------------------
	public bool IsMotionEnd()
	{
		// isPlaying is true while any clip on the component plays, not only m_mot_id.
		if (!m_mdl.animation.isPlaying)
		{
			return true;
		}
		return false;
	}

	public Vector3 GetVectorPos(){
		// Needs the VECTOR_T slot filled; returns its world position.
		return m_node_trans[(int)ACT_NODE.VECTOR_T].position;
    }
}
