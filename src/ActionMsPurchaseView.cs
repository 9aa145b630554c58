/*
 * Fills the purchase screen from the menu response. The current suit's icon and levels go to the
 * top, and its stats to the left parameter block. A roulette of purchasable suits fills the right
 * block on each selection and refreshes the price area. The price area compares the selected
 * suit's price in the point list with the player's points, then points the buy button at one of
 * three handlers on the purchase scene singleton, so that singleton must exist whenever the
 * selection changes.
 */
using UnityEngine;
using System;

public class ActionMsPurchaseView : ActionRouletteSelector {
	//== メンバ変数

	//=== 表示対象UI ===
	public UITexture m_MobileSuitIcon;			// アイコン
	public UILabel   m_MobileSuitLevel;			// MS レベル値
	public UILabel   m_PilotLevel;				// パイロットレベル値
	public UILabel   m_TotalPoint;				// 手持ちポイント表示
	public UILabel   m_PricePoint;				// 商品金額表示

	public UILabel m_TxtBuy;					// 買うボタンのテキスト
	public UIEventListener m_BtnBuy;			// BTL MS選択ボタン
	public UILabel m_TxtNothing;				// ポイント足りないテキスト
	public GameObject m_Available;				// 金額足りない時に表示するもの

	// パラメータ
	[Serializable]
	public class Param {		// テキスト類(MS名、MSタイプ、コスト、利用可能領域、MS Lv, HP、スラスター、Atk、Def、特殊武器)
		public UILabel MsName;
		public UILabel MsType;
		public UILabel MsCost;
		public UILabel MsPlayableStage;
		public UILabel MsLevel;
		public UILabel MsHp;
		public UILabel MsThruster;
		public UILabel MsAttack;
		public UILabel MsDefense;
		public UILabel MsSpWeapon;
		public UISlider MsExp;
	}
	
	/// <summary>
	/// This array is indexed by ParamIndex, so it needs at least two entries: 0 for the current
	/// suit and 1 for the roulette selection.
	/// </summary>
	public Param[] m_Param;						// パラメータ
	
	private enum ParamIndex {
		Left,		// 左側の機体情報
		Right,		// 右側の機体情報
	}
	
	//== メンバ関数
	
	//=========================================================================
	///		初期化
	//=========================================================================
	private void Awake() {
		// Stays hidden until updatePointInfo finds the selected suit unaffordable.
		m_Available.SetActive( false );
	}
	
	public void Initialize(ActplayMsPurchaseMenuResponse response, GameObject object3d) {
		// 各種情報を書き替え
		var ms = response.ms;
		setPlateInfo(ms);
		setPlateInfo(response.pilot_level);
		
		// Points and the price list are stored before the roulette is created, since its selection
		// callback reads them.
		m_ActionPoint = response.action_point;
		m_MsPointDataArray = response.point_list;
		m_TotalPoint.text = m_ActionPoint.ToString();

		
		setMsInfo( ms, ParamIndex.Left );

		createMsRoulette(response.ms_list, object3d);
	}

	private void createMsRoulette(SSvActMsData[] msList, GameObject object3d) {
		// On each selection change, the right-hand stats are rewritten first and then
		// updatePointInfo runs.
		CreateMsRoulette(msList, object3d,
			t => setMsInfo(t, ParamIndex.Right),
			updatePointInfo);
	}
	
	// 現在のパイロットのレベルの表示
	private void setPlateInfo( int level ) {
		m_PilotLevel.text = Localization.Localize("ACT_ROOM_LV").Replace("[VALUE_01]",level.ToString());
	}
	
	// 機体のアイコン、レベルの表示
	private void setPlateInfo( SSvActMsData ms ) {
		m_MobileSuitLevel.text = Localization.Localize("ACT_ROOM_LV").Replace("[VALUE_01]",ms.level.ToString());
		// The id is zero-padded to seven digits, so id 42 becomes "ac_s_0000042.png".
		string filename = String.Format("ac_s_{0:0000000}.png", ms.id);
		TextureLoader.Set( m_MobileSuitIcon, TextureUtil.Path.ACTION_MS_S, filename );  // アイコン画像
	}
	
	// 機体の情報を表示
	private void setMsInfo( SSvActMsData ms, ParamIndex paramIndex ) {
		var param = m_Param[(int)paramIndex];
		param.MsName.text = ms.name;
		// Localisation keys are built from two-digit numbers, so type 3 reads "ACT_MS_MS_TYPE_03".
		param.MsType.text = Localization.Localize(String.Format("ACT_MS_MS_TYPE_{0:00}", ms.type));
		param.MsCost.text = ms.cost.ToString();
		param.MsPlayableStage.text = Localization.Localize(String.Format("ACT_MS_PLAYABLE_TYPE_{0:00}", ms.use_stage_flags));
		param.MsLevel.text = ms.level.ToString();
		// 機体HP x10[表示上HPに*10]
		param.MsHp.text = ( ms.hp * 10 ).ToString();
		// 機体推力[表示上スラスターに*10]
		param.MsThruster.text = ( ms.thruster * 10 ).ToString();
		// 機体攻撃力 x10[表示上Aに*10]
		param.MsAttack.text = ( ms.attack * 10 ).ToString();
		// 機体防御力 x10[表示上Dに*10]
		param.MsDefense.text = ( ms.defense * 10 ).ToString();
		param.MsSpWeapon.text = Localization.Localize(String.Format("ACT_MS_SP_WEAPON_{0:00}", ms.sp_weapon));
		// 1000 exp fills the slider, so 500 gives 0.5.
		param.MsExp.sliderValue = ms.exp / 1000f; // 機体熟練度（見た目は1000で100%）
	}
	
	// ポイントの部分の表示変更		
	private void updatePointInfo() {
		// Without a point list, nothing in the price area changes.
		if( m_MsPointDataArray != null ) {
			m_TxtNothing.gameObject.SetActive(false);


			int price = 0;
			if( SelectedMs != null ) {
				// A suit missing from the point list is priced 0 and so counts as buyable.
				var point = System.Array.Find( m_MsPointDataArray, t => t.id == SelectedMs.id );
				
				if( point != null ) {
					price = point.point;
				}
				m_PricePoint.text = price.ToString();
	
				// A price equal to the points is still affordable. With 200 points, 200 enables
				// buying, while 201 shows in red and sends the button to the not-enough-points
				// dialog.
				m_Available.SetActive(price > m_ActionPoint );
				if( price > m_ActionPoint ) { // 購入できない
					m_PricePoint.color = Color.red;
	
					m_TxtBuy.text = Localization.Localize("ACT_MS_CAN_NOT_BUY");
					m_BtnBuy.onClick = ActionMsPurchaseMain.Instance.onClickNoPointDecide;
				} else {
					m_PricePoint.color = Color.white;
	
					m_TxtBuy.text = Localization.Localize("ACT_MS_BUTTON_BUY");
					m_BtnBuy.onClick = ActionMsPurchaseMain.Instance.onClickDecide;
				}
			} else {
				// With no selection, the button opens the nothing-selected dialog instead.
				m_TxtNothing.gameObject.SetActive(true);
				m_PricePoint.color = Color.red;
		
				m_TxtBuy.text = Localization.Localize("ACT_MS_CAN_NOT_BUY");
				m_BtnBuy.onClick =ActionMsPurchaseMain.Instance.onClickNothingDecide;
			}
		}
	}
	
	
	// 持ちポイント
	private int m_ActionPoint;
	// ポイント購入一覧情報
	private SSvActMsPointData[] m_MsPointDataArray;
}
