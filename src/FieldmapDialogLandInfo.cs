/*
 * Shows a tap menu for one map tile: its name, grid coordinate, level, owner, enemy stats,
 * resource icons and the fleet's remaining task time. Button clicks are passed to the Action
 * properties the caller sets. Start wires the listeners, places the window left or right of the
 * tile, fills the display and sets button states. Update then refreshes the display and button
 * states every frame, plays a sound when landInfo is replaced on an open dialog, and switches the
 * visible sub-panel when DialogType changes. The caller must set landInfo, Grid,
 * landCenterPosition and m_CommData before Start, because SetLandInfo and UpdateButtonEnable read
 * landInfo with no null check.
 */
using UnityEngine;

public class FieldmapDialogLandInfo : MonoBehaviour
{
	public FieldmapCommData m_CommData;
	public FieldmapUI m_UI;

	/// <summary>
	/// One panel per DIALOG_TYPE, indexed by the enum's numeric value. For example SHIP = 2 shows
	/// only m_TypeUIs[2]. A type with no matching index leaves every panel hidden.
	/// </summary>
	public GameObject[] m_TypeUIs;
	
	public UIEventListener m_EventListener_BtnCoordinate;
	public UIEventListener m_EventListener_BtnUser;
	public UIEventListener m_EventListener_BtnAlliance;
	public UIEventListener m_EventListener_BtnClose;
	/// <summary>
	/// These are arrays so each type panel can carry its own copy of a button. Every listener in
	/// one array invokes the same callback.
	/// </summary>
	public UIEventListener[] m_EventListener_BtnAttack;
	public UIEventListener[] m_EventListener_BtnFortify;
	public UIEventListener[] m_EventListener_BtnManage;
	public UIEventListener[] m_EventListener_BtnAssign;
	public UIEventListener[] m_EventListener_BtnDepartShip;
	public UIEventListener[] m_EventListener_BtnMoveShip;

	public UILabel m_Text_LandName;
	public UILabel m_Text_AreaCoordinate;
	public UILabel m_Text_UserName;
	public UILabel m_Text_AllianceName;
	public UILabel m_Text_ResourceValue;
	public UILabel m_Text_EnemyLV;
	public UILabel m_Text_EnemyHP;
	public UILabel m_Text_EnemyMSNum;
	public UILabel m_Text_EnemyUnitNum;
	public UILocalize m_LocalizeTransitionType;
	public UILabel m_Text_TimeRest;
	public UISprite[] m_Sprite_Resource;
	public GameObject[] m_EnemyInfoObjs;
	
	public enum DIALOG_TYPE
	{
		NORMAL = 0,
		MINE,
		SHIP,
		TRANSITIONING,
		MY_BASE,
	};
	public DIALOG_TYPE DialogType
	{
		get { return m_DialogType; }
		// The update flag is raised only when the value actually changes, so Update applies panel
		// visibility once per change. Assigning the current value again does nothing.
		set
		{
			if (m_DialogType != value)
			{
				m_DialogTypeUpdated = true;
			}
			m_DialogType = value; 
		}
	}
	
	/// <summary>
	/// Local x offset applied by AdjustWindowPosition. Its sign depends on which half of the screen
	/// the tile centre falls in.
	/// </summary>
	public const float WINDOW_OFFSET_WIDTH = 250;
	
	public UnityEngine.Vector2 landCenterPosition { get; set; }
	public FieldDef.Grid Grid { get; set; }

