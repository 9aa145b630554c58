/*
 * Shows a user's profile from the data cached in ProfileMain.Connector.UserProfile. Create either
 * re-runs Init on the existing singleton or instantiates the prefab inside the top profile group,
 * and Init wires the handlers and points the Procedure at LoadWait. LoadWait waits until the
 * profile is present, fills the screen through Reload and moves to Process, which keeps the two
 * text fields enabled. Many handlers act only while Func is Process and ProfileManager.isDone is
 * true, and several clear Func while a request or scene change is under way so further input is
 * ignored. Own and other users' profiles get different editable fields and buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProfileTop : SingletonBase<ProfileTop> {

	/// <summary>
	/// Line cap for the comment text, checked while typing by Validate and again on submit by
	/// OnSubmitComment.
	/// </summary>
	const int MAX_LINE = 10;

	#region SerializeField

	[SerializeField] UITexture m_TexNation;
	[SerializeField] UITexture m_TexPlayer;
	[SerializeField] UITexture m_TitleLogo;
	[SerializeField] UILabel m_UserName;
	[SerializeField] UILabel m_AllianceName;
	[SerializeField] UILabel m_Rank;   // レベル
	[SerializeField] UILabel m_Ranking;  // 撃破ランキング
	[SerializeField] UILabel m_Sortie;
	[SerializeField] UILabel m_Role;
	[SerializeField] UILabel m_ExpPoint;
	[SerializeField] UILabel m_Friend;
	[SerializeField] UIInput m_ColonyName;
	[SerializeField] UIInput m_Comment;
	[SerializeField] UISprite m_SprFriend;

	[SerializeField] UISlider m_SldRank;
	[SerializeField] GameObject m_LvMax;
	[SerializeField] GameObject m_BtnChgColonyName;

	[SerializeField] UIEventListener m_BtnMail;
	[SerializeField] UIEventListener m_BtnFavorite;
	[SerializeField] UILabel m_TxtFavorite;

	[SerializeField] UIEventListener m_BtnPlayer;
	[SerializeField] UIEventListener m_BtnAlliance;
	[SerializeField] UIEventListener m_BtnOpen;
	[SerializeField] UIEventListener m_BtnVisit;
	[SerializeField] UIEventListener m_BtnFriend;
	[SerializeField] UIEventListener m_BtnWarRecords;
	[SerializeField] UIEventListener m_BtnNationChange;

	[SerializeField] ReportSlideIO m_Slide;

	[SerializeField] UISprite m_SpriteNationColorIcon;
	[SerializeField] UILabel m_LabelNationColor;

	[SerializeField] UIEventListener m_CommentEvent;
	[SerializeField] UIEventListener m_ColonyNameEvent;
	#endregion

	#region Property

	/// <summary>
	/// Working copies of the profile's title and character ids: LoadWait reads them from the
	/// profile, and callback_FavoriteDialog writes them back on success.
	/// </summary>
	private int m_TitleId;
	public int TitleId {
		get { return m_TitleId; }
		set { m_TitleId = value; }
	}

	private int m_MonsId;
	public int MonsId {
		get { return m_MonsId; }
		set { m_MonsId = value; }
	}

	private int m_CharaId;
	public int CharaId {
		get { return m_CharaId; }
		set { m_CharaId = value; }
	}

	private int m_SelectId;
	public int SelectId {
		get { return m_SelectId; }
		set { m_SelectId = value; }
	}

	private int m_IconId;
	#endregion

	/// <summary>
	/// Static shortcut that reads the slide through the singleton, so it needs a live instance.
	/// </summary>
	public static ReportSlideIO Slide {
		get { return SingletonBase<ProfileTop>.Instance.m_Slide; }
	}

	/// <summary>
	/// Current per-frame step; OnSingletonDestroy sets it to null, which is why handlers test
	/// m_Proc for null before comparing Func.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	void Update() {

		m_Proc.Execute ();
	}


	#region Create
	public static void Create (int idx = 0, bool reverse = true) {

		// An existing instance is only re-initialised, so the slide animation, button set and
		// title below run only when the prefab is first created.
		if (SingletonBase<ProfileTop>.Instance != null) {
			SingletonBase<ProfileTop>.Instance.Init();
			return;
		}
		
		// Instantiating between BeginGroup and EndGroup files the prefab under the top group name,
		// the same name OnSingletonDestroy clears.
		UIManager.BeginGroup (ProfileMain.GetGroupName (ProfileMain.Group.TOP));
		
		ProfileTop profileTop = UIManager.Instantiate ("Assets/Resources/Prefabs/Profile/ui_profile_top.prefab", "ui").GetComponent<ProfileTop>();

		profileTop.Init ();

		UIManager.EndGroup ();

		Slide.PlayAnimation (idx, reverse, null);
		SingletonBase<ProfileManager>.Instance.m_ButtonSet.SetActive(true);

		BgCommon.title.text = Localization.Localize ("PROFILE_TITLE");
		
	}
	#endregion

	public void EnableEvents(bool enable) {
		SystemFunction.EnableEvents (gameObject, enable);
	}
	
	/// <summary>
	/// On success copies TitleId, CharaId and MonsId into the cached profile and redraws; events
	/// are turned back on in every case, undoing the DisableEvents in OnClickFavolite.
	/// </summary>
	public void callback_FavoriteDialog(bool success) {
		if (success) {
			ProfileMain.Connector.UserProfile.title_id = this.TitleId;
			ProfileMain.Connector.UserProfile.chara_id_char = this.CharaId;
			ProfileMain.Connector.UserProfile.chara_id_mons = this.MonsId;
			Reload ();
		}
		SystemFunction.EnableEvents (gameObject, true);
	}

	#region SingletonBase
	protected override void OnSingletonAwake() {


	}
	
	/// <summary>
	/// Nulls m_Proc so handlers firing late return early, then clears the UI group that Create
	/// filled.
	/// </summary>
	protected override void OnSingletonDestroy() {

		m_Proc = null;

		UIManager.ClearGroup(ProfileMain.GetGroupName(ProfileMain.Group.TOP));
	}

	/// <summary>
	/// Runs on first creation and on every later Create; the click and select handlers are assigned
	/// with =, so a rerun replaces them, and Func goes back to LoadWait so the profile is read
	/// again.
	/// </summary>
	private void Init() {

		m_BtnNationChange.onClick = OnClickNationChange;

		m_BtnFavorite.onClick = OnClickFavolite;

		m_BtnAlliance.onClick = OnClickAlliance;

		m_BtnOpen.onClick = OnClickOpen;

		m_Comment.onSelect = OnSelectCommentArea;
		m_ColonyName.onSelect = OnSelectColonyNameArea;

		m_Comment.validator += Validate;

		m_Proc.Func = LoadWait;
	}

	/// <summary>
	/// Polled each frame until the connector holds a profile. It then caches the ids, redraws and
	/// sets the visit button: hidden for the player's own profile, visible but disabled for another
	/// nation, enabled with OnClickVisit for the same nation. Only then does Func become Process,
	/// which opens the gate the handlers check.
	/// </summary>
	private void LoadWait() {
		
		if (ProfileMain.Connector.UserProfile != null) {

			this.TitleId = ProfileMain.Connector.UserProfile.title_id;
			this.CharaId = ProfileMain.Connector.UserProfile.chara_id_char;
			this.MonsId = ProfileMain.Connector.UserProfile.chara_id_mons;

			Reload ();

			// 自分自身のプロフィールでは「街訪問」を非表示にする.
			if (ProfileMain.Connector.UserProfile.user_id == PlayerContext.userID) {
				m_BtnVisit.gameObject.SetActive (false);
				
			// 他国のプロフィールでは「街訪問」を無効化
			} else if (ProfileMain.Connector.UserProfile.nation_id != PlayerContext.nationID) {
				// Disables every UIButton on the object rather than hiding it, so another nation's
				// visit button stays visible but cannot be pressed.
				foreach ( UIButton btn in m_BtnVisit.GetComponents<UIButton>() ) {
					btn.isEnabled = false;
				}
				
			// 上記以外で「同国の街訪問」ボタンを有効化
			} else {
				m_BtnVisit.gameObject.SetActive (true);
				m_BtnVisit.GetComponent<UIButton>().enabled = true;
				m_BtnVisit.onClick = OnClickVisit;
			}
			m_Proc.Func = Process;
		}
	}

	/// <summary>
	/// Runs every frame after loading and turns both text fields back on only when both are
	/// disabled; a single disabled field is left as it is.
	/// </summary>
	private void Process() {

		if (!m_ColonyName.enabled && !m_Comment.enabled) {
			m_ColonyName.enabled = true;
			m_Comment.enabled = true;
		}
	}

	/// <summary>
	/// Rewrites the labels, slider, textures and buttons from the cached profile; called from
	/// LoadWait and after the player or favorite dialog succeeds.
	/// </summary>
	private void Reload() {

		m_UserName.text = ProfileMain.Connector.UserProfile.user_name;
		m_AllianceName.text = ProfileMain.Connector.UserProfile.alliance_name;

		m_Rank.text = Localization.Localize ("PROFILE_RANK").Replace ("[VALUE_01]", ProfileMain.Connector.UserProfile.battle_level.ToString ());
		m_LvMax.SetActive (false);
		m_Ranking.text = ProfileMain.Connector.UserProfile.defeat_rank.ToString ();
		m_Sortie.text = ProfileMain.Connector.UserProfile.defeat_score.ToString ();

		int role = ProfileMain.Connector.UserProfile.alliance_role;
		// Roles 0, 1 and 2 pick the normal, top and assist keys; any other value passes
		// string.Empty to Localize.
		m_Role.text = Localization.Localize(role == 0 ? "PROFILE_POST_NORMAL" : role == 1 ? "PROFILE_POST_TOP" : role == 2 ? "PROFILE_POST_ASSIST" : string.Empty);

		m_ColonyName.text = ProfileMain.Connector.UserProfile.colony_name;

		m_ExpPoint.text = ProfileMain.Connector.UserProfile.battle_exp_cur + " / " + ProfileMain.Connector.UserProfile.battle_exp_next;

		// The slider shows progress inside the current level: prev 100, next 200, cur 150 gives
		// (150 - 100) / (200 - 100) = 0.5. Equal prev and next fill it to 1, avoiding a division
		// by zero, and a next of 0 or less empties it.
		if (ProfileMain.Connector.UserProfile.battle_exp_next > 0) {
			float next = (float)ProfileMain.Connector.UserProfile.battle_exp_next;
			float prev = (float)ProfileMain.Connector.UserProfile.battle_exp_prev;
			float cur = (float)ProfileMain.Connector.UserProfile.battle_exp_cur;

			if (next - prev == 0) {
				m_SldRank.sliderValue = 1f;
			} else {
				m_SldRank.sliderValue = (cur - prev) / (next - prev);
			}
		} else {
			m_SldRank.sliderValue = 0f;
		}


		m_Comment.text = ProfileMain.Connector.UserProfile.comment;

		// The player icon file name is the pic_id from the icon data looked up by the profile's
		// user_char_icon, plus .png.
		TextureLoader.Set(m_TexPlayer, TextureUtil.Path.PLAYER_ICON, DataContext.GetPlayerIcon (ProfileMain.Connector.UserProfile.user_char_icon).pic_id + ".png");

		// A title id of 0 or less shows the dummy texture in place of a logo.
		if (ProfileMain.Connector.UserProfile.title_id > 0) {
			TextureLoader.Set(m_TitleLogo, TextureUtil.Path.TITLE_LOGO, DataContext.GetFavoriteTitleBaseData (ProfileMain.Connector.UserProfile.title_id).pic_id + ".psd");
		} else {
			m_TitleLogo.mainTexture = ResourceLoader.Load ("Assets/Resources/Textures/dummy.png") as Texture;
		}

		// The nation icon name appends the nation id to a fixed prefix: nation 3 gives
		// em_ic_900003.png.
		TextureLoader.Set(m_TexNation, TextureUtil.Path.NATION_ICON, "em_ic_90000" + ProfileMain.Connector.UserProfile.nation_id + ".png");

		// 国旗アイコン再設定
		m_SpriteNationColorIcon.spriteName = NationSymbol.GetNationColorIconName(ProfileMain.Connector.UserProfile.nation_id);
		m_SpriteNationColorIcon.enabled = true;
		
		// 国属性名
		SSvNationBaseData nationBase = DataContext.GetNationBaseData(ProfileMain.Connector.UserProfile.nation_id);
		m_LabelNationColor.text = nationBase.name;

		// 自分のプロフィールを見てる時は「名前変更」画面に行く
		if (ProfileMain.Connector.UserProfile.user_id == PlayerContext.userID) {
			// Own profile: the name button, colony name and comment become editable with submit
			// handlers, mail and friend buttons are hidden, and war records open only when
			// open_season_result is nonzero; otherwise that button is disabled.
			m_BtnPlayer.onClick = OnClickPlayer;
			m_TxtFavorite.text = Localization.Localize ("OTHER_BUTTON_CHANGE");
			m_BtnChgColonyName.SetActive(true);
			m_ColonyName.collider.enabled = true;
			m_ColonyName.onSubmit = OnSubmitColonyName;
			
			m_Comment.collider.enabled = true;
			m_Comment.onSubmit = OnSubmitComment;
			m_BtnMail.gameObject.SetActive(false);
			m_BtnFriend.gameObject.SetActive(false);
			m_BtnWarRecords.gameObject.SetActive(true);
			if (ProfileMain.Connector.UserProfile.open_season_result != 0) {
				m_BtnWarRecords.onClick = OnClickWarRecords;
			} else {
				SystemFunction.DisableButton(m_BtnWarRecords.gameObject);
			}
			
			
		} else {
			// Another user's profile: editing colliders are off, mail goes to
			// ProfileManager.OnClickMail, war records are hidden, and the friend button's handler
			// and label follow frield_req_state.
			m_TxtFavorite.text = Localization.Localize ("OTHER_BUTTON_CONFIRMATION");
			m_BtnPlayer.collider.enabled = false;
			m_ColonyName.collider.enabled = false;
			m_BtnChgColonyName.SetActive(false);
			
			m_Comment.collider.enabled = false;
			m_BtnMail.gameObject.SetActive(true);
			m_BtnMail.onClick = SingletonBase<ProfileManager>.Instance.OnClickMail;
			m_BtnFriend.gameObject.SetActive(true);
			m_BtnWarRecords.gameObject.SetActive(false);
			
			// Values outside 0 to 3 leave the friend handler, label and sprite as they were.
			switch (ProfileMain.Connector.UserProfile.frield_req_state) {
			case 0: // 友人申請ボタン
				m_BtnFriend.onClick = OnClickFriend_Apply;
				m_Friend.gameObject.SetActive (false);
				m_SprFriend.gameObject.SetActive (true);
				break;
			case 1: // 後で届きますボタン
				m_BtnFriend.onClick = OnClickFriend_AppliedFromMe;
				m_Friend.gameObject.SetActive (true);
				m_Friend.text = Localization.Localize("PROFILE_APPLIED_FROM_ME");
				m_SprFriend.gameObject.SetActive (false);
				break;
			case 2: // 友人申請ボタン
				m_BtnFriend.onClick = OnClickFriend_AppliedFromOther;
				m_Friend.gameObject.SetActive (true);
				m_Friend.text = Localization.Localize("PROFILE_APPLIED_FROM_OTHER");
				m_SprFriend.gameObject.SetActive (false);
				break;
			case 3: // 友人ボタン
				m_BtnFriend.onClick = OnClickFriend_Friends;
				m_Friend.gameObject.SetActive (true);
				m_Friend.text = Localization.Localize("PROFILE_FRIEND");
				m_SprFriend.gameObject.SetActive (false);			
				break;
			}
			
		}

	}

	/// <summary>
	/// Not gated on Process. Requests the world list and, on success, finds the entry whose
	/// world_id equals the saved login world, then opens the prologue scene with it and
	/// isNationChange true; if none matches, world is passed as null. A failed request does
	/// nothing.
	/// </summary>
	void OnClickNationChange(GameObject go) {
		UnityEngine.Debug.Log("OnClickNationChange");

		LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(SaveContext.loginAccount, SaveContext.UUID, SaveContext.language);

		System.Action<bool> connectCallback = delegate(bool success) {
			if (!success) {
				return;
			}
			CommonWorldSelectResponse commResponse = ProfileMain.Connector.CommonWorldSelect;
			
			SSvWorldInfo worldInfo = null;
			foreach (SSvWorldInfo info2 in commResponse.world_list) {
				if (info2.world_id == SaveContext.loginWorld) {
					worldInfo = info2;
					break;
				}
			}
			
			var args = new KeyValuePair<string, object>[] {
				new KeyValuePair<string, object>("world", worldInfo),
				new KeyValuePair<string, object>("isNationChange", true)
			};
			SceneManager.ChangeScene("prologue", SceneManager.Type.Object, true, args);
		};
		
		ProfileMain.Connector.RequestCommonWorldSelect(connectCallback);
	}	

	private void OnClickFavolite(GameObject go) {

		// Input counts only after LoadWait has finished, while no request or scene change has
		// cleared Func, and once ProfileManager reports done.
		if (m_Proc == null || m_Proc.Func != Process) {
			return;
		}

		if (!ProfileManager.isDone) {
			return;
		}

		// The favorite dialog is opened and this screen's events stay disabled until
		// callback_FavoriteDialog turns them back on.
		ProfileFavorite.Create ();
		SystemFunction.DisableEvents (gameObject, true);
	}

	private void OnClickPlayer(GameObject go) {
		if (m_Proc == null || m_Proc.Func != Process){
			return;
		}
		if (!ProfileManager.isDone) {
			return;
		}
		// Redraws only on success but re-enables events in every case, so a failed edit does not
		// leave the screen locked.
		System.Action<bool> callback = delegate(bool success){
			if (success) Reload ();
			EnableEvents(true);
		};
		ProfilePlayer.Create(callback);
		EnableEvents (false);
	}

	private void OnClickOpen(GameObject go) {
		if (m_Proc == null || m_Proc.Func != Process){
			return;
		}
		if (!ProfileManager.isDone) {
			return;
		}
		// Swaps the button's key between VIEW_MORE and CLOSE; any other key is left unchanged but
		// is still re-localized below.
		if ( m_BtnOpen.GetComponentInChildren<UILocalize>().key == "OTHER_BUTTON_VIEW_MORE" ) {
			m_BtnOpen.GetComponentInChildren<UILocalize>().key = "OTHER_BUTTON_CLOSE";
		} else if ( m_BtnOpen.GetComponentInChildren<UILocalize>().key == "OTHER_BUTTON_CLOSE" ) {
			m_BtnOpen.GetComponentInChildren<UILocalize>().key = "OTHER_BUTTON_VIEW_MORE";
		}
		m_BtnOpen.GetComponentInChildren<UILocalize>().Localize();
	}

	private void OnClickVisit(GameObject go) {
		if (m_Proc == null || m_Proc.Func != Process){
			return;
		}
		if (!ProfileManager.isDone) {
			return;
		}

		// Visits the user named by the scene's user_id argument, falling back to the player's own
		// id when the key is missing or the scene has no args; the cast requires a boxed int.
		int userId = PlayerContext.userID;
		if (SceneManager.CurrentScene.args != null) {
			object id;
			if (!SceneManager.CurrentScene.args.TryGetValue("user_id", out id)) {
				id = PlayerContext.userID;
			}
			userId = (int)id;
		}
		
		SceneManager.ChangeScene ("colony_visit", SceneManager.Type.Object, true, new KeyValuePair<string, object> ("town-visit", userId));
		// Calls Pop until it returns null, emptying the object stack after the scene change is
		// requested; the loop has no body because the calls to Pop drive it.
		while (ProfileMain.ObjStacker.Pop () != null) {
		}
	}
	
	private void OnClickAlliance(GameObject go) {

		if (m_Proc == null || m_Proc.Func != Process)
			return;

		if (!ProfileManager.isDone) {
			return;
		}

		// Func is cleared before the change so further taps on this screen are ignored.
		m_Proc.Func = null;

		SceneManager.ChangeScene ("alliance", SceneManager.Type.Object, true, new KeyValuePair<string, object> ("alliance_id", ProfileMain.Connector.UserProfile.alliance_id));
		while (ProfileMain.ObjStacker.Pop () != null) {
		}
	}

	/// <summary>
	/// Clears Func while the request runs. The callback stores str in the cached profile whether or
	/// not the request succeeded, restores Process, and turns both fields and their colliders back
	/// on.
	/// </summary>
	private void OnSubmitColonyName(string str) {

		if (m_Proc == null || m_Proc.Func != Process)
			return;

		if (!ProfileManager.isDone) {
			return;
		}

		m_Proc.Func = null;

		System.Action<bool> callback = delegate(bool success) {

			ProfileMain.Connector.UserProfile.colony_name = str;

			m_Proc.Func = Process;
			m_ColonyName.collider.enabled = true;
			m_Comment.collider.enabled = true;
			m_ColonyName.enabled = true;
			m_Comment.enabled = true;

		};

		ProfileMain.Connector.RequestUserProfileColonyNameSet (str, callback);
	}

	private void OnSubmitComment(string str) {

		if (m_Proc == null || m_Proc.Func != Process)
			return;

		if (!ProfileManager.isDone) {
			return;
		}

		m_Proc.Func = null;

		// Finds up to MAX_LINE newlines, remembering the last one found. With ten or more, i
		// reaches 10 and the text is cut at the tenth newline, keeping ten lines; "a\nb" breaks at
		// i = 1 and is sent whole.
		int pos = 0;
		int posResult = 0;
		int i = 0;
		for (; i < MAX_LINE; i++) {
			pos = str.IndexOf ("\n", pos);
			if (pos < 0)
				break;
			posResult = pos;
			pos++;
		}
		if (i >= MAX_LINE) {
			str = str.Substring (0, posResult);
		}

		// The callback puts the possibly trimmed text back into the field in every case, but
		// updates the cached profile only on success.
		System.Action<bool> callback = delegate(bool success) {
			m_Comment.text = str;
			m_Proc.Func = Process;
			if (success) ProfileMain.Connector.UserProfile.comment = m_Comment.text;
			m_ColonyName.collider.enabled = true;
			m_Comment.collider.enabled = true;
			m_ColonyName.enabled = true;
			m_Comment.enabled = true;
		};

		ProfileMain.Connector.RequestUserProfileCommentSet (str, callback);
	}

	//友人申請ボタン
	private void OnClickFriend_Apply(GameObject go) {
		// Locks this screen's events and opens the friend scene's apply tab, passing the viewed
		// user's id as apply_user_id.
		SystemFunction.DisableEvents (gameObject);
		var args = new KeyValuePair<string, object>[] {
			new KeyValuePair<string, object> ("friend_tab", FriendDef.FriendTab.Apply),
			new KeyValuePair<string, object> ("apply_user_id", ProfileMain.Connector.UserProfile.user_id)
		};
		SceneManager.ChangeScene ("friend", SceneManager.Type.Object, true, args);
		while (ProfileMain.ObjStacker.Pop () != null) {
		}
	}

	//後で届きますボタン
	private void OnClickFriend_AppliedFromMe(GameObject go) {
		// Also opens the apply tab, but focuses the viewed account by account_id.
		SystemFunction.DisableEvents (gameObject);
		var args = new KeyValuePair<string, object>[] {
			new KeyValuePair<string, object> ("friend_tab", FriendDef.FriendTab.Apply),
			new KeyValuePair<string, object> ("focus_account_id", ProfileMain.Connector.UserProfile.account_id)
		};
		SceneManager.ChangeScene ("friend", SceneManager.Type.Object, true, args);
		while (ProfileMain.ObjStacker.Pop () != null) {
		}
	}

	//友人申請ボタン
	private void OnClickFriend_AppliedFromOther(GameObject go) {
		// Opens the notifications tab focused on the viewed account.
		SystemFunction.DisableEvents (gameObject);
		var args = new KeyValuePair<string, object>[] {
			new KeyValuePair<string, object> ("friend_tab", FriendDef.FriendTab.Notifications),
			new KeyValuePair<string, object> ("focus_account_id", ProfileMain.Connector.UserProfile.account_id)
		};
		SceneManager.ChangeScene ("friend", SceneManager.Type.Object, true, args);
		while (ProfileMain.ObjStacker.Pop () != null) {
		}
	}

	//友人ボタン
	private void OnClickFriend_Friends(GameObject go) {
		// Opens the friends tab focused on the viewed account.
		SystemFunction.DisableEvents (gameObject);
		var args = new KeyValuePair<string, object>[] {
			new KeyValuePair<string, object> ("friend_tab", FriendDef.FriendTab.Friends),
			new KeyValuePair<string, object> ("focus_account_id", ProfileMain.Connector.UserProfile.account_id)
		};
		SceneManager.ChangeScene ("friend", SceneManager.Type.Object, true, args);
		while (ProfileMain.ObjStacker.Pop () != null) {
		}
	}

	/// <summary>
	/// Gated only on ProfileManager.isDone. Season names are the localized PROFILE_SEASON text plus
	/// each id, with season 1 used when the profile lists none. A single season opens the war
	/// records scene at once; more than one opens a list starting at index 0 whose pick goes to
	/// callback_WarRecords.
	/// </summary>
	void OnClickWarRecords(GameObject go) {
		if (!ProfileManager.isDone) {
			return;
		}
		int[] seasonIds = ProfileMain.Connector.UserProfile.disp_season;
		if (seasonIds == null || seasonIds.Length == 0) {
			seasonIds = new int[]{ 1 };
		}
		string[] seasonNames = new string[seasonIds.Length];
		for (int i = 0; i < seasonIds.Length; i++) {
			seasonNames[i] = Localization.instance.Get("PROFILE_SEASON") + seasonIds[i].ToString();
		}
		if (seasonNames.Length > 1) {
			int selectIndex = 0;
			// The extra delegate hides this screen's object when shaderQuality is 0.
			ReportListSelect.Create(Localization.instance.Get("PROFILE_SEASON_SELECT"), seasonNames, 
				selectIndex, callback_WarRecords, 
				delegate () { if ((int)OptionContext.shaderQuality == 0) { SingletonBase<ProfileTop>.Instance.gameObject.SetActive(false); } });
		} else {
			var args = new KeyValuePair<string, object>[] {
				new KeyValuePair<string, object>("select_season", seasonIds[0])
			};
			SceneManager.ChangeScene ("war_records", SceneManager.Type.Object, true, args);
			while (ProfileMain.ObjStacker.Pop () != null) {
			}
		}

	}

	void callback_WarRecords(string SelectedItem) {
		// Ignores empty picks and any pick while Func is not Process, then clears Func so a second
		// pick cannot start another scene change.
		if (m_Proc == null || m_Proc.Func != Process || string.IsNullOrEmpty(SelectedItem)) {
			return;
		}
		m_Proc.Func = null;

		// The season number is parsed from the text after the localized "PROFILE_SEASON" prefix
		// of the picked item.
		int prefixLen = Localization.instance.Get("PROFILE_SEASON").Length;
		// For example, with a 6-character prefix and an item made of that prefix plus 12,
		// Substring(6, 2) gives 12; a remainder that is not a number makes int.Parse throw.
		int selId = int.Parse ( SelectedItem.Substring(prefixLen, SelectedItem.Length - prefixLen));

		var args = new KeyValuePair<string, object>[] {
			new KeyValuePair<string, object>("select_season", selId)
		};
		SceneManager.ChangeScene ("war_records", SceneManager.Type.Object, true, args);
		while (ProfileMain.ObjStacker.Pop () != null) {
		}
	}

	/// <summary>
	/// Selecting either field turns off the other's collider and deselects it, so only one field
	/// takes touches; the submit callbacks turn both colliders on again.
	/// </summary>
	void OnSelectCommentArea(UIInput input, bool isSelected) {
		m_ColonyName.collider.enabled = false;
		m_Comment.collider.enabled = true;
		if ( isSelected ) {
			m_ColonyName.selected = false;
		}
	}

	void OnSelectColonyNameArea(UIInput input, bool isSelected) {
		m_ColonyName.collider.enabled = true;
		m_Comment.collider.enabled = false;
		if ( isSelected ) {
			m_Comment.selected = false;
		}
	}

	/// <summary>
	/// NGUI validator for the comment: it counts the newlines already in the text, stopping at
	/// MAX_LINE, and returns '\0' to drop a character. Enter is dropped once 9 newlines exist,
	/// capping the text at ten lines, and every character is dropped once 10 exist. With 9
	/// newlines, typing a is kept but Enter is not.
	/// </summary>
	char Validate(string text, char ch) {
		
		int pos = 0;
		int i = 0;
		for (; i < MAX_LINE; i++) {
			pos = text.IndexOf ("\n", pos);
			if (pos < 0)
				break;
			pos++;
		}
		if (ch == '\n' && i >= 10 - 1) {
			return '\0';
		}
		
		if (i >= MAX_LINE)
			return '\0';
		else
			return ch;
		
	}
	
	#endregion
	
}
