/*
 * Shows the level-up results of a conversion as a chain of dialogs, each built from one Proc value
 * that indexes both the prefab path and the title key. When a dialog closes, ClosedWindow opens
 * the next one the response still calls for: unit level-up, then skill level-ups, then newly
 * learned skills, skipping any step whose list is empty. At most three dialogs appear for one
 * response, and each keeps its own UI group named after its title key.
 */
using UnityEngine;
using System;

/// <summary>
/// EXP変換報酬でのレベルアップ演出
/// </summary>
public class ActionPointExpConvertLvUp : MonoBehaviour
{
	/// <summary>
	/// Values index PATH and TITLE, so the enum order has to match the order of both arrays.
	/// </summary>
	public enum Proc
	{
		MS_LV_UP,		// 機体のLv上昇
		SKILL_LV_UP,	// スキルのLv上昇
		SKILL_LEARN,	// スキル覚える
	}
	
	/// <summary> 演出用prefabパス </summary>
	private static readonly string[] PATH = {
		"Assets/Resources/Prefabs/ActionUI/MsTop/act_point_exp_ms_lvup_dialog.prefab",		// 機体のLv上昇
		"Assets/Resources/Prefabs/ActionUI/MsTop/act_point_exp_skill_lvup_dialog.prefab",	// スキルのLv上昇
		"Assets/Resources/Prefabs/ActionUI/MsTop/act_point_exp_skill_learn_dialog.prefab",	// スキル覚える
	};
	
	/// <summary> ダイアログ名 </summary>
	private static readonly string[] TITLE = {
		"ACT_PLAY_CONV_LEVEL_UP_LABEL",	// 機体Lv名表示フォーマット
		"ACT_PLAY_SKILL_LEVELUP",		// スキルのLv上昇名表示
		"ACT_PLAY_SKILL_EARN",			// スキル覚えた
	};
	
	
	
	/// <summary> ウィンドウ </summary>
	[SerializeField] private WindowBase m_Window;
	/// <summary> タイトル表示ラベル </summary>
	[SerializeField] private UILabel m_TxtTitle;
	/// <summary> 情報表示ラベル </summary>
	[SerializeField] private UILabel m_TxtMessage;
	/// <summary> OK </summary>
	[SerializeField] private UIEventListener m_BtnOk;
	
	
	/// <summary> 処理形態 </summary>
	private Proc m_Proc;
	/// <summary> API Response </summary>
	private ActplayPointExpConvertResponse m_Response;




	/// <summary>
    /// [MonoBehaviour]
    /// </summary>
    private void Start()
    {
	}




	/// <summary>
    /// [MonoBehaviour]
    /// </summary>
	void Update()
	{
	}




	/// <summary>
    /// [MonoBehaviour]
    /// </summary>
	void Awake()
	{
	}




	/// <summary>
    /// [MonoBehaviour]
    /// </summary>
	void OnDestroy()
	{
		// APIの返答は消しておく
		m_Response = null;
	}




	/// <summary>
	/// 作成
	/// </summary>
    public bool Create(ActplayPointExpConvertResponse response, Proc proc)
	{
		if(response == null)
		{
			return false;
		}

		// The title key doubles as the UI group name that ClosedWindow clears; since keys differ
		// per Proc, the next dialog's group can open before the current one's is cleared.
		UIManager.BeginGroup(TITLE[(int)proc]);
		// Create sets up the component on the instantiated prefab, not the object it is called on.
		// If the prefab lacks the component, nothing is set up but true is still returned.
		ActionPointExpConvertLvUp expConvert = UIManager.Instantiate(PATH[(int)proc], "overlay").GetComponent<ActionPointExpConvertLvUp>();
		if(expConvert != null)
		{
			expConvert.m_Proc = proc;
			expConvert.m_Response = response;
			expConvert.Init();
		}

		UIManager.EndGroup();
		
		return true;
    }
	

	/// <summary>
	/// 初期化
	/// </summary>
	private void Init()
	{
		// SE再生
		SeManager.PlaySE(78);
		
		// パネル
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;

		// OK
		m_BtnOk.onClick = delegate(GameObject go)
		{
			m_Window.Close();
		};
		
		
		// Every Proc fills [VALUE_01] with the unit's new level, whichever dialog is shown.
		m_TxtTitle.text = Localization.instance.Get(TITLE[(int)m_Proc]).Replace("[VALUE_01]", m_Response.ms_level_after.ToString());
		
		if(m_TxtMessage != null)
		{
			switch(m_Proc)
			{
			// スキルのLv上昇
			case Proc.SKILL_LV_UP:
				for(int i1 = 0, i1max = m_Response.ms_level_up_skill_list.Length; i1 < i1max; ++i1)
				{
					// Lines are appended to whatever the label already holds, with a newline
					// before each entry but the first; MS_LV_UP has no case and leaves the message
					// untouched.
					m_TxtMessage.text += ((i1 == 0) ? string.Empty : "\n")
						+ Localization.Localize("ACT_ROOM_SKILL_LEVELUP_LIST")
							.Replace("[NAME_01]", m_Response.ms_level_up_skill_list[i1].name)
							.Replace("[VALUE_01]", m_Response.ms_level_up_skill_list[i1].level_before.ToString())
							.Replace("[VALUE_02]", m_Response.ms_level_up_skill_list[i1].level_after.ToString());
				}
				break;
			// スキル習得
			case Proc.SKILL_LEARN:
				for(int i1 = 0, i1max = m_Response.ms_new_skill_list.Length; i1 < i1max; ++i1)
				{
					m_TxtMessage.text += ((i1 == 0) ? string.Empty : "\n")
						+ Localization.Localize("ACT_ROOM_SKILL_EARN_LIST")
							.Replace("[NAME_01]", m_Response.ms_new_skill_list[i1].name)
							.Replace("[VALUE_01]", m_Response.ms_new_skill_list[i1].level.ToString());
				}
				break;
			}
		}
	}




	/// <summary>
	/// 閉じるを押したら
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(gameObject);
	}




	/// <summary>
	/// ウィンドウが開いたとき
	/// </summary>
	private void OpenedWindow(WindowBase win)
	{
	}




	/// <summary>
	/// ウィンドウが閉じたとき
	/// </summary>
	private void ClosedWindow(WindowBase win)
	{
		ActionPointExpConvertLvUp expConvert = new ActionPointExpConvertLvUp();
		
		switch(m_Proc)
		{
		// 機体のLv上昇
		case Proc.MS_LV_UP:
			// A unit level-up moves to skill level-ups when any exist, otherwise to newly learned
			// skills; SKILL_LEARN ends the chain.
			if(m_Response.ms_level_up_skill_list.Length > 0)
			{
				expConvert.Create(m_Response, Proc.SKILL_LV_UP);
			}
			else if(m_Response.ms_new_skill_list.Length > 0)
			{
				expConvert.Create(m_Response, Proc.SKILL_LEARN);
			}
			break;
		// スキルのLv上昇
		case Proc.SKILL_LV_UP:
			if(m_Response.ms_new_skill_list.Length > 0)
			{
				expConvert.Create(m_Response, Proc.SKILL_LEARN);
			}
			break;
		// スキル習得
		case Proc.SKILL_LEARN:
			break;
		}
		
		// The next dialog is created before this object is destroyed, so it receives the response
		// while still set; OnDestroy then clears this copy.
		Destroy(gameObject);
		
		UIManager.ClearGroup(TITLE[(int)m_Proc]);
	}
}