	/// <summary>
	/// The update flag is raised only when an existing non-null value is replaced by a different
	/// one. The first assignment from null never raises it, so the open sound plays when an open
	/// dialog is retargeted, not when it first opens.
	/// </summary>
	public FieldDef.Mapchip landInfo { get { return m_LandInfo; } set { if (m_LandInfo != value && m_LandInfo != null) { m_LandInfoUpdated = true; } m_LandInfo = value; } }
	/// <summary>
	/// Not cached: each read asks m_CommData again for the current landInfo.
	/// </summary>
	public FieldDef.TERRITORY_KIND occupyState { get { return m_CommData.getMapchipOccupyState_Core(landInfo); } }
	public FieldDef.User ownerUser { get; set; }
	public FieldDef.Fleet fleetInfo { get; set; }
	public System.Action AttackButtonCallback { get; set; }
	public System.Action CoordinateButtonCallback { get; set; }
	public System.Action CloseButtonCallback { get; set; }
	public System.Action OnDestroyCallback { get; set; }
	public System.Action FortifyButtonCallback { get; set; }
	public System.Action ManageButtonCallback { get; set; }
	public System.Action AssignButtonCallback { get; set; }
	public System.Action DepartShipButtonCallback { get; set; }
	public System.Action MoveShipButtonCallback { get; set; }
	/// <summary>
	/// Gates the coordinate button in UpdateButtonEnable. It is ignored while a tutorial is
	/// running.
	/// </summary>
	public bool shortcutAddEnable { get; set; }
	public bool forTutorial { get { return TutorialManager.IsTutorial; } }

	///////////////////////////////////////////////////////////////////////////
	///////////////////////////////////////////////////////////////////////////
	///////////////////////////////////////////////////////////////////////////
	
	private GameObject m_FingerObject = null;
	
	private DIALOG_TYPE m_DialogType = DIALOG_TYPE.NORMAL;
	private bool m_DialogTypeUpdated = false;
	
	private FieldDef.Mapchip m_LandInfo = null;
	private bool m_LandInfoUpdated = false;

	private WindowBase m_WindowBase;
	///////////////////////////////////////////////////////////////////////////
	///////////////////////////////////////////////////////////////////////////
	///////////////////////////////////////////////////////////////////////////

	private void Start()
	{
		// WindowBase must sit on the same GameObject, since Update, UpdateButtonEnable and the
		// close hookup all dereference it.
		m_WindowBase = GetComponent<WindowBase>();

		SetActiveByDialogType();
		
		// Each lambda reads its callback property at click time, so callbacks may be assigned or
		// replaced after Start without rewiring.
		m_EventListener_BtnCoordinate.onClick += delegate(GameObject go)
		{
			if(CoordinateButtonCallback != null)
			{
				CoordinateButtonCallback.Invoke();
			}
		};
		m_EventListener_BtnAlliance.onClick += OnClickButtonAlliance;
		m_EventListener_BtnUser.onClick += OnClickButtonUser;
		// Closing is routed through WindowBase's close delegate; m_EventListener_BtnClose itself
		// is only enabled or disabled in UpdateButtonEnable.
		m_WindowBase.CloseButtonDelegate += delegate(GameObject go)
		{
			if (CloseButtonCallback != null)
			{
				CloseButtonCallback.Invoke();
			}
		};
		
		// attack
		foreach (UIEventListener listener in m_EventListener_BtnAttack)
		{
			listener.onClick += delegate(GameObject go)
			{
				if(AttackButtonCallback != null)
				{
					AttackButtonCallback.Invoke();
				}
			};
		}
		
		// fortify
		foreach (UIEventListener listener in m_EventListener_BtnFortify)
		{
			listener.onClick += delegate(GameObject go)
			{
				if(FortifyButtonCallback != null)
				{
					FortifyButtonCallback.Invoke();
				}
			};		
		}
		
		// manage
		foreach (UIEventListener listener in m_EventListener_BtnManage)
		{
			listener.onClick += delegate(GameObject go)
			{
				if(ManageButtonCallback != null)
				{
					ManageButtonCallback.Invoke();
				}
			};
		}
		
		// assign
		foreach (UIEventListener listener in m_EventListener_BtnAssign)
		{
			listener.onClick += delegate(GameObject go)
			{
				if(AssignButtonCallback != null)
				{
					AssignButtonCallback.Invoke();
				}
			};
		}
		
		// depart ship
		foreach (UIEventListener listener in m_EventListener_BtnDepartShip)
		{
			listener.onClick += delegate(GameObject go)
			{
				if(DepartShipButtonCallback != null)
				{
					DepartShipButtonCallback.Invoke();
				}
			};
		}
		
		// move ship
		foreach (UIEventListener listener in m_EventListener_BtnMoveShip)
		{
			listener.onClick += delegate(GameObject go)
			{
				if(MoveShipButtonCallback != null)
				{
					MoveShipButtonCallback.Invoke();
				}
			};
		}

		// Order: position first, then one full display pass including localizing the transition
		// label, then button states.
		AdjustWindowPosition();
		SetDispInfo();
		
		UpdateButtonEnable();
	}
	
