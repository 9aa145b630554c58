/*
 * Lets the player choose how many action points to convert into experience for one unit, then
 * hands the confirmed amount to ActionPointExpConvertCheck. Create instantiates the prefab, stores
 * the unit and the caller's close callback, and runs Init. Init looks up the unit's experience
 * table, works out how many points reach the conversion maximum level, caps that by the points
 * held, and sets the slider range. Slider moves and input submits both go through UpdateButton,
 * which previews the resulting level and gates OK. The check dialog answers through a bool
 * callback: true closes this window, which then fires the caller's callback, and false re-enables
 * input here.
 */
using UnityEngine;
using System;

/// <summary>
/// EXP変換報酬ポイント選択
/// </summary>
public class ActionPointExpConvert : SingletonBase<ActionPointExpConvert>
{
	/// <summary> 機体名フォーマット </summary>
	private const string KEY_MS_NAME = "ACT_PLAY_CONV_MS_NAME";
	/// <summary> 変換MAXレベルフォーマット </summary>
	private const string KEY_MAX_LEVEL = "ACT_PLAY_CONV_LEVEL";
	/// <summary> 変換レートフォーマット </summary>
	private const string KEY_RATE = "ACT_PLAY_CONV_RATE";
	
	/// <summary> ウィンドウ </summary>
	[SerializeField] private WindowBase m_Window;
	/// <summary> 経験値 </summary>
	[SerializeField] private InputSliderView m_ActPointSlider;
	/// <summary> OK </summary>
	[SerializeField] private UIEventListener m_BtnOk;
	/// <summary>
	/// GameObject of the OK button, enabled only while the current selection is worth at least one
	/// experience point; UpdateButton skips the toggle when this is null.
	/// </summary>
	[SerializeField] private GameObject m_ObjOkButton;
	/// <summary> CANCEL </summary>
	[SerializeField] private UIEventListener m_BtnCancel;
	/// <summary> 機体名 </summary>
	[SerializeField] private UILabel m_TxtMsName;
	/// <summary> 変換取得ポイント </summary>
	[SerializeField] private UILabel m_TxtMaxPoint;
	/// <summary> 全量変化取得ポイント </summary>
	[SerializeField] private UILabel m_TxtFullPoint;
	/// <summary> 現在ポイント </summary>
	[SerializeField] private UILabel m_TxtActionPoint;
	/// <summary> 変換MAXレベル </summary>
	[SerializeField] private UILabel m_TxtMaxLevel;
	/// <summary> 現在レベル </summary>
	[SerializeField] private UILabel m_TxtLevel;
	/// <summary> 変換レート </summary>
	[SerializeField] private UILabel m_TxtRate;
	/// <summary> 経験値スライダー </summary>
	[SerializeField] private UISlider m_SldExp;
	
	/// <summary> 閉じたときの通知 </summary>
	private System.Action m_ClosedDelegate;
	
	/// <summary> 機体情報 </summary>
	private SSvActMsData m_Ms;
	/// <summary> [EXP情報] 経験値テーブル </summary>
	private SSvActMsExpData m_ExpTable;
	/// <summary> MAX時のポイント </summary>
	private int m_PointFull;
	/// <summary> 変換後取得ポイント </summary>
	private int m_PointMax;
	
	
	
	
	/// <summary>
    /// [MonoBehaviour]
    /// </summary>
    private void Start()
    {
		SystemFunction.DisableButton(m_ObjOkButton);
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
    public static bool Create(SSvActMsData ms, System.Action closedDelegate)
	{
		if(ms == null)
		{
			return false;
		}
		
		// Only one window may exist at a time, so a second call while one is open returns false.
		// Instance is read right after instantiation, so the prefab's component has to register
		// itself as the singleton inside UIManager.Instantiate; the fields are set before Init
		// because Init reads m_Ms.
		if(SingletonBase<ActionPointExpConvert>.Instance == null)
		{
			UIManager.BeginGroup("act_point_exp_convert");
			
			UIManager.Instantiate("Assets/Resources/Prefabs/ActionUI/MsTop/act_point_exp_convert_ui.prefab", "ui_fore");
			
			UIManager.EndGroup();
			
			SingletonBase<ActionPointExpConvert>.Instance.m_ClosedDelegate = closedDelegate;
			SingletonBase<ActionPointExpConvert>.Instance.m_Ms = ms;
			
			SingletonBase<ActionPointExpConvert>.Instance.Init();
			
			return true;
		}
		
		return false;
    }
	




	/// <summary>
	/// 初期化
	/// </summary>
	private void Init()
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
			// Clearing the callback first means ClosedWindow will not notify the caller on cancel;
			// only a successful conversion reaches ClosedWindow with it still set.
			m_ClosedDelegate = null;
			m_Window.Close();
		};
		
		
		
