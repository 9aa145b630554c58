/*
 * Runs the alliance management screen as a singleton UI panel that a Procedure drives every frame,
 * with its current Func acting as the screen state. Create builds the panel, and Init points Func
 * at WaitLoad. WaitLoad polls until the connector holds the manage response, then wires the invite
 * and recruit checkboxes by role and member count, shows their status, builds the action buttons
 * and switches to Process. Each handler acts only while Func is Process and nulls Func while a
 * request or screen change is pending. Request callbacks set isRefresh or isTop, and Process
 * consumes those flags on a later frame.
 */
using UnityEngine;
using System;

/**********************************************
* @brief	連盟メンバー共通処理
**********************************************/
public class AllianceManage : SingletonBase<AllianceManage> 
{
	/******************************
	 * Inspector Params
	 * ***************************/
	[SerializeField]
	private UICheckbox m_CkbInviteAccept;
	[SerializeField]
	private UICheckbox m_CkbInviteDenial;
	[SerializeField]
	private UICheckbox m_CkbJoinAccept;
	[SerializeField]
	private UICheckbox m_CkbJoinFree;
	[SerializeField]
	private UICheckbox m_CkbJoinStop;
	[SerializeField]
	private UILabel m_TxtInviteStatus;
	[SerializeField]
	private UILabel m_TxtInviteGuide;
	[SerializeField]
	private UILabel m_TxtJoinStatus;
	[SerializeField]
	private UILabel m_TxtJoinGuide;
	/// <summary>
	/// Shutter animations that RecruitStatus plays backwards from their last frame when invites or
	/// recruiting are open.
	/// </summary>
	public Animation m_AnimInviteShuter;
	public Animation m_AnimJoinShuter;
	public UIGrid	m_Grid;
	/// <summary>
	/// Action button slots. LoadResponse fills them from index 0, and Init always wires the last
	/// slot to the member list.
	/// </summary>
	public GameObject[] m_Buttons;
	[SerializeField]
	private ReportSlideIO m_Slide;

	//member
	private Procedure m_Proc		= new Procedure();

	/// <summary>
	/// Request-list panel created by OnClickManageList; its callback receives the list response.
	/// </summary>
	private GameObject panel;
	
	/// <summary>
	/// Request callbacks set isRefresh and isTop, and Process clears them after acting on them.
	/// </summary>
	private bool isRefresh;
	private bool isTop;
	
	public static ReportSlideIO Slide
	{
		// Reads through Instance, so it only works while the singleton exists.
		get	{	return Instance.m_Slide;		}
	}

	void Start()
	{
	}

	void Update()
	{
		m_Proc.Execute();
	}
	
	/******************************
	 * Static Method
	 * ***************************/
	/**
	 * 生成メソッド
	 * @param	idx		アニメーションタイプ
	 */
	static public bool Create(int idx, bool reverse)
	{
		// The prefab is instantiated only when no instance exists. Slide is read right after, so
		// the new panel must already be Instance at that point. Init runs in both cases and
		// restarts loading.
		if(Instance == null)
		{
			UIManager.BeginGroup(AllianceMain.GetGroupName(AllianceMain.Group.MANAGE));
			UIManager.InstantiatePanel("Assets/Resources/Prefabs/Alliance/ui_alliance_manage.prefab", "ui");
	
			UIManager.EndGroup();

			Slide.PlayAnimation(idx, reverse, null);
		}
		
		Instance.Init();
		BgCommon.title.text = Localization.instance.Get("ALLIANCE_MANAGEMENT");

		return true;
	}
	
	/******************************
	 * Local Method
	 * ***************************/

	/**
	 * 自分コールバック
	 * @param	プロトコル辞書
	 * @param	引数
	 */
	public void callback_ConnectorResponse(bool success)
	{	
		if(success)
		{

		}
		
		// Whatever the result, control goes back to WaitLoad, which waits for the connector's
		// manage data.
		m_Proc.Func = new Action(WaitLoad);
	}