	private void Update()
	{
		// The sound is played here, on the frame after landInfo is retargeted, and the flag is
		// cleared so it plays once.
		if (m_LandInfoUpdated)
		{
			SeManager.PlaySE(SeManager.SE.OPEN_TAPMENU);
			m_LandInfoUpdated = false;
		}
		if (m_DialogTypeUpdated)
		{
			SetActiveByDialogType();
			m_DialogTypeUpdated = false;
		}
		// Repositioning is skipped while WindowBase reports it is closing, so a moving
		// landCenterPosition no longer shifts the window then.
		if (!m_WindowBase.IsClosing)
		{
			AdjustWindowPosition();
		}
		
		// Runs every frame, so the remaining time ticks and the land and user text follow live
		// data. Unlike SetDispInfo, it does not reselect the transition label key.
		UpdateDispInfo();
		
		UpdateButtonEnable();
	}
	
	private void OnDestroy()
	{
		if (m_FingerObject != null)
		{
			TutorialManager.RemoveFinger();
			m_FingerObject = null;
		}

		if(OnDestroyCallback != null)
		{
			OnDestroyCallback.Invoke();
		}
	}
	
	private void SetActiveByDialogType()
	{
		for (int cnt = 0; cnt < m_TypeUIs.Length; ++cnt)
		{
			m_TypeUIs[cnt].SetActive((int)DialogType == cnt);
		}
	}
	
	private void AdjustWindowPosition()
	{
		UnityEngine.Vector3 posNew = transform.localPosition;
		// Example with Screen.width 1080: a tile centre x of 700 is greater than 540, giving x =
		// -250; a centre x of exactly 540 gives +250.
		posNew.x = (landCenterPosition.x > Screen.width * 0.5f) ? -WINDOW_OFFSET_WIDTH : WINDOW_OFFSET_WIDTH;
		transform.localPosition = posNew;
	}
	
