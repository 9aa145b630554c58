/*
 * Drives one mobile-suit figure in the battle scene. Initialize instantiates its image prefab,
 * orients it, loads its texture and a vernier effect, then starts an idle clip. Each action method
 * plays a named clip on m_Animation and sets m_Acting. Update polls that flag, so IsActing stays
 * true only while a clip is still playing. Death is staged across frames: Die arms m_DieTimer,
 * Update then plays the death clip and clears m_Live, and once that clip ends a half-second vanish
 * timer deactivates the object. Heal is the only way back from death, and every other clip-playing
 * method returns early while the actor is dead.
 */
using UnityEngine;

public class BattleSceneActorMobileSuit : MonoBehaviour
{
    /// <summary>
    /// Die deactivates this shadow object as soon as it is called.
    /// </summary>
    public GameObject m_Shadow;
    /// <summary>
    /// Clip player for the actor's motions; when it is null every action method plays nothing, and
    /// IsActing reads false.
    /// </summary>
    public Animation m_Animation;

    /// <summary>
    /// Image prefab created by initializeCore under this transform; Clear destroys it.
    /// </summary>
    private GameObject m_Instance;
    /// <summary>
    /// Engine-glow effect created in initializeCore from the vernier colour and hidden by Die.
    /// </summary>
    private GameObject m_Vernier;
    /// <summary>
    /// CharacterIcon on the image instance; it is null if the prefab has none, and then no texture
    /// loads and DarkChange does nothing.
    /// </summary>
    private CharacterIcon m_Texture;
    /// <summary>
    /// Animation on the image instance itself; Appear plays a matching clip on it with an _i
    /// suffix.
    /// </summary>
    private Animation m_ImageAnimation;
    /// <summary>
    /// Set when a clip that callers may wait on starts; Update clears it once the clip stops.
    /// </summary>
    private bool m_Acting;
    private bool m_Live = true;
    /// <summary>
    /// Seconds until the death clip starts; a negative value means no death is pending, and Die
    /// sets it to zero so the clip begins on the next Update.
    /// </summary>
    private float m_DieTimer = -1.0f;
    /// <summary>
    /// Seconds until the object is deactivated after the death clip ends; a negative value means no
    /// vanish is pending.
    /// </summary>
    private float m_VanishTimer = -1.0f;
    /// <summary>
    /// Setup values read again after initialization: MoveType chooses flight or ground clips, and
    /// Posmask and LeftSide set depth in the texture callback.
    /// </summary>
    private BattleSceneGroupMobileSuit.InitDesc m_Desc;

    public bool Live { get { return m_Live; } }
    /// <summary>
    /// Needs both the flag and a playing clip, so a finished clip or a missing Animation reads as
    /// not acting even before Update clears m_Acting.
    /// </summary>
    public bool IsActing
    {
        get
        {
            if (!m_Acting) return false;
            if (m_Animation != null && m_Animation.isPlaying) return true;

            return false;
        }
    }

    /// <summary>
    /// The blocks run in this order so a death clip started here is seen by the acting check in the
    /// same frame, and a vanish scheduled by that check starts counting at once.
    /// </summary>
    private void Update()
    {
        if (m_DieTimer >= 0.0f)
        {
            // Because Die sets the timer to 0, subtracting one frame's delta takes it below zero,
            // so the death clip starts on the first Update after Die.
            m_DieTimer -= Time.deltaTime;
            if (m_DieTimer < 0.0f)
            {
                // m_Live is cleared here rather than in Die, so action methods called between Die
                // and this Update still run.
                m_Live = false;
                if (m_Animation != null)
                {
                    m_Animation.Play("die_l_001");
                    m_Acting = true;
                }
            }
        }

        if (m_Acting)
        {
            // With no m_Animation, the flag set by Die stays true while IsActing is false, so a
            // dead actor without animation still vanishes after 0.5 seconds.
            if (!IsActing)
            {
                if (!m_Live)
                {
                    m_VanishTimer = 0.5f;
                }
                m_Acting = false;
            }
        }

        if (m_VanishTimer >= 0.0f)
        {
            m_VanishTimer -= Time.deltaTime;
            if (m_VanishTimer < 0.0f)
            {
                // An inactive GameObject gets no more Update calls until Heal reactivates it.
                gameObject.SetActive(false);
            }
        }
    }

