/*
 * Fills one row of a building list for a rebuild. Set compares the player's held count of the
 * required item with the rebuild's need, and shows either a build time or a percent and slider. It
 * also shows the built count against the limit, moves a supplied building model under the row's
 * slot, and turns tapping on or off. Init has to run first to wire the drag camera and the detail
 * and build listeners. Clicks reach the caller only through the two stored delegates, and only
 * when they are set.
 */
using UnityEngine;

public class ColonyWindowBuildupItem : MonoBehaviour
{
	// ========================================
	// シリアライズ
	#region Serialize
	// ドラッグカメラ
	[SerializeField] private UIDragCamera m_DragCamera = null;

	// 建築イベント
	[SerializeField] private UIEventListener m_EventBuildup = null;
	// 建造物詳細イベント
	[SerializeField] private UIEventListener m_EventDetail = null;

	// 建造物位置
	[SerializeField] private Transform m_BldgTransfrom = null;

	// OKオブジェクト
	[SerializeField] private GameObject m_OkObject = null;
	// NGオブジェクト
	[SerializeField] private GameObject m_NgObject = null;

	// 建造物名ラベル
	[SerializeField] private UILabel m_LabelName = null;
	// パーセントラベル
	[SerializeField] private UILabel m_LabelPercent = null;
	// 素材スライダー
	[SerializeField] private UISlider m_SliderMount = null;
	// 時間ラベル
	[SerializeField] private UILabel m_LabelTime = null;
	// プレートスプライト
	[SerializeField] private UISprite m_SpritePlate = null;
	// 建築上限ラベル
	[SerializeField] private UILabel m_LabelLimit = null;
	#endregion // Serialize

	// 建築イベント
	private System.Action<GameObject> m_OnClickBuildup = null;
	// 建造物詳細イベント
	private System.Action<GameObject> m_OnClickDetail = null;

	// ==============================
	// アクセサ
	// コロニーコネクタ
	private ColonyConnector Connector
	{
		// Looked up through the ColonyBase singleton on every access, so that singleton must exist
		// whenever Set runs.
		get { return SingletonBase<ColonyBase>.Instance.Connector; }
	}

	// ========================================
	// MonoBehaviour
	// デストラクト
	private void OnDestroy()
	{
		// Drops the scene references and the caller's delegates when the row is destroyed, so this
		// object no longer holds the callbacks.
		m_DragCamera = null;
		m_EventBuildup = null;
		m_EventDetail = null;
		m_BldgTransfrom = null;
		m_OkObject = null;
		m_NgObject = null;
		m_LabelName = null;
		m_LabelPercent = null;
		m_SliderMount = null;
		m_OnClickBuildup = null;
		m_OnClickDetail = null;
	}

	// ========================================
	// パブリック
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="camera"></param>
	/// <param name="detail_dlgt"></param>
	public void Init(UIDraggableCamera camera, System.Action<GameObject> detail_dlgt)
	{
		// The build delegate is not stored here; Set stores it, so a build click does nothing
		// until Set has run with the limit not reached.
		m_DragCamera.draggableCamera = camera;
		m_EventDetail.onClick = OnClickDetail;
		m_EventBuildup.onClick = OnClickBuildup;
		m_OnClickDetail = detail_dlgt;
	}

	/// <summary>
	/// 設定
	/// </summary>
	public void Set(SSvTownRebuild rebuild, System.Action<GameObject> buildup_dlgt, Transform bldg_trs)
	{
		// Only the name is read from this record, further down.
		SSvTownTileBaseData bldg_data = DataContext.GetColonyBldgData(rebuild.rebuild_tile_id);

		SSvItem item = PlayerContext.GetItem(1, rebuild.need_item_id);
		// Held count meeting the need counts as enough; for example, 5 held against 5 needed takes
		// this branch and shows the build time instead of a percent.
		if (item != null && item.num >= rebuild.need_item_num)
		{// 足りている
			m_OkObject.SetActive(true);
			m_NgObject.SetActive(false);
			m_LabelTime.text = TimeUtil.Time2String(rebuild.need_sec, TimeUtil.TIME_TYPE.HHMMSS);
		}
		else
		{// 足りていない
			m_OkObject.SetActive(false);
			m_NgObject.SetActive(true);
			if (item != null)
			{
				// Integer division truncates the label while the slider uses floats; for example,
				// 3 held of 8 needed gives "37%" and a slider value of 0.375.
				m_LabelPercent.text = (item.num * 100 / rebuild.need_item_num).ToString() + "%";
				m_SliderMount.sliderValue = (float)item.num / (float)rebuild.need_item_num;
			}
			else
			{
				// No item record is shown as nothing held.
				m_LabelPercent.text = "0%";
				m_SliderMount.sliderValue = 0.0f;
			}
		}
		// Only the build limit can clear this flag; a shortage of the item changes the display but
		// still leaves the row clickable.
		bool enable = true;
		SSvTownBuildInfo build_info = Connector.GetBuildInfo(rebuild.rebuild_tile_id);
		if (build_info != null)
		{
			// A limit of 0 is shown as "--" and never blocks; for example, 2 built with limit 0
			// shows "2/--", while 3 built with limit 3 shows "3/3" in red and disables the row.
			m_LabelLimit.text = build_info.num.ToString() + "/" + (build_info.limit != 0 ? build_info.limit.ToString() : "--");
			if (build_info.limit > 0 && build_info.num >= build_info.limit)
			{
				m_LabelLimit.color = Color.red;
				enable = false;
			}
			else
			{
				m_LabelLimit.color = Color.white;
			}
		}
		else
		{
			m_LabelLimit.text = string.Empty;
			m_LabelLimit.color = Color.white;
		}

		m_LabelName.text = bldg_data.name;
	
		// Setting parent keeps the world pose and changes the local values, so the local position,
		// rotation and scale are saved first and restored afterwards to place the model at the
		// same local pose inside the new slot.
		Vector3 local_position = bldg_trs.localPosition;
		Quaternion local_rotation = bldg_trs.localRotation;
		Vector3 local_scale = bldg_trs.localScale;
	
		bldg_trs.parent = m_BldgTransfrom;
		bldg_trs.localPosition = local_position;
		bldg_trs.localRotation = local_rotation;
		bldg_trs.localScale = local_scale;

		if (enable)
		{
			// Get adds a listener to the row's own GameObject if it has none, which makes the
			// whole row clickable; the other branch destroys that component so the row stops
			// taking clicks.
			UIEventListener listner = UIEventListener.Get(gameObject);
			listner.onClick = OnClickBuildup;
			m_OnClickBuildup = buildup_dlgt;
			m_SpritePlate.color = Color.white;
		}
		else
		{
			Destroy(GetComponent<UIEventListener>());
			m_OnClickBuildup = null;
			m_SpritePlate.color = Color.gray;
		}
	}

	// ========================================
	// イベント
	/// <summary>
	/// 建築クリック
	/// </summary>
	/// <param name="go"></param>
	private void OnClickBuildup(GameObject go)
	{
		// Forwards only when Set stored a delegate, so clicks on a row at its limit do nothing.
		if (m_OnClickBuildup != null)
			m_OnClickBuildup(go);
	}

	/// <summary>
	/// 詳細クリック
	/// </summary>
	/// <param name="go"></param>
	private void OnClickDetail(GameObject go)
	{
		if (m_OnClickDetail != null)
			m_OnClickDetail(go);
	}
}
