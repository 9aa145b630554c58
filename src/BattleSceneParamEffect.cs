/*
 * Plays the per-unit visuals for buff changes, staggered by index. A zero-valued buff only plays a
 * sound; any other buff queues a colored circle effect, plus a floating number for parameter-type
 * buffs. Each queued effect counts its own elapsed time, spawns its GameObject when its delay runs
 * out and destroys it one second later; Update ticks them each frame and drops finished ones. The
 * playback rate from ApplyPlaybackRate is pushed to existing effects and to ones added later, so
 * it scales delays, lifetimes and spawned animations alike.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleSceneParamEffect : MonoBehaviour
{
	/// <summary>
	/// Parent for the circle effects; the number effects are parented to this component's own
	/// transform instead.
	/// </summary>
	public Transform	m_EffectTransform;

	private	List<ParamEffectBase>	m_EffectList = new List<ParamEffectBase>();
	private float					m_PlaybackRate = 1.0f;

	public bool IsActing
	{
		// True while any queued effect has not finished, including ones still waiting out their
		// delay.
		get { return m_EffectList.Count > 0.0f; }
	}

	void Update()
	{
		for (int i = m_EffectList.Count - 1; i >= 0; --i)
		{
			m_EffectList[i].Update();
			if (m_EffectList[i].Done() == true)
			{
				m_EffectList.RemoveAt(i);
			}
		}
	}

	public void Add(int index, BattleSceneScript.BuffData data)
	{
		// A zero-valued buff shows nothing and plays its sound immediately, without any delay.
		if (data.Value == 0)
		{
			playSound(data);
			return;
		}

		// Staggers the effects in one batch: index 0 spawns on the next Update, while index 2
		// waits 0.7 seconds of scaled time.
		float delay = index * 0.35f;
		addEffect(new ParamEffectCircle(data, m_EffectTransform, delay));

		// Only the listed parameter types also get a number prop; other types show the circle
		// alone.
		switch (data.Type)
		{
		case	BattleSceneScript.BuffType.ParamAttackShortRange:
		case	BattleSceneScript.BuffType.ParamAttackLongRange:
		case	BattleSceneScript.BuffType.ParamDefense:
		case	BattleSceneScript.BuffType.ParamIntelligence:
		case	BattleSceneScript.BuffType.ParamAgility:
		case	BattleSceneScript.BuffType.ParamSiege:
		case	BattleSceneScript.BuffType.ParamGrappleSense:
		case	BattleSceneScript.BuffType.ParamShootingSense:
		case	BattleSceneScript.BuffType.ParamEndurance:
		case	BattleSceneScript.BuffType.ParamAbility:
		case	BattleSceneScript.BuffType.ParamReaction:
			addEffect(new ParamEffectNumber(data, transform, delay));
			break;

		default:
			break;
		}
	}

	public void Clear()
	{
		// Destroys each live instance before dropping the entries, since emptying the list alone
		// would leave spawned objects in the scene.
		m_EffectList.ForEach((t) => { t.Clear(); });
		m_EffectList.Clear();
	}

	public void ApplyPlaybackRate(float rate)
	{
		m_PlaybackRate = rate;
		m_EffectList.ForEach((t) => { t.ApplyPlaybackRate(rate); });
	}

	private	void addEffect(ParamEffectBase effect)
	{
		// Applied before the effect is queued, so an effect added after a rate change starts at
		// that rate.
		effect.ApplyPlaybackRate(m_PlaybackRate);
		m_EffectList.Add(effect);
	}

	private static void playSound(BattleSceneScript.BuffData data)
	{
		int seNumber	= -1;
		// Add and IconAdd kinds share one sound number, and every other kind uses the other.
		switch (data.Kind)
		{
		case	BattleSceneScript.BuffKind.Add:
		case	BattleSceneScript.BuffKind.IconAdd:
			seNumber	= 78;
			break;

		default:
			seNumber	= 77;
			break;
		}
		SeManager.PlaySE(seNumber);
	}

	private abstract class ParamEffectBase
	{
		BattleSceneScript.BuffData	m_Data;
		Transform					m_ParentTransform;
		/// <summary>
		/// Starts at minus the delay. The instance is created when the value first turns positive
		/// and removed once it reaches m_EndSecond, so an effect lives for its delay plus one
		/// second of scaled time.
		/// </summary>
		float						m_Elapsed;
		GameObject					m_Instance;
		
		float	m_EndSecond = 1.0f;
		float	m_PlaybackRate = 1.0f;

		
		protected abstract GameObject InitializeCore(BattleSceneScript.BuffData data, Transform parentTransform);

		
		protected ParamEffectBase(BattleSceneScript.BuffData data, Transform parentTransform, float delay)
		{
			m_Data = data;
			m_ParentTransform = parentTransform;
			m_Elapsed = -delay;
		}

		public void Update()
		{
			float prev = m_Elapsed;
			// At rate 2 and a 0.016 second frame, 0.032 is added.
			m_Elapsed += Time.deltaTime * m_PlaybackRate;

			// True on exactly one frame, the one where elapsed crosses zero, so InitializeCore
			// runs at most once per effect.
			if (prev <= 0.0f && m_Elapsed > 0.0f)
			{
				
				// Only the types listed create an instance; any other type leaves m_Instance null,
				// and the effect just times out.
				switch (m_Data.Type)
				{
				case	BattleSceneScript.BuffType.None:
				case	BattleSceneScript.BuffType.ParamAttackShortRange:
				case	BattleSceneScript.BuffType.ParamAttackLongRange:
				case	BattleSceneScript.BuffType.ParamDefense:
				case	BattleSceneScript.BuffType.ParamIntelligence:
				case	BattleSceneScript.BuffType.ParamAgility:
				case	BattleSceneScript.BuffType.ParamSiege:
				case	BattleSceneScript.BuffType.ParamDodge:
				case	BattleSceneScript.BuffType.ParamCritical:
				case	BattleSceneScript.BuffType.ParamWeaponSpRate:
				case	BattleSceneScript.BuffType.ParamWeaponSpValue:
				case	BattleSceneScript.BuffType.Range:
				case	BattleSceneScript.BuffType.Guard:
				case	BattleSceneScript.BuffType.Barrier:
				case	BattleSceneScript.BuffType.Stun:
				case	BattleSceneScript.BuffType.FirstStrike:
				case	BattleSceneScript.BuffType.Counter:
				case	BattleSceneScript.BuffType.SkillAllFires:
				case	BattleSceneScript.BuffType.SkillProhibited:
				case	BattleSceneScript.BuffType.SkillInvalid:
				case	BattleSceneScript.BuffType.GuardIgnore:
				case	BattleSceneScript.BuffType.BarrierIgnore:
				case	BattleSceneScript.BuffType.Pursuit:
				case	BattleSceneScript.BuffType.Provoke:
				case	BattleSceneScript.BuffType.Dodge:
				case	BattleSceneScript.BuffType.Poison:
				case	BattleSceneScript.BuffType.DeadlyPoison:
				case	BattleSceneScript.BuffType.ParamClairsentience:
				case	BattleSceneScript.BuffType.ParamGrappleSense:
				case	BattleSceneScript.BuffType.ParamShootingSense:
				case	BattleSceneScript.BuffType.ParamEndurance:
				case	BattleSceneScript.BuffType.ParamAbility:
				case	BattleSceneScript.BuffType.ParamReaction:
					m_Instance = InitializeCore(m_Data, m_ParentTransform);
					break;

				default:
					break;
				}

				if (m_Instance != null)
				{
					// The rate is re-applied to the freshly spawned object because
					// ApplyPlaybackRate calls made before spawning had no instance to reach.
					BattleScene.Utility.ApplayPlaybackRate( m_Instance, m_PlaybackRate );
				}
			}

			if (m_Elapsed >= m_EndSecond)
			{
				Clear();
			}
		}
		
		public bool Done()
		{
			// Both conditions are needed: the instance is also null during the delay, so the time
			// check keeps waiting effects in the list.
			return m_Elapsed >= m_EndSecond && m_Instance == null;
		}
		
		public void Clear()
		{
			if (m_Instance != null)
			{
				GameObject.Destroy(m_Instance);
				m_Instance = null;
			}
		}

		public void ApplyPlaybackRate(float rate)
		{
			m_PlaybackRate = rate;
			if (m_Instance != null)
			{
				BattleScene.Utility.ApplayPlaybackRate( m_Instance, m_PlaybackRate );
			}
		}
	}

	private class ParamEffectCircle : ParamEffectBase
	{
		public ParamEffectCircle(BattleSceneScript.BuffData data, Transform parentTransform, float delay) : base(data, parentTransform, delay)
		{
		}

		protected override GameObject InitializeCore(BattleSceneScript.BuffData data, Transform parentTransform)
		{
			GameObject instance = BattleScene.Utility.InstantiateEffect(getEffectName(data), parentTransform);
			if (instance != null)
			{
				BattleSceneEffectMaterialColor	effect = instance.GetComponentInChildren<BattleSceneEffectMaterialColor>();

				if (effect != null)
				{
					effect.SetColor(new Color32( 43, 132, 162, 255 ));
				}

				// The sound plays here, at spawn time after the delay rather than in Add, and only
				// if the effect prefab was created.
				playSound(data);
			}
			return instance;
		}

		private	string getEffectName(BattleSceneScript.BuffData data)
		{
			switch (data.Kind)
			{
			case	BattleSceneScript.BuffKind.Add:
			case	BattleSceneScript.BuffKind.IconAdd:
				// Added buffs use the up effect, except Stun, which takes the down effect. The
				// default branch is the mirror image, so removing a Stun shows the up effect.
				return data.Type == BattleSceneScript.BuffType.Stun ? "Effects/Others/param_down_l" : "Effects/Others/param_up_l";

			default:
				return data.Type == BattleSceneScript.BuffType.Stun ? "Effects/Others/param_up_l" : "Effects/Others/param_down_l";
			}
		}
	}

	private class ParamEffectNumber : ParamEffectBase
	{
		public ParamEffectNumber(BattleSceneScript.BuffData data, Transform parentTransform, float delay) : base(data, parentTransform, delay)
		{
		}

		protected override GameObject InitializeCore(BattleSceneScript.BuffData data, Transform parentTransform)
		{
			// The buff data goes to the parameter component's Initialize. If the component is
			// missing, the instance is still returned and destroyed on schedule.
			GameObject	instance = BattleScene.Utility.Instantiate(BattleScene.PrefabName.PropParameter, parentTransform);
			if (instance != null)
			{
				BattleSceneEffectParameter	effect = instance.GetComponent<BattleSceneEffectParameter>();

				if (effect != null)
				{
					effect.Initialize(data);
				}
			}
			return instance;
		}
	}
}