    public void Initialize(BattleSceneGroupMobileSuit.InitDesc desc)
    {
        // The description must be stored first because initializeCore reads its size, direction,
        // texture id, vernier colour and slot.
        m_Desc = desc;
        initializeCore();
    }

    /// <summary>
    /// Destroys only the image instance and nulls the reference, so a second call does nothing.
    /// </summary>
    public void Clear()
    {
        if (m_Instance != null)
        {
            Object.Destroy(m_Instance);
            m_Instance = null;
        }
    }

    /// <summary>
    /// Offsets along z in the parent's space: front gives minus 10 and back plus 10, e.g. an actor
    /// at local (100, 0, 0) gives (100, 0, -10) for front.
    /// </summary>
    public Vector3 GetEffectPosition(bool front)
    {
        Vector3 offset = front ? new Vector3(0, 0, -10) : new Vector3(0, 0, +10);
        Vector3 ret = transform.localPosition + offset;
        return ret;
    }

    public void AttachToSlot(GameObject slot)
    {
        transform.parent = slot.transform;
        // Setting the parent keeps the world position, so the local position is zeroed afterwards
        // to snap the actor to the slot's origin.
        transform.localPosition = Vector3.zero;
    }

    public void Appear(bool leftSide, BattleSceneScript.Posmask posmask)
    {
        if (!m_Live)
        {
            return;
        }

        // The clip is chosen from team side and slot, e.g. right side at BackCenter gives
        // start_right_team_bc; a posmask outside the six cases leaves the name empty, and nothing
        // plays.
        string animationName = string.Empty;
        if (leftSide)
        {
            switch (posmask)
            {
                case BattleSceneScript.Posmask.FrontLeft:
                    animationName = "start_left_team_fl";
                    break;
                case BattleSceneScript.Posmask.FrontCenter:
                    animationName = "start_left_team_fc";
                    break;
                case BattleSceneScript.Posmask.FrontRight:
                    animationName = "start_left_team_fr";
                    break;
                case BattleSceneScript.Posmask.BackLeft:
                    animationName = "start_left_team_bl";
                    break;
                case BattleSceneScript.Posmask.BackCenter:
                    animationName = "start_left_team_bc";
                    break;
                case BattleSceneScript.Posmask.BackRight:
                    animationName = "start_left_team_br";
                    break;
            }
        }
        else
        {
            switch (posmask)
            {
                case BattleSceneScript.Posmask.FrontLeft:
                    animationName = "start_right_team_fl";
                    break;
                case BattleSceneScript.Posmask.FrontCenter:
                    animationName = "start_right_team_fc";
                    break;
                case BattleSceneScript.Posmask.FrontRight:
                    animationName = "start_right_team_fr";
                    break;
                case BattleSceneScript.Posmask.BackLeft:
                    animationName = "start_right_team_bl";
                    break;
                case BattleSceneScript.Posmask.BackCenter:
                    animationName = "start_right_team_bc";
                    break;
                case BattleSceneScript.Posmask.BackRight:
                    animationName = "start_right_team_br";
                    break;
            }
        }

        if (!string.IsNullOrEmpty(animationName))
        {
            if (m_ImageAnimation != null)
            {
                // The image instance plays the same name with an _i suffix, e.g.
                // start_left_team_fl_i.
                m_ImageAnimation.Play(animationName + "_i");
            }

            if (m_Animation != null)
            {
                m_Animation.Play(animationName);
                // Only the main Animation sets m_Acting, so waiting follows that clip and not the
                // image one.
                m_Acting = true;
            }
        }
    }

