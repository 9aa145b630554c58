/*
 * Displays one unit move prediction as a list row, with its number, name, assigned land,
 * coordinates, distance, state and icons, and reports select and detail clicks. The list sets
 * CommData, Mode, unitPredictInfo, ListIndex and the callbacks before Start, because Start fills
 * the labels, textures and button state only once from those values. Select and detail both report
 * the prediction through SelectButtonCallback, and detail then passes ListIndex to
 * DetailButtonCallback.
 */
using UnityEngine;
using System;

public class FieldmapDialogUnitListItem : MonoBehaviour
{
	// -------------------------------------------------------
	// public

	// 以下のデリゲートは外部からの初期化前に設定してください

	// =====================================

	/// <summary>総司令部画面のデータ</summary>
	public FieldmapCommData m_CommData;

	/// <summary> 外部から設定するデータ </summary>
	public FieldDef.UnitMovePrediction unitPredictInfo
	{
		get { return m_unitPredictInfo; }
		set {
			this.m_unitPredictInfo = value;
		}
	}

	public FieldDef.UNIT_AVAILABLE_STATE_MASK availableState
	{
		// Recomputed from CommData on every read rather than cached, so the four reads in
		// SetTextInfo each query it.
		get { return m_CommData.getUnitAvaiableState(unitPredictInfo, false); }
	}

	/// <summary>
	/// リスト内のインデックス
	/// </summary>
	public int ListIndex{
		get;
		set;
	}

	/// <summary>表示モード（出撃・駐留）</summary>
	public FieldmapDialogUnitList.MODE Mode
	{
		get;
		set;
	}

	/// <summary> 選択時のコールバック </summary>
	public Action<FieldDef.UnitMovePrediction> SelectButtonCallback;

	/// <summary> クリック時のコールバック </summary>
	public Action<int> DetailButtonCallback;


	// 以下はプレハブ設定されたものを自動取得（ダイアログに直接参照接続しているため不要）

	// =====================================

	public UIEventListener m_EventListener_BtnSelect;
	public UIEventListener m_EventListener_BtnDetail;

	// =====================================

	/// <summary>ID文字</summary>
	public UILabel	m_Text_UnitIndex;

	/// <summary>名前</summary>
	public UILabel m_Text_UnitName;

	/// <summary>駐留地</summary>
	public UILabel m_Text_AssignLand;

	/// <summary>座標</summary>
	public UILabel m_Text_Coordinate;

	/// <summary>距離</summary>
	public UILabel m_Text_Distance;

	/// <summary>ユニットの状態</summary>
	public UILabel m_Text_UnitState;

	/// <summary>仮MS画像</summary>
	public UITexture m_TexIconMobileSuit;

	/// <summary>仮パイロット画像</summary>
	public UITexture m_TexIconPilot;

	/// <summary>ユニット状態フレーム</summary>
	public GameObject 	m_UnitState;

	public GameObject 	m_UnitStateColorNowMoving;

	public GameObject 	m_UnitStateColorUnavailable;

	/// <summary>距離情報フレーム</summary>
	public GameObject 	m_DistanceInfo;

	FieldDef.UnitMovePrediction	m_unitPredictInfo = null;

	public bool forTutorial
	{
		get { return TutorialManager.IsTutorial; }
	}

	// -------------------------------------------------------
	// private

	// =====================================

	void Start()
	{
		m_EventListener_BtnSelect.onClick += delegate (GameObject go){
			if (SelectButtonCallback != null) {
				SelectButtonCallback(unitPredictInfo);
			}
		};

		// Selecting first means the list's selection is already updated when the detail callback
		// runs.
		m_EventListener_BtnDetail.onClick += delegate (GameObject go){
			// 詳細を初期化中かもしれないし、直接呼ばない
			ForceSelect();

			if (DetailButtonCallback != null) {
				DetailButtonCallback(ListIndex);
			}
		};

		SetTextInfo();
		SetUITextures();
		SetButtonState();
	}

	/// <summary>
	/// Returns false without selecting when the checkbox component is disabled; the list scrolls to
	/// the row only on true.
	/// </summary>
	public bool ForceSelect()
	{
		var uiCheckBox = m_EventListener_BtnSelect.GetComponent<UICheckbox>();
		if (uiCheckBox.enabled)
		{
			uiCheckBox.isChecked = true;

			if (SelectButtonCallback != null) {
				SelectButtonCallback(unitPredictInfo);
			}
			return true;
		}
		return false;
	}

