/*
 * Drives the nation selection screen. Create builds the prefab inside a UI group and calls Init,
 * which wires the buttons, fills the nation cards and sets the Procedure step to Process. Update
 * then runs the current step every frame and refreshes the recommend countdown. The step also
 * serves as an input lock. Click handlers act only while it is Process, and they set it to null or
 * to a wait step while busy. Picking a nation stores RegNation and rebuilds the intro grid. OK
 * then branches on PrologueMain's mode, and the server callbacks either finish the selection or
 * return the step to Process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NationTop : SingletonBase<NationTop>
{
	public enum INTRO_TYPE
	{
		TOP,
		INFO
	}

	/// <summary>
	/// One nation card as set up in the inspector; its name is compared with GetNation's strings to
	/// find the player's current nation.
	/// </summary>
	[Serializable]
	public class Nations
	{
		public string name;

		public UILabel m_NationName;

		public UISprite m_Mark;

		public UISprite m_BackMark;

		public UISprite m_Face;

		public UIEventListener m_BtnNation;

		public UIEventListener m_BtnRecommend;

		public Transform m_PosStart;

		public Transform m_PosEnd;

		public GameObject m_ObjRecommend;

		public UILabel m_TextRecommend;

		public UISprite m_SprFukidashi;

		public NationDetails[] m_Details;
	}

	[Serializable]
	public class NationDetails
	{
		public UILabel m_DetailName;

		public UITexture m_DetailIcon;
	}

	[SerializeField]
	private Nations[] m_Nation;

	[SerializeField]
	private UIButton m_Recommend;

	[SerializeField]
	private UIButton m_BtnBack;

	[SerializeField]
	private UIButton m_BtnBackToProfile;

	[SerializeField]
	private UIButton m_BtnOk;

	[SerializeField]
	private UIButton m_BtnTop;

	[SerializeField]
	private UIButton m_BtnMs;

	[SerializeField]
	private UIButton m_BtnWarRecords;

	[SerializeField]
	private UITexture m_MsTexture;

	[SerializeField]
	private UITexture m_SubTexture;

	[SerializeField]
	private UISprite[] m_SprChara;

	[SerializeField]
	private UISprite m_NationMark;

	[SerializeField]
	private UITexture m_NationMarkL;

	[SerializeField]
	private UILabel m_NationName;

	[SerializeField]
	private UILabel m_NationReport;

	[SerializeField]
	private NationColored[] m_NationColoredParts;

	[SerializeField]
	private UIScrollBar m_ScrollBar;

	[SerializeField]
	private GameObject m_ScrollUpButton;

	[SerializeField]
	private GameObject m_ScrollDownButton;

	[SerializeField]
	private UIDraggablePanel m_Panel;

	[SerializeField]
	private NGUIGrid m_Grid;

	[SerializeField]
	private TweenTransform[] m_NationsTweeners;

	[SerializeField]
	private TweenPosition[] m_RecommendTweeners;

	[SerializeField]
	private GameObject m_WallObject;

	[SerializeField]
	private GameObject m_PrefabIntroItemHeader;

	[SerializeField]
	private GameObject m_PrefabIntroItemDescription;

	[SerializeField]
	private GameObject m_PrefabIntroItemInfo;

	/// <summary>
	/// Nation chosen by the last OnClickNation; OK and its dialogs read its id and name, so they
	/// need a nation picked first.
	/// </summary>
	private SSvNationBaseData m_RegNation;

	private bool m_NationsTweenerEnabled;

	private int m_SelectNationId;

	/// <summary>
	/// Recommendation shown on the cards; its setter also picks which card shows the recommend
	/// button and marker.
	/// </summary>
	private SSvNationRecommend m_NationRecommend;

	/// <summary>
	/// Button states saved by DisableButtons and restored by ResumeButtons when a request fails.
	/// </summary>
	private bool m_btnStateBack;

	private bool m_btnStateOk;

	private bool m_btnStateTop;

	private bool m_btnStateMs;

	private bool m_btnStateWarRecords;

	/// <summary>
	/// Per-frame step runner: Process means idle and accepting clicks, and null means busy;
	/// OnSingletonDestroy drops it entirely.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	private static Action dey;

	private List<NationIntroListItemDescription> m_IntroDescList = new List<NationIntroListItemDescription>();

	public SSvNationBaseData RegNation
	{
		get
		{
			return m_RegNation;
		}
		set
		{
			m_RegNation = value;
		}
	}

	public bool NationsTweenerEnabled
	{
		get
		{
			return m_NationsTweenerEnabled;
		}
		set
		{
			// Enables or disables every card and recommend tween before recording the flag.
			NationsTweeners(value);
		}
	}

	public SSvNationRecommend NationRecommendInfo
	{
		get
		{
			return m_NationRecommend;
		}
		set
		{
			m_NationRecommend = value;
			// A null recommendation passes id 0, so markers show only on a nation whose id is 0.
			SetRecommendObjects((m_NationRecommend != null) ? m_NationRecommend.nation_id : 0);
		}
	}

	/// <summary>
	/// Local time the recommendation arrived; updateRecommendText subtracts the time since then
	/// from the server-side remaining time.
	/// </summary>
	public DateTime NationRecommendInfoSetTime { get; set; }

	public SSvWorldInfo WorldInfo
	{
		get
		{
			return SingletonBase<PrologueMain>.Instance.WorldInfo;
		}
	}

	private void Start()
	{
		Wall(false);
	}

	private void Update()
	{
		// Runs whichever step is current, such as Process, WaitAnimation, WaitComm or CommLogin,
		// before the recommend text is refreshed.
		m_Proc.Execute();
		updateRecommendText();
	}

	public static bool Create()
	{
		if (SingletonBase<NationTop>.Instance != null)
		{
			return false;
		}
		// Creating inside the nation_child group lets OnSingletonDestroy remove it by group name.
		UIManager.BeginGroup("nation_child");
		UIManager.Instantiate("Assets/Resources/Prefabs/Prologue/ui_nation_top.prefab", "ui");
		// Init runs right after Instantiate, so the prefab's component must already be the
		// registered instance.
		SingletonBase<NationTop>.Instance.Init();
		UIManager.EndGroup();
		return true;
	}

	public void Wall(bool enable)
	{
		m_WallObject.SetActive(enable);
	}

	public void HideWarRecordButton()
	{
		m_BtnWarRecords.gameObject.SetActive(false);
	}

	public void ShowWarRecordButton()
	{
		m_BtnWarRecords.gameObject.SetActive(true);
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		// Dropping the Procedure makes every guarded click handler return early, and stopping
		// coroutines cancels a pending login retry.
		UIManager.ClearGroup("nation_child");
		m_Proc = null;
		StopAllCoroutines();
	}

	private void Init()
	{
		// num is both the card index and the nation data index, so cards map to nations by
		// position; each button carries it as its parameter.
		int num = 0;
		Nations[] nation = m_Nation;
		foreach (Nations nations in nation)
		{
			// A card without a nation button ends the loop, leaving it and every later card
			// unwired.
			if (nations.m_BtnNation == null)
			{
				break;
			}
			nations.m_BtnNation.parameter = num;
			nations.m_BtnNation.onClick = OnClickNation;
			nations.m_BtnRecommend.onClick = OnClickRecommend;
			SSvNationBaseData nationBaseDataIndex = DataContext.GetNationBaseDataIndex(num);
			nations.m_NationName.text = nationBaseDataIndex.name;
			int num2 = 0;
			NationDetails[] details = nations.m_Details;
			foreach (NationDetails nationDetails in details)
			{
				// E.g. three slots for a nation with two details: slots 0 and 1 get name and icon,
				// slot 2 gets an empty name.
				if (num2 < nationBaseDataIndex.detail.Length)
				{
					nationDetails.m_DetailName.text = nationBaseDataIndex.detail[num2].name;
					TextureLoader.Set(nationDetails.m_DetailIcon, TextureUtil.Path.NATION_NF_ICON, "NF_icon_" + nationBaseDataIndex.detail[num2].detail_id.ToString("D6") + ".png");
				}
				else
				{
					nationDetails.m_DetailName.text = string.Empty;
				}
				num2++;
			}
			num++;
		}
		m_Recommend.GetComponent<UIEventListener>().onClick = OnClickRecommend;
		m_BtnBack.GetComponent<UIEventListener>().onClick = OnClickBack;
		m_BtnBackToProfile.GetComponent<UIEventListener>().onClick = OnClickBackToProfile;
		m_BtnOk.GetComponent<UIEventListener>().onClick = OnClickOk;
		m_BtnTop.GetComponent<UIEventListener>().onClick = OnClickTop;
		// The view starts on the top intro, so Top starts disabled; OnClickTop and OnClickMs keep
		// Top and Ms enabled opposite each other.
		m_BtnTop.isEnabled = false;
		m_BtnMs.GetComponent<UIEventListener>().onClick = OnClickMs;
		m_BtnWarRecords.GetComponent<UIEventListener>().onClick = OnClickWarRecords;
		if (SingletonBase<PrologueMain>.Instance.IsNationChange)
		{
			m_BtnBackToProfile.gameObject.SetActive(true);
		}
		m_MsTexture.gameObject.SetActive(false);
		// The card whose name matches the current nation's string gets a guide mask collider under
		// its name label's parent.
		if (SingletonBase<PrologueMain>.Instance.IsNationChange)
		{
			string curNationName = GetNation(WorldInfo.nation_id);
			Nations nations2 = Array.Find(m_Nation, (Nations nation2) => curNationName == nation2.name);
			ObjectUtils.Instantiate<BoxCollider>("Assets/Resources/Prefabs/Prologue/guide_mask_of_nation", nations2.m_NationName.gameObject.transform.parent.transform, "guide_mask_of_nation");
		}
		// Process is set last, so clicks are accepted only once wiring is done.
		m_Proc.Func = Process;
	}

	private void Process()
	{
		updateScrollArrow();
	}

	/// <summary>
	/// Holds input after a nation pick until the recommend button's tween is disabled or its object
	/// is inactive.
	/// </summary>
	private void WaitAnimation()
	{
		if (!m_Recommend.GetComponent<TweenPosition>().enabled)
		{
			m_Proc.Func = Process;
		}
		else if (!m_Recommend.GetComponent<TweenPosition>().gameObject.activeSelf)
		{
			m_Proc.Func = Process;
		}
	}

	/// <summary>
	/// Idle step while a request is out; the request callbacks move the Procedure on.
	/// </summary>
	private void WaitComm()
	{
	}

	/// <summary>
	/// If the login request is not accepted the step stays CommLogin, so it is sent again next
	/// frame.
	/// </summary>
	private void CommLogin()
	{
		PlayerContext.userID = WorldInfo.user_id;
		if (SingletonBase<PrologueMain>.Instance.Connector.RequestLogin(SaveContext.loginAccount, SaveContext.language, callback_WaitLogin))
		{
			m_Proc.Func = WaitComm;
		}
	}

	private void OnClickOk(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		// A null step blocks other clicks while the dialog is open; cancel restores Process only
		// if the step is still null.
		m_Proc.Func = null;
		if (SingletonBase<PrologueMain>.Instance.IsSeasonChange)
		{
			SSvNationBaseData nationBaseData = DataContext.GetNationBaseData(WorldInfo.nation_id);
			NationConfirmDialog.Open("overlay", (nationBaseData != null) ? nationBaseData.name : Localization.instance.Get("NATION_SELECT_NATION_NONE"), RegNation.name, delegate
			{
				if (m_Proc.Func == null)
				{
					m_Proc.Func = Process;
				}
			}, delegate
			{
				// An accepted season change saves and disables the buttons; callback_SeasonChange
				// then logs in or restores them.
				if (SingletonBase<PrologueMain>.Instance.Connector.RequestSeasonChange(SaveContext.loginAccount, SaveContext.language, RegNation.id, callback_SeasonChange))
				{
					m_Proc.Func = WaitComm;
					DisableButtons();
				}
			});
		}
		else if (SingletonBase<PrologueMain>.Instance.IsNationChange)
		{
			SSvNationBaseData nationBaseData2 = DataContext.GetNationBaseData(WorldInfo.nation_id);
			NationConfirmDialog.Open("overlay", (nationBaseData2 != null) ? nationBaseData2.name : Localization.instance.Get("NATION_SELECT_NATION_NONE"), RegNation.name, delegate
			{
				if (m_Proc.Func == null)
				{
					m_Proc.Func = Process;
				}
			}, delegate
			{
				Debug.Log("OK確認ダイアログ");
			});
		}
		else if (SingletonBase<PrologueMain>.Instance.IsLastTutorialUnfinished)
		{
			// The login is sent from the frame loop on the next Update.
			m_Proc.Func = CommLogin;
		}
		else if (SingletonBase<PrologueMain>.Instance.IsTutorialReplay)
		{
			if (SingletonBase<PrologueMain>.Instance.Connector.RequestReplayTutorial(RegNation.id, callback_ReplayTutorial))
			{
				m_Proc.Func = WaitComm;
				DisableButtons();
			}
		}
		else
		{
			NationUserName.Create();
			m_Proc.Func = Process;
		}
	}

	private void OnClickNation(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		// WaitAnimation keeps further clicks out until the recommend tween finishes.
		m_Proc.Func = WaitAnimation;
		m_BtnBackToProfile.gameObject.SetActive(false);
		int num = (int)go.GetComponent<UIEventListener>().parameter;
		RegNation = DataContext.GetNationBaseDataIndex(num);
		m_NationName.text = RegNation.name;
		SingletonBase<PrologueMain>.Instance.NationName = RegNation.name;
		m_SelectNationId = DataContext.GetNationBaseDataIndex(num).id;
		ChangeNationMSTexture(m_SelectNationId);
		ChangeNationMark(m_SelectNationId);
		NationColored[] nationColoredParts = m_NationColoredParts;
		foreach (NationColored nationColored in nationColoredParts)
		{
			nationColored.SetColor(m_SelectNationId);
		}
		// Old items are destroyed and the description list cleared, so SetNationIntroInfo touches
		// only the new nation's items.
		foreach (Transform item in m_Grid.transform)
		{
			UnityEngine.Object.Destroy(item.gameObject);
		}
		m_IntroDescList.Clear();
		int num2 = 0;
		// Items are named by a running five-digit count in creation order: info 00001, then header
		// 00002 and description 00003 for the first detail.
		NationIntroListItemInfo component = UIManager.Instantiate(m_PrefabIntroItemInfo, LayerMask.LayerToName(base.gameObject.layer), UIAnchor.Side.Center, m_Grid.transform, (++num2).ToString("D5")).GetComponent<NationIntroListItemInfo>();
		component.Setup(m_SelectNationId);
		if (RegNation.detail != null)
		{
			SSvNationBaseDetailData[] detail = RegNation.detail;
			foreach (SSvNationBaseDetailData detailData in detail)
			{
				GameObject gameObject = UIManager.Instantiate(m_PrefabIntroItemHeader, LayerMask.LayerToName(base.gameObject.layer), UIAnchor.Side.Center, m_Grid.transform, (++num2).ToString("D5"));
				gameObject.GetComponent<NationIntroListItemHeader>().Setup(m_SelectNationId, detailData);
				GameObject gameObject2 = UIManager.Instantiate(m_PrefabIntroItemDescription, LayerMask.LayerToName(base.gameObject.layer), UIAnchor.Side.Center, m_Grid.transform, (++num2).ToString("D5"));
				NationIntroListItemDescription component2 = gameObject2.GetComponent<NationIntroListItemDescription>();
				component2.Setup(m_SelectNationId, detailData);
				m_IntroDescList.Add(component2);
			}
		}
		// Shows the summary text in every new description and asks the grid to reposition.
		SetNationIntroInfo(INTRO_TYPE.TOP);
		Nations[] nation = m_Nation;
		foreach (Nations nations in nation)
		{
			nations.m_BtnNation.collider.enabled = false;
		}
	}

	private void OnClickBackToProfile(GameObject go)
	{
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>("user_id", PlayerContext.userID));
	}

	private void OnClickBack(GameObject go)
	{
		// Back leaves the step null and flags PrologueMain to reset the selection, so this screen
		// takes no further clicks.
		if (m_Proc != null && m_Proc.Func == Process)
		{
			m_Proc.Func = null;
			SingletonBase<PrologueMain>.Instance.ResetOfSelection = true;
			StopAllCoroutines();
		}
	}

	private void OnClickRecommend(GameObject go)
	{
		if (m_Proc != null && m_Proc.Func == Process)
		{
			// The step is nulled and restored in the same call, so opening the popup never leaves
			// this screen locked.
			m_Proc.Func = null;
			NationRecommend.Create(NationRecommendInfo);
			m_Proc.Func = Process;
		}
	}

	private void OnClickTop(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		// Shows the summary text, the character sprites and the sub texture at pixel-perfect size
		// and hides the MS texture.
		m_Proc.Func = null;
		SetNationIntroInfo(INTRO_TYPE.TOP);
		m_MsTexture.gameObject.SetActive(false);
		UISprite[] sprChara = m_SprChara;
		foreach (UISprite uISprite in sprChara)
		{
			uISprite.gameObject.SetActive(true);
			uISprite.MakePixelPerfect();
		}
		m_SubTexture.gameObject.SetActive(true);
		m_SubTexture.MakePixelPerfect();
		m_BtnTop.isEnabled = false;
		m_BtnMs.isEnabled = true;
		m_Proc.Func = Process;
	}

	private void OnClickMs(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		m_Proc.Func = null;
		SetNationIntroInfo(INTRO_TYPE.INFO);
		m_MsTexture.gameObject.SetActive(true);
		m_MsTexture.MakePixelPerfect();
		UISprite[] sprChara = m_SprChara;
		foreach (UISprite uISprite in sprChara)
		{
			uISprite.gameObject.SetActive(false);
		}
		m_SubTexture.gameObject.SetActive(false);
		m_BtnMs.isEnabled = false;
		m_BtnTop.isEnabled = true;
		m_Proc.Func = Process;
	}

	private void OnClickWarRecords(GameObject go)
	{
		if (m_Proc == null || m_Proc.Func != Process)
		{
			return;
		}
		m_Proc.Func = null;
		// Only flags the request for PrologueMain; the buttons stay disabled because ResumeButtons
		// is not called here.
		SingletonBase<PrologueMain>.Instance.RequestWarRecords = true;
		DisableButtons();
		m_Proc.Func = Process;
	}

	private void updateScrollArrow()
	{
		// A hidden bar at alpha 0 hides both arrows. Otherwise up shows below 1 and down above 0,
		// so 0.5 shows both and 0 shows only up.
		if (m_ScrollBar.alpha > 0f)
		{
			float scrollValue = m_ScrollBar.scrollValue;
			m_ScrollUpButton.SetActive(scrollValue < 1f);
			m_ScrollDownButton.SetActive(0f < scrollValue);
		}
		else
		{
			m_ScrollUpButton.SetActive(false);
			m_ScrollDownButton.SetActive(false);
		}
	}

	/// <summary>
	/// Unknown ids give an empty string, which matches no card name that is not empty.
	/// </summary>
	private string GetNation(int id)
	{
		switch (id)
		{
		case 1010:
			return "EFSF";
		case 1020:
			return "ZEON";
		case 1030:
			return "OMNI";
		case 1040:
			return "ZAFT";
		default:
			return string.Empty;
		}
	}

	private void DisableButtons()
	{
		// States are saved before disabling, so a second call without a resume would save all
		// buttons as disabled.
		m_btnStateBack = m_BtnBack.isEnabled;
		m_btnStateOk = m_BtnOk.isEnabled;
		m_btnStateTop = m_BtnTop.isEnabled;
		m_btnStateMs = m_BtnMs.isEnabled;
		m_btnStateWarRecords = m_BtnWarRecords.isEnabled;
		m_BtnBack.isEnabled = false;
		m_BtnOk.isEnabled = false;
		m_BtnTop.isEnabled = false;
		m_BtnMs.isEnabled = false;
		m_BtnWarRecords.isEnabled = false;
	}

	private void ResumeButtons()
	{
		m_BtnBack.isEnabled = m_btnStateBack;
		m_BtnOk.isEnabled = m_btnStateOk;
		m_BtnTop.isEnabled = m_btnStateTop;
		m_BtnMs.isEnabled = m_btnStateMs;
		m_BtnWarRecords.isEnabled = m_btnStateWarRecords;
	}

	private void NationsTweeners(bool enabled)
	{
		TweenTransform[] nationsTweeners = m_NationsTweeners;
		foreach (TweenTransform tweenTransform in nationsTweeners)
		{
			tweenTransform.enabled = enabled;
		}
		TweenPosition[] recommendTweeners = m_RecommendTweeners;
		foreach (TweenPosition tweenPosition in recommendTweeners)
		{
			tweenPosition.enabled = enabled;
		}
		m_NationsTweenerEnabled = enabled;
	}

	private void ChangeNationMSTexture(int id)
	{
		// A placeholder replaces the previous nation's image before the new texture is requested.
		m_MsTexture.mainTexture = ResourceLoader.Load("Assets/Resources/Textures/dummy.png") as Texture;
		// The id is appended unpadded after the prefix, so id 7 gives ms_ic_900007.png.
		TextureLoader.Set(m_MsTexture, TextureUtil.Path.NATION_MS, "ms_ic_90000" + id + ".png");
		m_SubTexture.mainTexture = ResourceLoader.Load("Assets/Resources/Textures/dummy.png") as Texture;
		TextureLoader.Set(m_SubTexture, TextureUtil.Path.NATION_SUB, "sb_ic_90000" + id + ".png");
	}

	private void ChangeNationMark(int id)
	{
		TextureLoader.Set(m_NationMarkL, TextureUtil.Path.NATION_L_ICON, "l90000" + id + ".png");
		Color color = m_NationMarkL.color;
		m_NationMarkL.color = new Color(color.r, color.g, color.b, 0.5f);
	}

	private void SendMessageBack()
	{
	}

	private void SetRecommendObjects(int nationId)
	{
		int num = 0;
		Nations[] nation = m_Nation;
		foreach (Nations nations in nation)
		{
			SSvNationBaseData nationBaseDataIndex = DataContext.GetNationBaseDataIndex(num);
			// Card i is flagged when nation data at index i exists and its id equals nationId.
			bool flag = nationBaseDataIndex != null && nationBaseDataIndex.id == nationId;
			nations.m_BtnRecommend.gameObject.SetActive(flag);
			nations.m_ObjRecommend.SetActive(flag);
			num++;
		}
	}

	private void updateRecommendText()
	{
		string text = Localization.instance.Get("NATION_SELECT_RECOMMEND");
		string spriteName = "btn_recommend_haro_b";
		if (m_NationRecommend != null)
		{
			DateTime dateTime = TimeUtil.GetDateTime(m_NationRecommend.ed_ts, true);
			DateTime dateTime2 = TimeUtil.GetDateTime(m_NationRecommend.real_time, true);
			// Server end minus server time at receipt, minus local time since then; e.g. 3 hours
			// left at receipt with 1 hour elapsed gives 2 hours.
			TimeSpan timeSpan = dateTime - dateTime2 - (DateTime.Now - NationRecommendInfoSetTime);
			// A day or more keeps the default label and sprite. Under a day it shows whole hours
			// while one is left, otherwise mm:ss clamped at zero.
			if (timeSpan.Days < 1)
			{
				if (timeSpan.Hours > 0)
				{
					// Hours drops the minutes, so 2 h 40 m shows 2.
					text = Localization.instance.Get("NATION_SELECT_REMAIN_HOURS").Replace("[VALUE_01]", timeSpan.Hours.ToString());
				}
				else
				{
					long num = (long)timeSpan.TotalSeconds;
					if (num < 0)
					{
						num = 0L;
					}
					text = TimeUtil.Time2String(num, TimeUtil.TIME_TYPE.MMSS);
				}
				spriteName = "btn_recommend_haro_c";
			}
		}
		Nations[] nation = m_Nation;
		foreach (Nations nations in nation)
		{
			// Every card gets the same text and bubble sprite.
			nations.m_TextRecommend.text = text;
			nations.m_SprFukidashi.spriteName = spriteName;
		}
	}

	private void SetNationIntroInfo(INTRO_TYPE introType)
	{
		foreach (NationIntroListItemDescription introDesc in m_IntroDescList)
		{
			introDesc.ChangeIntroType(introType);
		}
		// Makes the grid lay its items out again after ChangeIntroType changes their heights.
		m_Grid.repositionNow = true;
	}

	private void callback_SeasonChange(bool success)
	{
		if (success)
		{
			m_Proc.Func = CommLogin;
		}
		else
		{
			ResumeButtons();
			m_Proc.Func = Process;
		}
	}

	private void callback_WaitLogin(bool success)
	{
		if (success)
		{
			// On success the GUID is set, PrologueMain's selection is marked as ended and any
			// retry coroutine is stopped.
			SingletonBase<VelreniaNoahFacade>.Instance.SetGUID();
			SingletonBase<PrologueMain>.Instance.EndOfSelection = true;
			StopAllCoroutines();
		}
		else
		{
			// A failed login retries after five seconds, and the step stays WaitComm until then.
			StartCoroutine(ChangeFuncTimer(CommLogin, 5f));
		}
	}

	private void callback_ReplayTutorial(bool success)
	{
		if (success)
		{
			SingletonBase<PrologueMain>.Instance.EndOfSelection = true;
		}
		else
		{
			ResumeButtons();
			m_Proc.Func = Process;
		}
	}

	/// <summary>
	/// Sets the step after the wait, unless StopAllCoroutines runs first on success, Back or
	/// destroy.
	/// </summary>
	private IEnumerator ChangeFuncTimer(Action func, float wait)
	{
		yield return new WaitForSeconds(wait);
		m_Proc.Func = func;
	}
}
