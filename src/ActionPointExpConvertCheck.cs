/*
 * Confirmation step of the conversion: shows the unit name, the points to spend and the balance
 * after, and on OK sends the conversion request through ActionConnect. A successful response is
 * written into ActionMsTopMain's cached user and unit list, then either the level-up dialog chain
 * or a simple result dialog opens, the caller's callback gets true and the window closes. Cancel
 * and close give the callback false, while a request error only re-enables input and keeps the
 * dialog open.
 */
using UnityEngine;
using System;

/// <summary>
/// EXP変換報酬ポイントダイアログ
/// </summary>
public class ActionPointExpConvertCheck : SingletonBase<ActionPointExpConvertCheck>
{
	/// <summary> 機体名フォーマット </summary>
	private const string KEY_MS_NAME = "ACT_PLAY_CONV_CHECK_MS_NAME";
	/// <summary> 使用ポイント/取得後所持ポイント </summary>
	private const string KEY_USE_POINT = "ACT_PLAY_CONV_CHECK_USE_ACTION_POINT";
	/// <summary> 結果テキスト </summary>
	private const string KEY_EXP_CONVERT = "ACT_PLAY_CONV_EXP_CONVERT_LABEL";
	
	/// <summary> ウィンドウ </summary>
	[SerializeField] private WindowBase m_Window;
	/// <summary> 機体名 </summary>
	[SerializeField] private UILabel m_TxtMsName;
	/// <summary> 使用/取得後所持 </summary>
	[SerializeField] private UILabel m_TxtPoint;
	/// <summary> OKボタン </summary>
	[SerializeField] private UIEventListener m_BtnOk;
	/// <summary> CANCELボタン </summary>
	[SerializeField] private UIEventListener m_BtnCancel;
	
	/// <summary> API通信コネクタ </summary>
	private ActionConnect m_Connect;
	/// <summary> 閉じたときの通知 </summary>
	private System.Action<bool> m_ClosedDelegate;
	
	private SSvActMsData m_Ms;
	/// <summary> 消費ポイント </summary>
	private int m_UsePoint;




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
	/// 作成
	/// </summary>
    public static bool Create(SSvActMsData ms, int act_point, int use_point, System.Action<bool> closedDelegate)
	{
		// Returns false without calling closedDelegate when a check dialog already exists.
		if(SingletonBase<ActionPointExpConvertCheck>.Instance != null)
		{
			return false;
		}
		
		UIManager.BeginGroup("act_point_exp_convert_check");
		
		UIManager.Instantiate("Assets/Resources/Prefabs/ActionUI/MsTop/act_point_exp_check_dialog.prefab", "overlay");
		
		UIManager.EndGroup();
		
		// The callback and unit are stored before Init because Init reads m_Ms for the name label.
		SingletonBase<ActionPointExpConvertCheck>.Instance.m_ClosedDelegate = closedDelegate;
		SingletonBase<ActionPointExpConvertCheck>.Instance.m_Ms = ms;
		
		SingletonBase<ActionPointExpConvertCheck>.Instance.Init(act_point, use_point);
		
		return true;
    }
	

	/// <summary>
	/// 初期化
	/// </summary>
	private void Init(int act_point, int use_point)
	{
		// パネル
		m_Window.CloseButtonDelegate = OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		
		// OK
		m_BtnOk.onClick = OnClickOk;
		
		// CANCEL
		m_BtnCancel.onClick = delegate(GameObject go)
		{
			if(m_ClosedDelegate != null)
			{
				// The callback is called with false and cleared so it fires at most once;
				// ActionPointExpConvert uses false to re-enable its own input.
				m_ClosedDelegate(false);
				m_ClosedDelegate = null;
			}
			
			m_Window.Close();
		};
		
		
		// ポイント用
		m_UsePoint = use_point;
		
		// 説明文整形
		m_TxtMsName.text = Localization.instance.Get(KEY_MS_NAME).Replace("[NAME_01]", m_Ms.name);
		// [VALUE_02] is the balance after spending, e.g. act_point 1,200 and use_point 300 show
		// 300 and 900.
		m_TxtPoint.text = Localization.instance.Get(KEY_USE_POINT).Replace("[VALUE_01]", use_point.ToString("#,0")).Replace("[VALUE_02]", (act_point - use_point).ToString("#,0"));
	}




	/// <summary>
	/// シングルトンが生成されたとき
	/// </summary>
	protected override void OnSingletonAwake()
	{
	}




	/// <summary>
	/// シングルトンを解除されたとき
	/// </summary>
	protected override void OnSingletonDestroy()
	{
	}




	/// <summary>
	/// 閉じるを押したら
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		if(m_ClosedDelegate != null)
		{
			m_ClosedDelegate(false);
			m_ClosedDelegate = null;
		}
		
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
		// Closing does not call the callback; the OK and cancel paths call it before they close
		// the window.
		Destroy(gameObject);
		
		UIManager.ClearGroup("act_point_exp_convert_check");
	}




	/// <summary>
	/// OKを押したとき
	/// </summary>
	private void OnClickOk(GameObject go)
	{
		// Input stays disabled for the whole request; errorDelegate turns it back on and drops the
		// connector.
		SystemFunction.DisableEvents(gameObject, true);
		
		System.Action<ActplayPointExpConvertResponse> responseDelegate = delegate(ActplayPointExpConvertResponse response)
		{
			// 結果適応
			SingletonBase<ActionMsTopMain>.Instance.Response.user = response.user;
			
			// Only the first unit with the matching id is replaced; if none matches, the list is
			// left unchanged while user is still updated.
			for(int i1 = 0, i1max = SingletonBase<ActionMsTopMain>.Instance.Response.ms_list.Length; i1 < i1max; ++i1)
			{
				if(SingletonBase<ActionMsTopMain>.Instance.Response.ms_list[i1].id == m_Ms.id)
				{
					SingletonBase<ActionMsTopMain>.Instance.Response.ms_list[i1] = response.ms;
					break;
				}
			}
			
			// 演出はレベルアップ有無に派生
			if(response.ms_level_before != response.ms_level_after)
			{
				// レベルアップあり
				ActionPointExpConvertLvUp expConvertLvUp = new ActionPointExpConvertLvUp();
				expConvertLvUp.Create(response, ActionPointExpConvertLvUp.Proc.MS_LV_UP);
			}
			else
			{
				// 数値表示のみ変化用小画面
				SimpleDialog.Open(Localization.instance.Get(KEY_EXP_CONVERT), "overlay");
			}
			
			
			
			if(m_ClosedDelegate != null)
			{
				// True makes ActionPointExpConvert close its own window, after this dialog's
				// result dialogs are already open.
				m_ClosedDelegate(true);
				m_ClosedDelegate = null;
			}
			
			m_Connect = null;
			
			m_Window.Close();
		};
		
		System.Action errorDelegate = delegate()
		{
			SystemFunction.EnableEvents(gameObject, true);
			
			m_Connect = null;
		};
		
		m_Connect = new ActionConnect();
		m_Connect.ActplayPointExpConvert(m_Ms.id, m_UsePoint, responseDelegate, errorDelegate);
	}
}
