/*
 * Wraps one pooled instance of a particle prefab. Create instantiates the prefab once, caches its
 * Animation, ParticleSystem and Renderer components and each particle system's start values, and
 * leaves everything inactive and hidden. Start re-activates the instance and replays it at a
 * position. While m_flag is set, Exec runs each frame: it shows the renderers, applies any fade
 * and decides when the effect has finished. End hides the instance again so its slot can be
 * reused, and Stop either ends at once or starts a timed fade that Exec completes.
 */
using UnityEngine;

public class CEffect
{
    /// <summary>
    /// Capacity of the per-particle-system caches below. Create records start values for at most
    /// this many non-null particle systems, and Start and SetOffsetScale only touch that many.
    /// </summary>
    static public int PTC_SIZE_MAX = 12;

    public GameObject       m_ptc;
    public Animation[]      m_anim;
    public ParticleSystem[] m_ps;
    public Renderer[]       m_renderers;
    /// <summary>
    /// True while the effect is playing. Exec only does work when it is set, and the manager treats
    /// a clear flag as a free slot.
    /// </summary>
    public bool m_flag;
    /// <summary>
    /// Seconds left of a fade started by Stop. Exec counts it down and ends the effect when it
    /// reaches zero, but only while m_fade_alpha_add is positive.
    /// </summary>
    public float m_life;
    public Vector3 m_speed;
    public Vector3 m_scale_speed;
    public float m_alpha;
    public float m_alpha_speed;
    /// <summary>
    /// Frames spent active. It grows by one per Exec and is reset only by Init, not by Start, so
    /// the manager's pick of the oldest slot uses the total across reuses.
    /// </summary>
    public int m_counter;

	public int m_uniq;		//	外部から生成されたパーティクルかどうかを識別する番号
	/// <summary>
	/// Alpha removed per second during a fade, set to 1/fade by Stop. Zero means no fade is
	/// running.
	/// </summary>
	public float m_fade_alpha_add;

    /// <summary>
    /// Start values captured in Create, indexed in the order of the non-null systems in m_ps.
    /// Scaling and replay always work from these original values.
    /// </summary>
    public float[] m_startSize;
    public float[] m_startSpeed;
    public float[] m_gravityModifier;
    public float[] m_startLifeTime;
    public float[] m_startRotation;

    /// <summary>
    /// Frames to wait before Exec enables the renderers. At zero they are enabled on the next Exec.
    /// </summary>
    public int  m_render_wait;
    /// <summary>
    /// When set, Exec never ends the effect because its animations and particles have stopped.
    /// </summary>
    public bool m_force_loop;

    public CEffect()
	{
		m_flag = false;
		m_life = 0;
		m_speed = Vector3.zero;
		m_scale_speed = Vector3.zero;
		m_alpha = 1.0f;
		m_alpha_speed = 0.0f;
		m_uniq = 0;
		m_counter = 0;
		m_fade_alpha_add = 0.0f;
        m_render_wait = 0;
        m_force_loop = false;

        // The caches are allocated once here. Init neither reallocates nor clears them.
        m_startSize = new float[PTC_SIZE_MAX];
        m_startSpeed = new float[PTC_SIZE_MAX];
        m_gravityModifier = new float[PTC_SIZE_MAX];
        m_startLifeTime = new float[PTC_SIZE_MAX];
        m_startRotation = new float[PTC_SIZE_MAX];
    }
	
	//	生成時の初期化
	public void Init()
	{
		// Resets play state for reuse but keeps the instantiated object, the component arrays and
		// the cached start values from Create.
		m_flag = false;
		m_life = 0;
		m_speed = Vector3.zero;
		m_scale_speed = Vector3.zero;
		m_alpha = 1.0f;
		m_alpha_speed = 0.0f;
		m_counter = 0;
		m_uniq = 0;
		m_fade_alpha_add = 0.0f;
        m_render_wait = 0;
        m_force_loop = false;
    }

