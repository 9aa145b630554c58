/*
 * Builds a still afterimage of a CModelMotion model. The constructor clones the source root under
 * the same parent and layer, drops top-level children whose names lack "BONE:", finds the KOSI
 * node and collects renderers. SetBlur then copies the source's root transform, freezes the cloned
 * Animation at the time of the source's heaviest enabled clip, and overrides the KOSI node. It
 * also applies the property block and mirrors each renderer's enabled and active flags by index.
 * SetActive toggles the copy and refills its life time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// モデルブラー
/// </summary>
public class CModelBlur
{
    private const float         MAX_LIFE_TIME = 4.0f;             // 残り時間
    
    public GameObject m_mdl;
    public SkinnedMeshRenderer[] m_skin_renderer;
    public MeshRenderer[] m_mesh_renderer;
    /// <summary>
    /// Skinned renderers first, then mesh renderers, the same order CModelMotion.Load uses, so
    /// indexes line up with the source list.
    /// </summary>
    public List<Renderer> m_renderer;
    public Animation m_animation;
    public Transform m_kosi_trs;
    private float m_LifeTime = MAX_LIFE_TIME;     // 残り時間


    //--------------------------
    //! コンストラクタ
    //--------------------------
    public CModelBlur(CModelMotion model)
    {
        // モデルを参照して複製
        m_mdl = SystemFunction.Instantiate(model.m_mdl, model.m_mdl.transform.parent,model.m_mdl.name + "blur");
        // Only the root's layer is assigned here.
        m_mdl.layer = model.m_mdl.layer;

        // BONE以外の子要素は破棄する
        foreach (Transform ch in m_mdl.transform)
        {
            // Only direct children are visited. Destroy is deferred, so removed children remain
            // for the rest of this constructor and the searches below still see them.
            if (!ch.name.Contains("BONE:"))
            {
                UnityEngine.Object.Destroy(ch.gameObject);
            }
        }

        // 腰
        Transform[] trans = m_mdl.GetComponentsInChildren<Transform>();

        foreach (var t in trans)
        {
            // Only "BONE:" is stripped here, and the first match wins.
            if (t.name.Replace("BONE:", string.Empty).Equals(ActDef.s_act_node_name_tbl[(int)ACT_NODE.KOSI]))
            {
                m_kosi_trs = t.transform;
                break;
            }
        }

        m_LifeTime = MAX_LIFE_TIME;
        m_skin_renderer = m_mdl.GetComponentsInChildren<SkinnedMeshRenderer>();
        m_mesh_renderer = m_mdl.GetComponentsInChildren<MeshRenderer>();
        m_animation     = m_mdl.GetComponentInChildren<Animation>();
        m_renderer = new List<Renderer>();
        m_renderer.Clear();
        m_renderer.AddRange(m_skin_renderer);
        m_renderer.AddRange(m_mesh_renderer);
    }

    //--------------------
    //! ブラーの設定
    //--------------------
    public void SetBlur(Transform trs, Transform kosi, Animation anim, MaterialPropertyBlock mpb, List<Renderer> render)
    {
        // Local values are copied, so the copy matches the source only while both share a parent,
        // as the constructor arranges.
        m_mdl.transform.localPosition = trs.localPosition;
        m_mdl.transform.localRotation = trs.localRotation;
        m_mdl.transform.localScale = trs.localScale;

        // The pose is sampled before the KOSI override, so the override below is not replaced by
        // the sampled pose.
        SetAnimation(anim);

        if (m_kosi_trs != null)
        {
            m_kosi_trs.localPosition = kosi.localPosition;
            m_kosi_trs.localRotation = kosi.localRotation;
            m_kosi_trs.localScale    = kosi.localScale;
        }

        SetMaterialPropertyBlock(mpb);

        // Pairs entries by index, so render must hold at least m_renderer.Count items in the same
        // order.
        for (int i = 0; i < m_renderer.Count; ++i)
        {
            m_renderer[i].enabled = render[i].enabled;
            m_renderer[i].gameObject.SetActive(render[i].gameObject.activeSelf);
        }
    }
    
    //--------------------------
    //! アニメーション設定
    //--------------------------
    public void SetAnimation(Animation anim)
    {
        // Starting at -1 lets an enabled state with weight 0 still be picked. Ties keep the first;
        // e.g. A at 0.3 and B at 0.7 pick B.
        float blendWeight = -1f;
        string play_name = string.Empty;
        foreach (AnimationState state in anim)
        {
            if (state.enabled == true)
            {
                if (state.weight > blendWeight)
                {
                    play_name = state.name;
                    blendWeight = state.weight;
                }
            }
        }
        if (play_name.Length > 0)
        {
            // Plays at speed 0, copies the source time, samples one pose, then disables and stops,
            // so the pose holds without advancing. Needs a clip of the same name on m_animation.
            m_animation.Play(play_name);
            m_animation[play_name].speed = 0;
            m_animation[play_name].time = anim[play_name].time;
            m_animation[play_name].enabled = true;
            m_animation.Sample();
            m_animation[play_name].enabled = false;
            m_animation.Stop();
        }
    }

    //MaterialPropertyBlock設定
    public void SetMaterialPropertyBlock(MaterialPropertyBlock mpb)
    {
        // A null block leaves the renderers' current blocks as they are.
        if (mpb != null)
        {
            m_renderer.ForEach(t => {
                if (t != null)
                {
                    t.SetPropertyBlock(mpb);
                }
            });
        }
    }

    /// <summary>
    /// SetActive 処理
    /// </summary>
    /// <param name="act"></param>
    public void SetActive(bool act)
    {
        if (m_mdl.activeSelf != act)
        {
            m_mdl.SetActive(act);
        }
        if (act)
        {
            // Each activation restores the full MAX_LIFE_TIME.
            m_LifeTime = MAX_LIFE_TIME;
        }
    }

    //--------------------------
    //! 後片付け
    //--------------------------
    public void Cleanup()
	{
		if(m_mdl != null){
			GameObject.Destroy(m_mdl);
		}
	}
}
