/*
 * Shows a battle situation dialog. Setup takes a server response and fills two side panels, a
 * share bar, a countdown label and the player's own score and rank block. In a quick battle it
 * reads quick_rank entries. Otherwise it reads nation_data, and a four-nation battle is handed to
 * m_SituationCalc. Start creates a Procedure that first runs Init; Init wires the window and
 * buttons and then switches the procedure to Process. The click handlers act only while that
 * function is Process, and closing the window runs ClosedCallback and destroys the object.
 */
using UnityEngine;
using System;

public class FieldmapDialogSituation : MonoBehaviour
{
	public delegate void ButtonCallback();

	/// <summary>
	/// Shown in place of a missing update time and of every score and rank when the selected
	/// ranking is null.
	/// </summary>
	private const string NULL_STRING = "-";
	/// <summary>
	/// Compared with PlayerContext.warInfo.battle_type in Setup and ViewScore to read quick_rank
	/// instead of nation_data.
	/// </summary>
	private const int BATTLE_TYPE_QUICK = 5;

	public FieldmapUI m_UI;
	public ButtonCallback ClosedCallback;
	/// <summary>
	/// Localization keys of the two score tabs; the index is the value saved under
	/// "SituationDialogTab", 0 for alliance and 1 for personal.
	/// </summary>
	private static readonly string[] SELECT_TAB = new string[]{
		"TACTICAL_BUTTON_ALLIANCE_RESULT",
		"TACTICAL_BUTTON_PERSON_RESULT",
	};

	public UIEventListener m_BtnDetail;
	public UIEventListener m_BtnClose;
	public UILabel m_Title;
	public UILabel m_Limit;
	public UILabel m_Update;
	public UILabel m_TotalPoint;
	public UISlider m_Affairs;
	public UIEventListener m_Result;

	[Serializable]
	public class ScoreInfo
	{
		public UILabel ScoreTotal;
		public UILabel RankTotal;
		public UILabel ScoreAttack;
		public UILabel RankAttack;
		public UILabel ScoreDefense;
		public UILabel RankDefense;
		public UILabel ScoreDefeat;
		public UILabel RankDefeat;
	}
	
	[Serializable]
	public class NationInfo
	{
		public string name;
		public UILabel affairPer;
		public UILabel affairPoint;
		public UITexture texIcon;
		public NationColored[] ColoredParts;
	}

	public bool forTutorial {
		get
		{
			return TutorialManager.IsTutorial;
		}
	}

	[SerializeField]
	private WindowBase m_Window;
	[SerializeField]
	private ScoreInfo m_ScoreInfo;
	[SerializeField]
	private NationInfo[] m_NationInfo;
	[SerializeField]
	private SituationCalc m_SituationCalc;

	private Procedure m_Proc;

	private BattleSituationViewResponse m_Situation;

	private FieldmapManager m_FieldmapManager;

	/// <summary>
	/// Frame time accumulated so the countdown label is rebuilt once per elapsed second rather than
	/// every frame.
	/// </summary>
	private float m_Progress;
	private long m_CountDown;

	private GameObject m_FingerObject;

	void Start()
	{
		m_Proc = new Procedure(Init);
	}
	
	void Update()
	{
		m_Proc.Execute();

		m_Progress += Time.deltaTime;
		if (m_Progress >= 1.0f)
		{
			// Subtracting one instead of zeroing keeps the remainder, e.g. 1.02 becomes 0.02, so
			// refreshes stay aligned to whole seconds.
			m_Progress -= 1.0f;
			m_Limit.text = getLastStr();
		}
	}

	void OnDestroy()
	{
		UIManager.ClearGroup("fielddialog_situation");
	}

