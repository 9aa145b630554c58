/*
 * Shows one alliance's profile screen and drives it with a per-frame state machine held in m_Proc,
 * where Update runs whichever method is in m_Proc.Func. Create builds the panel once, and Init
 * wires the buttons and sets WaitLoad. WaitLoad polls until AllianceMain.Connector.Alliance holds
 * data, fills the labels through LoadList, then switches to Process and sets
 * AllianceManager.isDone. Process idles until DonationAdd turns positive, then hands over to
 * DonationProcess, which counts the donation total up and returns to WaitLoad for the refreshed
 * data. Button handlers act only while Func is Process and isDone is true, and set Func to null
 * while a dialog or request is pending.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllianceTop : SingletonBase<AllianceTop>
{
	/// <summary>
	/// Caps the alliance comment at this many lines; OnSubmitComment and Validate both count
	/// newlines against it.
	/// </summary>
	private const int MAX_LINE	= 10;	//改行数の個数制限
	private const float CTUP	= 2f;	// カウントアップ係数

	public UILabel				m_BtnJoinLabel;			// 加入/申請
	public UIEventListener		m_BtnJoin;				// 加入/申請
	public UIEventListener		m_BtnInvite;			// スカウト
	public UIEventListener		m_BtnDonation;			// 寄付
	public UIEventListener		m_BtnAllianceName;		// 連合名の編集
	public UIEventListener		m_BtnLeaderName;		// リーダー名
	public UIEventListener		m_BtnAppealChange;		// アピールマーク設定

	public UILabel				m_AllianceName;			// 連合名
	public UILabel				m_Rank;					// ランキング
	public UILabel				m_Level;				// レベル
	public UILabel				m_Members;				// 人数／上限
	public UILabel				m_MaterialBonus;		// 資材ボーナス
	public UILabel				m_ExpBonus;				// 経験値ボーナス
	public UILabel				m_Donation;				// 寄付状況

	public UILabel				m_TxtInvite;			// フリー文言
	public UILabel				m_TxtJoin;				// フリー文言
	public UILabel				m_TxtRecruit;			// 参加条件
	public UILabel				m_TxtSolicitation;		// スカウト許可状態
	public UIInput				m_InpComment;			// 声
	public UISlider				m_SldDonation;			// 寄付ゲージ

	public UIEventListener		m_BtnOpen;				// 全員表示ボタン

	public GameObject			m_LvMax;				// レベル上限時の特殊処理用オブジェクト

	public GameObject			m_AppealRoot;			// アピールマーク表示オブジェクト


	[SerializeField]
	private ReportSlideIO		m_Slide;				// スライド演出

	/// <summary>
	/// Amount just donated; a positive value makes Process start the count-up animation, and
	/// DonationProcess resets it to 0 when done.
	/// </summary>
	private int					m_DonationAdd;			// 寄付増加分
	/// <summary>
	/// How much of DonationAdd the animation has shown so far, never more than DonationAdd.
	/// </summary>
	private int					m_Countup;				// 増加分
	/// <summary>
	/// Donation figures copied from the alliance data before it is cleared and re-requested, so the
	/// animation can run from them while the new data loads.
	/// </summary>
	private long				m_DonationNow;			// 寄付現在数
	private long				m_DonationNext;			// 次レベル必要数
	private long				m_DonationPrev;			// 次レベル差分数
	/// <summary>
	/// Animation clock; the shown count is DonationAdd times half of this value, so the count-up
	/// finishes once it reaches 2.
	/// </summary>
	private float				m_Delta;				// 経過時間

	/// <summary>
	/// Holds the current state method; Update calls it every frame, and a null Func parks the
	/// screen.
	/// </summary>
	private Procedure			m_Proc = new Procedure();// 処理関数用

	private int					m_LevelNew;
	private int					m_LevelCurrent;

	//=========================================================================
	// プロパティ
	//=========================================================================

	public int DonationAdd
	{
		get { return m_DonationAdd;		}
		set	{ m_DonationAdd = value;	}
	}

	public int LevelNew
	{
		get { return m_LevelNew; }
		set	{ m_LevelNew = value; }
	}

	public int LevelCurrent
	{
		get { return m_LevelCurrent; }
		set { m_LevelCurrent = value; }
	}

	public static ReportSlideIO Slide
	{
		// Reads through the singleton, so it is usable only once an instance exists, as in Create
		// right after the panel is instantiated.
		get { return Instance.m_Slide;	}
	}

	//=========================================================================
	// 関数
	//=========================================================================

	/// <summary>
	///		起動
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	///     更新
	/// </summary>
	void Update()
	{
		m_Proc.Execute();
    }

	/// <summary>
	///		生成
	/// </summary>
	public static bool Create(int idx, bool reverse)
	{
		// The panel prefab is built and its slide animation played only on first creation; Init
		// and the title text run on every call, which restarts loading through WaitLoad.
		if(SingletonBase<AllianceTop>.Instance == null)
		{
			UIManager.BeginGroup(AllianceMain.GetGroupName(AllianceMain.Group.TOP));
			UIManager.InstantiatePanel("Assets/Resources/Prefabs/Alliance/ui_alliance_top.prefab", "ui");
			UIManager.EndGroup();
			Slide.PlayAnimation(idx, reverse, null);
		}

		AllianceTop.Instance.Init();
		BgCommon.title.text		= Localization.instance.Get("ALLIANCE_TITLE");

		return true;
	}

	//サーバー通信後コールバック
	public void callback_ConnectorResponse(bool success)
	{
		// Loading restarts whether or not the request succeeded; on failure the alliance is
		// requested again with id -1, and that result either fills the lists or leaves the scene.
		m_Proc.Func = WaitLoad;
		if(! success)
		{
			System.Action<bool> callback_load = (reload_success) =>
			{
				if(reload_success)
				{
					LoadList();
				}
				else
				{
					SceneManager.BackScene();
				}
			};
			AllianceManager.alliance_id = -1;
			AllianceMain.Connector.RequestAlliance(AllianceManager.alliance_id, callback_load);
		}
	}

	public void Reload()
	{
		// The id is saved before Alliance is cleared, because WaitLoad waits for Alliance to
		// become non-null again. Reload leaves Func on WaitLoad, so when it is set as Func it runs
		// only once.
		int alliance_id = AllianceMain.Connector.Alliance.alliance_id;
		AllianceMain.Connector.Alliance = null;
		m_Proc.Func = WaitLoad;
		AllianceMain.Connector.RequestAlliance(alliance_id, null);
	}

	//=========================================================================
	// protected
	//=========================================================================

	/// <summary>
	///     単体生成時の処理
	/// </summary>
	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		// Removes the panel group that Create opened.
		UIManager.ClearGroup(AllianceMain.GetGroupName(AllianceMain.Group.TOP));
	}

	//=========================================================================
	// private
	//=========================================================================


	/// <summary>
	///		初期化
	/// </summary>
	void Init()
	{
		m_BtnJoin.onClick				= OnClickJoin;
		m_BtnInvite.onClick				= OnClickInvite;
		m_BtnDonation.onClick			= OnClickDonation;
		m_BtnOpen.onClick				= OnClickOpen;
		m_BtnAppealChange.onClick		= OnClickAppealChange;
		// Validate limits typed newlines; the comment field itself stays disabled until LoadList
		// enables it for the leader.
		m_InpComment.validator			+= Validate;
		m_Proc.Func = WaitLoad;
	}

	// シーン開始処理
	void Process()
	{
		// Runs every frame while idle; it does nothing until DonationAdd is positive.
		if(DonationAdd > 0)
		{
			UIManager.BeginGroup("alliance_wall");
			// An invisible wall is put in front of the UI to block taps during the animation;
			// DonationProcess clears its group when finished.
			UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_invisible.prefab", UIAnchor_.UI_FORE);
			UIManager.EndGroup();
			m_Countup			= 0;
			m_Delta				= 0;

			// m_Delta was just zeroed, so this always starts the animation clock at 1.0, i.e. half
			// of DonationAdd is shown at once.
			if(m_Delta < 1.0f)
			{
				m_Delta = 1.0f;
			}

			m_DonationNow	= AllianceMain.Connector.Alliance.donation_now;
			m_DonationNext	= AllianceMain.Connector.Alliance.donation_next;
			m_DonationPrev	= AllianceMain.Connector.Alliance.donation_prev;

			//リスト更新用
			int alliance_id = AllianceMain.Connector.Alliance.alliance_id;
			// Clearing Alliance and re-requesting fetches the post-donation values while the
			// animation runs from the copies above; isDone stays false so buttons ignore taps
			// meanwhile.
			AllianceMain.Connector.Alliance = null;
			AllianceMain.Connector.RequestAlliance(alliance_id, null);
			AllianceManager.isDone = false;
			m_Proc.Func = DonationProcess;
		}
	}

	void WaitLoad()
	{
		// Waits while a donation animation is pending or no alliance data has arrived yet.
		if(DonationAdd > 0 || AllianceMain.Connector.Alliance == null)
		{ 
		}
		else
		{
			// A member's alliance id is stored in the player's resource data and in
			// AllianceManager.
			if(AllianceMain.Connector.Alliance.is_my_alliance == (int)SystemConstants.AllianceStatus.ENTRY)
			{
				PlayerContext.resource.alliance_id = AllianceMain.Connector.Alliance.alliance_id;
				AllianceManager.alliance_id	= AllianceMain.Connector.Alliance.alliance_id;
			}
			LoadList();
			m_Proc.Func = Process;
			AllianceManager.isDone				= true;
		}
	}

	//寄付増加演出
	void DonationProcess ()
	{
		// The speed depends on size. Under 1000 the extra 2.0 pushes m_Delta past 2 on the first
		// frame, so it ends at once. Under 10000 it gains 0.1 per frame: at 60 fps, m_Delta goes
		// 1.0 to about 1.117, showing 2791 of 5000, and reaches 2 in about nine frames. From 10000
		// up only real time counts, so the count-up takes about one second.
		m_Delta += Time.deltaTime;
		if (DonationAdd < 1000){
			m_Delta += 2.0f;
		} else if (DonationAdd < 10000){
			m_Delta += 0.1f;
		}
		m_Countup = Mathf.FloorToInt(DonationAdd * (m_Delta * 0.5f));
		if (m_Countup > DonationAdd) {
			m_Countup = DonationAdd;
		}
		//レベル
		m_Donation.text = (m_DonationNow + m_Countup).ToString() + "/" + m_DonationNext.ToString();
		// The gauge moves only while the shown total has not passed the next-level threshold. It
		// is the fraction of this level's span: prev 100, next 300, current 200 gives 0.5.
		if (m_DonationNow + m_Countup <= m_DonationNext) {
			float next		= m_DonationNext;
			float prev		= m_DonationPrev;
			float current	= m_DonationNow + m_Countup;
			//現在タスクのためサーバーから取得したものを使用
			m_SldDonation.sliderValue = (current - prev)/(next - prev);
		}

		//演出終了
		if(DonationAdd <= m_Countup)
		{
			// Removes the tap-blocking wall; WaitLoad then redraws from the re-requested alliance
			// data once it arrives.
			UIManager.ClearGroup("alliance_wall");

			//動作終了
			DonationAdd			= 0;
			m_Proc.Func			= WaitLoad;
		}

	}


	/// <summary>
	///		リスト更新
	/// </summary>
	void LoadList()
	{
		m_BtnLeaderName.GetComponentInChildren<UILabel>().text	= AllianceMain.Connector.Alliance.leader_name;
		m_BtnLeaderName.onClick									= OnClickLeader;
		m_AllianceName.text										= AllianceMain.Connector.Alliance.name;
		m_Rank.text												= AllianceMain.Connector.Alliance.rank.ToString();
		m_Level.text											= AllianceMain.Connector.Alliance.level.ToString();
		m_Members.text											= AllianceMain.Connector.Alliance.member_num + "/" + AllianceMain.Connector.Alliance.member_max;
		// Bonuses arrive multiplied by 100, so 250 shows as "+2.5%".
		m_ExpBonus.text											= "+" + (AllianceMain.Connector.Alliance.exp_bonus_m100/100.0f).ToString("F1") + "%";
		m_MaterialBonus.text									= "+" + (AllianceMain.Connector.Alliance.material_bonus_m100/100.0f).ToString("F1") + "%";
		m_Donation.text											= AllianceMain.Connector.Alliance.donation_now + "/" + AllianceMain.Connector.Alliance.donation_next;
		// The recruit and invite flags are appended to the localization key, so each flag value
		// needs its own key.
		m_TxtRecruit.text										= Localization.instance.Get("ALLIANCE_RECRUIT_STATE_" + AllianceMain.Connector.Alliance.is_recruit);
		m_TxtSolicitation.text      							= Localization.instance.Get("ALLIANCE_SOLICITATION_STATE_" + AllianceMain.Connector.Alliance.flg_invite);

		float next = AllianceMain.Connector.Alliance.donation_next;
		float prev = AllianceMain.Connector.Alliance.donation_prev;
		float current = AllianceMain.Connector.Alliance.donation_now;

		m_SldDonation.sliderValue								= (current - prev)/(next - prev);

		m_InpComment.text										= AllianceMain.Connector.Alliance.comment;
		// The comment is read-only unless the viewer is the leader of this alliance, as set below.
		m_InpComment.enabled									= false;


		// Members see donation and appeal-mark controls in place of join and scout. Only the
		// leader also gets the rename button and an editable comment.
		if(AllianceMain.Connector.Alliance.is_my_alliance == (int)SystemConstants.AllianceStatus.ENTRY)
		{
			m_BtnInvite.transform.parent.gameObject.SetActive				(false);
			m_BtnJoin.transform.parent.gameObject.SetActive					(false);
			m_BtnDonation.transform.parent.gameObject.SetActive				(true);
			m_AppealRoot.SetActive											(true);
			
			if(PlayerContext.userID == AllianceMain.Connector.Alliance.leader_user_id)
			{
				m_BtnAllianceName.onClick									= OnClickAllianceName;
				m_BtnAllianceName.gameObject.SetActive						(true);
				m_InpComment.enabled										= true;
				m_InpComment.onSubmit										= OnSubmitComment;
			}
			else
			{
				m_BtnAllianceName.gameObject.SetActive						(false);
			}
		}
		else 
		{
			m_BtnInvite.transform.parent.gameObject.SetActive				(true);
			m_BtnJoin.transform.parent.gameObject.SetActive					(true);
			m_BtnDonation.transform.parent.gameObject.SetActive				(false);
			m_AppealRoot.SetActive											(false);

			// Both the Allow case and any other recruit type show the application label; only
			// AutoAllow shows the automatic-join label.
			if(AllianceMain.Connector.Alliance.is_recruit == (int)SystemConstants.AllianceJoinType.AutoAllow)
			{ 
				m_BtnJoinLabel.text											= Localization.instance.Get("ALLIANCE_BUTTON_JOIN_AUTO");
			}
			else if(AllianceMain.Connector.Alliance.is_recruit == (int)SystemConstants.AllianceJoinType.Allow)
			{
				m_BtnJoinLabel.text											= Localization.instance.Get("ALLIANCE_BUTTON_JOIN_APPLICATION");
			}
			else
			{
				m_BtnJoinLabel.text											= Localization.instance.Get("ALLIANCE_BUTTON_JOIN_APPLICATION");
			}

			m_TxtInvite.text												= AllianceMain.Connector.Alliance.enable_invitereq_msg;
			m_TxtJoin.text													= AllianceMain.Connector.Alliance.enable_joinreq_msg;

			// A disabled button is greyed, shown with the pressed sprite, and has its collider
			// turned off so it cannot be tapped.
			if(AllianceMain.Connector.Alliance.enable_invitereq != 1)
			{
				m_BtnInvite.GetComponentInChildren<UISlicedSprite>().spriteName	= "ibtn_entry_pressed";
				m_BtnInvite.GetComponentInChildren<UILabel>().color				= new Color(0.8f,0.8f,0.8f);
				m_BtnInvite.gameObject.collider.enabled						= false;
			}
			else
			{
				m_BtnInvite.GetComponentInChildren<UISlicedSprite>().spriteName	= "ibtn_entry_idle";
				m_BtnInvite.GetComponentInChildren<UILabel>().color				= Color.white;
				m_BtnInvite.gameObject.collider.enabled						= true;
			}
			// Joining is also blocked whenever the alliance's recruit type is Disallow, whatever
			// enable_joinreq says.
			if(AllianceMain.Connector.Alliance.enable_joinreq != 1 || AllianceMain.Connector.Alliance.is_recruit == (int)SystemConstants.AllianceJoinType.Disallow)
			{
				m_BtnJoin.GetComponentInChildren<UISlicedSprite>().spriteName	= "ibtn_entry_pressed";
				m_BtnJoin.GetComponentInChildren<UILabel>().color							= new Color(0.8f,0.8f,0.8f);
				m_BtnJoin.gameObject.collider.enabled						= false;
			}
			else
			{
				m_BtnJoin.GetComponentInChildren<UISlicedSprite>().spriteName	= "ibtn_entry_idle";
				m_BtnJoin.GetComponentInChildren<UILabel>().color							= Color.white;
				m_BtnJoin.gameObject.collider.enabled						= true;
			}
		}
	}

	void OnClickAllianceName(GameObject go)
	{
		//ボタンがある場合処理を通す
		if(m_Proc == null || m_Proc.Func != Process)	{ return; }
		// Repeats LoadList's checks: the viewer must belong to an alliance and be the leader.
		if(AllianceMain.Connector.Alliance.is_my_alliance == (int)SystemConstants.AllianceStatus.NONE 
			|| PlayerContext.userID != AllianceMain.Connector.Alliance.leader_user_id)	{ return; }
		if(!AllianceManager.isDone)																	{ return; }

		UIManager.BeginGroup("alliance_name");
		UIManager.InstantiatePanel("Assets/Resources/Prefabs/Alliance/ui_alliance_name.prefab", UIAnchor_.UI_FORE);
		UIManager.EndGroup();
	}

	void OnClickOpen(GameObject go)
	{
		// Toggles the button's localization key between the view-more and close keys and
		// relocalizes it; keys other than these two are left unchanged.
		if (m_BtnOpen.GetComponentInChildren<UILocalize>().key == "OTHER_BUTTON_VIEW_MORE") {
			m_BtnOpen.GetComponentInChildren<UILocalize>().key = "OTHER_BUTTON_CLOSE";
		}
		else if (m_BtnOpen.GetComponentInChildren<UILocalize>().key == "OTHER_BUTTON_CLOSE") {
			m_BtnOpen.GetComponentInChildren<UILocalize>().key = "OTHER_BUTTON_VIEW_MORE";
		}
		m_BtnOpen.GetComponentInChildren<UILocalize>().Localize();
	}

	/// <summary>
	///		声変更
	/// </summary>
	void OnSubmitComment (string str)
	{
		//ボタンがある場合処理を通す
		if(m_Proc == null || m_Proc.Func != Process)	{ return; }
		if(!AllianceManager.isDone)						{ return; }
		
		//処理止め
		AllianceManager.isDone = false;
		// Parking the state machine blocks other handlers until the server callback restores
		// Process.
		m_Proc.Func = null;

		int start	= 0;				//改行検出
		int index	= 0;				
		int i		= 0;				//改行数
		// Finds up to MAX_LINE newlines and keeps the position of the last one found. The loop
		// ends with i equal to MAX_LINE only when ten newlines exist, and the text is then cut
		// before the tenth, keeping ten lines: for 12 lines, the last two are dropped.
		for(i = 0; i < MAX_LINE; i++)
		{
			start = str.IndexOf("\n", start);
			if(start < 0)
			{
				break;
			}
			index = start;
			start++;
		}
		if(i >= MAX_LINE)
		{
			str = str.Substring(0, index);
		}

		System.Action<bool> callback_OnSubmitComment = (success)=>
		{
			// The callback restores the screen whether or not the request succeeded, showing the
			// trimmed text.
			m_InpComment.text					= str;
			m_Proc.Func							= Process;
			AllianceManager.isDone				= true;
		};
		AllianceMain.Connector.RequestAllianceCommentSet(str, callback_OnSubmitComment);
	}

	//寄付ボタンタップ
	void OnClickDonation(GameObject go)
	{
		//ボタンがある場合処理を通す
		if(m_Proc == null || m_Proc.Func != Process)								{ return; }
		// Only members can open the donation panel, which is shown over a translucent wall in its
		// own group.
		if(AllianceMain.Connector.Alliance.is_my_alliance == (int)SystemConstants.AllianceStatus.NONE) { return; }
		if(!AllianceManager.isDone)																	{ return; }

		UIManager.BeginGroup("alliance_donation");
		UIManager.InstantiatePanel("Assets/Resources/Prefabs/Alliance/ui_alliance_donation.prefab", UIAnchor_.UI_FORE);
		UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", UIAnchor_.UI_FORE, UIAnchor.Side.Center);	
		UIManager.EndGroup();
	}

	//リーダーネームタップ
	void OnClickLeader(GameObject go)
	{
		//ボタンがある場合処理を通す
		if(m_Proc == null || m_Proc.Func != Process)	{ return; }
		if(!AllianceManager.isDone)						{ return; }	
			m_Proc.Func = null;
			// Opens the leader's profile in a new scene, passing the leader's user id.
			SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, new KeyValuePair<string, object>("user_id", AllianceMain.Connector.Alliance.leader_user_id));
	}

	//加入ボタンタップ
	void OnClickJoin(GameObject go)
	{
		//ボタンがある場合処理を通す		
		if(m_Proc == null || m_Proc.Func != Process)	{ return; }
		if(!AllianceManager.isDone)						{ return; }

		// The state machine stays parked while the confirm dialog is open; either choice of the
		// dialog resumes it.
		m_Proc.Func			= null;
		
		System.Action actionYes		= () =>
		{
			OnClickJoinOk(true, string.Empty);
		};
		
		System.Action actionNo		= () =>
		{
			m_Proc.Func			= Process;
		};
		
		string str			= string.Empty;
		// The prompt key follows the recruit type; for any other type it stays empty.
		if(AllianceMain.Connector.Alliance.is_recruit == (int)SystemConstants.AllianceJoinType.AutoAllow)
		{
			str				= "ALLIANCE_NO_COMMENT_JOIN_AUTO";
		}
		else if(AllianceMain.Connector.Alliance.is_recruit == (int)SystemConstants.AllianceJoinType.Allow)
		{
			str				= "ALLIANCE_NO_COMMENT_JOIN_REQUEST";
		}
		
		ConfirmDialog.Open(Localization.instance.Get(str), UIAnchor_.UI_FORE, null, null, actionNo, actionYes, actionNo);
	}
	
	//加入ボタンコールベタ
	void OnClickJoinOk(bool success, string comment)
	{
		if(success)
		{
			// AutoAllow joins directly and Allow sends an application; both end in
			// callback_ResponseJoin.
			if(AllianceMain.Connector.Alliance.is_recruit == (int)SystemConstants.AllianceJoinType.AutoAllow)
			{
				AllianceMain.Connector.RequestAllianceJoinAuto(AllianceMain.Connector.Alliance.alliance_id, comment, callback_ResponseJoin);
			}
			else if(AllianceMain.Connector.Alliance.is_recruit == (int)SystemConstants.AllianceJoinType.Allow)
			{
				AllianceMain.Connector.RequestAllianceJoinReq(AllianceMain.Connector.Alliance.alliance_id, comment, callback_ResponseJoin);
			}
		}
		else
		{
			m_Proc.Func = Process;
		}
	}

	void callback_ResponseJoin(bool success)
	{
		// Reload runs on the next frame, whatever the result, and refetches this alliance to
		// refresh the buttons.
		m_Proc.Func = Reload;
	}
	//招待
	void OnClickInvite(GameObject go)
	{
		//ボタンがある場合処理を通す
		if(m_Proc == null || m_Proc.Func != Process)	{ return; }
		if(!AllianceManager.isDone)						{ return; }
		m_Proc.Func						= null;
		
		System.Action actionYes		= () =>
		{
			OnClickInviteOk(true, string.Empty);
		};
		
		System.Action actionNo		= () =>
		{
			m_Proc.Func					= Process;
		};

		ConfirmDialog.Open(Localization.instance.Get("ALLIANCE_NO_COMMENT_SOLICITATION_REQUEST"), UIAnchor_.UI_FORE, null, null, actionNo, actionYes, actionNo);
	}
	
	//招待ボタンコールバック
	void OnClickInviteOk(bool success, string comment)
	{
		if(success)
		{
			AllianceMain.Connector.RequestAllianceInviteReq(AllianceMain.Connector.Alliance.alliance_id, comment, callback_ResponseInvite);
		}
		else
		{
			m_Proc.Func = Process;
		}
	}
	void callback_ResponseInvite(bool success)
	{
		// Like the join response, this schedules one Reload to refresh the screen whatever the
		// result.
		m_Proc.Func = Reload;
	}	

	/// <summary>
	///		アピールマーク設定
	/// </summary>
	void OnClickAppealChange(GameObject go)
	{
		// Passes the tap on to AllianceManager, which handles the appeal-mark settings.
		AllianceManager.Instance.OnClickManage(go);
	}

	char Validate(string text, char ch)
	{
		int start	= 0;
		int i		= 0; 
		// Counts newlines already in the text, stopping at MAX_LINE. A new newline is refused once
		// nine exist, keeping the comment at ten lines, and any character is refused once ten
		// exist.
		for(i = 0; i < MAX_LINE; i++)
		{
			start = text.IndexOf("\n", start);
			if(start < 0)
			{
				break;
			}
			start++;
		}
		if(ch == '\n' &&  i >= MAX_LINE - 1)
		{
			// Returns '\0' in place of the typed character.
			return '\0';
		} 

		if(i >= MAX_LINE)
		{
			return '\0';
		}
		return ch;
	}
}
