/*
 * Shows one reserve unit in the unit-assignment dialog and how it looks while being dragged. The
 * data arrives as a UnitMovePrediction, and UnitInfo reads its unit. The UnitPredictInfo and
 * CurrentBase setters raise change flags, and Process turns those into text, icons, colouring and
 * the assign mark on a later frame. Mode, IsTutorial and ButtonEnable instead call SetModeUnit at
 * once, which switches the unit-present objects, the comment object and the detail button. The
 * comment text and the selection highlight are refreshed every frame, and Selected is cleared
 * after each refresh, so the owner must set it again every frame to keep the highlight visible.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// [NT-1288]マップ画面/部隊編成ダイアログ/ユニット選択中の予備ユニット
/// 各ユニット項目処理
/// </summary>
public class FieldmapDialogUnitAssignUnitItem : MonoBehaviour
{
	/// <summary>
	/// 動作モード
	/// </summary>
	public enum MODE
	{
		NORMAL,	// 通常動作
		DRAG,		// ドラッグ動作
		DRAG_NG,	// ドラッグ動作(操作不能)
	}
	//===============================================================
	//===============================================================
	// UI記述編

	public UILabel m_Text_UnitID;		// ユニットID
	public UILabel m_Text_UnitName;		// ユニット名
	public UILabel m_Text_SiegeValue;	// 攻城戦闘力
	public UILabel m_Text_AgilityValue;	// 機動性
	public UILabel m_Text_Status;		// ユニット状態
	public UILabel m_Text_Comment;		// ユニットコメント
	public UITexture m_IconMS;			// 機体アイコン
	public UITexture m_IconPilot;		// パイロットアイコン
	public UIEventListener m_EventListener_BtnDetai;	// 情報ボタン
	public GameObject m_ObjectUnitExist;			// ユニット存在有りの時に有効化するオブジェクト
	public GameObject m_ObjectUnitNotExist;			// ユニット存在無しの時に有効化するオブジェクト
	public GameObject m_ObjectComment;				// ユニットコメント表示の時に有効化するオブジェクト
	public GameObject m_ObjectCurrentSelection;		// 編成中の拠点に割当ての時に有効化するオブジェクト
	public UIWidget m_WidgetAssignMark;				// 拠点割当中の拠点と割当の時に有効化する印
	/// <summary>
	/// Created in Start with Init as its step. Init then assigns Process to its Func, so the
	/// per-frame work follows the first step.
	/// </summary>
	Procedure m_Proc;								// 動作遷移管理

	//===============================================================
	//===============================================================
	// 内部制御用

	private FieldDef.UnitMovePrediction m_UnitPredictInfo = null;	// ユニット移動予測情報
	private SSvUnitField m_CurrentBase = null;						// 現在編成中の拠点の参照値
	private bool m_UnitPredictInfoUpdated = false;		// 内容変更フラグ(予約リストの変更に対する反映)
	private bool m_CurrentBaseUpdated = false;			// 内容変更フラグ(編成中の拠点の変更に対する反映)
	MODE m_Mode = MODE.NORMAL;							// アイテムモード
	UnitStateColored[] m_ColoredList;					// ユニット状態カラー管理対象リスト
	FieldmapDialogUnitAssign.DROP_OPERATION m_DropOperation;	// ドロップ時の挙動
	bool m_IsTutorial = false;							// 外部設定値(チュートリアルかどうか)
	bool m_ButtonEnable = false;						// 外部設定値(ボタン押せるかどうか)

	/// <summary>
	/// 方面番号
	/// </summary>
	public int SlotIndex { get; set; }

	/// <summary>
	/// ユニット移動予測情報
	/// </summary>
	public FieldDef.UnitMovePrediction UnitPredictInfo
	{
		set
		{
			m_UnitPredictInfo = value;
			m_UnitPredictInfoUpdated = true;
			// The mode view switches immediately for the new unit, while text, icons and the
			// assign mark wait for Process on a later frame.
			SetModeUnit(UnitInfo, m_Mode);
		}
		get
		{
			return m_UnitPredictInfo;
		}
	}

	/// <summary>
	/// ユニット情報
	/// </summary>
	public FieldDef.Unit UnitInfo
	{
		get
		{
			// ユニット移動予測情報ごとユニット情報を参照
			return UnitPredictInfo != null ? UnitPredictInfo.unit : null;
		}
	}

	/// <summary>
	/// 拠点リスト参照値
	/// </summary>
	public List<SSvUnitField> BaseList { get; set; }

	/// <summary>
	/// 編成中の拠点の参照値
	/// </summary>
	public SSvUnitField CurrentBase
	{
		set
		{
			m_CurrentBase = value;
			m_CurrentBaseUpdated = true;
		}
		get
		{
			return m_CurrentBase;
		}
	}

	/// <summary>
	/// 本アイテムの表示モード
	/// </summary>
	public MODE Mode
	{
		set
		{
			m_Mode = value;
			SetModeUnit(UnitInfo, m_Mode);
			// Recolouring runs at once on a mode change, as it also does in Process when
			// CurrentBase changes.
			SetStateUnit();
		}
		get
		{
			return m_Mode;
		}
	}

	/// <summary>
	/// 情報ボタンのコールバック
	/// </summary>
	public Action<FieldDef.UnitMovePrediction> DetailButtonCallback
	{
		set;
		get;
	}

	/// <summary>
	/// 選択状態
	/// </summary>
	public bool Selected { set; get; }
	/// <summary>
	/// 割当中拠点に割当中かどうか
	/// </summary>
	public bool MarkAssigned { set; get; }

	/// <summary>
	/// ドロップ時の挙動
	/// </summary>
	public FieldmapDialogUnitAssign.DROP_OPERATION DropOperation
	{
		get
		{
			return m_DropOperation;
		}
		set
		{
			m_DropOperation = value;
		}
	}
	/// <summary>
	/// チュートリアルかどうか
	/// </summary>
	public bool IsTutorial
	{
		get
		{
			return m_IsTutorial;
		}
		set
		{
			m_IsTutorial = value;
			SetModeUnit(UnitInfo, Mode);
		}
	}
	/// <summary>
	/// ボタンが押せるかどうか
	/// </summary>
	public bool ButtonEnable
	{
		get
		{
			return m_ButtonEnable;
		}
		set
		{
			m_ButtonEnable = value;
			SetModeUnit(UnitInfo, Mode);
		}
	}

	//===============================================================
	//===============================================================

	// Use this for initialization
	/// <summary>
	/// インスタンス生成された直後に1回実行
	/// </summary>
	void Start ()
	{
		// 情報ボタンでのコールバック
		m_EventListener_BtnDetai.onClick = (go) => {
			// The callback is read at click time, so it may be assigned after Start or replaced
			// later.
			if (null != DetailButtonCallback)
			{
				// Passes the whole prediction rather than only the unit, and passes null when no
				// prediction is set.
				DetailButtonCallback(UnitPredictInfo);
			}
		};

		// 動作遷移設定
		m_Proc = new Procedure(Init);
	}

	/// <summary>
	/// 実行処理（毎フレーム実行される）
	/// </summary>
	void Update ()
	{
		// 処理が有る場合は実行する
		m_Proc.Execute();
	}

	// インスタンス生成された直後に1回実行
	void Init()
	{
		// 動作遷移設定
		m_Proc.Func = Process;
	}

	// 実行処理
	void Process()
	{
		if (m_UnitPredictInfoUpdated)
		{
			SetTextInfo();
			SetUITextures();
			SetObjectStatus();
			m_UnitPredictInfoUpdated = false;
		}
		if (m_CurrentBaseUpdated)
		{
			// Colouring, text and the assign mark are redrawn because the assign mark in
			// SetObjectStatus depends on CurrentBase.
			SetStateUnit();
			SetTextInfo();
			SetObjectStatus();
			m_CurrentBaseUpdated = false;
		}
		// These run every frame whatever the flags say, because DropOperation and Selected raise
		// no change flag when set.
		SetCommentText();
		UpdateSelectionStatus();
	}

	/// <summary>
	/// ユニットモードに応じて表示を更新
	/// </summary>
	/// <param name="unitInfo">ユニット情報</param>
	/// <param name="mode">表示モード</param>
	private void SetModeUnit(FieldDef.Unit unitInfo, MODE mode)
	{
		if (null != unitInfo)
		{
			// ユニット存在有りの時に有効化するオブジェクト
			m_ObjectUnitExist.SetActive(true);
			m_ObjectUnitNotExist.SetActive(false);
		}
		else
		{
			// ユニット存在無しの時に有効化するオブジェクト
			m_ObjectUnitExist.SetActive(false);
			m_ObjectUnitNotExist.SetActive(true);
		}

		switch (mode)
		{
		case MODE.NORMAL:
			// 通常動作
			m_ObjectComment.SetActive(false);	// ユニットコメント表示の時に有効化するオブジェクト
			// Only NORMAL mode can enable the detail button; both drag modes always disable it.
			if (IsTutorial || !ButtonEnable)
			{
				// 操作不能
				SystemFunction.DisableButton(m_EventListener_BtnDetai.gameObject);	// 情報ボタン
			}
			else
			{
				// 操作可能
				SystemFunction.EnableButton(m_EventListener_BtnDetai.gameObject);	// 情報ボタン
			}
			break;
		case MODE.DRAG:
			// ドラッグ動作
			m_ObjectComment.SetActive(null != unitInfo);	// ユニットコメント表示の時に有効化するオブジェクト
			SystemFunction.DisableButton(m_EventListener_BtnDetai.gameObject);	// 情報ボタン
			break;
		case MODE.DRAG_NG:
			// ドラッグ動作(操作不能)
			m_ObjectComment.SetActive(null != unitInfo);	// ユニットコメント表示の時に有効化するオブジェクト
			SystemFunction.DisableButton(m_EventListener_BtnDetai.gameObject);	// 情報ボタン
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// ユニットの状態に応じて配色反映
	/// </summary>
	private void SetStateUnit()
	{
		// With no unit, the colours are set for an unassigned unit with view_state 0.
		bool state_assigned = false;
		int state_viewstate = 0;
		if (null != UnitInfo)
		{
			state_assigned = UnitInfo.assigned;
			state_viewstate = UnitInfo.view_state;
		}
		if (null == m_ColoredList)
		{
			// Child UnitStateColored components are collected once and cached, so children added
			// later are not recoloured.
			m_ColoredList = GetComponentsInChildren<UnitStateColored>();
		}
		foreach (UnitStateColored colored in m_ColoredList)
		{
			colored.SetColor(state_assigned, state_viewstate);
		}
	}

	/// <summary>
	/// テキスト情報を更新
	/// </summary>
	private void SetTextInfo()
	{
		// With no unit, nothing is written and the labels keep their previous texts.
		if (null != UnitInfo)
		{
			// 表示分のユニットにデータが積まれている場合
			m_Text_UnitID.text = string.Format("{0:D2}", UnitInfo.index + 1);
			m_Text_UnitName.text = UnitInfo.name;
			// The value is stored multiplied by 1000, and integer division drops the fraction, so
			// 12999 becomes 12 and is right-aligned to width 4 as "  12".
			m_Text_SiegeValue.text = string.Format("{0, 4}", UnitInfo.siege_m1000 / 1000);
			m_Text_AgilityValue.text = string.Format("{0, 4}", UnitInfo.agility_m1000 / 1000);
			m_Text_Status.text = CommonDef.GetUnitListState(UnitInfo.assigned, UnitInfo.view_state);
		}
	}

	/// <summary>
	/// 拠点コメントテキストの状態を更新
	/// </summary>
	private void SetCommentText()
	{
		// Skipped while the label is inactive in the hierarchy. It is rewritten every frame while
		// visible, so a change to DropOperation shows on the next frame.
		if (m_Text_Comment.gameObject.activeInHierarchy)
		{
			// 表示状態の時
			if (null != UnitInfo)
			{
				switch (DropOperation)
				{
				case FieldmapDialogUnitAssign.DROP_OPERATION.NG:
					// コメント:不可
					m_Text_Comment.text = Localization.instance.Get("BATTLEFIELD_LABEL_UNIT_ASSIGN_COMMENT_NG");
					break;
				case FieldmapDialogUnitAssign.DROP_OPERATION.NONE:
					// コメント:その他
					m_Text_Comment.text = Localization.instance.Get("BATTLEFIELD_LABEL_UNIT_ASSIGN_UNASSIGNED");
					// An assigned unit shows the name of the base whose unit_field_id equals its
					// unit_grid.FieldID. If no base matches, the unassigned text remains. BaseList
					// must be non-null on this path.
					if (UnitInfo.assigned)
					{
						SSvUnitField assignedBase = BaseList.Find(t => t.unit_field_id == UnitInfo.unit_grid.FieldID);
						if (null != assignedBase)
						{
							// 割り当てがある場合は拠点名を置いておく
							m_Text_Comment.text = assignedBase.name;
						}
					}
					break;
				case FieldmapDialogUnitAssign.DROP_OPERATION.ASSIGN:
					// コメント:割り当て
					m_Text_Comment.text = Localization.instance.Get("BATTLEFIELD_LABEL_UNIT_ASSIGN_COMMENT_ASSIGN");
					break;
				case FieldmapDialogUnitAssign.DROP_OPERATION.UNASSIGN:
					// コメント:解除
					m_Text_Comment.text = Localization.instance.Get("BATTLEFIELD_LABEL_UNIT_ASSIGN_COMMENT_UNASSIGN");
					break;
				case FieldmapDialogUnitAssign.DROP_OPERATION.EXCHANGE:
					// コメント:交代
					m_Text_Comment.text = Localization.instance.Get("BATTLEFIELD_LABEL_UNIT_ASSIGN_COMMENT_EXCHANGE");
					break;
				default:
					break;
				}
			}
			else
			{
				// With no unit, the comment is cleared rather than left showing the previous
				// unit's text.
				m_Text_Comment.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// 画像情報を更新
	/// </summary>
	private void SetUITextures()
	{
		// 表示分のユニットにデータが積まれている場合
		if (null != UnitInfo)
		{
			// テクスチャ設定(機体アイコン)
			TextureLoader.SetFullPath(m_IconMS, FieldmapResources.TexturePath_PlayerIcon(UnitInfo.leaderMS));
			// テクスチャ設定(パイロットアイコン)
			TextureLoader.SetFullPath(m_IconPilot, FieldmapResources.TexturePath_PlayerIcon(UnitInfo.leaderPilot));
		}
	}

	/// <summary>
	/// 各オブジェクトの状態を更新
	/// </summary>
	private void SetObjectStatus()
	{
		// All four conditions must hold: a unit, a current base, assigned set, and the unit's grid
		// FieldID equal to the base's unit_field_id. MarkAssigned is read only here, so changing
		// it alone does not update the mark until one of the change flags is raised.
		bool isAssignedBase = null != UnitInfo && null != CurrentBase && true == UnitInfo.assigned && CurrentBase.unit_field_id == UnitInfo.unit_grid.FieldID;
		// 割当中マーク
		m_WidgetAssignMark.enabled = MarkAssigned && isAssignedBase;
	}

	/// <summary>
	/// 選択状態の表示状況を更新
	/// </summary>
	private void UpdateSelectionStatus()
	{
		// 選択状態の表示状況を反映
		m_ObjectCurrentSelection.SetActive(Selected);

		// 反映したらリセット
		Selected = false;
	}
}