	public void Setup(BattleSituationViewResponse res)
	{
		m_Situation = res;

		// idx[0] is the data entry shown in the left panel and idx[1] the one in the right panel;
		// the player's side goes left where it can be found.
		int[] idx = new int[] { 0, 1 };

		if (PlayerContext.warInfo.battle_type == BATTLE_TYPE_QUICK)
		{
			// Finds the player's side in quick_rank and gives the right panel the next entry,
			// wrapping at the end: with two entries and the player at 1, idx becomes {1, 0}. With
			// no match idx stays {0, 1}.
			for (int i = 0, max = res.situation_data.quick_rank.Length; i < max; i++)
			{
				if (res.situation_data.quick_rank[i].side == res.situation_data.player_side)
				{
					idx[0] = i;
					idx[1] = (i + 1) % max;
					break;
				}
			}

			for (var i = 0; i < 2; i++)
			{
				m_NationInfo[i].affairPoint.text = res.situation_data.quick_rank[idx[i]].score.ToString();
				// In quick battles the icon and colour follow panel position (1 left, 2 right),
				// not the side stored in the entry.
				TextureLoader.Set(m_NationInfo[i].texIcon, TextureUtil.Path.TEAM_ICON, "tm_ic_10000000" + (i + 1).ToString() + ".png");

				foreach (var item in m_NationInfo[i].ColoredParts)
				{
					item.SetColor(i == 0 ? 1 : 2);
				}
			}
			m_TotalPoint.text = res.situation_data.total_point.ToString();

			ViewScore(res, idx);
		}
		else if (res.situation_data.nation_data.Length == 4)
		{
			// Four nations: the bar is shown full and the rest of the layout is done by
			// m_SituationCalc, so ViewScore is not called on this path.
			m_Affairs.sliderValue = 1;
			m_SituationCalc.Setup(res);
		}
		else
		{
			if (res.situation_data.nation_data.Length >= 2)
			{
				// Player's nation listed second: swap so it is shown in the left panel.
				if (res.situation_data.nation_data[1].id == PlayerContext.nationID)
				{
					idx = new int[] { 1, 0 };
				}
			}
			else
			{
				// Fewer than two nations: idx becomes {0, 0}, so both panels show the first entry.
				idx = new int[2];
			}

			for (int i = 0; i < 2; i++)
			{
				m_NationInfo[i].affairPoint.text = res.situation_data.nation_data[idx[i]].score.ToString();
				TextureLoader.Set(m_NationInfo[i].texIcon, TextureUtil.Path.NATION_ICON, "em_ic_90000" + res.situation_data.nation_data[idx[i]].id.ToString() + ".png");

				foreach (var item in m_NationInfo[i].ColoredParts)
				{
					item.SetColor(res.situation_data.nation_data[idx[i]].id);
				}
			}
			m_TotalPoint.text = res.situation_data.total_point.ToString();

			ViewScore(res, idx);
		}

		m_Title.text = res.battle_name;

		m_Limit.text = getLastStr();

		m_Result.onClick = new UIEventListener.VoidDelegate(OnClickButtonSwitch);
		if (PlayerContext.warInfo.battle_type == BATTLE_TYPE_QUICK)
		{
			// Quick battles always show the personal tab and disable the switch button's collider.
			// The callback also saves 1 under "SituationDialogTab".
			callback_ClickButtonSwitch(Localization.instance.Get(SELECT_TAB[1]));
			m_Result.GetComponentInChildren<UILabel>().text = Localization.instance.Get(SELECT_TAB[1]);
			m_Result.collider.enabled = false;
		}
		else
		{
			// Restores the last saved tab, alliance by default. The callback already sets the
			// button label, so the next line repeats that text.
			callback_ClickButtonSwitch(Localization.instance.Get(SELECT_TAB[SystemFunction.LoadUserInt("SituationDialogTab", 0)]));
			m_Result.GetComponentInChildren<UILabel>().text = Localization.instance.Get(SELECT_TAB[SystemFunction.LoadUserInt("SituationDialogTab", 0)]);
		}

		// The update time comes only from the personal ranking and is shown as year/month/day
		// hour:minute:second with zero padding.
		if (res.situation_data.own_rank_personal != null)
		{
			DateTime dt = TimeUtil.GetDateTime(res.situation_data.own_rank_personal.update_dt, true);
			m_Update.text = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
		}
		else
		{
			m_Update.text = NULL_STRING;
		}
	}

