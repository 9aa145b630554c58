/// <summary>
/// Represents one mobile suit unit on the battlefield. InitDesc turns the server's battle record
/// and base data into display settings. Initialize places the group on a slot, mirrors it to the
/// slot's facing, shows its hit points and spawns the main actor prefab. Battle commands such as
/// AttackBlow, DamageHit, Heal or Die then go to the main actor, while this group keeps the hit
/// point number, rarity bar, status icons, parameter popups and damage reactions in step. IsActing
/// reports whether any of those parts is still busy, and Clear tears them down and destroys the
/// actor.
/// </summary>
public class BattleSceneGroupMobileSuit : UnityEngine.MonoBehaviour
{
	public class InitDesc
	{
		public int MobileSuitId
		{
			get;
			private set;
		}

		public int MobileSuitTextureId
		{
			get;
			private set;
		}

		public int HitPoint
		{
			get;
			private set;
		}

		public BattleSceneScript.Posmask Posmask
		{
			get;
			private set;
		}

		public bool LeftSide
		{
			get;
			private set;
		}

		public int Rarity
		{
			get;
			private set;
		}

		public int Size
		{
			get;
			private set;
		}

		public BattleSceneScript.CardDirection Direction
		{
			get;
			private set;
		}

		public BattleSceneScript.CardVernier Vernier
		{
			get;
			private set;
		}

		public int MoveType
		{
			get;
			private set;
		}

		public int PilotId
		{
			get;
			private set;
		}

		public int PilotTextureId
		{
			get;
			private set;
		}

		public InitDesc(SSvBattleDetailMobileSuit mobileSuit, int nationId, bool isSpaceMap, bool leftSide)
		{
			MobileSuitId = mobileSuit.monster_id;
			MobileSuitTextureId = MobileSuitId;
			HitPoint = mobileSuit.hc_before;
			Posmask = (BattleSceneScript.Posmask)mobileSuit.posmask;
			LeftSide = leftSide;
			// When no base data is found, Rarity, Size, Direction, Vernier and MoveType keep their
			// defaults, so the rarity bar falls back to "c".
			SSvMobileSuitBaseData mobileSuitBaseData = DataContext.GetMobileSuitBaseData(MobileSuitId);
			if (mobileSuitBaseData != null)
			{
				MobileSuitTextureId = MobileSuitId;
				Rarity = mobileSuitBaseData.rarity;
				Size = mobileSuitBaseData.size;
				Direction = (BattleSceneScript.CardDirection)mobileSuitBaseData.card_dir;
				// Vernier comes from the space column on space maps and from the ground column
				// otherwise, while MoveType always reads the ground column.
				Vernier = (BattleSceneScript.CardVernier)((!isSpaceMap) ? mobileSuitBaseData.card_vernier_ground : mobileSuitBaseData.card_vernier_space);
				MoveType = mobileSuitBaseData.card_move_ground;
			}
			// A record without a pilot, or with pilot id 0, uses the nation id as the pilot id, so
			// GetPilotFilename builds its name from the nation id.
			if (mobileSuit.pilot != null && mobileSuit.pilot.pilot_id != 0)
			{
				PilotId = mobileSuit.pilot.pilot_id;
				PilotTextureId = PilotId;
				SSvPilotBaseData pilotBaseData = DataContext.GetPilotBaseData(PilotId);
				if (pilotBaseData != null)
				{
					PilotTextureId = PilotId;
				}
			}
			else
			{
				PilotId = nationId;
				PilotTextureId = PilotId;
			}
		}
	}

	public UnityEngine.GameObject m_SlotMainActor;

	public UnityEngine.Transform m_AttackBlow;

	public UnityEngine.Transform m_Damage;

	public BattleSceneEffectNumber m_HpNumber;

	public BattleSceneStatusIcon m_Status;

	public BattleSceneParamEffect m_Param;

	public BattleSceneDamageReaction m_Reaction;

	public UISprite m_RarityBar;

	private BattleSceneActorMobileSuit m_MainActor;

	/// <summary>
	/// Set by Initialize; Size, Equal and the filename methods read it, so they need Initialize to
	/// have run first.
	/// </summary>
	private InitDesc m_Desc;

	public BattleSceneStatusIcon Status
	{
		get
		{
			return m_Status;
		}
	}

	public BattleSceneParamEffect Param
	{
		get
		{
			return m_Param;
		}
	}

	public bool IsActing
	{
		get
		{
			// True while the actor, status icons, parameter popups or damage reaction is still
			// busy; it returns false only when all four are idle.
			if (!m_MainActor.IsActing && !m_Status.IsActing && !m_Param.IsActing && !m_Reaction.IsActing)
			{
				return false;
			}
			return true;
		}
	}

	public int Size
	{
		get
		{
			return m_Desc.Size;
		}
	}

	public void Initialize(InitDesc desc, UnityEngine.GameObject slot)
	{
		m_Desc = desc;
		base.transform.position = slot.transform.position;
		// Only the sign of the slot's x scale is kept, so a slot scaled -2 gives -1 and mirrors
		// the group horizontally; Mathf.Sign returns 1 for zero.
		float x = UnityEngine.Mathf.Sign(slot.transform.localScale.x);
		base.transform.localScale = new UnityEngine.Vector3(x, 1f, 1f);
		m_HpNumber.transform.localScale = base.transform.localScale;
		m_Param.transform.localScale = base.transform.localScale;
		m_Reaction.transform.localScale = base.transform.localScale;
		m_Reaction.Initialize(base.transform.localScale);
		SetHitPoint(desc.HitPoint);
		initializeMainActor(desc);
	}