	/// <summary>
	/// Used once from Start. It differs from UpdateDispInfo only by calling SetTransitionInfo,
	/// which also sets the label key.
	/// </summary>
	private void SetDispInfo()
	{
		SetLandInfo();
		SetUserInfo();
		SetTransitionInfo();
		SetTutorialInfo();
	}
	private void UpdateDispInfo()
	{
		SetLandInfo();
		SetUserInfo();
		UpdateTransitionInfo();
		SetTutorialInfo();
	}
	private void SetLandInfo()
	{
		// detailInfo may be null. The name then falls through to empty, and every resource slot
		// gets the NONE sprite.
		SSvFieldDetailBaseData detailInfo = DataContext.GetFieldDetailBaseData(landInfo.fieldDetailType);
		
		// Name priority: the custom name first. Next is the ship name, used when the tile is not
		// DOYA, not TIMER_IN_DETAIL, and has a fleet. Then the master name. Otherwise the name
		// stays empty.
		string name = string.Empty;
		// Level stays 0 for ORIGIN, TIMER_IN_DETAIL, any state not listed, and DOYA tiles. Only
		// ALLIANCE or NPC tiles of other types use landInfo.level.
		int level = 0;
		
		// name
		if (!string.IsNullOrEmpty(landInfo.customName))
		{	// custom name
			name = landInfo.customName;
		}
		else if (landInfo.type != (int) FieldDef.MapchipType.DOYA
		      && landInfo.state != (int) FieldDef.MapchipState.TIMER_IN_DETAIL
		      && fleetInfo != null)
		{	// ship name
			SSvBattleShipBaseData battleShipBaseData = DataContext.GetBattleShipBaseData(fleetInfo.type);
			if (battleShipBaseData != null)
			{
				name = battleShipBaseData.name;
			}
		}
		else if (detailInfo != null)
		{	// master name
			name = detailInfo.name;
		}

		// level
		switch ((FieldDef.MapchipState) landInfo.state)
		{
			case FieldDef.MapchipState.ORIGIN:
			case FieldDef.MapchipState.TIMER_IN_DETAIL:
				level = 0;
				break;
			case FieldDef.MapchipState.ALLIANCE:
			case FieldDef.MapchipState.NPC:
				switch ((FieldDef.MapchipType) landInfo.type)
				{
					case FieldDef.MapchipType.DOYA:
						level = 0;
						break;
					default:
						level = landInfo.level;
						break;
				}
				break;
		}
		
		// update view
		m_Text_LandName.text = name;
		m_Text_AreaCoordinate.text = Grid.ToString();
		// A positive level such as 7 gives "Lv7". A level of 0 or below leaves the text empty.
		m_Text_ResourceValue.text = (level > 0) ? ("Lv" + string.Format("{0,1}", level)) : string.Empty;
		
		// Enemy info panels are hidden only on own, alliance or nation territory when the tile is
		// ship-like (DOYA, TIMER_IN_DETAIL or a fleet present). In every other case they are
		// shown.
		bool activeEnemyInfo = true;
		
		switch (occupyState)
		{
			case FieldDef.TERRITORY_KIND.MINE:
			case FieldDef.TERRITORY_KIND.MY_ALLIANCE:
			case FieldDef.TERRITORY_KIND.MY_NATION:
				if (landInfo.type == (int) FieldDef.MapchipType.DOYA
				 || landInfo.state == (int) FieldDef.MapchipState.TIMER_IN_DETAIL
				 || fleetInfo != null)
				{	// ship
					activeEnemyInfo = false;
				}
				else
				{	// land
					activeEnemyInfo = true;
				}
				break;
			default:
				activeEnemyInfo = true;
				break;
		}
		
		foreach (GameObject enemyInfoObj in m_EnemyInfoObjs)
		{
			enemyInfoObj.SetActive(activeEnemyInfo);
		}
		
		// Text precedence: a ship-like enemy tile shows "unknown" in all four fields. A destroyed
		// camp shows "destroyed". Anything else shows the NPC unit info, or blanks when m_CommData
		// returns none.
		if (occupyState == FieldDef.TERRITORY_KIND.ENEMY
		 && (landInfo.type == (int) FieldDef.MapchipType.DOYA
		  || landInfo.state == (int) FieldDef.MapchipState.TIMER_IN_DETAIL
		  || fleetInfo != null))
		{
			string unknownString = Localization.instance.Get("BATTLEFIELD_LABEL_ENEMY_INFO_UNKNOWN");
			m_Text_EnemyLV.text = unknownString;
			m_Text_EnemyHP.text = unknownString;
			m_Text_EnemyMSNum.text = unknownString;
			m_Text_EnemyUnitNum.text = unknownString;
		}
		// camp
		else if ((landInfo.type == (int) FieldDef.MapchipType.GOVERNOR
		       || landInfo.type == (int) FieldDef.MapchipType.DEFENSE
		       || landInfo.type == (int) FieldDef.MapchipType.WATER_JAIL
		       || landInfo.type == (int) FieldDef.MapchipType.HATCH)
		      && landInfo.destroyState == (int) FieldDef.CampCore.DESTROYED)
		{
			string destroyedString = Localization.instance.Get("BATTLEFIELD_LABEL_ENEMY_INFO_DESTROYED");
			m_Text_EnemyLV.text = destroyedString;
			m_Text_EnemyHP.text = destroyedString;
			m_Text_EnemyMSNum.text = destroyedString;
			m_Text_EnemyUnitNum.text = destroyedString;
		}
		else
		{
			SSvNPCUnitInfo spUnitInfo = m_CommData.getLandNPCUnitInfo(landInfo);
			if (spUnitInfo != null)
			{
				m_Text_EnemyLV.text = spUnitInfo.view_npc_lv.ToString();
				m_Text_EnemyHP.text = spUnitInfo.view_npc_hp.ToString();
				m_Text_EnemyMSNum.text = spUnitInfo.view_npc_num.ToString();
				m_Text_EnemyUnitNum.text = spUnitInfo.unit_num.ToString();
			}
			else
			{
				m_Text_EnemyLV.text = string.Empty;
				m_Text_EnemyHP.text = string.Empty;
				m_Text_EnemyMSNum.text = string.Empty;
				m_Text_EnemyUnitNum.text = string.Empty;
			}
		}

		// Icons fill slots from the front in the fixed order coin, oil, metal, skipping resources
		// with zero gain. The remaining slots get the NONE sprite. Example: oil and iron gains
		// with three slots give oil, metal, none.
		int spriteCounter = 0;
		if (detailInfo != null)
		{
			if (detailInfo.gain_coin > 0)
			{
				m_Sprite_Resource[spriteCounter++].spriteName = FieldmapResources.SpriteName_Material((int) FieldDef.Material.TYPE.COIN);
			}
			if (detailInfo.gain_oil > 0)
			{
				m_Sprite_Resource[spriteCounter++].spriteName = FieldmapResources.SpriteName_Material((int) FieldDef.Material.TYPE.OIL);
			}
			if (detailInfo.gain_iron > 0)
			{
				m_Sprite_Resource[spriteCounter++].spriteName = FieldmapResources.SpriteName_Material((int) FieldDef.Material.TYPE.METAL);
			}
		}
		
		for (; spriteCounter < m_Sprite_Resource.Length; ++spriteCounter)
		{
			m_Sprite_Resource[spriteCounter].spriteName = FieldmapResources.SpriteName_Material((int) FieldDef.Material.TYPE.NONE);
		}
	}
	private void SetUserInfo()
	{
		// "----" replaces both names when the tile has no owner.
		m_Text_UserName.text = (ownerUser != null) ? ownerUser.userName : "----";
		m_Text_AllianceName.text = (ownerUser != null) ? ownerUser.allianceName : "----";
	}

