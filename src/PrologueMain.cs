/*
 * Drives the prologue scene as a per-frame state machine: Update runs m_Proc, and each step
 * assigns the next one to m_Proc.Func. Init loads the prologue UI and NationTop, then chooses the
 * opening from the world info and scene arguments: an unfinished-tutorial dialog, a season-change
 * dialog, direct nation selection for a nation change, or the first message. ProceedPhase moves
 * m_CurrentPhase through Welcome, Introduction, NationSelection, AfterSelection and PlaySkit to
 * MAX, which fades out and changes to "after_prologue". Wait steps poll flags set from outside,
 * such as EndOfSelection, ResetOfSelection and RequestWarRecords, or set by coroutines and tweens,
 * such as m_EndOfAnimation. The shared Connector carries the registration, season-change and
 * tutorial-replay results that PlaySkit uses to pick a skit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PrologueMain : SingletonBase<PrologueMain>
{
	#region Static

	/// <summary>
	/// ProceedPhase steps through these in declaration order by incrementing, so reordering them
	/// changes the flow; MAX is also the final phase.
	/// </summary>
	private enum ProloguePhase
	{
	    Welcome,
	    Introduction,
	    NationSelection,
		AfterSelection,
		PlaySkit,
	    MAX
	}

	#endregion // Static
	
	/// <summary>
	/// n秒待ってメッセージを表示する（タップでスキップ）
	/// </summary>
	[SerializeField]
	private float m_WaitTimeForFirstMessage = 2.5f;

	#region テキスト

	public string[] messagesWelcome;
	public string[] messagesIntroduction;
	public string[] messagesIntroductionSeasonChange;
    public string[] messagesAfterSelection;
    public string[] messagesAfterAnimation;

	/// <summary>
	/// 表示しているメッセージの数。
	/// ProloguePhase.Welcome 及び ProloguePhase.Introduction の時はシーンが進んでも減らさずに表示し続けている
	/// </summary>
	private int m_MesageCount;

	#endregion // テキスト

	#region データ

	/// <summary>
	/// ユーザーの国
	/// </summary>
	private string					m_NationName;

    // 署名データを含んだ、国選択時に作成されたアクションをサーバーに送信するために保持しておくコネクター
    private LoginConnector m_Connector = new LoginConnector();
	/// <summary>
	/// Shared with NationUserName, which sends registration and login through it; PlaySkit later
	/// reads the RegistUser, SeasonChange and TutorialReplay results stored on it.
	/// </summary>
	public LoginConnector			Connector					{ get { return m_Connector ; } set { m_Connector = value; } }

    // UI systems (PrologueViewにまとめる余地あり)
	private PrologueView			m_View;							// 各カットが保持しているデータへの参照透ける
	private PrologueMessage			m_MessageUI;					// メッセージ表示

    // シーン制御
	private ProloguePhase			m_CurrentPhase;					// シーンの位置
	private Procedure				m_Proc = new Procedure();		// 処理関数ポインタ

	#endregion // データ

	#region 選択完了後の演出制御

	/// <summary>
	/// 選択が完了したら呼ぶ
	/// </summary>
	private bool m_EndOfSelection;

	/// <summary>
	/// 国変更用に、ネーションセレクトをリセットさせる
	/// </summary>
	private bool m_ResetOfSelection;

	/// <summary>
	/// アニメーションが終了したらフラグをたてる
	/// </summary>
	private bool m_EndOfAnimation;

	#endregion // 選択完了・Animation終了後
	
	/// <summary>
	/// Seconds gathered by ShowFirstMessage toward m_WaitTimeForFirstMessage; reset to 0 once the
	/// welcome messages start.
	/// </summary>
	float				m_Elapse;

	/// <summary>
	/// 戦歴画面を表示するのに処理を委譲する
	/// </summary>
	private bool		m_RequestWarRecords;

	SkitPlayer			m_SkitPlayer;		// スキットプレイヤー

	/// <summary>
	/// 次のメッセージをタップしたときだけ表示する
	/// </summary>
	private bool m_bShowNextMessageOnTouch;
	/// <summary>
	/// Set-only flags written by other UI, such as NationUserName after login; WaitSelection polls
	/// them each frame.
	/// </summary>
	public bool EndOfSelection	{ set { m_EndOfSelection = value; } }
	public bool ResetOfSelection		{ set { m_ResetOfSelection = value; } }
	public bool RequestWarRecords { set { m_RequestWarRecords = value; } }

	public string NationName	{ set { m_NationName = value; } }

	public SkitPlayer SkitPlayer { get { return m_SkitPlayer; } set { m_SkitPlayer = value; } }

	override protected void OnSingletonDestroy()
	{
		UIManager.ClearGroup("nation_child");
		UIManager.ClearGroup("nation_user_name");
		UIManager.ClearGroup("prologue");
		
		// A request still running when the scene object is destroyed is aborted, so its callback
		// does not reach a destroyed object.
		if(m_Connector != null)
		{
			if(m_Connector.IsConnecting)
			{
				m_Connector.Abort();
			}
		}
	}

	SSvWorldInfo m_WorldInfo;
	/// <summary>
	/// TOPから受け取ったワールド情報
	/// </summary>
	public SSvWorldInfo WorldInfo
	{
		get
		{
			// Read lazily from the "world" scene argument and cached once found; when the argument
			// is absent the getter returns null and looks again on the next call.
			if(m_WorldInfo == null)
			{
				object world;
				if(SceneManager.CurrentScene.args != null &&
						SceneManager.CurrentScene.args.TryGetValue("world", out world))
				{
					m_WorldInfo = (SSvWorldInfo)world;
				}
			}
			return m_WorldInfo;
		}
	}

	/// <summary>
	/// シーン引数から国変更かどうかを取得する
	/// </summary>
	public bool IsNationChange
	{
		get
		{
			// Defaults to false when there are no scene arguments or no "isNationChange" key; when
			// the key is present, its value must be a boxed bool for the cast.
			bool isNationChange = false;
			
			if(SceneManager.CurrentScene.args != null)
			{
				object value;
			
				if(SceneManager.CurrentScene.args.TryGetValue("isNationChange", out value))
				{
					isNationChange = (bool)value;
				}
			}
	
			return isNationChange;
		}
	}

	/// <summary>
	/// シーズンが変わっているかどうか
	/// </summary>
	public bool IsSeasonChange
	{
		get
		{
			return WorldInfo != null &&
					WorldInfo.is_change_season != 0;
		}
	}

	/// <summary>
	/// 前回のチュートリアルが途中で終了しているかどうか
	/// </summary>
	public bool IsLastTutorialUnfinished
	{
		get
		{
			return WorldInfo != null &&
					WorldInfo.is_tutorial_change != 0;
		}
	}

	/// <summary>
	/// チュートリアルのリプレイかどうか
	/// </summary>
	public bool IsTutorialReplay
	{
		get	{ return TutorialManager.IsReplay; }
	}

	void Start()
	{
		// Start only queues Unload, which queues Init, so loading starts two frames after Update
		// first runs.
		m_Proc.Func = Unload;
	}

	void Update()
	{
		m_Proc.Execute();
	}

	void Unload()
	{
		m_Proc.Func = Init;
	}

	void Init()
	{
		//　アセット読み込み
		UIManager.BeginGroup("prologue");
		// Both prefabs are created inside the "prologue" group, which OnSingletonDestroy,
		// WaitFadeIn and PrologueView clear.
		m_View = UIManager.Instantiate("Assets/Resources/Prefabs/Prologue/ui_prologue.prefab", "ui") .GetComponent<PrologueView>();
		m_MessageUI = UIManager.Instantiate("Assets/Resources/Prefabs/Prologue/ui_prologue_message.prefab", "ui_fore").GetComponent<PrologueMessage>();
		m_MessageUI.gameObject.SetActive(false);
		UIManager.EndGroup();
		
		//　NationTop
		NationTop.Create();
		SingletonBase<NationTop>.Instance.NationsTweenerEnabled = false;
		SingletonBase<NationTop>.Instance.NationRecommendInfo = PlayerContext.nationRecommend;
		SingletonBase<NationTop>.Instance.NationRecommendInfoSetTime = PlayerContext.nationRecommendSetTime;
		SingletonBase<NationTop>.Instance.HideWarRecordButton();

		// タップイベントの受付
		m_View.tapEvent.onClick += (OnTapScreen);

		// 各要素の初期値
        m_CurrentPhase = ProloguePhase.Welcome;
		m_View.messageWindow.SetActive(false);

		// Checked before the season change, so when both flags are set the tutorial dialog is
		// shown and ShowFirstMessage later plays the welcome messages too.
		if(IsLastTutorialUnfinished)
		{
			// チュートリアルの途中で終了していた場合
			SimpleDialogL.Open(Localization.instance.Get(
								"NATION_SELECT_INFO_NEW_TUTORIAL"),
								"overlay",
								null,
								delegate()
								{
									m_Proc.Func = ShowFirstMessage;
								}
			);
			// WaitShowFirstMessage does nothing, so the scene idles until the dialog's callback
			// assigns ShowFirstMessage.
			m_Proc.Func = WaitShowFirstMessage;
		}
		else if(IsSeasonChange)
		{
			// シーズンが変わっている場合
			// 現在のシーズン、アカウントのシーズン
			int worldSeason = WorldInfo.season_id;
			int accountSeason = WorldInfo.account_season_id;

			UIManager.BeginGroup("prologue");
			NationInfoDialog.Open(
				"overlay",
				accountSeason,
				worldSeason,
				delegate()
				{
					m_Proc.Func = ShowFirstMessage;
				},
				delegate()
				{
					// The season dialog's second callback goes to the war records scene instead of
					// the messages.
					m_Proc.Func = ShowWarRecords;
				}
			);
			UIManager.EndGroup();

			m_Proc.Func = WaitShowFirstMessage;
		}
		else if(IsNationChange)
		{
			// 国変更は一発目のメッセージ無し
			m_Proc.Func = SelectNation;
		}
		else
		{
			m_Proc.Func = ShowFirstMessage;
		}
	}

	#region 戦歴表示

	private void ShowWarRecords()
	{
		// The war records scene is changed to with select_season set to -1; WaitShowWarRecords
		// then idles with no exit of its own.
		var args = new[] { new KeyValuePair<string, object>("select_season", -1) };
		SceneManager.ChangeScene("war_records", SceneManager.Type.Object, true, args);
		m_Proc.Func = WaitShowWarRecords;
	}

	private void WaitShowWarRecords()
	{
	}

	#endregion // 戦歴表示

	private void WaitShowFirstMessage()
	{
	}

	private void ShowFirstMessage()
	{
		// With the default m_WaitTimeForFirstMessage of 2.5, this waits until 2.5 seconds have
		// passed unless a tap has already set m_bShowNextMessageOnTouch.
		m_Elapse += Time.deltaTime;

		// 一定時間経過するか、ユーザーの画面タッチによって、一発目のメッセージを出す
		if(m_Elapse < m_WaitTimeForFirstMessage && !m_bShowNextMessageOnTouch)
		{
			return;
		}

		// The tap that skipped the wait is consumed here so it does not also advance WaitTouch
		// later.
		if(m_bShowNextMessageOnTouch)
		{
			m_bShowNextMessageOnTouch = false;
		}

		// A season change skips the welcome text and the space map and goes straight to nation
		// selection, unless the tutorial was also left unfinished.
		if(IsSeasonChange && !IsLastTutorialUnfinished)
		{
			// シーズンが変わっている場合は国名王選択から
			m_Proc.Func = SelectNation;
		}
		else
		{
			// 一度消して出し直しで初めからアニメーション
			m_Elapse = 0.0f;
			// Runs the welcome keys through PrologueMessage while the space map animation plays;
			// m_CurrentPhase stays Welcome.
			ShowMessageByUI(messagesWelcome);

			m_Proc.Func = PlayAnimationSpaceMap;
		}
	}

	/// <summary>
	/// 画面がタップされたら
	/// </summary>
	void OnTapScreen(GameObject _go)
	{
		m_bShowNextMessageOnTouch = true;
	}

	/// <summary>
	/// Acts only on a tap flag, including the one the message UI's end callback sets. It picks the
	/// message set for the current phase and advances the phase once m_MesageCount has reached that
	/// set's length. For example, a Welcome set of 3 keys ends with count 3, so the next call moves
	/// to Introduction; otherwise the set is replayed from its first key.
	/// </summary>
	private void WaitTouch()
	{
		if(!m_bShowNextMessageOnTouch)
		{
			return;
		}

		m_bShowNextMessageOnTouch = false;

		string[] messages;
		switch(m_CurrentPhase)
		{
		case ProloguePhase.Welcome:
			messages = messagesWelcome;
			break;
		case ProloguePhase.Introduction:
		    messages = IsSeasonChange ? messagesIntroductionSeasonChange : messagesIntroduction;
			break;
		default:
			messages = null;
			break;
		}

		if(messages == null || m_MesageCount >= messages.Length)
		{
            ProceedPhase();
        }
		else
		{
			ShowMessageByUI(messages);
		}
	}

	/// <summary>
	/// メッセージ表示
	/// </summary>
	private bool ShowMessage(string[] messages, ref int offset)
	{
        // Shows messages[offset] and moves offset on by one; past the end it resets offset to 0
        // and returns false. With 2 messages, offset 0 shows the first and becomes 1, and offset 2
        // returns false with offset 0.
        if(offset < messages.Length)
		{
            // メッセージUI
            SetLocalizeKey(messages[offset]);
            offset++;

            PlayMessageArrowAnimation();
		}
		else
		{
            offset = 0;
            return false;
        }
		
		return true;
	}

	private void SetLocalizeKey(string key)
	{
		// The "[FORCE_01]" placeholder is replaced with the nation name; if NationName was never
		// set, string.Replace with a null value removes the placeholder.
		m_View.messageLabel.text = Localization.instance.Get(key).Replace("[FORCE_01]", m_NationName);
	}

	/// <summary>
	/// The process callback records the index of each message as it starts. The end callback hides
	/// the UI, records the final count, which equals the number of keys when all were shown, and
	/// simulates a tap so WaitTouch moves on.
	/// </summary>
	private void ShowMessageByUI(string[] messages)
	{
        m_MessageUI.gameObject.SetActive(true);
		m_MessageUI.Setup(
			messages,
			(int count) => {
				m_MesageCount = count;
			},
			(int count) => {
				m_MessageUI.gameObject.SetActive(false);
				m_MesageCount = count;
				OnTapScreen(null);
			}
		);
	}

    /// <summary>
    /// 現在の状態から次に進む状態へ移行する
    /// </summary>
    private void ProceedPhase()
    {
        // MAX is never passed; a call at MAX re-enters the MAX case and queues StartTutorial
        // again.
        if(m_CurrentPhase != ProloguePhase.MAX)
        {
            m_CurrentPhase++;
        }

        switch(m_CurrentPhase)
        {
        case ProloguePhase.Introduction:
            // The first introduction line is written straight into the message label, which leaves
            // the count at 1. The arrow animation started inside ShowMessage is stopped right
            // after.
            m_MesageCount = 0;
            ShowMessage(IsSeasonChange ? messagesIntroductionSeasonChange : messagesIntroduction, ref m_MesageCount);
            m_View.messageWindow.SetActive(true);

            m_Proc.Func = WaitTouch;
            StopMessageArrowAnimation();
            break;

        case ProloguePhase.NationSelection:
            m_Proc.Func = SelectNation;
            break;

		// m_CurrentPhase is AfterSelection here and m_Proc waits for m_EndOfAnimation before
		// moving on to PlaySkit.
		case ProloguePhase.AfterSelection:
			// ObjectAlpha is active only on high quality; if inactive there is no fade to wait for
			// (a season change comes here without the space map animation).
			if( m_View.ObjectAlpha.gameObject.activeSelf ) {
				m_View.ObjectAlpha.to = 0f;
				m_View.ObjectAlpha.Play(false);
			} else {
				m_EndOfAnimation = true;
			}

			m_View.ObjectAlpha.onFinished = OnObjectAlphaFadeOutFinished;
            m_Proc.Func = WaitEndOfAnimation;
			break;

		case ProloguePhase.PlaySkit:
			// WaitSkitEnd idles; the next phase starts from the skit's end callback or directly
			// below when there is no skit.
			m_Proc.Func = WaitSkitEnd;

			m_View.messageWindow.SetActive(false);

			SSvSkit skit = null;
			// Skit source by priority: the season-change result, then the tutorial-replay
			// prologue, then the registration result, each null-checked at every level.
			if (IsSeasonChange) {
				if (Connector.SeasonChange != null && Connector.SeasonChange.skit != null) {
					skit = Connector.SeasonChange.skit;
				}
			} else if (IsTutorialReplay) {
				if (Connector.TutorialReplay != null &&
						Connector.TutorialReplay.prologue != null &&
						Connector.TutorialReplay.prologue.skit != null) {
					skit = Connector.TutorialReplay.prologue.skit;
				}
			} else {
				if (Connector.RegistUser != null && Connector.RegistUser.skit != null) {
					skit = Connector.RegistUser.skit;
				}
			}

			if (skit != null) {
				SkitPlayer = global::SkitPlayer.Open ("overlay", skit);
				SkitPlayer.PlaySceneAt (0, () => {
					SkitPlayer.Close ();
					ProceedPhase ();
				});
			} else {
				// Without a skit this recurses straight into MAX and queues StartTutorial.
				ProceedPhase ();
			}

			break;

        case ProloguePhase.MAX:
            m_Proc.Func = StartTutorial;
            break;

        default:
            break;
        }
    }

    private void StartTutorial()
    {
        // StartTutorial runs once and then waits on WaitFadeIn, so the fade is started only once.
        Fade.Start(Color.black, 2.0f);

        m_Proc.Func = WaitFadeIn;
    }

    private void WaitFadeIn()
    {
        if(Fade.IsDone)
        {
            // After the black fade, the scene changes to "after_prologue" without keeping the
            // current scene on the stack, the prologue UI is cleared, and clearing m_Proc.Func
            // stops all further steps.
            SceneManager.SetCurrentStack(false);
            SceneManager.ChangeScene("after_prologue", SceneManager.Type.Object, false, new KeyValuePair<string, object>[] {});

            UIManager.ClearGroup("prologue");

            m_Proc.Func = null;
        }
    }

    /// <summary>
    /// スペースマップを再生する
    /// </summary>
    private void PlayAnimationSpaceMap()
    {
        string animName = "work_prologue_b";
        // Rewinding to time 0 makes the clip restart from its beginning even if it played before.
        m_View.animation[animName].time = 0;
        m_View.animation.Play(animName);
        // The coroutine sets m_EndOfAnimation when the clip stops; WaitEndOfAnimationSpaceMap
        // polls that flag.
        StartCoroutine(_PlayAnimation(m_View.animation));

        m_Proc.Func = WaitEndOfAnimationSpaceMap;
    }

    private void WaitEndOfAnimationSpaceMap()
    {
        if(m_EndOfAnimation)
        {
            // 次のメッセージを表示させてタッチ待ちに
            PlayMessageArrowAnimation();
            // WaitTouch then waits for the tap flag, which the welcome message UI's end callback
            // also sets.
            m_Proc.Func = WaitTouch;
        }
    }

    /// <summary>
    /// 国選択画面を表示する
    /// </summary>
    private void SelectNation()
    {
        // 国選択画面ではメッセージを消す
        m_View.messageWindow.SetActive(false);

        // When NationTop is missing it is created and this step returns without changing
        // m_Proc.Func, so SelectNation runs again on the next frame and configures the new
        // instance.
        if(SingletonBase<NationTop>.Instance == null)
        {
            NationTop.Create();

            SingletonBase<NationTop>.Instance.NationRecommendInfo = PlayerContext.nationRecommend;
            SingletonBase<NationTop>.Instance.NationRecommendInfoSetTime = PlayerContext.nationRecommendSetTime;
            return;
        }

        SingletonBase<NationTop>.Instance.NationsTweenerEnabled = true;
		if(IsSeasonChange)
		{
			// The war records button appears only for a season change; NationTop requests it
			// through RequestWarRecords.
			SingletonBase<NationTop>.Instance.ShowWarRecordButton();
		}
		else
		{
			SingletonBase<NationTop>.Instance.HideWarRecordButton();
		}

        // Forced here because the nation-change and season-change paths arrive from Welcome; the
        // next ProceedPhase must move to AfterSelection.
        m_CurrentPhase = ProloguePhase.NationSelection;

        m_Proc.Func = WaitSelection;
    }

    /// <summary>
    /// Checks three flags in order within one frame. Completion clears the nation UI and advances
    /// the phase, a reset clears it and shows selection again, and a war records request leaves for
    /// that scene. A later check in the same frame can override the step set by an earlier one.
    /// </summary>
    private void WaitSelection()
    {
        // ネーションセレクト完了
        if(m_EndOfSelection)
        {
            RemoveNationView();

            ProceedPhase();
        }

        // ネーション名入力
        if(m_ResetOfSelection)
        {
            RemoveNationView();

            m_ResetOfSelection = false;
            m_Proc.Func = SelectNation;
        }

		if( m_RequestWarRecords ) {
			m_RequestWarRecords = false;
			m_Proc.Func = ShowWarRecords;
		}
    }

	private void PlayAnimation()
	{
		// Works like PlayAnimationSpaceMap but with the "work_prologue_a" clip, and goes on to
		// WaitEndOfAnimation, which calls ProceedPhase when the clip ends.
		string animName = "work_prologue_a";
		m_View.animation[animName].time = 0;
		m_View.animation.Play(animName);
		StartCoroutine(_PlayAnimation(m_View.animation));

		m_Proc.Func = WaitEndOfAnimation;
	}


	private void OnObjectAlphaFadeOutFinished( UITweener tween )
	{
		// The handler removes itself so a later finish of the same tween does not run it again.
		tween.onFinished -= OnObjectAlphaFadeOutFinished;
		m_EndOfAnimation = true;
	}

	private void WaitEndOfAnimation()
	{
        if(m_EndOfAnimation)
        {
            ProceedPhase();
        }
    }

	IEnumerator _PlayAnimation(Animation anim)
	{
	    // do-while yields one frame before the first isPlaying check, so a clip started this frame
	    // is seen playing before the loop ends.
	    do
	    {
	        yield return null;
	    }
	    while(anim.isPlaying);

		m_EndOfAnimation = true;
		yield break;
	}

    private void RemoveNationView()
    {
        // Clears both the nation UI children and the name-entry window created by NationUserName.
        UIManager.ClearGroup("nation_child");
		UIManager.ClearGroup("nation_user_name");
	}

	private void PlayMessageArrowAnimation()
	{
		m_View.messageArrow.animation.Play();
	}

	private void StopMessageArrowAnimation()
	{
	    m_View.messageArrow.animation.Stop();
	}
	
	private void PlayMessageWindowAnimation(float speed, Action callback)
	{
		// A positive speed plays from the start; zero or a negative speed starts at the clip's
		// end. Speed -1 plays "quest_comment" backward from its full length to 0.
		if(speed > 0.0f)
		{
			m_View.windowAnimation.Rewind("quest_comment");
		}
		else
		{
			m_View.windowAnimation["quest_comment"].time = m_View.windowAnimation["quest_comment"].length;
		}
		m_View.windowAnimation["quest_comment"].speed = speed;
		m_View.windowAnimation.Play();
		StartCoroutine(_MessageWindow(m_View.windowAnimation, callback));
	}

	private IEnumerator _MessageWindow(Animation anim, Action callback)
	{
	    // callback runs once, after the window animation has stopped; a null callback is skipped.
	    do
        {
            yield return null;
        }
		while(anim.isPlaying);

		if(callback != null)
        {
            callback();
        }

		yield break;
	}
	
	private void WaitSkitEnd()
	{
	}

	/// <summary>
	/// 国選択，または、国名入力へ戻る
	/// 国名入力→国名入力にすると、通常のアニメーションを挟まずに履歴に履歴が重ねられてしまう
	/// </summary>
	private void SendMessageBack()
	{
        // Has effect only during nation selection; WaitSelection turns the flag into a fresh
        // SelectNation.
        if(m_CurrentPhase == ProloguePhase.NationSelection)
        {
            m_ResetOfSelection = true;
        }
    }
}