	/// <summary>
	/// ratio[0] is the left panel's rounded share of total_point and ratio[1] is the rest, so the
	/// two always add to 100: 333 of 1000 gives 33 and 67. With no points both stay 0 and the bar
	/// is centred.
	/// </summary>
	private void ViewScore(BattleSituationViewResponse res, int[] idx)
	{

		var ratio = new long[2];
		if (PlayerContext.warInfo.battle_type == BATTLE_TYPE_QUICK)
		{
			if (res.situation_data.total_point > 0)
			{
				ratio[0] = Mathf.RoundToInt(100f * res.situation_data.quick_rank[idx[0]].score / res.situation_data.total_point);
				ratio[1] = 100 - ratio[0];
			}
		}
		else
		{
			if (res.situation_data.total_point > 0)
			{
				ratio[0] = Mathf.RoundToInt(100f * res.situation_data.nation_data[idx[0]].score / res.situation_data.total_point);
				ratio[1] = 100 - ratio[0];
			}
		}

		if (res.situation_data.total_point > 0)
		{
			// Foreground width before the slider changes; used below to centre the right label.
			var prevScale = m_Affairs.foreground.localScale.x;
			if (PlayerContext.warInfo.battle_type == BATTLE_TYPE_QUICK)
			{
				m_Affairs.sliderValue = (float)res.situation_data.quick_rank[idx[0]].score / (float)res.situation_data.total_point;
			}
			else
			{
				m_Affairs.sliderValue = (float)res.situation_data.nation_data[idx[0]].score / (float)res.situation_data.total_point;
			}
			m_Affairs.ForceUpdate();
			
			m_NationInfo[0].affairPer.text = ratio[0].ToString() + "%";
			m_NationInfo[1].affairPer.text = ratio[1].ToString() + "%";

			var localpos0 = m_Affairs.transform.localPosition;
			var localpos1 = m_Affairs.transform.localPosition;;
			// A left share of 3% or less puts the left label at the end of the filled part with a
			// left pivot. Otherwise it is centred on the filled part.
			if (ratio[0] <= 3)
			{
				localpos0.x = m_Affairs.transform.localPosition.x + m_Affairs.foreground.localScale.x;
				m_NationInfo[0].affairPer.pivot = UIWidget.Pivot.Left;
			}
			else
			{
				localpos0.x = m_Affairs.transform.localPosition.x + m_Affairs.foreground.localScale.x / 2;
			}

			// A left share of 97% or more pins the right label to the end of the filled part with
			// a right pivot.
			if (ratio[0] >= 97)
			{
				localpos1.x = m_Affairs.transform.localPosition.x + m_Affairs.foreground.localScale.x;
				m_NationInfo[1].affairPer.pivot = UIWidget.Pivot.Right;
			}
			else
			{
				// Midpoint between the new filled end and prevScale: with a width of 100 and a
				// prevScale of 400 the label sits at base + 250.
				localpos1.x = m_Affairs.transform.localPosition.x + m_Affairs.foreground.localScale.x + (prevScale - m_Affairs.foreground.localScale.x)/2;
			}

			m_NationInfo[0].affairPer.transform.localPosition = localpos0;
			m_NationInfo[1].affairPer.transform.localPosition = localpos1;
		}
		else
		{
			// No points yet: the bar is split evenly and both percentages read "-%".
			m_Affairs.sliderValue = 0.5f;
			foreach (var item in m_NationInfo)
			{
				item.affairPer.text = "-%";
			}
		}
	}

	/// <summary>
	/// Runs on the first Execute. Tutorial mode disables the detail and tab buttons. Switching Func
	/// to Process at the end is what lets the click handlers proceed.
	/// </summary>
	private void Init()
	{
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		m_BtnDetail.onClick += OnClickButtonDetail;

		if (forTutorial)
		{
			SystemFunction.DisableButton(m_BtnDetail.gameObject);
			SystemFunction.DisableButton(m_Result.gameObject);
		}
		else
		{
			SystemFunction.EnableButton(m_BtnDetail.gameObject);
			SystemFunction.EnableButton(m_Result.gameObject);
		}
		
		m_Proc.Func = Process;
	}

	private void Process()
	{
		if (!GetComponentInChildren<WindowBase>().IsOpening && m_FingerObject == null)
		{
		}
	}

	private void OnClickButtonDetail(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		// Clearing Func makes later detail or tab clicks return at the guard while the window
		// closes and the scene changes.
		m_Proc.Func = null;

		m_Window.Close();

		SceneManager.ChangeScene("situation", SceneManager.Type.Object, true);
	}

	private void OnClickButtonSwitch(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}

		// The saved tab index is passed as the preselected row of the selector.
		var currentflag = SystemFunction.LoadUserInt("SituationDialogTab", 0);

		var list = new string[] 
		{
			Localization.instance.Get(SELECT_TAB[0]),
			Localization.instance.Get(SELECT_TAB[1]),
		};