	void SetTextInfo()
	{
		// ユニット番号
		m_Text_UnitIndex.text = string.Format("{0:D2}", unitPredictInfo.unit.index + 1);

		// ユニットの名前
		m_Text_UnitName.text = unitPredictInfo.unit.name;

		// 駐留地（拠点 でなくて、現在割り当てている領地）
		var land = m_CommData.getOwnFieldByFieldGrid(unitPredictInfo.unit.curr_grid);
		// Empty when the unit's current grid is not one of the player's own fields.
		m_Text_AssignLand.text = land != null ? land.name : string.Empty;

		// 座標
		m_Text_Coordinate.text = unitPredictInfo.unit.curr_grid.ToString();

		// 距離
		switch (Mode)
		{
		case FieldmapDialogUnitList.MODE.SORTIE:
			m_DistanceInfo.SetActive(true);
			break;
		case FieldmapDialogUnitList.MODE.ASSIGN:
			m_DistanceInfo.SetActive(false);
			break;
		}

		// Computed in both modes even though the distance frame is hidden in assign mode; 12.345
		// is shown as "12.3".
		float totalDistance = unitPredictInfo.gridFrom.GeometricalDistance(unitPredictInfo.gridTo);

		m_Text_Distance.text = totalDistance.ToString("F1");

		///////////////////////////////////////////////

		// ユニットステータス（出撃可能・移動中など）
		m_Text_UnitState.text = FieldmapResources.String_UnitState(availableState);

		bool isUse = false;
		switch (Mode)
		{
		case FieldmapDialogUnitList.MODE.SORTIE: 
			{
				// 出撃出来ない場合だと使用状態として表示
				isUse = (FieldUtil.IsUnitSortieEnable(availableState) == false);
				break;
			}
		case FieldmapDialogUnitList.MODE.ASSIGN: 
			{
				// 駐留没出来ない場合だと使用状態として表示
				isUse = (FieldUtil.IsUnitAssignEnable(availableState) == false) || (availableState & FieldDef.UNIT_AVAILABLE_STATE_MASK.RECOVERING) != 0;
				break;
			}
		}

		m_UnitState.SetActive(isUse);
		if (isUse)
		{
			// The moving group wins over the unavailability group; when neither group matches,
			// both color frames keep their previous active state.
			if ((availableState & (FieldDef.UNIT_AVAILABLE_STATE_MASK.MOVING | FieldDef.UNIT_AVAILABLE_STATE_MASK.ON_FIELD | FieldDef.UNIT_AVAILABLE_STATE_MASK.PAINTING)) != 0)
			{
				m_UnitStateColorNowMoving		.SetActive(true);
				m_UnitStateColorUnavailable	.SetActive(false);
			}
			else if ((availableState &  ( FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_PILOT | FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_ENERGY | FieldDef.UNIT_AVAILABLE_STATE_MASK.NOT_SELF_UNIT | FieldDef.UNIT_AVAILABLE_STATE_MASK.FORCE_REFRAIN)) != 0)
			{
				m_UnitStateColorNowMoving		.SetActive(false);
				m_UnitStateColorUnavailable	.SetActive(true);
			}
		}
	}

	void SetUITextures()
	{
		// 機体
		SetUITexture(unitPredictInfo.unit.leaderMS, m_TexIconMobileSuit);
		// パイロット
		SetUITexture(unitPredictInfo.unit.leaderPilot, m_TexIconPilot);
	}

	void SetUITexture(int id, UITexture tex)
	{
		TextureLoader.SetFullPath(tex, FieldmapResources.TexturePath_PlayerIcon(id));
	}

	void SetButtonState()
	{
		// Only the detail button is affected; it is disabled throughout a tutorial.
		bool enableClose					= (forTutorial == false);

		if (enableClose) {
			SystemFunction.EnableButton(m_EventListener_BtnDetail.gameObject);
		}
		else {
			SystemFunction.DisableButton(m_EventListener_BtnDetail.gameObject);
		}
	}
}
