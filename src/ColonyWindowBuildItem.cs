/*
 * Shows one facility plate in the build list and decides what clicking it means. Set chooses a
 * State from the simulation rank, the unlock item held, the player's resources and the building
 * limit, and it styles the plate through SetLocked, SetUnlockDisable, SetUnlockEnable or
 * SetUnlocked. Set also attaches the facility model passed in. Plate and detail clicks are
 * forwarded, with the current state, to the delegates given to Set. The unlock effect runs
 * UnlockIn, then FinishedIn calls UnlockInDelegate, whose owner calls UnlockOut, and the effect
 * ends in FinishedUnlock.
 */
using UnityEngine;
using System;

/// <summary>
/// コロニー施設建設窓アイテム.
/// </summary>
public class ColonyWindowBuildItem : MonoBehaviour
{
	//--------------------------------------------------------------------
	//シリアライズ変数
	//--------------------------------------------------------------------
	/// <summary>
	/// ドラッグカメラ.
	/// </summary>
	[SerializeField]
	private UIDragCamera m_DragCamera;

	/// <summary>
	/// プレート
	/// </summary>
	[SerializeField]
	private UISprite m_SpritePlate;
	
	/// <summary>
	/// ロック
	/// </summary>
	[SerializeField]
	private GameObject m_LockObject;
	
	/// <summary>
	/// リソース
	/// </summary>
	[SerializeField]
	private GameObject m_ResourceObject;
	
	/// <summary>
	/// リミット
	/// </summary>
	[SerializeField]
	private GameObject m_LimitObject;
	
	/// <summary>
	/// 資金.
	/// </summary>
	[SerializeField]
	private UILabel m_LabelCapital;

	/// <summary>
	/// 鉄.
	/// </summary>
	[SerializeField]
	private UILabel m_LabelMetal;
	
	/// <summary>
	/// 石油.
	/// </summary>
	[SerializeField]
	private UILabel m_LabelOil;

	/// <summary>
	/// 時間.
	/// </summary>
	[SerializeField]
	private UILabel m_LabelTime;

	/// <summary>
	/// 保有限界.
	/// </summary>
	[SerializeField]
	private UILabel m_LabelLimit;

	/// <summary>
	/// ロック.
	/// </summary>
	[SerializeField]
	private UILabel m_LabelLock;
	
	/// <summary>
	/// 名前.
	/// </summary>
	[SerializeField]
	private UILabel m_LabelName;
	
	/// <summary>
	/// 詳細表示.
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventDetail;
	
	/// <summary>
	/// 建物transform.
	/// </summary>
	[SerializeField]
	private Transform m_BldgTransfrom;

	/// <summary>
	/// 新規表示.
	/// </summary>
	[SerializeField]
	private UISprite m_SpriteNew;
	
	/// <summary>
	/// 詳細表示スイッチ.
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchDetail;
	
	/// <summary>
	/// プレート選択イベント.
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventPlate;

	/// <summary>
	/// 展開オブジェクト.
	/// </summary>
	[SerializeField]
	private GameObject m_LayoutObject;

	/// <summary>
	/// アンロックアニメーション.
	/// </summary>
	[SerializeField]
	private GameObject m_AnimationObject;

	/// <summary>
	/// 展開スライダ.
	/// </summary>
	[SerializeField]
	private UISlider m_SliderLayout;

	/// <summary>
	/// 展開パーセント.
	/// </summary>
	[SerializeField]
	private UILabel m_LabelPercent;

	/// <summary>
	/// アイテムチャプチャ用アニメーション.
	/// </summary>
	[SerializeField]
	private UIButtonPlayAnimation m_ButtonPlayAnimItem;

	//--------------------------------------------------------------------
	//処理
	//--------------------------------------------------------------------

	/// <summary>
	/// 選択動作
	/// </summary>
	private System.Action<ColonyWindowBuildItem, SSvTownTileBaseData, State> m_OnClickPlate = null;
	
	/// <summary>
	/// 施設詳細
	/// </summary>
	private System.Action<SSvTownTileBaseData> m_OnClickDetail = null;
	
	
	//--------------------------------------------------------------------
	//変数
	//--------------------------------------------------------------------
	/// <summary>
	/// データ.
	/// </summary>
	private SSvTownTileBaseData m_Bldg = null;

	/// <summary>
	/// 状態.
	/// </summary>
	private State m_State = State.None;

	/// <summary>
	/// コロニー接続.
	/// </summary>
	private ColonyConnector Connector { get { return ColonyBase.Instance.Connector; } }
	
