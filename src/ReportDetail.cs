/*
 * Shows one battle report in detail: the two sides with their nations, players, alliances and
 * units, the placed monster cards and supporters, a background, the win/lose marks and a
 * scrollable text log of the battle. Create spawns the panel and Init picks a wait step in m_Proc,
 * which Update polls each frame until a report is present. LoadDetail then builds the view and
 * sets m_Proc to Process, the idle state every click handler checks before acting. Paging to a
 * newer or older report issues a request, tears the view down with DechDelete and rebuilds it in
 * callback_Response. m_EventMode decides which request, exit path and layout apply.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

public class ReportDetail : SingletonBase<ReportDetail>
{
	private const string IMG_DUMMY = "Assets/Resources/Textures/dummy.png";
	private const string IMG_ATTACK = "spr_icon_attack";
	private const string IMG_DEFENSE = "spr_icon_defence";

	/// <summary>
	/// Reads the ReportSlideIO held by the live singleton instance.
	/// </summary>
	public static ReportSlideIO Slide
	{
		get { return SingletonBase<ReportDetail>.Instance.m_Slide; }
	}

	[SerializeField]
	private UILabel m_Area = null;
	[SerializeField]
	private NationInfo[] m_Nation = null;
	[SerializeField]
	private UIEventListener m_BtnBattleLog = null;
	[SerializeField]
	private UIEventListener m_BtnBattleScene = null;
	[SerializeField]
	private UIEventListener m_BtnNewLog = null;
	[SerializeField]
	private UIEventListener m_BtnOldLog = null;
	[SerializeField]
	private UIEventListener m_BtnBack = null;
	[SerializeField]
	private UIEventListener m_BtnArea = null;
	[SerializeField]
	private UISprite m_SprAttack = null;
	[SerializeField]
	private UISprite m_SprDefense = null;
	[SerializeField]
	private UISprite m_SprWin = null;
	[SerializeField]
	private UISprite m_SprLose = null;

	[SerializeField]
	private UIDraggablePanel m_DragPanel = null;
	[SerializeField]
	private Transform m_ListItemRoot = null;
	[SerializeField]
	private Dech[] m_Dech = null;

	[SerializeField]
	private UIScrollBar m_ScrollBar = null;
	[SerializeField]
	private GameObject m_ScrollUpButton = null;
	[SerializeField]
	private GameObject m_ScrollDownButton = null;

	[SerializeField]
	private ReportSlideIO m_Slide = null;
	[SerializeField]
	private GameObject m_Unit_Player = null;
	[SerializeField]
	private GameObject m_Unit_Player_Closseum = null;
	[SerializeField]
	private GameObject m_Unit_Enemy = null;
	[SerializeField]
	private GameObject m_Unit_Enemy_Closseum = null;
	[SerializeField]
	private GameObject m_AreaGroup = null;
	[SerializeField]
	private GameObject m_Closseum = null;

	/// <summary>
	/// Small state machine stepped by Update; Func is WaitLoad or WaitDestroy until a report is
	/// shown, Process while the view is idle and usable, and null while a request or scene change
	/// is running.
	/// </summary>
	private Procedure m_Proc = new Procedure();
	private ReportBattleDetailResponse m_ReportBattleDetail = null;
	/// <summary>
	/// Report shown before a paging request, restored by callback_Response if that request fails.
	/// </summary>
	private ReportBattleDetailResponse m_PrevReportBattleDetail = null;
	/// <summary>
	/// Inspector scales of the win and lose sprites, taken in Init so that LoadDetail can swap
	/// sprites between the two slots and still give each icon its own size.
	/// </summary>
	private Vector3 m_SclWin = Vector3.one;
	private Vector3 m_SclLose = Vector3.one;

	/// <summary>
	/// Running y offset of the next log line; it starts at 0 and grows more negative as addLine
	/// stacks lines downward.
	/// </summary>
	private float m_LineSize = 0.0f;

	private ReportEventType m_EventMode = ReportEventType.NORMAL;

	public enum ReportEventType
	{
		NORMAL,
		RAID,
		RAID_ALLIANCE,
		COLOSSEUM,
		COLOSSEUMEXAM
	}

	/// <summary>
	/// Original widget colors under each nation's color root, indexed [side][child] in
	/// GetComponentsInChildren order, used to undo nation tinting when a side has no nation.
	/// </summary>
	private Color[][] m_OrgColor = null;
	
	public ReportBattleDetailResponse ReportBattleDetail
	{
		get
		{ 
			return this.m_ReportBattleDetail;
		}
		set
		{ 
			this.m_ReportBattleDetail = value;
		}
	}

	private int m_EventId = 0;
	public int EventId
	{
		get
		{
			return this.m_EventId;
		}
		set
		{
			this.m_EventId = value;
		}
	}

	/// <summary>
	/// Records the starting widget colors before any report tints them; LoadDetail runs only from
	/// Update or a later response callback, so this Start has already run by then.
	/// </summary>
	private void Start()
	{
		var nationColors = new[]
		{
			m_Nation[0].ObjColorRoot.GetComponentsInChildren<NationColored>(),
			m_Nation[1].ObjColorRoot.GetComponentsInChildren<NationColored>()
		};
		var orgCol = new[]
		{
			new List<Color>(),
			new List<Color>()
		};
		// Assumes m_Nation holds at least two entries, one for each side.
		for (int n = 0; n < 2; n++)
		{
			foreach (var raw in nationColors[n])
			{
				orgCol[n].Add(raw.gameObject.GetComponent<UIWidget>().color);
			}
		}
		m_OrgColor = new[]
		{
			orgCol[0].ToArray(),
			orgCol[1].ToArray()
		};
	}
	
	private void Update()
	{
		// Runs the current step (wait, idle or null) before refreshing the scroll arrows.
		m_Proc.Execute();

		this.updateScrollArrow();
	}

	/// <summary>
	/// Uses the report the ReportDetailMain connector already holds, if that singleton exists;
	/// otherwise passes null so Init waits for a report to load.
	/// </summary>
	public static bool Create(ReportEventType eventMode)
	{
		if (SingletonBase<ReportDetailMain>.Instance != null)
		{
			return Create(SingletonBase<ReportDetailMain>.Instance.Connector.ReportBattleDetail, eventMode);
		}
		else
		{
			return Create(null, eventMode);
		}
	}

	/// <summary>
	/// Returns false when a detail panel already exists or the prefab fails to load; on success the
	/// new instance is read straight after instantiation and takes the given report and mode.
	/// </summary>
	public static bool Create(ReportBattleDetailResponse response, ReportEventType eventMode)
	{
		if (SingletonBase<ReportDetail>.Instance != null)
		{
			return false;
		}

		UIManager.BeginGroup(ReportMain.GetGroupName(ReportMain.Group.DETAIL));
			GameObject obj = UIManager.InstantiatePanel(
				"Assets/Resources/Prefabs/Report/ui_report_detail.prefab",
				"ui"				
			);
			if (obj == null)
			{
				return false;
			}
		UIManager.EndGroup();

		// The report must be stored before Init, because Init uses its presence to choose between
		// WaitDestroy and WaitLoad.
		SingletonBase<ReportDetail>.Instance.m_ReportBattleDetail = response;
		SingletonBase<ReportDetail>.Instance.m_EventMode = eventMode;

		SingletonBase<ReportDetail>.Instance.Init();

		return true;
	}

	public static void Exit(string scene)
	{
		Exit(scene, null);
	}

	/// <summary>
	/// Clears the battle background and the detail UI group before switching to the given scene
	/// with the optional arguments.
	/// </summary>
	public static void Exit(string scene, KeyValuePair<string, object>[] args)
	{
		UIManager.ClearGroup("battle_scene_bg");
		UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.DETAIL));
		SceneManager.ChangeScene(scene, SceneManager.Type.Object, false, args);
	}

	/// <summary>
	/// Reads the "is_from_unit" scene argument; a missing args dictionary or missing key gives
	/// false, and a stored value that is not a bool makes the cast throw.
	/// </summary>
	public static bool IsFromUnit()
	{
		object isFromUnit = false;
		if (SceneManager.CurrentScene.args != null)
		{
			if (!SceneManager.CurrentScene.args.TryGetValue("is_from_unit", out isFromUnit))
			{
				isFromUnit = false;
			}
		}
		return (bool)isFromUnit;
	}

	protected override void OnSingletonAwake()
	{
	}

	/// <summary>
	/// Clears the detail UI group whenever the singleton is destroyed, so its panels do not outlive
	/// it.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup(ReportMain.GetGroupName(ReportMain.Group.DETAIL));
	}

	/// <summary>
	/// Wires the fixed buttons, hides the result and side icons, and shows either the colosseum or
	/// the normal unit and area layout for the mode.
	/// </summary>
	private void Init()
	{
		m_BtnBack.onClick = OnClickBack;
		m_BtnBattleLog.onClick = OnClickBattleLog;
		m_BtnBattleScene.onClick = OnClickBattleScene;
		m_BtnArea.onClick = OnClickArea;

		// Taken before any swap in LoadDetail, so these are the prefab scales.
		m_SclWin = m_SprWin.transform.localScale;
		m_SclLose = m_SprLose.transform.localScale;

		if (SingletonBase<BgCommon>.Instance != null)
		{
			SingletonBase<BgCommon>.Instance.gameObject.SetActive(false);
		}

		m_SprWin.alpha = 0;
		m_SprLose.alpha = 0;
		m_SprAttack.alpha = 0;
		m_SprDefense.alpha = 0;

		if (m_EventMode == ReportEventType.COLOSSEUM || m_EventMode == ReportEventType.COLOSSEUMEXAM)
		{
			m_Unit_Player.SetActive(false);
			m_Unit_Enemy.SetActive(false);
			m_Unit_Player_Closseum.SetActive(true);
			m_Unit_Enemy_Closseum.SetActive(true);
			m_SprAttack.alpha = 0;
			m_SprDefense.alpha = 0;
			m_AreaGroup.SetActive(false);
			m_Closseum.SetActive(true);
		}
		else
		{
			m_Unit_Player.SetActive(true);
			m_Unit_Enemy.SetActive(true);
			m_Unit_Player_Closseum.SetActive(false);
			m_Unit_Enemy_Closseum.SetActive(false);
			m_AreaGroup.SetActive(true);
			m_Closseum.SetActive(false);
		}

		// Raid modes always wait in WaitDestroy; the other modes do so only when Create was given
		// a report, and otherwise poll the connector in WaitLoad.
		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE)
		{
			m_Proc.Func = this.WaitDestroy;
		}
		else
		{
			if (m_EventMode == ReportEventType.COLOSSEUM || m_EventMode == ReportEventType.COLOSSEUMEXAM || m_EventMode == ReportEventType.NORMAL)
			{
				if (m_ReportBattleDetail != null)
				{
					m_Proc.Func = WaitDestroy;
					return;
				}
			}
			m_Proc.Func = this.WaitLoad;
		}
	}

	/// <summary>
	/// Polls each frame until the connector has a report, then copies it, builds the view and goes
	/// idle.
	/// </summary>
	private void WaitLoad()
	{
		if (SingletonBase<ReportDetailMain>.Instance.Connector.ReportBattleDetail != null)
		{
			m_ReportBattleDetail = SingletonBase<ReportDetailMain>.Instance.Connector.ReportBattleDetail;
			LoadDetail();
			m_Proc.Func = Process;
		}
	}

	/// <summary>
	/// Holds off building the view while a "battle_scene" still exists, for example just after
	/// returning from a replay.
	/// </summary>
	private void WaitDestroy()
	{
		if (!SceneManager.IsExistScene("battle_scene") && m_ReportBattleDetail != null)
		{
			LoadDetail();
			m_Proc.Func = Process;
		}
	}

	/// <summary>
	/// Empty idle step; its only role is to be the value the click handlers compare Func against.
	/// </summary>
	private void Process()
	{

	}

	/// <summary>
	/// Builds the whole view from m_ReportBattleDetail; does nothing when no report is set.
	/// </summary>
	private void LoadDetail()
	{
		if (m_ReportBattleDetail != null)
		{
			if (m_EventMode != ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE)
			{
				// The current report's paging values are written into the scene args; each key is
				// removed first because Dictionary.Add throws on a key that is already present.
				if (SceneManager.CurrentScene.args == null)
				{
					SceneManager.CurrentScene.args = new Dictionary<string, object>();
				}
				if (SceneManager.CurrentScene.args.ContainsKey("view_report_type"))
				{
					SceneManager.CurrentScene.args.Remove("view_report_type");
				}
				if (SceneManager.CurrentScene.args.ContainsKey("view_report_filter"))
				{
					SceneManager.CurrentScene.args.Remove("view_report_filter");
				}
				if (SceneManager.CurrentScene.args.ContainsKey("view_battle_id"))
				{
					SceneManager.CurrentScene.args.Remove("view_battle_id");
				}
				if (SceneManager.CurrentScene.args.ContainsKey("view_daily_begin_day_id"))
				{
					SceneManager.CurrentScene.args.Remove("view_daily_begin_day_id");
				}
				if (SceneManager.CurrentScene.args.ContainsKey("report_id"))
				{
					SceneManager.CurrentScene.args.Remove("report_id");
				}
				SceneManager.CurrentScene.args.Add("view_report_type", m_ReportBattleDetail.view_report_type);
				SceneManager.CurrentScene.args.Add("view_report_filter", m_ReportBattleDetail.view_report_filter);
				SceneManager.CurrentScene.args.Add("view_battle_id", m_ReportBattleDetail.view_battle_id);
				SceneManager.CurrentScene.args.Add("view_daily_begin_day_id", m_ReportBattleDetail.view_daily_begin_day_id);
				SceneManager.CurrentScene.args.Add("report_id", m_ReportBattleDetail.cur_report.report_id);
			}

			// Background prefab is chosen from the battle's ani_bg_type through getBackgroundName
			// and kept in its own group so Exit and DechDelete can clear it.
			UIManager.BeginGroup("battle_scene_bg");
			UIManager.InstantiatePanel(
			"Assets/Resources/Prefabs/BattleScene/Backgrounds/" + this.getBackgroundName(m_ReportBattleDetail.cur_report.battle.ani_bg_type) + ".prefab",
			"ui_back");
			UIManager.EndGroup();

			if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE)
			{
				m_BtnArea.GetComponent<UIButton>().isEnabled = false;
				// The back label follows the same condition OnClickBack uses to leave through Exit
				// to an event scene.
				m_BtnBack.GetComponentInChildren<UILocalize>().key =
					(m_EventMode == ReportEventType.RAID || (m_EventMode == ReportEventType.RAID_ALLIANCE && IsFromUnit())) ?
						"EVENT_BUTTON_PASSIVE_END" : "OTHER_BUTTON_BACK";
				m_BtnBack.GetComponentInChildren<UILocalize>().Localize();
			}
			else
			{
				// Shows the defender's map coordinates, e.g. lx 12 and ly 34 give "(12,34)".
				m_Area.text = "(" + m_ReportBattleDetail.cur_report.battle.defense.lx + "," + m_ReportBattleDetail.cur_report.battle.defense.ly + ")";
			}

			SSvBattleReportInfo[] Attack_Defence;
			// For report type 1 the attacker fills side 0 and the defender side 1; any other type
			// swaps them, and the attack and defense icons are swapped to match.
			if (m_ReportBattleDetail.cur_report.type == 1)
			{
				Attack_Defence = new SSvBattleReportInfo[]
				{
					m_ReportBattleDetail.cur_report.battle.attack,
					m_ReportBattleDetail.cur_report.battle.defense
				};
				if (m_EventMode != ReportEventType.COLOSSEUM || m_EventMode == ReportEventType.COLOSSEUMEXAM)
				{
					m_SprAttack.spriteName = IMG_ATTACK;
					m_SprDefense.spriteName = IMG_DEFENSE;
					m_SprAttack.alpha = 1;
					m_SprDefense.alpha = 1;
				}
			}
			else
			{
				Attack_Defence = new SSvBattleReportInfo[]
				{
					m_ReportBattleDetail.cur_report.battle.defense,
					m_ReportBattleDetail.cur_report.battle.attack
				};
				if (m_EventMode != ReportEventType.COLOSSEUM || m_EventMode == ReportEventType.COLOSSEUMEXAM)
				{
					m_SprAttack.spriteName = IMG_DEFENSE;
					m_SprDefense.spriteName = IMG_ATTACK;
					m_SprAttack.alpha = 1;
					m_SprDefense.alpha = 1;
				}
			}

			string a_name = null;
			// Fills both sides in the order chosen above; index n of Attack_Defence, m_Nation and
			// m_OrgColor all refer to the same on-screen side.
			for (int n = 0; n < 2; n++)
			{
				NationColored[] nationColors = m_Nation[n].ObjColorRoot.GetComponentsInChildren<NationColored>();
				// A nonzero nation tints the widgets and loads an icon named from the id, e.g.
				// nation 3 gives "em_ic_900003.png"; nation 0 restores the colors stored in Start
				// and shows the dummy texture.
				if (Attack_Defence[n].nation_id != 0)
				{			
					if (nationColors != null)
					{
						foreach (var raw in nationColors)
						{
							raw.SetColor(Attack_Defence[n].nation_id);
						}
					}
					TextureLoader.Set(m_Nation[n].TexNation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + Attack_Defence[n].nation_id + ".png");
				}
				else
				{
					// Min keeps both arrays in range if the number of colored children differs
					// from what Start recorded.
					for (int i = 0, count = Mathf.Min(nationColors.Length, m_OrgColor[n].Length); i < count; i++)
					{
						nationColors[i].gameObject.GetComponent<UIWidget>().color = m_OrgColor[n][i];
					}
					m_Nation[n].TexNation.mainTexture = ResourceLoader.Load(IMG_DUMMY) as Texture;
				}

				m_Nation[n].TxtPlayer.text = Attack_Defence[n].user_name;
				a_name = "";
				// Icon id 0 leaves a_name empty, which selects the dummy texture below.
				if (Attack_Defence[n].user_icon_id == 0)
				{
				}
				else
				{
					a_name = DataContext.GetPlayerIcon(Attack_Defence[n].user_icon_id).pic_id + ".png";
				}

				if (a_name.Length > 0)
				{
					TextureLoader.Set(m_Nation[n].TexPlayer, TextureUtil.Path.PLAYER_ICON, a_name);
				}
				else
				{
					m_Nation[n].TexPlayer.mainTexture = ResourceLoader.Load(IMG_DUMMY) as Texture;
				}

				// Player and alliance buttons only get a handler and an id when the id is
				// positive.
				if (Attack_Defence[n].user_id > 0)
				{
					m_Nation[n].BtnPlayer.parameter = Attack_Defence[n].user_id;
					m_Nation[n].BtnPlayer.onClick = OnClickPersonal;
				}
				m_Nation[n].TxtAlliance.text = Attack_Defence[n].alliance_name;
				if (Attack_Defence[n].alliance_id > 0)
				{
					m_Nation[n].BtnAlliance.parameter = Attack_Defence[n].alliance_id;
					m_Nation[n].BtnAlliance.onClick = OnClickAlliance;
				}
				m_Nation[n].TxtUnitName.text = Attack_Defence[n].unit_name;
			}

			ReportCard rCard;
			GameObject obj;

			// For type 1 the attacker's cards go on m_Dech[0] and the defender's on m_Dech[1];
			// other types reverse this, keeping cards on the same side as the names set above.
			int d_Index = m_ReportBattleDetail.cur_report.type == 1 ? 0 : 1;
			int p_Index = m_ReportBattleDetail.cur_report.type == 1 ? 1 : 0;
			bool lf = false;
			bool rf = false;
			bool l2 = false;
			bool r2 = false;
			Transform d_fc = m_Dech[d_Index].front_center;
			Transform d_fu, d_fd;
			Transform d_bc = m_Dech[d_Index].back_center;
			Transform d_bu, d_bd;

			Transform p_fc = m_Dech[p_Index].front_center;
			Transform p_fu, p_fd;
			Transform p_bc = m_Dech[p_Index].back_center;

			Transform d_s = m_Dech[d_Index].ship;
			Transform r_s;

			Transform p_s = m_Dech[p_Index].ship;
			Transform l_s;

			// For types other than 1 the up and down slots of both decks are swapped; l_s and r_s
			// are the defender deck's back slots, used for mask bits 8 and 32.
			if (m_ReportBattleDetail.cur_report.type == 1)
			{
				d_fu = m_Dech[d_Index].front_up;
				d_fd = m_Dech[d_Index].front_down;
				d_bu = m_Dech[d_Index].back_up;
				d_bd = m_Dech[d_Index].back_down;

				p_fd = m_Dech[p_Index].front_down;
				p_fu = m_Dech[p_Index].front_up;
				l_s = m_Dech[p_Index].back_down;
				r_s = m_Dech[p_Index].back_up;

			}
			else
			{
				d_fu = m_Dech[d_Index].front_down;
				d_fd = m_Dech[d_Index].front_up;
				d_bu = m_Dech[d_Index].back_down;
				d_bd = m_Dech[d_Index].back_up;

				p_fd = m_Dech[p_Index].front_up;
				p_fu = m_Dech[p_Index].front_down;
				l_s = m_Dech[p_Index].back_up;
				r_s = m_Dech[p_Index].back_down;
			}

			// Slots are tested in the order 4, 32, 2, 16, 1, 8, and the last set bit wins the
			// position. For mask 6, bit 4 picks front-down and sets lf and rf, then bit 2 picks
			// front-center and, since rf is set, r2 turns on: result front-center with l2 false
			// and r2 true.
			Transform pos = d_fc;
			if (m_ReportBattleDetail.mons_a_list != null)
			{
				foreach (SSvBattleDetailMobileSuit ms in m_ReportBattleDetail.mons_a_list)
				{
					// Entries with monster_id 0 or below are skipped.
					if (ms.monster_id > 0)
					{
						// The flags are reset for each card, so one card's size never leaks into
						// the next.
						lf = false; rf = false; l2 = false; r2 = false;
						if ((ms.posmask & 4) > 0)
						{
							pos = d_fd;
							lf = true; rf = true;
						}
						if ((ms.posmask & 32) > 0)
						{
							pos = d_bd;
							if (lf)
							{
								l2 = true;
							}
							rf = true;
						}
						if ((ms.posmask & 2) > 0)
						{
							pos = d_fc;
							if (rf)
							{
								r2 = true;
							}
							lf = true; rf = true;
						}
						if ((ms.posmask & 16) > 0)
						{
							pos = d_bc;
							if (rf)
							{
								r2 = true;
							}
							if (lf)
							{
								l2 = true;
							}
							rf = true;
						}
						// For mask 3, bit 2 picks front-center and sets lf and rf; bit 1 then
						// picks front-up and, with both set, turns on r2 and l2.
						if ((ms.posmask & 1) > 0)
						{
							pos = d_fu;
							if (rf)
							{
								r2 = true;
							}
							if (lf)
							{
								l2 = true;
							}
							lf = true;
						}
						if ((ms.posmask & 8) > 0)
						{
							pos = d_bu;
							if (rf)
							{
								r2 = true;
							}
							if (lf)
							{
								l2 = true;
							}
						}

						obj = UIManager.Instantiate(
							"Assets/Resources/Prefabs/Report/report_card.prefab",
							"ui",
							UIAnchor.Side.Center,
							pos,
							"ms" + ms.monster_id
						);
						rCard = obj.GetComponent<ReportCard>();
						// l2 and r2 tell the card how far beyond its one slot it extends; pos
						// holds the slot of the last matched bit.
						rCard.Setup(ms);
						rCard.SetSize(l2, r2);
					}
				}
			}

			// Same slot logic as the attacker list but on the defender's deck, with r_s for bit 32
			// and l_s for bit 8.
			if (m_ReportBattleDetail.mons_d_list != null)
			{
				foreach (SSvBattleDetailMobileSuit ms in m_ReportBattleDetail.mons_d_list)
				{
					if (ms.monster_id > 0)
					{
						lf = false; rf = false; l2 = false; r2 = false;
						if ((ms.posmask & 4) > 0)
						{
							pos = p_fu;
							lf = true; rf = true;
						}
						if ((ms.posmask & 32) > 0)
						{
							pos = r_s;
							if (lf)
							{
								l2 = true;
							}
							rf = true;
						}
						if ((ms.posmask & 2) > 0)
						{
							pos = p_fc;
							if (rf)
							{
								r2 = true;
							}
							lf = true; rf = true;
						}
						if ((ms.posmask & 16) > 0)
						{
							pos = p_bc;
							if (rf)
							{
								r2 = true;
							}
							if (lf)
							{
								l2 = true;
							}
							rf = true;
						}
						if ((ms.posmask & 1) > 0)
						{
							pos = p_fd;
							if (rf)
							{
								r2 = true;
							}
							if (lf)
							{
								l2 = true;
							}
							lf = true;
						}
						if ((ms.posmask & 8) > 0)
						{
							pos = l_s;
							if (rf)
							{
								r2 = true;
							}
							if (lf)
							{
								l2 = true;
							}
						}

						obj = UIManager.Instantiate(
							"Assets/Resources/Prefabs/Report/report_card.prefab",
							"ui",
							UIAnchor.Side.Center,
							pos,
							"ms" + ms.monster_id
						);
						rCard = obj.GetComponent<ReportCard>();
						rCard.Setup(ms);
						rCard.SetSize(l2, r2);
					}
				}
			}

			// A supporter is only shown when present with a level above 0; the attacker's goes on
			// the d side's ship slot, the defender's on the p side's.
			if (m_ReportBattleDetail.supp_a != null && 0 < m_ReportBattleDetail.supp_a.level)
			{
				obj = UIManager.Instantiate(
					"Assets/Resources/Prefabs/Report/report_supporter.prefab",
					"ui",
					UIAnchor.Side.Center,
					d_s,
					"sp" + m_ReportBattleDetail.supp_a.supporter_id
				);
				ReportSupporter rSupport = obj.GetComponent<ReportSupporter>();
				rSupport.Setup(m_ReportBattleDetail.supp_a);
			}
			if (m_ReportBattleDetail.supp_d != null && 0 < m_ReportBattleDetail.supp_d.level)
			{
				obj = UIManager.Instantiate(
					"Assets/Resources/Prefabs/Report/report_supporter.prefab",
					"ui",
					UIAnchor.Side.Center,
					p_s,
					"sp" + m_ReportBattleDetail.supp_d.supporter_id
				);
				ReportSupporter rSupport = obj.GetComponent<ReportSupporter>();
				rSupport.Setup(m_ReportBattleDetail.supp_d);
			}

			// The log is rebuilt from the same report every time the view is built.
			createLog(m_ReportBattleDetail);

			// Result
			if (m_ReportBattleDetail.cur_report.battle.battle_result == 1)
			{
				m_SprWin.spriteName = "spr_icon_win";
				m_SprWin.transform.localScale = m_SclWin;
				m_SprWin.alpha = 1;

				m_SprLose.spriteName = "spr_icon_lose";
				m_SprLose.transform.localScale = m_SclLose;
				m_SprLose.alpha = 1;
			}
			else
			{
				m_SprWin.spriteName = "spr_icon_lose";
				m_SprWin.transform.localScale = m_SclLose;
				m_SprWin.alpha = 1;

				m_SprLose.spriteName = "spr_icon_win";
				m_SprLose.transform.localScale = m_SclWin;
				m_SprLose.alpha = 1;
			}

			// Returns the log panel to its top after new lines were added.
			m_DragPanel.ResetPosition();
			m_DragPanel.relativePositionOnReset = new Vector2(0, 0);

			// New
			m_BtnNewLog.gameObject.SetActive(false);
			// The newer-report button shows only when up_report has a positive id, and its handler
			// depends on the mode so the matching request API is used.
			if (m_ReportBattleDetail.up_report != null && m_ReportBattleDetail.up_report.report_id > 0)
			{
				m_BtnNewLog.gameObject.SetActive(true);
				if (m_EventMode == ReportEventType.COLOSSEUM)
				{
					m_BtnNewLog.onClick = OnClickNewArena;
				}
				else if (m_EventMode == ReportEventType.COLOSSEUMEXAM)
				{
					m_BtnNewLog.onClick = OnClickNewExamArena;
				}
				else if (m_EventMode == ReportEventType.RAID_ALLIANCE)
				{
					m_BtnNewLog.onClick = OnClickNewRaid;
				}
				else
				{
					m_BtnNewLog.onClick = OnClickNew;
				}
			}

			// Old
				m_BtnOldLog.gameObject.SetActive(false);
			// Same for the older-report button and down_report.
			if (m_ReportBattleDetail.down_report != null && m_ReportBattleDetail.down_report.report_id > 0)
			{
				m_BtnOldLog.gameObject.SetActive(true);
				if (m_EventMode == ReportEventType.COLOSSEUM)
				{
					m_BtnOldLog.onClick = OnClickOldArena;
				}
				else if (m_EventMode == ReportEventType.COLOSSEUMEXAM)
				{
					m_BtnOldLog.onClick = OnClickOldExamArena;
				}
				else if (m_EventMode == ReportEventType.RAID_ALLIANCE)
				{
					m_BtnOldLog.onClick = OnClickOldRaid;
				}
				else
				{
					m_BtnOldLog.onClick = OnClickOld;
				}
			}
		}
	}

	/// <summary>
	/// Returns to the report scene once asset loading and fading are both finished, then stops
	/// stepping.
	/// </summary>
	private void WaitFadeOutBack()
	{
		if (AssetBundleManager.IsDone && Fade.IsDone)
		{
			ReportMain.BackScene();
			m_Proc.Func = null;
		}
	}

	/// <summary>
	/// Ignored unless the view is idle and no fade is running; Func is cleared first so a second
	/// tap cannot navigate twice.
	/// </summary>
	private void OnClickBack(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (!Fade.IsDone)
		{
			return;
		}

		m_Proc.Func = null;

		if (m_EventMode == ReportEventType.RAID || (m_EventMode == ReportEventType.RAID_ALLIANCE && IsFromUnit()))
		{
			string scene = (m_EventMode == ReportEventType.RAID) ? "event_passive" : "event_passive_raid";
			Exit(scene);
		}
		else
		{
			ReportDetailMain.BackScene();
		}
	}

	/// <summary>
	/// Opens the battle log window additively with the current report; the view stays idle, so
	/// other buttons still work.
	/// </summary>
	private void OnClickBattleLog(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		GameObject logWindow = SceneManager.LoadAdditive("battle_log_window");
		BattleLogWindow battleLogWindow = logWindow.GetComponent<BattleLogWindow>( );
		battleLogWindow.Initialize( m_ReportBattleDetail, null );
	}

	/// <summary>
	/// Starts a replay of the shown report in the battle scene, first clearing other report groups
	/// and this view's background.
	/// </summary>
	private void OnClickBattleScene(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		m_Proc.Func = null;

		if (!SceneManager.IsExistScene("battle_manager"))
		{
			SceneManager.LoadAdditive("battle_manager");
		}
		BattleManager.ReportBattleDetailResponse = m_ReportBattleDetail;
		ReportMain.OtherGroupClear(ReportMain.Group.OTHER);
		UIManager.ClearGroup("battle_scene_bg");

		// For raid and colosseum modes the back action reopens "report_detail" with the mode,
		// report and event id; the lambda captures the report now, since m_ReportBattleDetail may
		// change later.
		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE)
		{
			var detail = BattleManager.ReportBattleDetailResponse;
			BattleManager.BackSceneAction = () =>
			{
				var args = new KeyValuePair<string, object>[]
					{
						new KeyValuePair<string, object>( "event_mode", m_EventMode ),
						new KeyValuePair<string, object>( "event_detail", detail ),
						new KeyValuePair<string, object>( "event_id", m_EventId )
					};
				ReportMain.ChangeScene("report_detail", false, args);
			};
			SceneManager.LoadAdditive("battle_scene");
		}
		else if (m_EventMode == ReportEventType.COLOSSEUM || m_EventMode == ReportEventType.COLOSSEUMEXAM)
		{
			var detail = BattleManager.ReportBattleDetailResponse;
			BattleManager.BackSceneAction = () =>
			{
				var args = new KeyValuePair<string, object>[]
					{
						new KeyValuePair<string, object>( "event_mode", m_EventMode ),
						new KeyValuePair<string, object>( "event_detail", detail ),
						new KeyValuePair<string, object>( "event_id", m_EventId )
					};
				ReportMain.ChangeScene("report_detail", false, args);
			};
			SceneManager.LoadAdditive("battle_scene");
		}
		else
		{
			// Normal mode puts the "event_detail" argument back into the connector, if present, so
			// Create(NORMAL) in the back action can load the same report through WaitLoad.
			object tmpObj_p_r;
			if (
				SceneManager.CurrentScene.args.TryGetValue("event_detail", out tmpObj_p_r)
			)
			{
				SingletonBase<ReportDetailMain>.Instance.Connector.ReportBattleDetail = (ReportBattleDetailResponse)tmpObj_p_r;
			}
			BattleManager.BackSceneAction = () =>
			{
				BgmManager.StartScene("report");
				Create( ReportEventType.NORMAL );
			};
			SceneManager.LoadAdditive("battle_scene");
		}
		BgmManager.StartScene("battle_scene");
	}

	/// <summary>
	/// Stops stepping and moves the current report to m_PrevReportBattleDetail, then removes every
	/// card and supporter from both decks so LoadDetail can rebuild them.
	/// </summary>
	private void DechDelete()
	{
		m_Proc.Func = null;
		m_PrevReportBattleDetail = m_ReportBattleDetail;
		m_ReportBattleDetail = null;

		ReportSupporter rSupport;
		for (int i = 0; i < 2; i++)
		{
			foreach (ReportCard card in m_Dech[i].dech_root.GetComponentsInChildren<ReportCard>())
			{
				Destroy(card.gameObject);
			}
			rSupport = m_Dech[i].dech_root.GetComponentInChildren<ReportSupporter>();
			if (rSupport != null)
			{
				Destroy(rSupport.gameObject);
			}
		}

		m_SprWin.alpha = 0;
		m_SprLose.alpha = 0;
		m_SprAttack.alpha = 0;
		m_SprDefense.alpha = 0;

		UIManager.ClearGroup("battle_scene_bg");
	}

	/// <summary>
	/// Requests the newer report in normal mode only; all its paging values come from the shown
	/// report, and it must run before DechDelete, which nulls that report.
	/// </summary>
	private void OnClickNew(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_ReportBattleDetail.up_report.report_id == 0)
		{
			return;
		}

		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE || m_EventMode == ReportEventType.COLOSSEUM || m_EventMode == ReportEventType.COLOSSEUMEXAM)
		{
			return;
		}

		int includePrevBattle = 0;
		object tmpObj_p_r;
		// A missing "rec_prev_battle" argument counts as false; true sends 1 as the include flag.
		if (!SceneManager.CurrentScene.args.TryGetValue("rec_prev_battle", out tmpObj_p_r))
		{
			tmpObj_p_r = false;
		}
		bool rec_prev_battle = (bool)tmpObj_p_r;
		if (rec_prev_battle)
		{
			includePrevBattle = 1;
		}
		// callback_Response rebuilds the view after this request ends, whether it succeeds or
		// fails.
		SingletonBase<ReportDetailMain>.Instance.Connector.RequestReportBattleDetail(m_ReportBattleDetail.view_report_type, m_ReportBattleDetail.view_report_filter, m_ReportBattleDetail.view_battle_id, m_ReportBattleDetail.up_report.report_id, m_ReportBattleDetail.view_daily_begin_day_id, includePrevBattle, callback_Response);
		DechDelete();
	}

	/// <summary>
	/// Same as OnClickNew but pages to down_report.
	/// </summary>
	private void OnClickOld(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_ReportBattleDetail.down_report.report_id == 0)
		{
			return;
		}

		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE || m_EventMode == ReportEventType.COLOSSEUM || m_EventMode == ReportEventType.COLOSSEUMEXAM)
		{
			return;
		}

		int includePrevBattle = 0;
		object tmpObj_p_r;
		if (!SceneManager.CurrentScene.args.TryGetValue("rec_prev_battle", out tmpObj_p_r))
		{
			tmpObj_p_r = false;
		}
		bool rec_prev_battle = (bool)tmpObj_p_r;
		if (rec_prev_battle)
		{
			includePrevBattle = 1;
		}
		SingletonBase<ReportDetailMain>.Instance.Connector.RequestReportBattleDetail(m_ReportBattleDetail.view_report_type, m_ReportBattleDetail.view_report_filter, m_ReportBattleDetail.view_battle_id, m_ReportBattleDetail.down_report.report_id, m_ReportBattleDetail.view_daily_begin_day_id, includePrevBattle, callback_Response);
		DechDelete();
	}

	/// <summary>
	/// Alliance raid paging: sends the event id and the newer report id with a fixed 0, and is
	/// ignored in colosseum and normal modes.
	/// </summary>
	private void OnClickNewRaid(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_ReportBattleDetail.up_report.report_id == 0)
		{
			return;
		}

		if (m_EventMode == ReportEventType.COLOSSEUM || m_EventMode == ReportEventType.COLOSSEUMEXAM || m_EventMode == ReportEventType.NORMAL)
		{
			return;
		}

		SingletonBase<ReportDetailMain>.Instance.Connector.RequestEventAllianceRaidReportBattleDetail(m_EventId, m_ReportBattleDetail.up_report.report_id, 0, callback_Response);
		DechDelete();
	}
	private void OnClickOldRaid(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_ReportBattleDetail.down_report.report_id == 0)
		{
			return;
		}

		if (m_EventMode == ReportEventType.COLOSSEUM || m_EventMode == ReportEventType.COLOSSEUMEXAM || m_EventMode == ReportEventType.NORMAL)
		{
			return;
		}

		SingletonBase<ReportDetailMain>.Instance.Connector.RequestEventAllianceRaidReportBattleDetail(m_EventId, m_ReportBattleDetail.down_report.report_id, 0, callback_Response);
		DechDelete();
	}

	/// <summary>
	/// Colosseum paging by report id and event id; ignored in raid and normal modes.
	/// </summary>
	private void OnClickNewArena(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_ReportBattleDetail.up_report.report_id == 0)
		{
			return;
		}
		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE || m_EventMode == ReportEventType.NORMAL)
		{
			return;
		}

		SingletonBase<ReportDetailMain>.Instance.Connector.RequestEventArenaReportBattleDetail(m_ReportBattleDetail.up_report.report_id, m_EventId, callback_Response);
		DechDelete();
	}
	private void OnClickOldArena(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_ReportBattleDetail.down_report.report_id == 0)
		{
			return;
		}

		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE || m_EventMode == ReportEventType.NORMAL)
		{
			return;
		}

		SingletonBase<ReportDetailMain>.Instance.Connector.RequestEventArenaReportBattleDetail(m_ReportBattleDetail.down_report.report_id, m_EventId, callback_Response);
		DechDelete();
	}
	/// <summary>
	/// Paging for COLOSSEUMEXAM, which sends only the report id to the practice arena request.
	/// </summary>
	private void OnClickNewExamArena(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_ReportBattleDetail.up_report.report_id == 0)
		{
			return;
		}
		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE || m_EventMode == ReportEventType.NORMAL)
		{
			return;
		}

		SingletonBase<ReportDetailMain>.Instance.Connector.RequestPracticeArenaReportBattleDetail(m_ReportBattleDetail.up_report.report_id, callback_Response);
		DechDelete();
	}
	private void OnClickOldExamArena(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (m_ReportBattleDetail.down_report.report_id == 0)
		{
			return;
		}

		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE || m_EventMode == ReportEventType.NORMAL)
		{
			return;
		}

		SingletonBase<ReportDetailMain>.Instance.Connector.RequestPracticeArenaReportBattleDetail(m_ReportBattleDetail.down_report.report_id, callback_Response);
		DechDelete();
	}

	/// <summary>
	/// On success shows the connector's new report; on failure rebuilds the report saved by
	/// DechDelete. Either way the view goes idle again.
	/// </summary>
	private void callback_Response(bool success)
	{
		if (success)
		{
			m_ReportBattleDetail = SingletonBase<ReportDetailMain>.Instance.Connector.ReportBattleDetail;
			LoadDetail();
		}
		else
		{
			m_ReportBattleDetail = m_PrevReportBattleDetail;
			LoadDetail();
		}
		m_Proc.Func = Process;
	}

	/// <summary>
	/// Jumps to the defender's field on the map, allowed only while a battle is selected that
	/// matches the player's current war and is unfinished, or a selected daily battle has not
	/// passed its end time.
	/// </summary>
	private void OnClickArea(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		if (SingletonBase<ReportDetailMain>.Instance.SelectBattleReportBattleList == null && SingletonBase<ReportDetailMain>.Instance.SelectBattleReportDailyBattle == null)
		{
			return;
		}

		if (PlayerContext.warInfo.battle_id == 0)
		{
			return;
		}

		if (SingletonBase<ReportDetailMain>.Instance.SelectBattleReportBattleList != null)
		{
			if (SingletonBase<ReportDetailMain>.Instance.SelectBattleReportBattleList.is_battle_fin > 0)
			{
				return;
			}
			if (SingletonBase<ReportDetailMain>.Instance.SelectBattleReportBattleList.battle_id != PlayerContext.warInfo.battle_id)
			{
				return;
			}
		}

		if (SingletonBase<ReportDetailMain>.Instance.SelectBattleReportDailyBattle != null)
		{
			if (TimeUtil.GetDateTime(SingletonBase<ReportDetailMain>.Instance.SelectBattleReportDailyBattle.end_dt, true) < TimeUtil.ServerTime2DateTime(StaticManager.CurrentTime))
			{
				return;
			}
		}

		// Both buffers get the same field id, computed from the defender's lx and ly.
		StaticManager.SetTemporaryBuffer("init_fieldid", FieldUtil.ColRow2FieldID(m_ReportBattleDetail.cur_report.battle.defense.lx, m_ReportBattleDetail.cur_report.battle.defense.ly).ToString());
		StaticManager.SetTemporaryBuffer("target_fieldid", FieldUtil.ColRow2FieldID(m_ReportBattleDetail.cur_report.battle.defense.lx, m_ReportBattleDetail.cur_report.battle.defense.ly).ToString());
		SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs(-1));
	}

	/// <summary>
	/// Opens the profile of the player id stored on the button in LoadDetail; raid modes leave
	/// through Exit, which also clears this view's groups.
	/// </summary>
	private void OnClickPersonal(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		m_Proc.Func = null;

		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE)
		{
			Exit(
				"profile",
				new KeyValuePair<string, object>[]
				{
					new KeyValuePair<string, object>("user_id", go.GetComponent<UIEventListener>().parameter)
				}
			);
		}
		else
		{
			SceneManager.ChangeScene(
				"profile",
				SceneManager.Type.Object,
				true,
				new KeyValuePair<string, object>[]
				{
					new KeyValuePair<string, object>("user_id", go.GetComponent<UIEventListener>().parameter)
				}
			);
		}
	}

	/// <summary>
	/// Same flow as OnClickPersonal, but opens the alliance scene with the stored alliance id.
	/// </summary>
	private void OnClickAlliance(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		m_Proc.Func = null;

		if (m_EventMode == ReportEventType.RAID || m_EventMode == ReportEventType.RAID_ALLIANCE)
		{
			Exit(
				"alliance",
				new KeyValuePair<string, object>[]
				{
					new KeyValuePair<string, object>("alliance_id", go.GetComponent<UIEventListener>().parameter)
				}
			);
		}
		else
		{
			SceneManager.ChangeScene(
				"alliance",
				SceneManager.Type.Object,
				true,
				new KeyValuePair<string, object>[]
				{
					new KeyValuePair<string, object>("alliance_id", go.GetComponent<UIEventListener>().parameter)
				}
			);
		}
	}

	/// <summary>
	/// Arrows show only while the scrollbar is visible: up while scrollValue is below 1, down while
	/// it is above 0. At 0 only up shows, at 1 only down, and at 0.5 both.
	/// </summary>
	private void updateScrollArrow()
	{
		if (this.m_ScrollBar.alpha > 0.0f)
		{
			float scrollValue = m_ScrollBar.scrollValue;
			this.m_ScrollUpButton.SetActive((0.0f < (1.0f - scrollValue)));
			this.m_ScrollDownButton.SetActive((0.0f < scrollValue));
		}
		else
		{
			this.m_ScrollUpButton.SetActive(false);
			this.m_ScrollDownButton.SetActive(false);
		}
	}

	/// <summary>
	/// Maps background types 0 to 14 to prefab names; any other value falls back to
	/// "panel_bg_galaxy_01".
	/// </summary>
	private string getBackgroundName(int type)
	{
		switch( type)
		{
			case 0: return "panel_bg_forest_01";
			case 1: return "panel_bg_forest_02";
			case 2: return "panel_bg_forest_03";
			case 3: return "panel_bg_desert_01";
			case 4: return "panel_bg_desert_02";
			case 5: return "panel_bg_desert_03";
			case 6: return "panel_bg_wild_01";
			case 7: return "panel_bg_wild_02";
			case 8: return "panel_bg_wild_03";
			case 9: return "panel_bg_snow_01";
			case 10: return "panel_bg_snow_02";
			case 11: return "panel_bg_snow_03";
			case 12: return "panel_bg_galaxy_01";
			case 13: return "panel_bg_galaxy_01";
			case 14: return "panel_bg_galaxy_03";
		}
		return "panel_bg_galaxy_01";
	}

	/// <summary>
	/// Removes the old lines and resets the offset before parsing the report into log messages;
	/// each non-null result becomes one line.
	/// </summary>
	private void createLog(ReportBattleDetailResponse response)
	{
		foreach (Transform child in this.m_ListItemRoot)
		{
			// The child is deactivated first because Destroy only takes effect at the end of the
			// frame.
			child.gameObject.SetActive(false);
			Destroy(child.gameObject);
		}
		this.m_LineSize = 0.0f;

		BattleResultScript.Parser parser = new BattleResultScript.Parser();
		BattleResultScript.ParseResult[] results = parser.Parse(response);

		if (results != null)
		{
			for (int i = 0, count = results.Length; i < count; i++)
			{
				var result = results[i];
				if (result != null)
				{
					// The result index is passed even when earlier results were null, so item
					// names follow result positions.
					this.addLine(i, new string[] { result.Message });
				}
			}
		}

		m_DragPanel.UpdateScrollbars(true);
	}

	/// <summary>
	/// The prefab is chosen by column count and the item named from its index, e.g. one column and
	/// index 7 give "scroll_list_item_1" and "listitem_007".
	/// </summary>
	private void addLine(int index, string[] columns)
	{
		int columnCount = columns.Length;
		var obj = SystemFunction.Instantiate(
			string.Format("Assets/Resources/Prefabs/BattleLog/scroll_list_item_{0}", columnCount),
			this.m_ListItemRoot,
			string.Format("listitem_{0:000}", index)
		);

		BattleLogListItem listItem = obj.GetComponent<BattleLogListItem>();
		listItem.Initialize(columns);
		// Lines stack downward: the first sits at y 0 and, if its LineSize is 30, the next at y
		// -30.
		obj.transform.localPosition = new Vector3(0.0f, this.m_LineSize, 0.0f);
		this.m_LineSize -= listItem.LineSize;
	}

	/// <summary>
	/// Serializable so the inspector can fill each deck's card slots, ship slot and root;
	/// DechDelete clears cards and supporters under dech_root.
	/// </summary>
	[Serializable]
	private class Dech
	{
		public string name = string.Empty;
		public GameObject dech_root = null;
		public UITexture player_icon = null;
		public Transform front_center = null;
		public Transform front_up = null;
		public Transform front_down = null;
		public Transform back_center = null;
		public Transform back_up = null;
		public Transform back_down = null;
		public Transform ship = null;
	}

	/// <summary>
	/// Serializable per-side UI set for names, buttons, icons and the root of nation-tinted
	/// widgets.
	/// </summary>
	[Serializable]
	private class NationInfo
	{
		public string name = string.Empty;
		public UIEventListener BtnPlayer = null;
		public UILabel TxtPlayer = null;
		public UIEventListener BtnAlliance = null;
		public UILabel TxtAlliance = null;
		public UILabel TxtUnitName = null;
		public UITexture TexNation = null;
		public UITexture TexPlayer = null;
		public GameObject ObjColorRoot = null;
	}
}
