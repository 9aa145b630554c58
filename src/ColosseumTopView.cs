/*
 * Holds references to the colosseum top screen's labels, lock covers and entry buttons, and
 * exposes them as properties that the controller fills in. Awake connects each assigned
 * UIEventListener's click to the matching onDuel, onExam or onShop action. Because the lambdas
 * read the action when the click happens, handlers added later by the controller still fire.
 */
using System;
using UnityEngine;

/// <summary>
/// コロシアムトップ画面.
/// </summary>
public class ColosseumTopView : MonoBehaviour
{
	/// <summary>
	/// Invoked from the click lambdas set in Awake; when it is null, the tap is ignored.
	/// </summary>
	public Action onExam;
	public Action onDuel;
	public Action onShop;

	[SerializeField] private UIEventListener m_DuelEvent;//決闘場へ
	[SerializeField] private UIEventListener m_ExamEvent;//演習へ
	[SerializeField] private UIEventListener m_ShopEvent;//ショップ
	[SerializeField] private UILabel m_DispSortieCount;//出撃可能回数表示ラベル
	[SerializeField] private UILabel m_DispRecoveryTime;//回復までの秒数表示ラベル
	[SerializeField] private UILabel m_DispRank;//階位表示ラベル

	/// <summary>詳細文言表示用ラベル群.</summary>
	[SerializeField]
	private UILabel m_DuelInfo;
	[SerializeField]
	private UILabel m_ExamInfo;
	//ロック条件表示用ラベル群
	[SerializeField]
	private UILabel m_DuelLockCond;
	[SerializeField]
	private UILabel m_ExamLockCond;

	/// <summary>木人、決闘場のロックを隠すオブジェクト.</summary>
	[SerializeField]
	private GameObject m_DuelLock;
	[SerializeField]
	private GameObject m_ExamLock;

	/// <summary>決闘場、演習の入場ボタン.</summary>
	[SerializeField]
	private UIButton m_DuelEntry;
	[SerializeField]
	private UIButton m_ExamEntry;
	
	/// <summary>出撃可能回数.</summary>
	public string SortieCount
	{
		// The text properties tolerate an unassigned label: the getter returns null and the setter
		// does nothing.
		get { return (m_DispSortieCount != null) ? m_DispSortieCount.text : null; }
		set { if (m_DispSortieCount != null) { m_DispSortieCount.text = value; } }
	}
	/// <summary>回復までの秒数.</summary>
	public string RecoveryTime
	{
		get { return (m_DispRecoveryTime != null) ? m_DispRecoveryTime.text : null; }
		set { if (m_DispRecoveryTime != null) { m_DispRecoveryTime.text = value; } }
	}
	/// <summary>階位.</summary>
	public string DispRank
	{
		get { return (m_DispRank != null) ? m_DispRank.text : null; }
		set { if (m_DispRank != null) { m_DispRank.text = value; } }
	}

	/// <summary>決闘場詳細情報.</summary>
	public string DuelInfo
	{
		get { return (m_DuelInfo != null) ? m_DuelInfo.text : null; }
		set { if (m_DuelInfo != null) { m_DuelInfo.text = value; } }
	}
	/// <summary>演習場詳細情報.</summary>
	public string ExamInfo
	{
		get { return (m_ExamInfo != null) ? m_ExamInfo.text : null; }
		set { if (m_ExamInfo != null) { m_ExamInfo.text = value; } }
	}

	/// <summary>決闘場ロック条件詳細情報.</summary>
	public string DuelLockCond
	{
		get { return (m_DuelLockCond != null) ? m_DuelLockCond.text : null; }
		set { if (m_DuelLockCond != null) { m_DuelLockCond.text = value; } }
	}
	/// <summary>演習場ロック条件詳細情報.</summary>
	public string ExamLockCond
	{
		get { return (m_ExamLockCond != null) ? m_ExamLockCond.text : null; }
		set { if (m_ExamLockCond != null) { m_ExamLockCond.text = value; } }
	}

	/// <summary>決闘場ボタンを隠すオブジェクト.</summary>
	public GameObject DuelLock
	{
		// Unlike the text properties, these return the raw serialized reference, which is null if
		// it was not assigned in the inspector.
		get { return m_DuelLock; }
		set { m_DuelLock = value; }
	}
	/// <summary>演習ボタンを隠すオブジェクト.</summary>
	public GameObject ExamLock
	{
		get { return m_ExamLock; }
		set { m_ExamLock = value; }
	}

	/// <summary>決闘場入場ボタン.</summary>
	public UIButton DuelEntry
	{
		get { return m_DuelEntry; }
		set { m_DuelEntry = value; }
	}
	/// <summary>演習入場ボタン.</summary>
	public UIButton ExamEntry
	{
		get { return m_ExamEntry; }
		set { m_ExamEntry = value; }
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	private void Awake()
	{
		if (m_DuelEvent != null)
		{
			// The clicked-object parameter is ignored, and onDuel is read at click time rather
			// than at Awake.
			m_DuelEvent.onClick += _ => { if (onDuel != null) onDuel(); };
		}
		if (m_ExamEvent != null)
		{
			m_ExamEvent.onClick += _ => { if (onExam != null) onExam(); };
		}
		if (m_ShopEvent != null)
		{
			m_ShopEvent.onClick += _ => { if (onShop != null) onShop(); };
		}
	}
}