	/// <summary>
	/// 状態.
	/// </summary>
	public enum State
	{
		/// <summary>
		/// None is held only between Set's reset and the helper it calls; every path through Set
		/// ends in one of the other five values.
		/// </summary>
		None,
		BuildEnable,
		BuildDisable,
		UnlockEnable,
		UnlockDisable,
		Locked,
	}

	/// <summary>
	/// Raises the unlock in event.
	/// </summary>
	public Action<ColonyWindowBuildItem> UnlockInDelegate { get; set; }

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="ColonyWindowBuildItem"/> is new.
	/// </summary>
	/// <value><c>true</c> if is new; otherwise, <c>false</c>.</value>
	public bool IsNew { get { return m_SpriteNew.gameObject.activeSelf; } set { m_SpriteNew.gameObject.SetActive(value); } }
	
	/// <summary>
	/// 処理
	/// </summary>
	public void Init(UIDraggableCamera camera)
	{
		// Init must run before Set, because CreateTutorialFinger reads the camera assigned here.
		m_DragCamera.draggableCamera = camera;
		
		//チュートリアル抑制
		if (TutorialManager.IsColonyBuildRepair) {
			// In the repair tutorial this item can neither drag the list nor open its details.
			GetComponent<UIDragCamera>().enabled = false;
			m_SwitchDetail.SetActive(false);
		}
	}
	