		// 経験値テーブルから経験値比較
		m_ExpTable = DataContext.GetActMsExpBaseData(m_Ms.id);
		
		SSvActExpData expBefore = null;
		SSvActExpData expMax = null;
		
		if(m_ExpTable != null)
		{
			// 現在の経験値対比テーブル情報取得
			expBefore = System.Array.Find(m_ExpTable.ms_exp_list, delegate(SSvActExpData t) {
				// Both bounds are inclusive and the first row containing conv_exp wins; if no row
				// matches, expBefore stays null and m_PointFull keeps its default 0, so the slider
				// range becomes 0 to 0.
				return t.exp_from <= m_Ms.conv_exp && m_Ms.conv_exp <= t.exp_to;
			});
			
			// 最大レベルのときの経験値対比テーブル情報取得
			expMax = System.Array.Find(m_ExpTable.ms_exp_list, delegate(SSvActExpData t) {
				return t.level == m_Ms.conv_max_level;
			});
		}
		
		// 最大レベル時に取得可能なポイントの数を計算
		if(expBefore != null)
		{
			// 最大レベルまで必要なポイント数
			// ＝[("最大レベルでの経験値(expMax.exp_from)"-"現在の機体経験値(m_Ms.conv_exp)") / ポイントから機体経験値に変換するときのレート]
			m_PointFull = Mathf.CeilToInt((expMax.exp_from - m_Ms.conv_exp) / (m_Ms.conv_rate_m1000 / 1000f));
			m_PointFull = Mathf.Max(0, m_PointFull);	// 0未満(-値)にならないように
		}
		
		
		// 機体名
		m_TxtMsName.text = Localization.instance.Get(KEY_MS_NAME).Replace("[NAME_01]", m_Ms.name);
		// 最大ポイント、全量変化時に必要なポイント
		m_PointMax = Mathf.Min(m_PointFull, SingletonBase<ActionMsTopMain>.Instance.Response.user.action_point);
		m_TxtMaxPoint.text = m_PointMax.ToString("#,0");
		m_TxtFullPoint.text = "(" + m_PointFull.ToString("#,0") + ")";
		// 現在ポイント
		m_TxtActionPoint.text = SingletonBase<ActionMsTopMain>.Instance.Response.user.action_point.ToString("#,0");
		
		// 変換MAXレベル
		m_TxtMaxLevel.text = Localization.instance.Get(KEY_MAX_LEVEL).Replace("[VALUE_01]", m_Ms.conv_max_level.ToString());
		// 現在レベル
		m_TxtLevel.text = m_Ms.level.ToString();
		// 変換レート
		m_TxtRate.text = Localization.instance.Get(KEY_RATE).Replace("[VALUE_01]", (m_Ms.conv_rate_m1000 / 1000f).ToString("F2"));
		// 経験値バー
		m_SldExp.sliderValue = (float)m_Ms.exp / 1000f;
		
		
		// スライダー調整
		m_ActPointSlider.Setup(0, m_PointMax, 0, "#,0");
		
		m_ActPointSlider.slider.onValueChange += onSliderChange;
		m_ActPointSlider.field.onSubmit += onInputChange;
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
		m_ClosedDelegate = null;
		// Clearing the callback keeps ClosedWindow from notifying the caller when the window is
		// dismissed with its close button.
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
		if(m_ClosedDelegate != null)
		{
			// The callback is cleared after its one call so it can fire at most once.
			m_ClosedDelegate();
			m_ClosedDelegate = null;
		}
		