	public void Clear()
	{
		m_HpNumber.Clear();
		m_Status.Clear();
		m_Param.Clear();
		m_Reaction.Clear();
		clearMainActor();
	}

	public void ApplyPlaybackRate(float rate)
	{
		BattleScene.Utility.ApplayPlaybackRate(base.gameObject, rate);
		m_Param.ApplyPlaybackRate(rate);
		m_Reaction.ApplyPlaybackRate(rate);
	}

	public string GetMobileSuitFilename()
	{
		// Ids are zero-padded to nine digits, so texture id 123 gives "bs_ms_000000123".
		return string.Format("bs_ms_{0:000000000}", m_Desc.MobileSuitTextureId);
	}

	public string GetPilotFilename()
	{
		return string.Format("bs_pl_{0:000000000}", m_Desc.PilotTextureId);
	}

	public UnityEngine.Transform GetAttackBlowTransform()
	{
		return m_AttackBlow.transform;
	}

	public UnityEngine.Transform GetDamageTransform()
	{
		return m_Damage.transform;
	}

	public UnityEngine.Vector3 GetEffectPosition(bool front)
	{
		return m_MainActor.GetEffectPosition(front);
	}

	/// <summary>
	/// The displayed number is the only store of current hit points; without the number widget this
	/// returns 0 and SetHitPoint does nothing.
	/// </summary>
	public int GetHitPoint()
	{
		if ((bool)m_HpNumber)
		{
			return m_HpNumber.Get();
		}
		return 0;
	}

	public void SetHitPoint(int hitPoint)
	{
		if ((bool)m_HpNumber)
		{
			m_HpNumber.Set(hitPoint);
		}
	}

	public void AddHitPoint(int hitPoint)
	{
		if ((bool)m_HpNumber)
		{
			// Adds to the shown value, so Heal(30) on 120 shows 150.
			m_HpNumber.Set(m_HpNumber.Get() + hitPoint);
		}
	}

	public bool Equal(BattleSceneScript.Posmask posmask)
	{
		return m_Desc.Posmask == posmask;
	}

	public void Appear(bool leftSide)
	{
		// The hit point number and rarity bar stay hidden during the entrance; DarkChange(false)
		// on a live actor shows them again.
		m_MainActor.Appear(leftSide, m_Desc.Posmask);
		m_HpNumber.gameObject.SetActive(false);
		m_RarityBar.gameObject.SetActive(false);
	}

	public void AttackBlow()
	{
		m_MainActor.AttackBlow();
	}

	public void AttackShoot(BattleSceneScript.AttackType attackType)
	{
		m_MainActor.AttackShoot(attackType);
	}

	public void DarkChange(bool change)
	{
		// Dead actors are left alone, so the number and bar hidden by Die are not shown again.
		if (m_MainActor.Live)
		{
			m_MainActor.DarkChange(change);
			m_HpNumber.gameObject.SetActive(!change);
			m_RarityBar.gameObject.SetActive(!change);
		}
	}

	public void DamageHit(BattleSceneScript.AttackType attackType, bool isBarrier, bool isGuard)
	{
		// Barrier takes priority over guard, and a plain hit plays only when neither applies.
		if (isBarrier)
		{
			m_MainActor.Barrier();
		}
		else if (isGuard)
		{
			m_MainActor.Guard();
		}
		else
		{
			m_MainActor.DamageHit(attackType);
		}
	}

	public void DamageReaction(bool rightSide, BattleSceneScript.AttackType attackType, int damage, int hitPoint, bool isBarrier, bool isGuard)
	{
		m_Reaction.Add(this, rightSide, attackType, damage, hitPoint, isBarrier, isGuard);
	}

	public void Die()
	{
		m_MainActor.Die();
		m_Status.Die();
		m_HpNumber.gameObject.SetActive(false);
		m_RarityBar.gameObject.SetActive(false);
	}

	public void Dodge()
	{
		m_MainActor.Dodge();
	}

	public void Fail()
	{
		m_MainActor.Fail();
	}

	public void Flash()
	{
		m_MainActor.Flash();
	}

	public void Heal(int recover)
	{
		AddHitPoint(recover);
		m_MainActor.Heal();
	}

	public void Idle()
	{
		m_MainActor.Idle();
	}

	public void WaitSkillBreak()
	{
		m_MainActor.WaitSkillBreak();
	}

	public void Walk()
	{
		m_MainActor.Walk();
	}

	private void initializeMainActor(InitDesc desc)
	{
		UnityEngine.GameObject gameObject = BattleScene.Utility.Instantiate("Actors/actor_mobilesuit_main", base.transform);
		m_MainActor = gameObject.GetComponent<BattleSceneActorMobileSuit>();
		if ((bool)m_MainActor)
		{
			m_MainActor.Initialize(desc);
			m_MainActor.AttachToSlot(m_SlotMainActor);
		}
		m_RarityBar.spriteName = string.Format("spr_plate_rarity_{0}", getRarityName(desc.Rarity));
	}

	private string getRarityName(int rarity)
	{
		// Rarity 4 down to 0 maps to sr, hr, r, uc and c; any other value also gives c.
		switch (rarity)
		{
		case 4:
			return "sr";
		case 3:
			return "hr";
		case 2:
			return "r";
		case 1:
			return "uc";
		case 0:
			return "c";
		default:
			return "c";
		}
	}

	private void clearMainActor()
	{
		if ((bool)m_MainActor)
		{
			m_MainActor.Clear();
			UnityEngine.Object.Destroy(m_MainActor.gameObject);
			m_MainActor = null;
		}
	}
}