	/// <summary>
	/// 再更新用
	/// </summary>
	/// <param name="bldg">施設情報.</param>
	/// <param name="bi">建設情報.</param>
	/// <param name="bldg_trs">施設モデル.</param>
	/// <param name="unlock">表示するかどうか.</param>
	/// <param name="build_dlgt">建設デリゲート.</param>
	/// <param name="detail_dlgt">詳細デリゲート.</param>
	public void Set(SSvTownTileBaseData bldg, SSvTownBuildInfo bi, Transform bldg_trs, bool unlock, System.Action<ColonyWindowBuildItem, SSvTownTileBaseData, State> build_dlgt, System.Action<SSvTownTileBaseData> detail_dlgt)
	{
		m_Bldg = bldg;
		
		m_State = State.None;
		// Decision order: a simulation rank below unlock_level gives Locked; no unlock item (id
		// 0), or a facility already unlocked, gives SetUnlocked; holding at least unlock_item_num
		// gives UnlockEnable; otherwise UnlockDisable with the held count, or 0 when the item is
		// missing, e.g. holding 3 of 5 shows 60%.
		if (bldg.unlock_level <= Connector.GetSimRank()) {
			if (bldg.unlock_item_id != 0) {
				SSvItem item = PlayerContext.GetItem(1, bldg.unlock_item_id);
				if (PlayerContext.IsBldgUnlocked(bldg.id)) {
					SetUnlocked(bi);
				}
				else if (item != null) {
					if (item.num >= bldg.unlock_item_num) {
						SetUnlockEnable(item.num, bldg.unlock_item_num);
					}
					else {
						SetUnlockDisable(item.num, bldg.unlock_item_num);
					}
				} else {
					SetUnlockDisable(0, bldg.unlock_item_num);
				}
			} else {
				SetUnlocked(bi);
			}
		} else {
			SetLocked();
		}
		
		m_LabelName.text = bldg.name;
		
		// The plate click always reports m_State, so the window's handler decides what a click
		// does from the state chosen above.
		m_EventPlate.onClick = OnClickPlate;
		m_OnClickPlate = build_dlgt;
		
		m_EventDetail.onClick = OnClickDetail;
		m_OnClickDetail = detail_dlgt;
		
		// A null model, as passed by UpdateInfo, leaves the current model in place; otherwise the
		// model is reparented under m_BldgTransfrom with its local position, rotation and scale
		// restored, since changing parent keeps world placement.
		if (bldg_trs != null) {
			Vector3 pos = bldg_trs.localPosition;
			Quaternion rot = bldg_trs.localRotation;
			Vector3 scale = bldg_trs.localScale;
			bldg_trs.parent = m_BldgTransfrom;
			bldg_trs.localPosition = pos;
			bldg_trs.localRotation = rot;
			bldg_trs.localScale = scale;
		}
		
		// unlock is true when the facility is in the window's new-facility list.
		if (unlock) {
			m_SpriteNew.gameObject.SetActive(true);
		} else {
			m_SpriteNew.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// アンロック演出.
	/// </summary>
	public void UnlockIn()
	{
		// Completion is reported by calling FinishedIn on this object, which runs
		// UnlockInDelegate.
		m_AnimationObject.SetActive(true);
		ActiveAnimation ani = ActiveAnimation.Play(m_AnimationObject.GetComponent<Animation>(),
			                                       "scroll_plate_effect_in",
			                                       AnimationOrTween.Direction.Forward);
		ani.eventReceiver = gameObject;
		ani.callWhenFinished = "FinishedIn";
	}

	/// <summary>
	/// アンロック演出終了.
	/// </summary>
	public void UnlockOut()
	{
		// Completion calls FinishedUnlock, which hides the effect object again.
		ActiveAnimation ani = ActiveAnimation.Play(m_AnimationObject.GetComponent<Animation>(),
		                                           "scroll_plate_effect_out",
		                                           AnimationOrTween.Direction.Forward);
		ani.eventReceiver = gameObject;
		ani.callWhenFinished = "FinishedUnlock";
	}
	
	//--------------------------------------------------------------------
	//見た目変更
	//--------------------------------------------------------------------
	/// <summary>
	/// ロック状態にします.
	/// </summary>
	private void SetLocked()
	{
		m_LockObject.SetActive(true);
		m_ResourceObject.SetActive(false);
		m_LimitObject.SetActive(false);
		m_LayoutObject.SetActive(false);
		
		//ロックメッセージ
		Tuple<string, int> level = ColonyDef.GetBaseLevel(this.m_Bldg.unlock_level);
		// The lock label's [CENTER_01] and [VALUE_01] placeholders are filled with the text and
		// the number returned by ColonyDef.GetBaseLevel for unlock_level.
		m_LabelLock.text = Localization.Localize("COLONY_POLITICS_LV_MORE_THAN").Replace("[CENTER_01]", level.Item1).Replace("[VALUE_01]", level.Item2.ToString());    
		
		Disable();
		m_State = State.Locked;
	}
	
	/// <summary>
	/// アンロック非可能状態にします.
	/// </summary>
	/// <param name="num">保有数.</param>
	/// <param name="need">必要数.</param>
	private void SetUnlockDisable(int num, int need)
	{
		m_LockObject.SetActive(false);
		m_ResourceObject.SetActive(false);
		m_LimitObject.SetActive(false);
		m_LayoutObject.SetActive(true);

		//パーセント
		int percent = 0;
		if (need > 0) {
			// The percent uses integer division: holding 3 of 8 gives 300/8 = 37% and a slider
			// value of 0.37, holding 10 of 8 gives 125, which is clamped to 100, and a need of 0
			// leaves 0%.
			percent = num * 100 / need;
		}
		percent = Mathf.Clamp(percent, 0, 100);
		m_LabelPercent.text = percent + "%";

		if (percent == 0) {
			m_SliderLayout.sliderValue = 0.0f;
		} else {
			m_SliderLayout.sliderValue = (float)percent / 100.0f;
		}
		
		Disable();
		m_State = State.UnlockDisable;
	}
	
	/// <summary>
	/// アンロック可能状態にします.
	/// </summary>
	/// <param name="num">保有数.</param>
	/// <param name="need">必要数.</param>
	private void SetUnlockEnable(int num, int need)
	{
		m_LockObject.SetActive(false);
		m_ResourceObject.SetActive(false);
		m_LimitObject.SetActive(false);
		m_LayoutObject.SetActive(true);
		
		//パーセント
		int percent = 0;
		if (need > 0) {
			// Same progress display as SetUnlockDisable; Set only gets here with num at least
			// need, so it shows 100% unless need is 0 or less, in which case it shows 0%.
			percent = num * 100 / need;
		}
		
		percent = Mathf.Clamp(percent, 0, 100);
		m_LabelPercent.text = percent + "%";
		
		if (percent == 0) {
			m_SliderLayout.sliderValue = 0.0f;
		} else {
			m_SliderLayout.sliderValue = (float)percent / 100.0f;
		}
		
		Enable();
		m_State = State.UnlockEnable;
	}
	
	/// <summary>
	/// アンロック状態にします.
	/// </summary>
	/// <param name="bi">施設情報.</param>
	private void SetUnlocked(SSvTownBuildInfo bi)
	{
		m_LockObject.SetActive(false);
		m_ResourceObject.gameObject.SetActive(true);
		m_LimitObject.gameObject.SetActive(true);
		m_LayoutObject.SetActive(false);
		
		bool enable = true;
		
		//建設可能判定
		m_LabelCapital.text = string.Format("{0:N0}", this.m_Bldg.mat_coin);
		if (PlayerContext.resource.coin < this.m_Bldg.mat_coin) {
			m_LabelCapital.color = Color.red;
			enable = false;
		} else {
			m_LabelCapital.color = Color.white;
		}
		
		m_LabelMetal.text = string.Format("{0:N0}", this.m_Bldg.mat_iron);
		if (PlayerContext.resource.iron < this.m_Bldg.mat_iron) {
			m_LabelMetal.color = Color.red;
			enable = false;
		} else {
			m_LabelMetal.color = Color.white;
		}
		
		m_LabelOil.text = string.Format("{0:N0}", this.m_Bldg.mat_oil);
		if (PlayerContext.resource.oil < this.m_Bldg.mat_oil) {
			m_LabelOil.color = Color.red;
			enable = false;
		} else {
			m_LabelOil.color = Color.white;
		}
		
		m_LabelTime.text = TimeUtil.Time2String(this.m_Bldg.need_sec, TimeUtil.TIME_TYPE.HHHMMSS);
		
		//保有限界
		if (bi != null) {
			// Limit label: num/limit, e.g. "2/5"; a limit of 0 shows "--" and is never enforced,
			// while reaching a positive limit, e.g. 2/2, turns it red and blocks building.
			m_LabelLimit.text = bi.num.ToString() + "/" + (bi.limit != 0 ? bi.limit.ToString() : "--");
			if (bi.limit > 0 && bi.num >= bi.limit) {
				m_LabelLimit.color = Color.red;
				enable = false;
			} else {
				m_LabelLimit.color = Color.white;
			}
		} else {
			// Without build info the limit label is blank and no limit check is made.
			m_LabelLimit.text = string.Empty;
			m_LabelLimit.color = Color.white;
		}

		//油田チュートリアル時油田しか見せない
		if (TutorialManager.IsTutorial && TutorialManager.IsColonyBuildRepair) {
			// In the repair tutorial every facility except id 1004 is disabled, and that one gets
			// the pointing finger.
			if (this.m_Bldg.id != 1004) {
				enable = false;
			} else {
				CreateTutorialFinger();
			}
		}
		
		if (enable) {
			Enable();
			m_State = State.BuildEnable;
		} else {
			Disable();
			m_State = State.BuildDisable;
		}
	}

	/// <summary>
	/// クリック可能状態にします.
	/// </summary>
	private void Enable()
	{
		// Enable and Disable switch the plate click handler, the press animation and the plate
		// tint (white or gray) together.
		m_EventPlate.onClick = OnClickPlate;
		m_ButtonPlayAnimItem.enabled = true;
		m_SpritePlate.color = Color.white;
	}
	
	/// <summary>
	/// クリック不能状態にします.
	/// </summary>
	private void Disable()
	{
		m_EventPlate.onClick = null;
		m_ButtonPlayAnimItem.enabled = false;
		m_SpritePlate.color = Color.gray;
	}
	
	/// <summary>
	/// プレートクリック時の挙動.
	/// </summary>
	/// <param name="go">ゲームオブジェクト.</param>
	private void OnClickPlate(GameObject go)
	{
		if (m_OnClickPlate != null) {
			m_OnClickPlate(this, m_Bldg, m_State);
		}
	}
	
	/// <summary>
	/// 詳細表示時の挙動.
	/// </summary>
	/// <param name="go">ゲームオブジェクト.</param>
	private void OnClickDetail(GameObject go)
	{
		if (m_OnClickDetail != null) {
			m_OnClickDetail(m_Bldg);
		}
	}
	
	/// <summary>
	/// Raises the finished unlock event.
	/// </summary>
	private void FinishedUnlock()
	{
		m_AnimationObject.SetActive(false);
	}
	
	/// <summary>
	/// Raises the finished in event.
	/// </summary>
	private void FinishedIn()
	{
		if (UnlockInDelegate != null) {
			UnlockInDelegate(this);
		}
	}
	
	/// <summary>
	/// Creates the tutorial repair target.
	/// </summary>
	private void CreateTutorialFinger()
	{
		//ワールドポイントを取得します
		//スクリーン座標を取得します
		Vector3 pos = m_DragCamera.draggableCamera.GetComponent<Camera>().WorldToScreenPoint(transform.position);
		//カメラからUI用のスクリーン座標を取得します
		pos = UIManager.GetCamera("overlay").ScreenToWorldPoint(pos);
		
		//Fingerを作成します
		GameObject finger = TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, Vector2.zero);
		
		
		//施設の上部にFingerを設置します
		pos.z = 0.0f;
		// z is zeroed to put the finger on the overlay plane; it is then raised 160 units in its
		// local space to sit above the facility model.
		finger.transform.position = pos;
		
		//施設の天井分だけオフセットします
		pos = finger.transform.localPosition;
		pos.y += 160.0f;
		finger.transform.localPosition = pos;
	}
}
