/*
 * Modal dialog for replaying the tutorial. Open instantiates the prefab on the ui_fore layer and
 * calls Set, which shows the replay status icons and wires every button. The summary button
 * switches to a paged summary view. The replay button closes the window and loads the prologue
 * scene with TutorialManager.IsReplay set. The close callback calls the caller's onClosedDialog
 * and then removes the dialog object. The current summary page is a static index shared by all
 * instances.
 */
using UnityEngine;
using System;

public class TutorialReplayDialog : ModalDialog
{
	/// <summary>
	/// チュートリアルタイトル
	/// </summary>
	[SerializeField]
	private UILabel m_LabelTitle;

	/// <summary>
	/// チュートリアルメッセージ（チュートリアルタイトルの下）
	/// </summary>
	[SerializeField]
	private UILabel m_LabelHeadMsg;

	/// <summary>
	/// チュートリアルメッセージ（真ん中あたり）
	/// </summary>
	[SerializeField]
	private UILabel m_LabelMainMsg;

	/// <summary>
	/// チュートリアル他のストーリー受理済アイコン
	/// </summary>
	[SerializeField]
	private GameObject m_ReplayStatusYet;

	/// <summary>
	/// チュートリアル他のストーリー未受理アイコン
	/// </summary>
	[SerializeField]
	private GameObject m_ReplayStatusNotYet;

	/// <summary>
	/// 概要ビューGameObject
	/// </summary>
	[SerializeField]
	private GameObject m_UiItemsSummary;

	/// <summary>
	/// チュートリアルビューGameObject
	/// </summary>
	[SerializeField]
	private GameObject m_UiItemsReplay;

	/// <summary>
	/// 概要
	/// </summary>
	[SerializeField]
	private UILabel m_LabelSummary;

	/// <summary>
	/// チュートリアル概要ボタン
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventSummary;

	/// <summary>
	/// もう一度プレイボタン
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventReplay;

	/// <summary>
	/// TutorialBackNextButtonNext
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventPageNext;

	//TutorialBackNextButtonBack
	[SerializeField]
	private UIEventListener m_EventPageBack;

	//TutorialCancelButton
	[SerializeField]
	private UIEventListener m_EventClose;

//	TutorialSummaryClose
	[SerializeField]
	private UIEventListener m_EventSummaryClose;

	/// <summary>
	/// 表示中の概要テキストのindex
	/// </summary>
	private static int summaryTextIndex = 0;
	/// <summary>
	/// Page count. Valid indices run from 0 to 6, shown with keys TUTORIAL_REPLAY_SUMMARY_TEXT1 to
	/// TUTORIAL_REPLAY_SUMMARY_TEXT7.
	/// </summary>
	private static int summaryTextCount = 7;

	/// <summary>
	/// Unityコールバック
	/// </summary>
	void Awake()
	{
	}

	// Use this for initialization
	private void Start ()
	{
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}

	private void OnDestroy()
	{
	}

	public static GameObject Open(Action onClosedDialog)
	{
		string PATH = "Assets/Resources/Prefabs/Quest/Tutorial/tutorial_dialog.prefab";
		GameObject root = UIManager.Instantiate(PATH, "ui_fore");

		// If Instantiate returns null, Set is skipped and null is returned to the caller.
		if (root != null) {
			root.GetComponent<TutorialReplayDialog> ().Set (onClosedDialog);
		}

		return root;
	}

	/// <summary>
	/// ダイアログを表示する
	/// </summary>
	/// <param name="onClosedDialog">ダイアログを閉じた時のコールバック</param>
	private void Set (Action onClosedDialog)
	{
		// Reads the flag from the QuestMain instance, where it was filled from the first quest
		// tree map response.
		bool isReplayYet = SingletonBase<QuestMain>.Instance.IsTutorialReplayYet;

		if (isReplayYet) {
			m_ReplayStatusYet.SetActive (true);
			m_ReplayStatusNotYet.SetActive (false);
		} else {
			m_ReplayStatusYet.SetActive (false);
			m_ReplayStatusNotYet.SetActive (true);
		}
	
		//概要イベント
		m_EventSummary.onClick = 
			delegate(GameObject go)
			{
				m_UiItemsReplay.SetActive (false);
				m_UiItemsSummary.SetActive (true);
				
				//概要を先頭にリセット
				summaryTextIndex = 0;
			
				//バックボタンを非表示に
				m_EventPageBack.gameObject.SetActive (false);
			
				//ヘッダテキストを概要に
				UILocalize localize = m_LabelTitle.GetComponentInChildren<UILocalize> ();
				localize.key = "TUTORIAL_REPLAY_TITLE_SUMMARY";
				localize.Localize ();
			
				SetCurrentSummaryText ();
			};
		
		//再生イベント
		m_EventReplay.onClick = 
			delegate(GameObject go)
			{
				Window.Close ();
				
				// ゲームチュートリアルへ飛ばす
				TutorialManager.IsReplay = true;
				SceneManager.ChangeScene ("prologue", SceneManager.Type.Object,true);
			};

		//バックボタン押下(OS固有のもの)
		Window.ClosedDelegate = delegate (WindowBase window)
		{
			if (onClosedDialog != null) {
				onClosedDialog();
			}
			// The caller's callback runs before the dialog object is removed.
			UIManager.RemoveUIObject(this.gameObject);
		};

		//左送りボタンイベント
		m_EventPageBack.onClick = 
			delegate(GameObject go)
			{
				//戻る
				summaryTextIndex --;

				//先頭に達した場合は戻るボタン非表示
				if (summaryTextIndex < 1) {
					m_EventPageBack.gameObject.SetActive (false);
				} 
				//最後に到達していなければNextボタン表示
				if (summaryTextIndex < (summaryTextCount - 1)) {
					// For example, going back from 6 to 5 shows Next again, because 5 is below 6.
					m_EventPageNext.gameObject.SetActive (true);
				}

				SetCurrentSummaryText ();
};

		//右送りボタンイベント
		m_EventPageNext.onClick = 
			delegate(GameObject go)
			{
				//送る
				summaryTextIndex ++;
				
				//後尾に達した場合は送るボタン非表示
				if (summaryTextIndex >= (summaryTextCount - 1)) {
					// For example, moving from 5 to 6 reaches the last index and hides Next. Back
					// is shown again from index 1 upward.
					m_EventPageNext.gameObject.SetActive (false);
				} 
				//先頭じゃなければ戻るボタン表示
				if (summaryTextIndex > 0) {
					m_EventPageBack.gameObject.SetActive (true);
				}

				SetCurrentSummaryText ();
			};

		//概要ウィンドウ閉じるボタン
		m_EventSummaryClose.onClick =
			delegate(GameObject go)
		    {
				// Uses the same Window.Close as the replay button and does not switch back to the
				// replay view.
				Window.Close ();
			};
	}

	/// <summary>
	/// 現在の概要を設定
	/// </summary>
	private void SetCurrentSummaryText()
	{
		//ラベルテキスト切り替え
		string summaryTextKey = "TUTORIAL_REPLAY_SUMMARY_TEXT" + (summaryTextIndex + 1);
						
		// Index 0 reads TUTORIAL_REPLAY_SUMMARY_TEXT1. The [NAME_01] placeholder in the localized
		// text is replaced with the player's user name.
		m_LabelSummary.text = 
			Localization.instance.Get (summaryTextKey).Replace ("[NAME_01]", PlayerContext.menuInfo.user_name);
	}
}
