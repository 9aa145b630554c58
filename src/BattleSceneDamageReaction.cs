/*
 * Queues and plays short-lived damage feedback for one battle unit: a damage number, a guard or
 * barrier effect, and word props, each spawned after a delay and removed after a fixed lifetime.
 * Add picks which reactions to queue from the barrier and guard flags and delays them by how many
 * reactions are already waiting. Update advances every reaction's timer each frame, and each
 * reaction creates its object when its timer crosses zero and destroys it at one second. A shared
 * playback rate scales every timer and is pushed to reactions when they are added and whenever the
 * rate changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleSceneDamageReaction : MonoBehaviour
{
	/// <summary>
	/// Anchor for the guard and barrier effects; the damage number and word props use this
	/// component's own transform position instead.
	/// </summary>
	public Transform m_EffectTransform;

	private List<DamageReactionBase> m_ReactionList = new List<DamageReactionBase>();
	/// <summary>
	/// Kept so that reactions added later start at the current rate rather than at 1.
	/// </summary>
	private float m_PlaybackRate = 1f;

	/// <summary>
	/// True while any reaction is queued, including ones still waiting out their delay.
	/// </summary>
	public bool IsActing
	{
		get
		{
			return m_ReactionList.Count > 0;
		}
	}

	void Update()
	{
		// Walks the list backwards so RemoveAt(i) only shifts entries that were already visited
		// this frame.
		for (int i = m_ReactionList.Count - 1; i >= 0; --i)
		{
			m_ReactionList[i].Update();
			if (m_ReactionList[i].Done())
			{
				m_ReactionList.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Scales the anchor's local position component by component, so (1, 2, 0) with scale (-1, 1,
	/// 1) becomes (-1, 2, 0); each call compounds on the previous result.
	/// </summary>
	public void Initialize(Vector3 scale)
	{
		Vector3 pos = m_EffectTransform.localPosition;
		m_EffectTransform.localPosition = new Vector3(pos.x * scale.x, pos.y * scale.y, pos.z * scale.z);
	}

	public void Add(BattleSceneGroupMobileSuit mobileSuit, bool rightSide, BattleSceneScript.AttackType attackType, int damage, int hitPoint, bool isBarrier, bool isGuard)
	{
		// Computed once, so every reaction queued by this call shares one delay: an empty list
		// gives 0, and two queued reactions give 1.6 seconds. The delay is counted in scaled time
		// because timers advance by deltaTime times the playback rate.
		float reduceDelta = m_ReactionList.Count * 0.8f;

		// A barrier hit shows no damage number. A guarded hit shows the number plus a guard effect
		// and word, and an unguarded hit shows the number only.
		if (isBarrier)
		{
			this.addEffect(new DamageReactionEffectBarrier(m_EffectTransform.position, this.transform, reduceDelta, rightSide, attackType));
			this.addEffect(new DamageReactionWord(transform.position, this.transform, reduceDelta, "Props/prop_word_barrier"));
		}
		else
		{
			// The number reaction also pushes hitPoint to the unit, but only once its delay has
			// passed.
			this.addEffect(new DamageReactionNumber(transform.position, this.transform, reduceDelta, mobileSuit, damage, hitPoint));

			if (isGuard)
			{
				this.addEffect(new DamageReactionEffectGuard(m_EffectTransform.position, this.transform, reduceDelta, rightSide, attackType));
				this.addEffect(new DamageReactionWord(transform.position, this.transform, reduceDelta, "Props/prop_word_guard"));
			}
		}
	}

	public void Clear()
	{
		// Destroys any live objects first; reactions still in their delay are simply dropped and
		// never spawn.
		m_ReactionList.ForEach(t => t.Clear());
		m_ReactionList.Clear();
	}

	public void ApplyPlaybackRate(float rate)
	{
		m_PlaybackRate = rate;
		m_ReactionList.ForEach(t => t.ApplyPlaybackRate(rate));
	}

	private void addEffect(DamageReactionBase reaction)
	{
		// The rate is applied before the reaction joins the list, so its first Update already runs
		// at the current speed.
		reaction.ApplyPlaybackRate(m_PlaybackRate);
		m_ReactionList.Add(reaction);
	}

	/// <summary>
	/// Shared timer for every reaction. m_Elapsed starts at minus the delay, the object spawns when
	/// the timer passes zero, and it is destroyed once the timer reaches m_EndSecond.
	/// </summary>
	private abstract class DamageReactionBase
	{
		private Transform m_ParentTransform;
		private Vector3 m_Position = Vector3.zero;
		private float m_Elapsed;
		private float m_EndSecond = 1f;
		private GameObject m_Instance;
		private float m_PlaybackRate = 1f;

		protected abstract GameObject InitializeCore(Transform parentTransform);

		protected DamageReactionBase(Vector3 position, Transform parentTransform, float delay)
		{
			m_Position = position;
			m_ParentTransform = parentTransform;
			// Example: a delay of 0.8 gives -0.8, so at rate 1 the object appears after about 0.8
			// s and is destroyed about 1.8 s after Add.
			m_Elapsed = -delay;
		}

		public void Update()
		{
			float elapsed = m_Elapsed;
			m_Elapsed += Time.deltaTime * m_PlaybackRate;
			// Spawns exactly once, on the frame the timer moves from at or below zero to above
			// zero. If the rate is 0 the timer never moves and nothing spawns. If one step jumps
			// past m_EndSecond, the object is created and destroyed in the same frame.
			if (elapsed <= 0f && m_Elapsed > 0f)
			{
				m_Instance = InitializeCore(m_ParentTransform);
				if (m_Instance != null)
				{
					// Sets the world position after creation, overriding wherever instantiation
					// under the parent placed it.
					m_Instance.transform.position = m_Position;

					BattleScene.Utility.ApplayPlaybackRate(m_Instance, m_PlaybackRate);
				}
			}

			// Once the lifetime is reached, this destroys the instance every frame it still
			// exists, which is what lets Done return true.
			if (m_Elapsed >= m_EndSecond)
			{
				this.Clear();
			}
		}

		public bool Done()
		{
			// Both conditions are needed. If InitializeCore returned null, the reaction finishes
			// on the timer alone.
			return m_Elapsed >= m_EndSecond && m_Instance == null;
		}

		public void Clear()
		{
			if (m_Instance != null)
			{
				Object.Destroy(m_Instance);
				m_Instance = null;
			}
		}

		/// <summary>
		/// Changes both how fast this reaction's timer runs and the speed of any object already
		/// spawned.
		/// </summary>
		public void ApplyPlaybackRate(float rate)
		{
			m_PlaybackRate = rate;

			if (m_Instance != null)
			{
				BattleScene.Utility.ApplayPlaybackRate(m_Instance, m_PlaybackRate);
			}
		}
	}

	/// <summary>
	/// Common spawn step for guard and barrier effects: instantiate the prefab chosen from side and
	/// attack type, tint it if it has a material color component, and play a sound unless the id is
	/// -1.
	/// </summary>
	private abstract class DamageReactionEffectBase : DamageReactionBase
	{
		private bool m_RightSide = true;
		private BattleSceneScript.AttackType m_AttackType;

		public DamageReactionEffectBase(Vector3 position, Transform parentTransform, float delay, bool rightSide, BattleSceneScript.AttackType attackType) : base(position, parentTransform, delay)
		{
			m_RightSide = rightSide;
			m_AttackType = attackType;
		}

		protected override GameObject InitializeCore(Transform parentTransform)
		{
			GameObject instance = BattleScene.Utility.InstantiateEffect(this.getEffectName(m_RightSide, m_AttackType), parentTransform);
			if (instance != null)
			{
				BattleSceneEffectMaterialColor matColor = instance.GetComponentInChildren<BattleSceneEffectMaterialColor>();
				if (matColor != null)
				{
					matColor.SetColor(this.getEffectColor());
				}
				// The sound plays only when the effect object was actually created.
				int seId = this.getSeId(m_AttackType);
				if (seId != -1)
				{
					SeManager.PlaySE(seId);
				}
			}
			return instance;
		}

		protected abstract string getEffectName(bool rightSide, BattleSceneScript.AttackType attackType);

		protected abstract Color getEffectColor();

		protected abstract int getSeId(BattleSceneScript.AttackType attackType);
	}

	/// <summary>
	/// Beam-type attacks use the beam prefab, shell and bullet types use the bullet prefab, and all
	/// other types use the other prefab; rightSide true selects the "_l" variant.
	/// </summary>
	private class DamageReactionEffectGuard : DamageReactionEffectBase
	{
		public DamageReactionEffectGuard(Vector3 position, Transform parentTransform, float delay, bool rightSide, BattleSceneScript.AttackType attackType) : base(position, parentTransform, delay, rightSide, attackType)
		{
		}

		protected override string getEffectName(bool rightSide, BattleSceneScript.AttackType attackType)
		{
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
				case BattleSceneScript.AttackType.LongFunnelNewGundam:
				case BattleSceneScript.AttackType.LongFunnelElmeth:
				case BattleSceneScript.AttackType.LongFunnelZeong:
				case BattleSceneScript.AttackType.LongFunnelQubeley:
				case BattleSceneScript.AttackType.LongFunnelSazabi:
				case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
				case BattleSceneScript.AttackType.LongFunnelProvidence:
				case BattleSceneScript.AttackType.LongFunnelLegend:
				case BattleSceneScript.AttackType.LongFunnelGeymalk:
				case BattleSceneScript.AttackType.LongPsycoMega:
				case BattleSceneScript.AttackType.LongMeteorFullBurst:
				case BattleSceneScript.AttackType.LongBeamMagnum:
				case BattleSceneScript.AttackType.LongSpecialFullBurstOne:
				case BattleSceneScript.AttackType.LongSpecialFullBurstAll:
				case BattleSceneScript.AttackType.LongDestroyBeam:
				case BattleSceneScript.AttackType.LongDestroyScylla:
					return rightSide ? "Effects/Guards/guard_beam_l" : "Effects/Guards/guard_beam_r";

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
				case BattleSceneScript.AttackType.LongEnergyBullet:
					return rightSide ? "Effects/Guards/guard_bullet_l" : "Effects/Guards/guard_bullet_r";
			}
			return rightSide ? "Effects/Guards/guard_other_l" : "Effects/Guards/guard_other_r";
		}

		protected override Color getEffectColor()
		{
			return new Color(0.34901962f, 1f, 0.7019608f);
		}

		/// <summary>
		/// Types not listed return -1, which InitializeCore treats as no sound.
		/// </summary>
		protected override int getSeId(BattleSceneScript.AttackType attackType)
		{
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
				case BattleSceneScript.AttackType.LongFunnelNewGundam:
				case BattleSceneScript.AttackType.LongFunnelElmeth:
				case BattleSceneScript.AttackType.LongFunnelZeong:
				case BattleSceneScript.AttackType.LongFunnelQubeley:
				case BattleSceneScript.AttackType.LongFunnelSazabi:
				case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
				case BattleSceneScript.AttackType.LongFunnelProvidence:
				case BattleSceneScript.AttackType.LongFunnelLegend:
				case BattleSceneScript.AttackType.LongFunnelGeymalk:
				case BattleSceneScript.AttackType.LongPsycoMega:
				case BattleSceneScript.AttackType.LongMeteorFullBurst:
				case BattleSceneScript.AttackType.LongBeamMagnum:
				case BattleSceneScript.AttackType.LongSpecialFullBurstOne:
				case BattleSceneScript.AttackType.LongSpecialFullBurstAll:
				case BattleSceneScript.AttackType.LongDestroyBeam:
				case BattleSceneScript.AttackType.LongDestroyScylla:
					return 134;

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
				case BattleSceneScript.AttackType.LongEnergyBullet:
					return 65;
			}
			return -1;
		}
	}

	/// <summary>
	/// Chooses prefabs exactly as the guard reaction does, but uses its own tint and plays sound
	/// 108 for every attack type.
	/// </summary>
	private class DamageReactionEffectBarrier : DamageReactionEffectBase
	{
		public DamageReactionEffectBarrier(Vector3 position, Transform parentTransform, float delay, bool rightSide, BattleSceneScript.AttackType attackType) : base(position, parentTransform, delay, rightSide, attackType)
		{
		}

		protected override string getEffectName(bool rightSide, BattleSceneScript.AttackType attackType)
		{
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
				case BattleSceneScript.AttackType.LongFunnelNewGundam:
				case BattleSceneScript.AttackType.LongFunnelElmeth:
				case BattleSceneScript.AttackType.LongFunnelZeong:
				case BattleSceneScript.AttackType.LongFunnelQubeley:
				case BattleSceneScript.AttackType.LongFunnelSazabi:
				case BattleSceneScript.AttackType.LongFunnelStrikeFreedom:
				case BattleSceneScript.AttackType.LongFunnelProvidence:
				case BattleSceneScript.AttackType.LongFunnelLegend:
				case BattleSceneScript.AttackType.LongFunnelGeymalk:
				case BattleSceneScript.AttackType.LongPsycoMega:
				case BattleSceneScript.AttackType.LongMeteorFullBurst:
				case BattleSceneScript.AttackType.LongBeamMagnum:
				case BattleSceneScript.AttackType.LongSpecialFullBurstOne:
				case BattleSceneScript.AttackType.LongSpecialFullBurstAll:
				case BattleSceneScript.AttackType.LongDestroyBeam:
				case BattleSceneScript.AttackType.LongDestroyScylla:
					return rightSide ? "Effects/Guards/guard_beam_l" : "Effects/Guards/guard_beam_r";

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
				case BattleSceneScript.AttackType.LongEnergyBullet:
					return rightSide ? "Effects/Guards/guard_bullet_l" : "Effects/Guards/guard_bullet_r";
			}
			return rightSide ? "Effects/Guards/guard_other_l" : "Effects/Guards/guard_other_r";
		}

		protected override Color getEffectColor()
		{
			return new Color(0.07450981f, 1f, 1f);
		}

		protected override int getSeId(BattleSceneScript.AttackType attackType)
		{
			return 108;
		}
	}

	/// <summary>
	/// Damage number reaction. It also updates the unit's shown hit points, so with a delay the hit
	/// point change waits until the number appears rather than happening at Add.
	/// </summary>
	private class DamageReactionNumber : DamageReactionBase
	{
		private BattleSceneGroupMobileSuit m_MobileSuit;
		private int m_Damage;
		private int m_HitPoint;

		public DamageReactionNumber(Vector3 position, Transform parentTransform, float delay, BattleSceneGroupMobileSuit mobileSuit, int damage, int hitPoint) : base(position, parentTransform, delay)
		{
			m_MobileSuit = mobileSuit;
			m_Damage = damage;
			m_HitPoint = hitPoint;
		}

		protected override GameObject InitializeCore(Transform parentTransform)
		{
			// Runs before instantiation, so the hit points change even if the prefab fails to
			// load.
			m_MobileSuit.SetHitPoint(m_HitPoint);

			GameObject instance = BattleScene.Utility.Instantiate("Props/prop_damage_number", parentTransform);
			if (instance != null)
			{
				BattleSceneEffectNumber comp = instance.GetComponent<BattleSceneEffectNumber>();
				if (comp != null)
				{
					comp.Set(true, m_Damage);
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Spawns the named prop with no further setup.
	/// </summary>
	private class DamageReactionWord : DamageReactionBase
	{
		private string m_PrefabName = string.Empty;

		public DamageReactionWord(Vector3 position, Transform parentTransform, float delay, string prefabName) : base(position, parentTransform, delay)
		{
			m_PrefabName = prefabName;
		}

		protected override GameObject InitializeCore(Transform parentTransform)
		{
			return BattleScene.Utility.Instantiate(m_PrefabName, parentTransform);
		}
	}
}