	/**
	*	連盟管理初期化
	*/
	private void Init()
	{
		// The last slot is always the member-list button, whichever commands the server sends.
		m_Buttons[m_Buttons.Length - 1].GetComponent<UIEventListener>().onClick = OnClickManageList;
		
		m_Proc.Func = new Action(WaitLoad);
	}
	
	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		// Removes every panel created in the MANAGE group, so Create can build them again.
		UIManager.ClearGroup(AllianceMain.GetGroupName(AllianceMain.Group.MANAGE));
	}
	
	private void WaitLoad()
	{
		// Polled every frame until the manage response is cached. Until then nothing else on the
		// screen is wired.
		if(AllianceMain.Connector.AllianceManage != null)
		{
			AllianceManager.isDone = true;

			// With role 1 or above, the recruit checkboxes get the same parameters that
			// RecruitStatus tests in flg_recruit: 1 for accept, 2 for free and 0 for stop.
			if(AllianceMain.Connector.AllianceManage.role >= 1)
			{
				m_CkbJoinAccept.GetComponent<UIEventListener>().parameter = 1;
				m_CkbJoinAccept.GetComponent<UIEventListener>().onClick = OnClickRecruit;

				m_CkbJoinFree.GetComponent<UIEventListener>().parameter = 2;
				m_CkbJoinFree.GetComponent<UIEventListener>().onClick = OnClickRecruit;

				m_CkbJoinStop.GetComponent<UIEventListener>().parameter = 0;
				m_CkbJoinStop.GetComponent<UIEventListener>().onClick = OnClickRecruit;

				// Invite toggles are wired only when member_num is exactly 1. Otherwise their
				// switches are turned off.
				if(AllianceMain.Connector.AllianceManage.member_num == 1)
				{
					m_CkbInviteAccept.onStateChange = OnClickInvite;
					m_CkbInviteDenial.onStateChange = OnClickInvite;
				}
				else
				{
					m_CkbInviteAccept.GetComponent<NGUIWidgetSwitch>().SetActive(false);
					m_CkbInviteDenial.GetComponent<NGUIWidgetSwitch>().SetActive(false);
				}
			}
			else
			{
				m_CkbInviteAccept.GetComponent<NGUIWidgetSwitch>().SetActive(false);
				m_CkbInviteDenial.GetComponent<NGUIWidgetSwitch>().SetActive(false);

				m_CkbJoinAccept.GetComponent<NGUIWidgetSwitch>().SetActive(false);
				m_CkbJoinFree.GetComponent<NGUIWidgetSwitch>().SetActive(false);
				m_CkbJoinStop.GetComponent<NGUIWidgetSwitch>().SetActive(false);
			}

			// RecruitStatus reads the cached flags first. LoadResponse then rebuilds the buttons
			// and also sets Func to Process.
			RecruitStatus();

			LoadResponse();

			m_Proc.Func = new Action(Process);
		}
	}

	private void Process()
	{
		// isTop takes priority and clears isRefresh, so no manage request is sent after leaving
		// the alliance.
		if(isTop)
		{
			isTop = false;
			isRefresh = false;

			AllianceManager.Instance.OnClickTop(null);
		}

		if(isRefresh)
		{
			isRefresh = false;
			
			// Drops the cached member data before the manage data is requested again.
			AllianceMain.Connector.AllianceMember = null;
			
			Refresh();
		}
	}

	private void Refresh()
	{
		AllianceMain.Connector.RequestAllianceManage(callback_ResponseList);
	}

	private void callback_ResponseList(bool success)
	{
		// On failure the old buttons stay, and Func remains Process.
		if(success)
		{
			LoadResponse();		
		}
	}
	
	/**
	 * レスポンス読込処理
	 */
	private void LoadResponse()
	{
		// Every slot is hidden first, so slots left unused by this response stay hidden.
		foreach(GameObject button in m_Buttons)
		{
			button.SetActive(false);
		}

		int buttonCount = 0;

		// Active commands take slots in order. For example, active commands 1 and 3 fill slot 0
		// with withdrawal and slot 1 with assistant appointment. Inactive entries and unknown
		// command types take no slot.
		foreach(SSvButton button in AllianceMain.Connector.AllianceManage.button_list)
		{
			if(button.flag_active == 1)
			{
				switch(button.command_type)
				{
					case 0:	
					{
						GameObject go = m_Buttons[buttonCount++];
						go.SetActive(true);
						go.GetComponentInChildren<UILocalize>().key = "ALLIANCE_BUTTON_LEADER_CHANGE"; 
						go.GetComponentInChildren<UILocalize>().Localize();
						go.GetComponent<UIEventListener>().onClick = OnClickLeaderChange;
					}
					break;
					
					case 1:
					{
						GameObject go = m_Buttons[buttonCount++];
						go.SetActive(true);
						go.GetComponentInChildren<UILocalize>().key = "ALLIANCE_BUTTON_WITHDRAWAL";
						go.GetComponentInChildren<UILocalize>().Localize();
						go.GetComponent<UIEventListener>().onClick = OnClickLeave;
					}
					break;
					
					case 2:
					{
						GameObject go = m_Buttons[buttonCount++];
						go.SetActive(true);
						go.GetComponentInChildren<UILocalize>().key = "ALLIANCE_BUTTON_MEMBER_EXPULSION";
						go.GetComponentInChildren<UILocalize>().Localize();
						go.GetComponent<UIEventListener>().onClick = OnClickBanish;
					}
					break;
					
					case 3:
					{
						GameObject go = m_Buttons[buttonCount++];
						go.SetActive(true);
						go.GetComponentInChildren<UILocalize>().key = "ALLIANCE_BUTTON_LEADER_ASSISTANT_APPOINTMENT";
						go.GetComponentInChildren<UILocalize>().Localize();
						go.GetComponent<UIEventListener>().onClick = OnClickSubLeader;
					}
					break;

					case 4:
					{
						GameObject go = m_Buttons[buttonCount++];
						go.SetActive(true);
						go.GetComponentInChildren<UILocalize>().key = "ALLIANCE_BUTTON_ALLIANCE_ASSISTANT_LEADER_DISMISSAL";
						go.GetComponentInChildren<UILocalize>().Localize();
						go.GetComponent<UIEventListener>().onClick = OnClickClearSubLeader;
					}
					break;
					
					default:
					break;
				}
			}
			
			// Once four slots are filled, buttonCount is 4, which is greater than 3, so the loop
			// stops.
			if(buttonCount > 3)
			{
				break;
			}
		}

		// The list button is shown again because the hiding loop above turned it off.
		m_Buttons[m_Buttons.Length - 1].SetActive(true);

		// Asks the grid to lay out the visible buttons again.
		m_Grid.repositionNow = true;
				
		m_Proc.Func = new Action(Process);
	}

	/**
	*	メンバー管理リストボタン
	*/
	public void OnClickManageList(GameObject go)
	{
		// Delegate equality compares target and method, so a new Action(Process) equals Func
		// whenever the screen is idle.
		if(m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}

		AllianceManager.isDone = false;
		// A null Func makes every handler's guard fail, so further clicks are ignored during the
		// transition.
		m_Proc.Func = null;

		if(Instance != null)
		{
			// The panel is destroyed only after the exit slide finishes. The next screen is built
			// meanwhile.
			Slide.PlayAnimation(0, () => {
				Destroy(Instance.gameObject);
			});
		}
		
		UIManager.BeginGroup(AllianceMain.GetGroupName(AllianceMain.Group.MANAGE_CHILD));

		panel = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Alliance/ui_alliance_list.prefab", "ui");

		UIManager.EndGroup();
		
		// Asks for the first page of received requests. The new panel's own callback gets the
		// response.
		AllianceMain.Connector.RequestAllianceReceiveReqList(1, panel.GetComponent<AllianceList>().callback_ConnectorResponse);
		BgCommon.title.text = Localization.instance.Get("ALLIANCE_REQUEST_LIST");

		// Records this screen on the stack so navigation can return to it.
		AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.MANAGE);
	}

	/**
	*	盟主交代ボタン
	*/
	void OnClickLeaderChange(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
			
		AllianceManager.isDone = false;
		m_Proc.Func = null;

		// Clears the cached member data so the member screen loads it again.
		AllianceMain.Connector.AllianceMember = null;

		if(Instance != null)
		{
			Slide.PlayAnimation(0, () => {
				Destroy(Instance.gameObject);
			});
		}

		// The leader change, appointment and expulsion handlers differ only in the first argument
		// (0, 3 and 2).
		AllianceMember.Create(0, 1, 1, 1, true);

		BgCommon.title.text = Localization.instance.Get("ALLIANCE_LEADER_CHANGE");
	}

	/**
	*	サブ盟主任命ボタン
	*/
	void OnClickSubLeader(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
			
		AllianceManager.isDone = false;
		m_Proc.Func = null;
		
		AllianceMain.Connector.AllianceMember = null;

		if(Instance != null)
		{
			Slide.PlayAnimation(0, () => {
				Destroy(Instance.gameObject);
			});
		}
		
		AllianceMember.Create(3, 1, 1, 1, true);
		
		BgCommon.title.text = Localization.instance.Get("ALLIANCE_ASSISTANT_LEADER_APPOINTMENT");
	}

	/**
	*	連盟員追放ボタン
	*/
	void OnClickBanish(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
			
		AllianceManager.isDone = false;
		m_Proc.Func = null;
		
		AllianceMain.Connector.AllianceMember = null;

		if(Instance != null)
		{
			Slide.PlayAnimation(0, () => {
				Destroy(Instance.gameObject);
			});
		}

		AllianceMember.Create(2, 1, 1, 1, true);
		
		BgCommon.title.text = Localization.instance.Get("ALLIANCE_MEMBERS_EXPULSION");
	}
	
	/**
	*	サブ盟主解任ボタン
	*/
	void OnClickClearSubLeader(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
		
		// Sets isRefresh whether or not the request succeeds, so the buttons are rebuilt from
		// fresh manage data.
		Action<bool> callback_ClearSubLeader = (bool success) =>
		{
			if(success)
			{
				SimpleDialog.Open(Localization.instance.Get("ALLIANCE_ASSISTANT_LEADER_DISMISSED"), "ui_fore");
			}

			isRefresh = true;

			m_Proc.Func = new Action(Process);
			AllianceManager.isDone = true;
		};

		// The busy state begins only when the dialog is confirmed. Cancelling leaves the screen
		// idle.
		Action yes = () =>
		{
			AllianceManager.isDone = false;
			m_Proc.Func = null;

			AllianceMain.Connector.RequestAllianceSubleaderClear(callback_ClearSubLeader);
		};

		ConfirmDialog.Open(Localization.instance.Get("ALLIANCE_ASSISTANT_LEADER_DISMISS"), "ui_fore"
			,null
			,null
			,null
			,yes
			,null);
	}
	
	/**
	 * 脱退ボタン押下
	 * @param	go	ボタン
	 */
	private void OnClickLeave(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}

		// A member whose role is 1 is not allowed to start leaving from this button.
		if(AllianceMain.Connector.AllianceManage.role == 1)
		{
			return;
		}
		
		Action<bool> callback_ReceiveLeave = (bool success) =>
		{
			if(success)
			{
				// Inserts the alliance name into the message before the cached alliance is cleared
				// below.
				SimpleDialog.Open(Localization.instance.Get("ALLIANCE_SECEDED").Replace("[ALLIANCE_01]", AllianceMain.Connector.Alliance.name), "system");
				//ユーザー管理テーブルの「連盟ID」フィールドに、
				//「-1：連盟無し」を設定
				PlayerContext.resource.alliance_id = -1;
				AllianceManager.alliance_id = -1;
				AllianceMain.Connector.Alliance = null;
				// Process sees isTop on the next frame and returns to the top screen instead of
				// refreshing.
				isTop = true;
			}

			isRefresh = true;

			m_Proc.Func = new Action(Process);
			AllianceManager.isDone = true;
		};

		Action yes = () => 
		{
			// Goes busy only if the connector accepted the request. Otherwise the callback will
			// never restore Process.
			if(AllianceMain.Connector.RequestAllianceLeave(3, callback_ReceiveLeave))
			{
				AllianceManager.isDone = false;
				m_Proc.Func = null;
			}
		};
		
		ConfirmDialog.Open(Localization.instance.Get("ALLIANCE_SECEDE_ASCERTAINMENT"), "system"
			,null
			,null
			,null
			,yes
			,null);
	}

	/**
	*	募集プルダウン選択
	*/
	void OnClickRecruit(GameObject go)
	{
		if(m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}
	
		// On success only the recruit flag is updated and redrawn. On failure the cache is dropped
		// and a new request is sent with no callback, and Init sends WaitLoad back to polling
		// until the data arrives.
		Action<bool> callback_Recruit = (bool success) =>
		{
			AllianceManager.isDone = true;

			if(success)
			{
				AllianceRecruitResponse res = AllianceMain.Connector.AllianceRecruit;
				AllianceMain.Connector.AllianceManage.flg_recruit = res.recruit_flg;

				RecruitStatus();

				m_Proc.Func = new Action(Process);
			}
			else
			{
				AllianceMain.Connector.AllianceManage = null;
				AllianceMain.Connector.RequestAllianceManage(null);

				Init();
			}
		};
		
		// The parameter is the recruit value stored in WaitLoad. If the connector rejects the
		// request, the screen stays idle.
		if(!AllianceMain.Connector.RequestAllianceRecruit((int)go.GetComponent<UIEventListener>().parameter, callback_Recruit))
		{
			return;
		}
		
		AllianceManager.isDone = false;
		m_Proc.Func = null;
	}
	
	/**
	*	勧誘クリック
	*/
	void OnClickInvite(bool state)
	{
		if(m_Proc == null || m_Proc.Func != new Action(Process))
		{
			return;
		}

		// onStateChange fires on both checkboxes when the selection changes. Only the newly
		// checked one goes on, so a switch sends a single request.
		if(state == false)
		{
			return;
		}
		
		Action<bool> callback_Invite = (bool success) =>
		{
			AllianceManager.isDone = true;

			if(success)
			{
				AllianceInviteResponse res = AllianceMain.Connector.AllianceInvite;
				AllianceMain.Connector.AllianceManage.flg_invite = res.invite_flg;

				RecruitStatus();

				m_Proc.Func = new Action(Process);
			}
			else
			{
				AllianceMain.Connector.AllianceManage = null;
				AllianceMain.Connector.RequestAllianceManage(null);

				Init();
			}
		};
		
		// Flips the current flag. An flg_invite of 0 sends 1, and any other value sends 0.
		if(!AllianceMain.Connector.RequestAllianceInvite(AllianceMain.Connector.AllianceManage.flg_invite == 0 ? 1 : 0, callback_Invite))
		{
			return;
		}
		
		AllianceManager.isDone = false;
		m_Proc.Func = null;
	}

	/**
	*	募集ステータス
	*/
	private void RecruitStatus()
	{
		// Invite is shown as changeable only for a one-member alliance. Larger alliances are fixed
		// to denial.
		if(AllianceMain.Connector.AllianceManage.member_num == 1)
		{
			if(AllianceMain.Connector.AllianceManage.flg_invite == 1)
			{
				// Setting time to the clip length and speed to -1 plays the "management" clip
				// backwards from its end.
				AnimationState state = m_AnimInviteShuter["management"];
				state.time = state.length;
				state.speed = -1;

				m_AnimInviteShuter.Play();

				m_CkbInviteAccept.isChecked = true;

				m_CkbInviteAccept.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(false);
				m_CkbInviteDenial.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(true);

				m_TxtInviteStatus.text = Localization.instance.Get("ALLIANCE_INVITE_ACCEPTING");
				m_TxtInviteGuide.text = Localization.instance.Get("ALLIANCE_GUIDE_RECEIVE");
			}
			else
			{
				// Hides the denial switch and shows the accept switch, the opposite of the
				// accepting branch.
				m_CkbInviteDenial.isChecked = true;

				m_CkbInviteAccept.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(true);
				m_CkbInviteDenial.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(false);

				m_TxtInviteStatus.text = Localization.instance.Get("ALLIANCE_INVITE_DENIAL_DURING");
				m_TxtInviteGuide.text = Localization.instance.Get("ALLIANCE_GUIDE_DENIAL");
			}
		}
		else
		{
			m_CkbInviteDenial.isChecked = true;

			m_CkbInviteAccept.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(true);

			// The accept checkbox can't be clicked, which locks larger alliances into denial.
			m_CkbInviteAccept.collider.enabled = false;

			m_CkbInviteDenial.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(false);

			m_TxtInviteStatus.text = Localization.instance.Get("ALLIANCE_INVITE_DENIAL_DURING");
			m_TxtInviteGuide.text = Localization.instance.Get("ALLIANCE_GUIDE_DENIAL");
		}

		// Each value from 0 to 2 checks one join option and hides that option's switch. Any other
		// value leaves the join controls unchanged.
		if(AllianceMain.Connector.AllianceManage.flg_recruit == 1)
		{
			m_CkbJoinAccept.isChecked = true;

			AnimationState state = m_AnimJoinShuter["management"];
			state.time = state.length;
			state.speed = -1;
			
			m_AnimJoinShuter.Play();

			m_CkbJoinAccept.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(false);
			m_CkbJoinFree.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(true);
			m_CkbJoinStop.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(true);

			m_TxtJoinStatus.text = Localization.instance.Get("ALLIANCE_JOIN_ACCEPTING");
			m_TxtJoinGuide.text = Localization.instance.Get("ALLIANCE_GUIDE_ACCEPT");
		}
		else if(AllianceMain.Connector.AllianceManage.flg_recruit == 2)
		{
			m_CkbJoinFree.isChecked = true;

			AnimationState state = m_AnimJoinShuter["management"];
			state.time = state.length;
			state.speed = -1;
			
			m_AnimJoinShuter.Play();

			m_CkbJoinAccept.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(true);
			m_CkbJoinFree.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(false);
			m_CkbJoinStop.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(true);

			m_TxtJoinStatus.text = Localization.instance.Get("ALLIANCE_JOIN_ACCEPTING");
			m_TxtJoinGuide.text = Localization.instance.Get("ALLIANCE_GUIDE_FREE");
		}
		else if(AllianceMain.Connector.AllianceManage.flg_recruit == 0)
		{
			m_CkbJoinStop.isChecked = true;
			
			m_CkbJoinAccept.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(true);
			m_CkbJoinFree.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(true);
			m_CkbJoinStop.GetComponentInChildren<NGUIWidgetSwitch>().SetActive(false);

			m_TxtJoinStatus.text = Localization.instance.Get("ALLIANCE_JOIN_DENIAL_DURING");
			m_TxtJoinGuide.text = Localization.instance.Get("ALLIANCE_GUIDE_STOP");
		}

		// Members below role 1 can see the recruit state but can't click the options, even though
		// WaitLoad hid their switches.
		if(AllianceMain.Connector.AllianceManage.role < 1)
		{
			m_CkbJoinAccept.collider.enabled = false;
			m_CkbJoinFree.collider.enabled = false;
			m_CkbJoinStop.collider.enabled = false;
		}
	}
}