    //	毎フレーム実行
    public void Exec()
	{
        //  表示待ち（必ず表示する）
        if (m_render_wait > 0)
        {
            // While waiting, renderers keep the state Create or End left them in, which is
            // disabled.
            m_render_wait--;
        }
        else
        {
            // Renderers are switched on here rather than in Start, so a started effect first
            // becomes visible on the Exec after m_render_wait runs out.
            if (m_ps != null)
            {
                foreach (ParticleSystem ps in m_ps)
                {
                    if (ps != null)
                    {
                        ps.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            if (m_renderers != null)
            {
                foreach (Renderer r in m_renderers)
                {
                    r.enabled = true;
                }
            }
        }

		if ( m_flag )
		{
			// A destroyed scene object clears the flag, but the rest of this frame still runs.
			if( m_ptc == null )
			{
				m_flag = false;
			}

            //  フラグによる終了を正確に判定する

            bool is_finished_alfa = false;
            // Ending by playback is only possible when there are animations or particle systems.
            // An effect with neither is never ended by this test.
            if (m_anim != null && m_anim.Length > 0)
            {
                is_finished_alfa = true;
            }
            if (m_ps != null && m_ps.Length > 0)
            {
                is_finished_alfa = true;
            }

            if (m_anim != null)
            {
                foreach (Animation anim in m_anim)
                {
                    if (anim != null && anim.GetComponent<Renderer>() != null &&
                                        anim.GetComponent<Renderer>().material.HasProperty("_Color"))
                    {
                        // The material alpha falls by m_fade_alpha_add per second. For example,
                        // after Stop(0.5) it falls by 2 per second, so from 1 it reaches 0 after
                        // half a second and the renderer is switched off.
                        Color color = anim.GetComponent<Renderer>().material.color;
                        color.a -= m_fade_alpha_add * Time.deltaTime;
                        anim.GetComponent<Renderer>().material.SetColor("_Color", color);
                        if (color.a <= 0.0f)
                        {
                            anim.GetComponent<Renderer>().enabled = false;
                        }
                        else
                        {
                            anim.GetComponent<Renderer>().enabled = true;
                        }
                    }
                    // Any animation still playing keeps the effect alive.
                    if (anim.isPlaying)
                    {
                        is_finished_alfa = false;
                    }
                }
            }

            if( m_ps != null )
            {
                foreach (ParticleSystem ps in m_ps)
                {
                    if (ps != null && ps.isPlaying)
                    {
                        is_finished_alfa = false;
                    }
                }
            }

            //  強制ループならば、終了判定を解除する
            if (m_force_loop)
            {
                is_finished_alfa = false;
            }

            // During a fade only the timer decides the end; otherwise the effect ends once nothing
            // is playing. For example, Stop(0.5) sets m_life to 0.5, and End runs on the first
            // Exec that sees it at zero or below.
            if (m_fade_alpha_add > 0.0f ? m_life <= 0.0f : is_finished_alfa)
            {
                End();
            }

			m_counter++;

			//	lifeが入っているならカウントする
			if( m_life > 0 )
			{
				// The decrement comes after the end test, so the frame that takes m_life to zero
				// or below is followed by one more Exec before End.
				m_life -= Time.deltaTime;
			}
		}
	}

	//	生成処理
	public void Create( GameObject ptc_prefab, Transform parent )
	{
        // Without a prefab nothing is instantiated and the component arrays stay unset.
        if (ptc_prefab == null)
        {
            ActDef.DEBUG_BREAK();
            return;
        }
        // Each CEffect owns its own instance, and components are gathered from the whole child
        // hierarchy.
        m_ptc = Object.Instantiate(ptc_prefab) as GameObject;
        m_anim = m_ptc.GetComponentsInChildren<Animation>();
        m_ps = m_ptc.GetComponentsInChildren<ParticleSystem>();
        m_renderers = m_ptc.GetComponentsInChildren<Renderer>();

        if (m_ptc != null)
		{
            m_ptc.gameObject.transform.parent = parent;
            // Instances are created hidden and inactive; Start activates them.
            m_ptc.SetActive( false );
		}

		if( m_anim != null )
		{
            if (m_anim.Length == 0)
            {
                // Empty arrays are replaced with null so later methods can skip them with a single
                // null check.
                m_anim = null;
            }
            else
            {
                foreach (Animation anim in m_anim)
                {
                    anim.gameObject.SetActive(false);
                    foreach (AnimationState state in anim)
                    {
                        // States are disabled so nothing advances until Start re-enables them and
                        // rewinds them to zero.
                        state.enabled = false;
                    }
                }
            }
		}

		if( m_ps != null )
		{
            int i = 0;
            if (m_ps.Length == 0)
            {
                m_ps = null;
            }
            else
            {
                foreach (ParticleSystem ps in m_ps)
                {
                    if (ps != null)
                    {
                        ps.gameObject.SetActive(false);
                        // Index i counts only non-null systems, which matches how Start and
                        // SetOffsetScale step through m_ps.
                        m_startSize[i] = ps.startSize;
                        m_startSpeed[i] = ps.startSpeed;
                        m_gravityModifier[i] = ps.gravityModifier;
                        m_startLifeTime[i] = ps.startLifetime;
                        m_startRotation[i] = ps.startRotation;
                        i++;
                        // Once PTC_SIZE_MAX systems are recorded, the remaining systems get no
                        // cached values.
                        if (i >= PTC_SIZE_MAX)
                        {
                            ActDef.DEBUG_BREAK();
                            break;
                        }
                    }
                }
            }
		}

        if (m_renderers != null)
        {
            if (m_renderers.Length == 0)
            {
                m_renderers = null;
            }
            else
            {
                foreach (Renderer r in m_renderers)
                {
                    // All renderers start disabled, and Exec turns them back on after Start.
                    r.enabled = false;
                }
            }
        }
    }

    public void Release()
    {
        // Drops the references only. The instantiated object itself is not destroyed here.
        m_ptc = null;
        m_anim = null;
        m_ps = null;
        m_renderers = null;
    }

    //	開始処理
    public void Start( Vector3 pos, Quaternion qua, bool force_loop )
	{
        if (m_ptc != null)
        {
            // The root is activated and placed before its children are replayed.
            m_ptc.SetActive(true);
            m_ptc.transform.position = pos;
            m_ptc.transform.rotation = qua;
        }

        if (m_anim != null)
        {
            foreach (Animation anim in m_anim)
            {
                anim.gameObject.SetActive(true);

                if (anim.GetComponent<Renderer>() != null &&
                                        anim.GetComponent<Renderer>().material.HasProperty("_Color") )
                {
                    Color color = anim.GetComponent<Renderer>().material.color;
                    // Alpha is reset to fully opaque so a previous fade does not carry over.
                    color.a = 1.0f;
                    anim.GetComponent<Renderer>().material.SetColor("_Color", color);
                }

                foreach (AnimationState state in anim)
                {
                    state.enabled = true;
                    // Rewinding each state to time zero replays the animation from its start.
                    state.time = 0.0f;
                }
            }
        }
			
		if( m_ps != null )
		{
            int i = 0;
            foreach( ParticleSystem ps in m_ps )
            {
                if (ps != null)
                {
                    ps.gameObject.SetActive(true);
                    // Restores the lifetime and rotation captured in Create, for the first
                    // PTC_SIZE_MAX systems only, before playing.
                    if (i < PTC_SIZE_MAX)
                    {
                        ps.startLifetime = m_startLifeTime[i];
                        ps.startRotation = m_startRotation[i];
                    }
                    ps.Play();
                    i++;
                }
            }
		}

        // Marks the slot busy and cancels any fade left from a previous use. m_life is cleared so
        // no countdown runs until Stop sets one.
        m_flag = true;
		m_render_wait = 0;
		m_fade_alpha_add = 0.0f;

        //  生存可能数を設定する
        m_life = 0;
        m_force_loop = force_loop;
    }

    //  終了処理
    public void End()
    {
        if (m_ptc != null)
        {
            // Hides everything and clears the flag, which frees the slot for SetEffect_core.
            m_ptc.SetActive(false);
        }

        if (m_anim != null)
        {
            foreach (Animation anim in m_anim)
            {
                anim.gameObject.SetActive(false);
                foreach (AnimationState state in anim)
                {
                    state.enabled = false;
                }
            }
        }

        if (m_ps != null)
        {
            foreach (ParticleSystem ps in m_ps)
            {
                if (ps != null)
                {
                    ps.gameObject.SetActive(false);
                }
            }
        }

        if (m_renderers != null)
        {
            foreach (Renderer r in m_renderers)
            {
                r.enabled = false;
            }
        }

        m_flag = false;
		m_fade_alpha_add = 0.0f;
	}

	//	停止処理（フェード付き）
	public void Stop( float fade )
	{
        // Without a fade, End deactivates the object at once. With one, Exec ends it when the
        // fade time has run out.
        if (fade <= 0.0f)
        {
            End();
        }

        if ( fade > 0.0f )
		{
			// Fade rate and timer come from the same duration. A fade of 0.25 gives 4 alpha per
			// second and 0.25 seconds of life, so alpha reaches 0 as the timer runs out.
			m_fade_alpha_add = 1.0f / fade;
            m_life = fade;
		}

        // Animations and particle emission are stopped in both cases. During a fade, Exec ends the
        // effect on the timer rather than on these stopping.
        if (m_anim != null)
        {
            foreach (Animation anim in m_anim)
            {
                if (anim != null)
                {
                    anim.Stop();
                }
            }
        }

        if (m_ps != null)
        {
            foreach (ParticleSystem ps in m_ps)
            {
                if (ps != null)
                {
                    ps.Stop();
                }
            }
        }
    }

    //	エフェクトの削除（切り替え用）
    public void Destroy()
	{
		// Only clears the flag: the object and its renderers are left as they are, Exec stops
		// running the effect, and the slot becomes free for reuse.
		m_flag = false;
	}

	//	再生スピード設定
	public void SetPlaySpeed( float speed )
	{
        if (m_anim != null)
        {
            foreach (Animation anim in m_anim)
            {
                {
                    foreach (AnimationState state in anim)
                    {
                        // The debug parameter is added to the requested speed, so a speed of 1
                        // with an extra of 0.5 plays at 1.5.
                        state.speed = speed + ActMainCore.DBGPRM.EFF_ADD_SPEED;
                    }
                }
            }
        }

        if (m_ps != null)
        {
            foreach (ParticleSystem ps in m_ps)
            {
                if (ps != null)
                {
                    ps.playbackSpeed = speed + ActMainCore.DBGPRM.EFF_ADD_SPEED;
			    }
            }
        }

    }

    //	位置を設定
    public void SetPos(Vector3 pos)
    {
        if (m_ptc != null)
        {
            m_ptc.transform.position = pos;
        }
    }

    //	回転を設定
    public void SetRotation(Quaternion rot)
    {
        if (m_ptc != null)
        {
            m_ptc.transform.rotation = rot;
        }
    }

    // オフセットを設定
    public void SetOffsetScale(Vector3 scale)
    {
        if (m_ptc != null)
        {
            m_ptc.transform.localScale = scale;
        }
        if (m_ps != null)
        {
            // Only the x component scales the particle values; the whole vector goes to the
            // transform.
            float scl = scale.x;
            int i = 0;
            foreach (ParticleSystem ps in m_ps)
            {
                if( ps != null && i < PTC_SIZE_MAX )
                {
                    // Values come from the cached start values, so calling this again replaces
                    // rather than compounds. For example, start size 2 with scale 1.5 and no debug
                    // extra gives 3 every time.
                    ps.startSize = m_startSize[i] * (scl+ActMainCore.DBGPRM.EFF_ADD_SCALE);
                    ps.startSpeed = m_startSpeed[i] * (scl + ActMainCore.DBGPRM.EFF_ADD_SCALE);
                    ps.gravityModifier = m_gravityModifier[i] * (scl + ActMainCore.DBGPRM.EFF_ADD_SCALE);
                    i++;
                }
            }
        }
    }

    //	色を設定
    public void SetColor(float r, float g, float b, float a)
    {
        if (m_anim != null)
        {
            foreach (Animation anim in m_anim)
            {
                if (anim.GetComponent<Renderer>() != null &&
                                anim.GetComponent<Renderer>().material.HasProperty("_Color"))
                {
                    // All four channels, alpha included, are replaced on each animation renderer
                    // whose material has a _Color property.
                    Color color = anim.GetComponent<Renderer>().material.color;
                    color.r = r;
                    color.g = g;
                    color.b = b;
                    color.a = a;
                    anim.GetComponent<Renderer>().material.SetColor("_Color", color);
                }
            }
        }

        // Each cached renderer whose material has a _Color property gets the same color.
        if (m_renderers != null)
        {
            foreach (Renderer rend in m_renderers)
            {
                if (rend.material.HasProperty("_Color"))
                {
                    Color color = rend.material.color;
                    color.r = r;
                    color.g = g;
                    color.b = b;
                    color.a = a;
                    rend.material.SetColor("_Color", color);
                }
            }
        }
    }
}