    public void AttackBlow()
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
            // Flight units use the 1xx clip and all others the 0xx clip.
            if (m_Desc.MoveType == GameDef.CARD_MOVE_TYPE_FLIGHT)
            {
                m_Animation.Play("attack_sht_l_101");
            }
            else
            {
                m_Animation.Play("attack_sht_l_001");
            }
            m_Acting = true;
        }
    }

    public void AttackShoot(BattleSceneScript.AttackType attackType)
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
            // Long-range weapon types play one of two long attack clips at random, funnel types
            // play the skill stance clip, and any other type plays nothing and leaves m_Acting
            // unchanged.
            switch (attackType)
            {
            case BattleSceneScript.AttackType.LongBeamPink:
            case BattleSceneScript.AttackType.LongBeamYellow:
            case BattleSceneScript.AttackType.LongBeamGreen:
            case BattleSceneScript.AttackType.LongBeamBlue:
            case BattleSceneScript.AttackType.LongBeamSpecial:
            case BattleSceneScript.AttackType.LongMegaBeamYellow:
            case BattleSceneScript.AttackType.LongMegaBeamPink:
            case BattleSceneScript.AttackType.LongMegaBeamBlue:
            case BattleSceneScript.AttackType.LongPsycoMega:
            case BattleSceneScript.AttackType.LongMeteorFullBurst:
            case BattleSceneScript.AttackType.LongBazookaLarge:
            case BattleSceneScript.AttackType.LongBazookaSmall:
            case BattleSceneScript.AttackType.LongCannonLarge:
            case BattleSceneScript.AttackType.LongCannonSmall:
            case BattleSceneScript.AttackType.LongMissileL:
            case BattleSceneScript.AttackType.LongMissileM:
            case BattleSceneScript.AttackType.LongMissileS:
            case BattleSceneScript.AttackType.LongBulletSingle:
            case BattleSceneScript.AttackType.LongBulletMultiple:
            case BattleSceneScript.AttackType.LongRailGun:
            case BattleSceneScript.AttackType.LongBeamMagnum:
            case BattleSceneScript.AttackType.LongSpecialFullBurstOne:
            case BattleSceneScript.AttackType.LongSpecialFullBurstAll:
            case BattleSceneScript.AttackType.LongDestroyBeam:
            case BattleSceneScript.AttackType.LongDestroyScylla:
            case BattleSceneScript.AttackType.LongEnergyBullet:
                if (m_Desc.MoveType == GameDef.CARD_MOVE_TYPE_FLIGHT)
                {
                    // Random.Range with int arguments excludes the upper bound, so this yields 1
                    // or 2, giving attack_lng_l_101 or attack_lng_l_102.
                    m_Animation.Play(string.Format("attack_lng_l_10{0}", Random.Range(1, 3)));
                }
                else
                {
                    m_Animation.Play(string.Format("attack_lng_l_00{0}", Random.Range(1, 3)));
                }
                m_Acting = true;
                break;

            case BattleSceneScript.AttackType.LongFunnelNewGundam:
            case BattleSceneScript.AttackType.LongFunnelElmeth:
            case BattleSceneScript.AttackType.LongFunnelZeong:
            case BattleSceneScript.AttackType.LongFunnelQubeley:
            case BattleSceneScript.AttackType.LongFunnelSazabi:
            case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
            case BattleSceneScript.AttackType.LongFunnelProvidence:
            case BattleSceneScript.AttackType.LongFunnelLegend:
            case BattleSceneScript.AttackType.LongFunnelGeymalk:
                m_Animation.Play("skill_st_l_001");
                m_Acting = true;
                break;
            }
        }
    }

    public void Barrier()
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
            m_Animation.Play("barrier_l_001");
            m_Acting = true;
        }
    }

    /// <summary>
    /// Flash, Fail, WaitSkillBreak, a living Heal and funnel attacks all share the skill_st_l_001
    /// clip.
    /// </summary>
    public void Flash()
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
         	m_Animation.Play("skill_st_l_001"); 
         	m_Acting = true; 
        }
    }

    public void DamageHit(BattleSceneScript.AttackType attackType)
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
            // Funnel attacks give no hit reaction here; every other type plays damage_l_001 or
            // damage_l_002 at random.
            switch (attackType)
            {
            case BattleSceneScript.AttackType.LongFunnelNewGundam:
            case BattleSceneScript.AttackType.LongFunnelElmeth:
            case BattleSceneScript.AttackType.LongFunnelZeong:
            case BattleSceneScript.AttackType.LongFunnelQubeley:
            case BattleSceneScript.AttackType.LongFunnelSazabi:
            case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
            case BattleSceneScript.AttackType.LongFunnelProvidence:
            case BattleSceneScript.AttackType.LongFunnelLegend:
            case BattleSceneScript.AttackType.LongFunnelGeymalk:
                break;
            default:
                m_Animation.Play(string.Format("damage_l_00{0}", Random.Range(1, 3))); m_Acting = true;
                break;
            }
        }
    }

    public void DarkChange(bool change)
    {
        if (m_Texture != null)
        {
            // Grey when true and white when false; m_Live is not checked, so dead actors are
            // tinted as well.
            m_Texture.SetColor(change ? Color.gray : Color.white);
        }
    }

    public void Die()
    {
        if (!m_Live)
        {
            return;
        }

        // m_Acting is set even without an Animation, so Update later treats the death as finished
        // and schedules the vanish.
        m_Acting = true;
        // Only the timer is armed here; the death clip and the m_Live change happen in Update.
        m_DieTimer = 0.0f;

        m_Shadow.SetActive(false);
        m_Vernier.SetActive(false);
    }

    public void Dodge()
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
            m_Animation.Play("avoidance_l_001");
            m_Acting = true;
        }
    }

    public void Fail()
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
         	m_Animation.Play("skill_st_l_001"); 
         	m_Acting = true; 
        }
    }

    public void Guard()
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
            m_Animation.Play("shield_l_001");
            m_Acting = true;
        }
    }

    public void Heal()
    {
        // A living actor plays the skill stance clip; a dead one is revived instead.
        if (m_Live)
        {
            if (m_Animation != null)
            {
                m_Animation.Play("skill_st_l_001");
                m_Acting = true;
            }
        }
        else
        {
            // Both timers are reset so a pending death clip or vanish cannot undo the revival, and
            // SetActive(true) is needed because a vanished actor was deactivated.
            m_Live = true;
            gameObject.SetActive(true);
            m_DieTimer = -1.0f;
            m_VanishTimer = -1.0f;

            if (m_Animation != null)
            {
                m_Animation.Play("resurrection_l_001");
                m_Acting = true;
            }
        }
    }

    public void Idle()
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
            if (m_Desc.MoveType == GameDef.CARD_MOVE_TYPE_FLIGHT)
            {
                m_Animation.Play(string.Format("idle_l_10{0}", Random.Range(1, 3)));
            }
            else
            {
                m_Animation.Play(string.Format("idle_l_00{0}", Random.Range(1, 3)));
            }
            // Idle clears m_Acting instead of setting it, so IsActing never waits on an idle loop;
            // flight units pick idle_l_101 or idle_l_102, others idle_l_001 or idle_l_002.
            m_Acting = false;
        }
    }

    public void WaitSkillBreak()
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
            m_Animation.Play("skill_st_l_001"); 
            m_Acting = true; 
        }
    }

    public void Walk()
    {
        if (!m_Live)
        {
            return;
        }

        if (m_Animation != null)
        {
            if (m_Desc.MoveType == GameDef.CARD_MOVE_TYPE_FLIGHT)
            {
                m_Animation.Play(string.Format("walk_l_10{0}", Random.Range(1, 3)));
            }
            else
            {
                m_Animation.Play(string.Format("walk_l_00{0}", Random.Range(1, 3)));
            }
            // Unlike Idle, the walk clip sets m_Acting, so callers can wait for it to end.
            m_Acting = true;
        }
    }

    private void initializeCore()
    {
        string prefabName = BattleScene.PrefabName.GetMobileSuitImageName(m_Desc.Size);
        // The image prefab is chosen by suit size and placed at this actor's origin.
        m_Instance = BattleScene.Utility.Instantiate(prefabName, transform);
        m_Instance.transform.parent = transform;
        m_Instance.transform.localPosition = Vector3.zero;

        // Left mirrors the image on x; Invalid mirrors it only when its world x scale is negative,
        // so it ends with a positive world x scale; any other direction keeps the prefab as it is.
        if (m_Desc.Direction == BattleSceneScript.CardDirection.Left)
        {
            Vector3 scale = m_Instance.transform.localScale;
            scale.x *= -1;
            m_Instance.transform.localScale = scale;
        }
        else if (m_Desc.Direction == BattleSceneScript.CardDirection.Invalid)
        {
            Vector3 lossyScale = m_Instance.transform.lossyScale;
            if (lossyScale.x < 0)
            {
                Vector3 scale = m_Instance.transform.localScale;
                scale.x *= -1;
                m_Instance.transform.localScale = scale;
            }
        }

        m_Texture = m_Instance.GetComponent<CharacterIcon>();
        if (m_Texture != null)
        {
            // Runs once the texture has loaded. It sizes the texture object to a quarter of the
            // image's pixel size, e.g. 512 by 256 becomes 128 by 64. It then raises the draw depth
            // by getDepth, so figures in different slots overlap in a fixed order.
            System.Action<UITexture> action
                = (UITexture texture) =>
                {
                    Vector3 scale = texture.gameObject.transform.localScale;
                    float w = 0.25f * texture.mainTexture.width;
                    float h = 0.25f * texture.mainTexture.height;
                    texture.gameObject.transform.localScale = new Vector3(w, h, scale.z);
                    texture.depth += getDepth(m_Desc.Posmask, m_Desc.LeftSide);
                };
            // The id is zero-padded to nine digits, e.g. id 1234 gives bs_ms_000001234.
            m_Texture.LoadTexture(TextureUtil.Path.BATTLE_MS, string.Format("bs_ms_{0:000000000}", m_Desc.MobileSuitTextureId), action);
        }

        // May be null when the prefab has no Animation; Appear checks for that.
        m_ImageAnimation = m_Instance.GetComponent<Animation>();

        m_Vernier = BattleScene.Utility.InstantiateEffect(getVernierEffectName(), transform);

        // Starting idle here gives a newly initialized actor a running idle clip with m_Acting
        // cleared.
        Idle();
    }

    /// <summary>
    /// Blue and Yellow map to effect paths; any other colour returns an empty string.
    /// </summary>
    private string getVernierEffectName()
    {
        string ret = string.Empty;

        switch (m_Desc.Vernier)
        {
        case BattleSceneScript.CardVernier.Blue:
            ret = "Effects/ef_blg_move_b";
            break;
        case BattleSceneScript.CardVernier.Yellow:
            ret = "Effects/ef_blg_move_o";
            break;
        }

        return ret;
    }

    /// <summary>
    /// Side slots add 0 or 4 depending on the team, centre slots add 2, and front slots add 1 more,
    /// giving 0 to 5. For example, FrontRight on the left team gives 4 + 1 = 5, BackLeft on the
    /// left team gives 0, and FrontLeft on the right team gives 5.
    /// </summary>
    private int getDepth(BattleSceneScript.Posmask posmask, bool leftSide)
    {
        int depth = 0;

        switch (posmask)
        {
            case BattleSceneScript.Posmask.FrontLeft:
            case BattleSceneScript.Posmask.BackLeft:
                depth += leftSide ? 0 : 4;
                break;
            case BattleSceneScript.Posmask.FrontCenter:
            case BattleSceneScript.Posmask.BackCenter:
                depth += 2;
                break;
            case BattleSceneScript.Posmask.FrontRight:
            case BattleSceneScript.Posmask.BackRight:
                depth += leftSide ? 4 : 0;
                break;
        }

        switch (posmask) {
            case BattleSceneScript.Posmask.FrontLeft:
            case BattleSceneScript.Posmask.FrontCenter:
            case BattleSceneScript.Posmask.FrontRight:
                ++depth;
                break;
        }

        return depth;
    }
}