		Destroy(gameObject);
		
		UIManager.ClearGroup("act_point_exp_convert");
	}




	/// <summary>
	/// OKを押したとき
	/// </summary>
	private void OnClickOk(GameObject go)
	{
		// 変換しないボタン判定
		int select = 0;
		int.TryParse(m_ActPointSlider.field.text.Replace(",",string.Empty), out select);
		// Commas are stripped because the field shows "#,0" grouping; unparsable text leaves
		// select at 0, and with under 1 point OK does nothing.
		if(select < 1)
		{
			// 戻るを促すためだけのボタンなので何もしない
			return;
		}

		
		// Input stays disabled while the check dialog is open; closeDelegate turns it back on when
		// that dialog reports false.
		SystemFunction.DisableEvents(gameObject, true);
		
		
		System.Action<bool> closeDelegate = delegate(bool success)
		{
			if(success)
			{
				m_Window.Close();
			}
			else
			{
				SystemFunction.EnableEvents(gameObject, true);
			}
		};
		
		
		// 選択ポイントから取得予定の機体経験値を求め、その経験値から使用ポイントを計算し直す
		// ＝[("取得予定の機体経験値") / ("ポイントから機体経験値に変換するときのレート")]
		int convert_exp = (int)(float.Parse(m_ActPointSlider.field.text.Replace(",",string.Empty)) * m_Ms.conv_rate_m1000 / 1000f);
		// Rounds the chosen points down to whole experience and back up to what that experience
		// costs, dropping points that buy nothing: at conv_rate_m1000 400 (rate 0.4), 4 points
		// give (int)1.6 = 1 exp, and ceil(1 / 0.4) = 3 points are sent.
		int point = Mathf.CeilToInt(convert_exp / (m_Ms.conv_rate_m1000 / 1000f));
		ActionPointExpConvertCheck.Create(m_Ms, SingletonBase<ActionMsTopMain>.Instance.Response.user.action_point, point, closeDelegate);
	}




	/// <summary>
	/// スライダーのバー調整
	/// </summary>
	private void onSliderChange(float val)
	{
		UpdateButton();
	}
	
	
	
	
	/// <summary>
	/// インプットフィールドの入力調整
	/// </summary>
	private void onInputChange(string val)
	{
		UpdateButton();
	}
	
	
	
	
	/// <summary>
	/// UI表示の調整
	/// </summary>
	private void UpdateButton()
	{
		if(m_ExpTable != null)
		{
			// 選択したポイント数 + 初期の現在経験値で最終の経験値を算出し直す
			// 算出した経験値に対応するレベルはテーブルで確認する
			int conv_exp = (int)(float.Parse(m_ActPointSlider.field.text.Replace(",",string.Empty)) * m_Ms.conv_rate_m1000 / 1000f) + m_Ms.conv_exp;
			SSvActExpData expBefore = System.Array.Find(m_ExpTable.ms_exp_list, delegate(SSvActExpData t) {
				return t.exp_from <= conv_exp && conv_exp <= t.exp_to;
			});
			
			if(expBefore != null)
			{
				m_TxtLevel.text = expBefore.level.ToString();
				// Fills the bar by position inside the matched level row: exp_from 100, exp_to 200
				// and 150 give 0.5. With no matching row, the level and bar keep their previous
				// values.
				m_SldExp.sliderValue = (conv_exp - expBefore.exp_from) / (float)(expBefore.exp_to - expBefore.exp_from);
			}
			
			// 変換しないボタン判定
			if(m_ObjOkButton != null && m_ActPointSlider.field.text != null)
			{
				// OK is enabled only when the selection yields at least one whole experience
				// point; at rate 0.4, 2 points give 0.8 and OK stays disabled.
				if(float.Parse(m_ActPointSlider.field.text.Replace(",",string.Empty)) * (m_Ms.conv_rate_m1000 / 1000f) >= 1f)
				{
					SystemFunction.EnableButton(m_ObjOkButton);
				}
				else
				{
					SystemFunction.DisableButton(m_ObjOkButton);
				}
			}
		}
	}
}
