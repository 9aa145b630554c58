/*
 * Shows one base entry in the unit-assignment dialog: its name, coordinate and icon, plus a row of
 * slot labels giving the unit number requested for each slot. The BaseInfo and AssignReqList
 * setters only store the value and raise a change flag. Update reads those flags on the next frame
 * and redraws, so several assignments in one frame cause a single refresh. A new base also forces
 * the request list to be applied again, because redrawing the text resets every slot to "--".
 * IsTutorial, ButtonEnable and UnitMax take effect at once through SetButtonState and
 * SetUnitDispState.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// [NT-1288]マップ画面/部隊編成ダイアログ/拠点ユニット選択
/// 各拠点項目処理
/// </summary>
public class FieldmapDialogUnitAssignBaseItem : MonoBehaviour
{
	//===============================================================
	//===============================================================
	// UI記述編

	public UITexture m_IconBase;		// 拠点ベースアイコン
 	public UILabel m_Text_BaseName;		// 拠点名
	public UILabel m_Text_Coordinate;	// 座標
	public UILabel[] m_Text_Units;		// 割当ユニット(割当ユニットの数に連動して要素分配置)
	public GameObject[] m_GameObjUnits;	// 割当ユニット欄の各スロットのGameObject
	public AssetProxy m_IconProxy;		// 拠点ベースアイコン取得用
	public UIButton m_ButtonItem;	// アイテムタップ用ボタン

	//===============================================================
	//===============================================================
	// 内部制御用

	private SSvUnitField m_BaseInfo;			// 拠点情報
	private FieldDef.Grid m_BaseGrid;			// 拠点座標
	private List<FieldDef.UnitAssign> m_AssignReqList;		// ユニット割当要求リスト
	private bool m_baseInfoUpdated = false;		// 内容変更フラグ(拠点情報)
	private bool m_assignListUpdated = false;	// 内容変更フラグ(要求リスト)
	bool m_IsTutorial = false;		// 外部設定値(チュートリアルかどうか)
	bool m_ButtonEnable = false;	// 外部設定値(ボタン押せるかどうか)
	int m_UnitMax = 0;				// 外部指定値(1拠点方面のユニット所属限界値)

	public SSvUnitField BaseInfo
	{
		set
		{
			m_BaseInfo = value;
			if (null != m_BaseInfo)
			{
				// Only FieldID is filled in on the grid. Assigning null leaves m_BaseGrid holding
				// the previous base's grid.
				m_BaseGrid = new FieldDef.Grid() { FieldID = m_BaseInfo.field_id };
			}
			m_baseInfoUpdated = true;
		}
		get
		{
			return m_BaseInfo;
		}
	}

	public FieldDef.Grid BaseGrid
	{
		get
		{
			return m_BaseGrid;
		}
	}

	public List<FieldDef.UnitAssign> AssignReqList
	{
		set
		{
			m_AssignReqList = value;
			m_assignListUpdated = true;
		}
		get
		{
			return m_AssignReqList;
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
			SetButtonState();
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
			SetButtonState();
		}
	}
	/// <summary>
	/// 1拠点方面のユニット所属限界値
	/// </summary>
	public int UnitMax
	{
		get
		{
			return m_UnitMax;
		}
		set
		{
			m_UnitMax = value;
			SetUnitDispState();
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
		// Both flags start false, so the button starts disabled until ButtonEnable is set true.
		SetButtonState();
	}
	
	// Update is called once per frame
	/// <summary>
	/// 実行処理
	/// </summary>
	void Update ()
	{
		if (m_baseInfoUpdated)
		{
			if (null != m_BaseInfo)
			{
				SetTextInfo();
				SetUITextures();
				// SetTextInfo has just reset every slot label to "--", so the requests must be
				// applied again even if the list itself did not change.
				m_assignListUpdated = true;
			}
			// The flag is cleared even for a null base, so a null value leaves the previous texts
			// on screen.
			m_baseInfoUpdated = false;
		}
		if (m_assignListUpdated)
		{
			ReflectAssignList();
			m_assignListUpdated = false;
		}
	}

	/// <summary>
	/// テキスト情報を更新
	/// </summary>
	private void SetTextInfo()
	{
		m_Text_BaseName.text = BaseInfo.name;	// 拠点名
		// A FieldID of 0 shows an empty coordinate rather than the grid's string form.
		m_Text_Coordinate.text = BaseGrid.FieldID != 0 ? BaseGrid.ToString() : string.Empty;	// 座標
		for (int cnt = 0; cnt < m_Text_Units.Length; cnt++)
		{
			// 割当ユニット(担当ユニット割当があれば後で上書きされる)
			m_Text_Units[cnt].text = "--";
		}
	}

	/// <summary>
	/// 画像情報を更新
	/// </summary>
	private void SetUITextures()
	{
		// アイコン取得完了時の処理
		m_IconProxy.dlgt = (obj, proxy) =>
		{
			// アイコンテクスチャ
			m_IconBase.mainTexture = obj as Texture;
		};

		// アイコンアセット読み込み
		AssetManager.Load(
			BaseIconUtil.GetBaseIconPath(BaseInfo.commander_id),
			m_IconProxy);
	}

	/// <summary>
	/// 要求リストの反映
	/// </summary>
	private void ReflectAssignList()
	{
		// 拠点IDと一致する要求だけ抜き出し
		List<FieldDef.UnitAssign> reqList
			= (null != AssignReqList && null != BaseInfo) ?
				AssignReqList.FindAll(t => t.unit_grid.FieldID == BaseInfo.unit_field_id) :
				new List<FieldDef.UnitAssign>();
		// Each label index is used as a slot number, so a request whose slot is at or beyond the
		// label count is never shown. When two requests share a slot, Find takes the first one.
		for (int cnt = 0; cnt < m_Text_Units.Length; cnt++)
		{
			// 該当する要求を取得
			FieldDef.UnitAssign req = reqList.Find(t => t.slot == cnt);
			// index is zero-based and padded to two digits; a request with index 4 shows as "05".
			m_Text_Units[cnt].text = (null != req) ? string.Format("{0:D2}", req.index + 1) : "--";
		}
	}

	/// <summary>
	/// ボタン操作状態を反映
	/// </summary>
	private void SetButtonState()
	{
		// Tutorial mode overrides ButtonEnable and keeps the button disabled whatever ButtonEnable
		// says.
		if (IsTutorial || ! ButtonEnable)
		{
			// 操作不能
			SystemFunction.DisableButton(m_ButtonItem.gameObject);
		}
		else
		{
			// 操作可能
			SystemFunction.EnableButton(m_ButtonItem.gameObject);
		}
	}

	/// <summary>
	/// 拠点の方面ユニット情報表示を反映
	/// </summary>
	private void SetUnitDispState()
	{
		for (int idx = 0; idx < m_GameObjUnits.Length; ++idx)
		{
			// Slots at or above UnitMax are hidden; with UnitMax 3 and five slots, slots 0 to 2
			// stay visible, and UnitMax 0 hides them all.
			m_GameObjUnits[idx].SetActive(idx < UnitMax);
		}
	}
}