	private void SetTransitionInfo()
	{
		// The key is chosen only while the fleet is moving. A stationary fleet keeps the key
		// already on the component, which is still localized.
		if (fleetInfo != null)
		{
			if (fleetInfo.isMoving())
			{
				if (fleetInfo.isMoveCancel)
				{
					m_LocalizeTransitionType.key = "BATTLEFIELD_LABEL_SHIP_ARRIVE_CANCEL_TIME";
				}
				else
				{
					m_LocalizeTransitionType.key = "BATTLEFIELD_LABEL_SHIP_ARRIVE_TIME";
				}
			}
			m_LocalizeTransitionType.Localize();
		}
		UpdateTransitionInfo();
	}

	private void UpdateTransitionInfo()
	{
		if (fleetInfo != null)
		{
			// The label is written only when a fleet is present; otherwise it keeps its previous
			// text.
			m_Text_TimeRest.text = TimeUtil.Time2String(fleetInfo.taskTimeRest, TimeUtil.TIME_TYPE.HHMMSS);
		}
	}

	private void SetTutorialInfo()
	{
		if (m_FingerObject == null)
		{
		}
	}
	
	/// <summary>
	/// Runs every frame and recomputes each button from current state. During a tutorial, the user,
	/// alliance, coordinate, fortify and manage buttons are all disabled. The assign, depart-ship
	/// and move-ship buttons are not touched here.
	/// </summary>
	protected virtual void UpdateButtonEnable()
	{
		// 所有ユーザ情報の有無
		bool aceptUseUser = (ownerUser != null) && !forTutorial;
		if (aceptUseUser)
		{
			SystemFunction.EnableButton(m_EventListener_BtnUser.gameObject);
			SystemFunction.EnableButton(m_EventListener_BtnAlliance.gameObject);
		}
		else
		{
			SystemFunction.DisableButton(m_EventListener_BtnUser.gameObject);
			SystemFunction.DisableButton(m_EventListener_BtnAlliance.gameObject);
		}

		// ショートカットの有無
		bool aceptShortcut = shortcutAddEnable && !forTutorial;
		if (aceptShortcut)
		{
			SystemFunction.EnableButton(m_EventListener_BtnCoordinate.gameObject);
		}
		else
		{
			SystemFunction.DisableButton(m_EventListener_BtnCoordinate.gameObject);
		}
		
		// 閉じるボタン
		bool aceptClose = true;
		// aceptClose is fixed at true, so the close button is always enabled and WindowBase.Locked
		// is always set to false.
		if (aceptClose)
		{
			SystemFunction.EnableButton(m_EventListener_BtnClose.gameObject);
		}
		else
		{
			SystemFunction.DisableButton(m_EventListener_BtnClose.gameObject);
		}
		m_WindowBase.Locked = !aceptClose;
		
		// 攻撃ボタン
		bool isMybase = (ownerUser == null) && (landInfo.type == (int) FieldDef.MapchipType.DOYA || landInfo.state == (int) FieldDef.MapchipState.TIMER_IN_DETAIL);
		bool isDestroyed = isCamp(landInfo.type) && landInfo.destroyState == (int) FieldDef.CampCore.DESTROYED;
		bool aceptBtnAttack = (!isMybase && !isDestroyed);
		foreach (UIEventListener listener in m_EventListener_BtnAttack)
		{
			if (aceptBtnAttack)
			{
				SystemFunction.EnableButton(listener.gameObject);
			}
			else
			{
				SystemFunction.DisableButton(listener.gameObject);
			}
		}
		
		// 防衛ボタン
		bool aceptBtnFortify = !forTutorial;
		foreach (UIEventListener listener in m_EventListener_BtnFortify)
		{
			if (aceptBtnFortify)
			{
				SystemFunction.EnableButton(listener.gameObject);
			}
			else
			{
				SystemFunction.DisableButton(listener.gameObject);
			}
		}
		
		// 管理ボタン
		bool aceptBtnManage = !forTutorial;
		foreach (UIEventListener listener in m_EventListener_BtnManage)
		{
			if (aceptBtnManage)
			{
				SystemFunction.EnableButton(listener.gameObject);
			}
			else
			{
				SystemFunction.DisableButton(listener.gameObject);
			}
		}
	}
	