		ReportListSelect.Create(Localization.instance.Get("TACTICAL_CATEGORY_TITLE")
			, list
			, currentflag
			, callback_ClickButtonSwitch);
	}

	/// <summary>
	/// Receives the localized label text, not an index; the tab is found by comparing with both
	/// translations. An empty string changes nothing. Text matching neither tab changes only the
	/// button label and leaves the scores as they were.
	/// </summary>
	private void callback_ClickButtonSwitch(string selectedItem)
	{
		if (selectedItem.Length == 0)
		{
			return;
		}

		var isNull = false;

		m_Result.GetComponentInChildren<UILabel>().text = selectedItem;

		if (selectedItem.Equals(Localization.instance.Get(SELECT_TAB[0])))
		{
			SystemFunction.SaveUserInt("SituationDialogTab", 0);

			if (m_Situation.situation_data.own_rank_alliance != null)
			{
				m_ScoreInfo.ScoreTotal.text = m_Situation.situation_data.own_rank_alliance.total_score.ToString();
				m_ScoreInfo.ScoreAttack.text = m_Situation.situation_data.own_rank_alliance.attack_score.ToString();
				m_ScoreInfo.ScoreDefense.text = m_Situation.situation_data.own_rank_alliance.defense_score.ToString();
				m_ScoreInfo.ScoreDefeat.text = m_Situation.situation_data.own_rank_alliance.defeat_score.ToString();
				m_ScoreInfo.RankTotal.text = m_Situation.situation_data.own_rank_alliance.total_rank.ToString();
				m_ScoreInfo.RankAttack.text = m_Situation.situation_data.own_rank_alliance.attack_rank.ToString();
				m_ScoreInfo.RankDefense.text = m_Situation.situation_data.own_rank_alliance.defense_rank.ToString();
				m_ScoreInfo.RankDefeat.text = m_Situation.situation_data.own_rank_alliance.defeat_rank.ToString();
			}
			else
			{
				isNull = true;
			}
		}
		else if (selectedItem.Equals(Localization.instance.Get(SELECT_TAB[1])))
		{
			SystemFunction.SaveUserInt("SituationDialogTab", 1);

			if (m_Situation.situation_data.own_rank_personal != null)
			{
				m_ScoreInfo.ScoreTotal.text = m_Situation.situation_data.own_rank_personal.total_score.ToString();
				m_ScoreInfo.ScoreAttack.text = m_Situation.situation_data.own_rank_personal.attack_score.ToString();
				m_ScoreInfo.ScoreDefense.text = m_Situation.situation_data.own_rank_personal.defense_score.ToString();
				m_ScoreInfo.ScoreDefeat.text = m_Situation.situation_data.own_rank_personal.defeat_score.ToString();
				m_ScoreInfo.RankTotal.text = m_Situation.situation_data.own_rank_personal.total_rank.ToString();
				m_ScoreInfo.RankAttack.text = m_Situation.situation_data.own_rank_personal.attack_rank.ToString();
				m_ScoreInfo.RankDefense.text = m_Situation.situation_data.own_rank_personal.defense_rank.ToString();
				m_ScoreInfo.RankDefeat.text = m_Situation.situation_data.own_rank_personal.defeat_rank.ToString();
			}
			else
			{
				isNull = true;
			}
		}

		if (isNull)
		{
			m_ScoreInfo.ScoreTotal.text = NULL_STRING;
			m_ScoreInfo.ScoreAttack.text = NULL_STRING;
			m_ScoreInfo.ScoreDefense.text = NULL_STRING;
			m_ScoreInfo.ScoreDefeat.text = NULL_STRING;
			m_ScoreInfo.RankTotal.text = NULL_STRING;
			m_ScoreInfo.RankAttack.text = NULL_STRING;
			m_ScoreInfo.RankDefense.text = NULL_STRING;
			m_ScoreInfo.RankDefeat.text = NULL_STRING;
		}
	}

	private void OnClickClose(GameObject go)
	{
		// Blocks further input on this dialog while the window runs its close.
		SystemFunction.DisableEvents(gameObject);
	}

	private void OpenedWindow(WindowBase win)
	{
	}

	private void ClosedWindow(WindowBase win)
	{
		// The owner's callback runs before the UI group is cleared and the object destroyed.
		if (ClosedCallback != null)
		{
			ClosedCallback();
		}

		UIManager.ClearGroup("fielddialog_situation");
		Destroy(gameObject);
	}

	private string getLastStr()
	{
		// Before Setup there is no end time, so an empty label is shown.
		if (m_Situation == null)
		{
			return string.Empty;
		}

		var currentTime = TimeUtil.ServerTime2DateTime(TimeManager.CurrentTime);
		var finTime = TimeUtil.GetDateTime(m_Situation.battle_fin_dt, true);

		var span = finTime - currentTime;
		var remainSec = (long)span.TotalSeconds;
		// Past the end time the countdown stays at 00:00:00.
		if (remainSec < 0)
		{
			remainSec = 0;
		}

		// Hours are not wrapped: 3725 seconds gives 01:02:05 and 360000 gives 100:00:00. The
		// method also writes m_Limit itself, so callers assigning the result set the same text
		// again.
		var strRemain = string.Format("{0:D2}:{1:D2}:{2:D2}", remainSec / 3600, remainSec / 60 % 60, remainSec % 60);
		m_Limit.text = strRemain;
		return strRemain;
	}
}