	/// <summary>
	/// These are the same four camp types SetLandInfo checks for the destroyed text.
	/// </summary>
	private bool isCamp(int type)
	{
		switch (type)
		{
		case (int) FieldDef.MapchipType.GOVERNOR:
		case (int) FieldDef.MapchipType.DEFENSE:
		case (int) FieldDef.MapchipType.WATER_JAIL:
		case (int) FieldDef.MapchipType.HATCH:
			return true;
		default:
			return false;
		}
	}

	private void OnClickButtonAlliance(GameObject go)
	{
		if (ownerUser == null)
		{
			return;
		}
		// The alliance scene opens only for a positive alliance ID; zero or below ignores the
		// click.
		if (ownerUser.allianceID > 0)
		{
			SceneManager.ChangeScene("alliance", SceneManager.Type.Object, true,
				new System.Collections.Generic.KeyValuePair<string, object>("alliance_id", ownerUser.allianceID)
			);
		}
	}

	private void OnClickButtonUser(GameObject go)
	{
		if (ownerUser == null)
		{
			return;
		}
		// The profile scene opens only for a positive user ID.
		if (ownerUser.userID > 0)
		{
			SceneManager.ChangeScene("profile", SceneManager.Type.Object, true,
				new System.Collections.Generic.KeyValuePair<string, object>("user_id", ownerUser.userID)
			);
		}
	}
}
