/*
 * Shows details for a list of supporters in a paged scroll panel. Initialize adds an
 * AlterCenterOnChild to the panel grid. Whenever a card snaps to the center, its GameObject name
 * is parsed as an index, and UpdateDetail fills the name, attribute checkboxes, placement masks,
 * level, experience, stamina, rating and skill slots from that supporter. The panel reuses card
 * objects through ReplaceDelegate, which stores each supporter as the click listener's parameter.
 * OnTapCard reads that parameter, shows the large card, tweens it to m_EndPos until the collision
 * mask is tapped, then tweens it back. centerOnChild and m_Card exist only after Initialize has
 * run.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SupporterDetailView : MonoBehaviour
{
	[Serializable]
	public class SkillInfo
	{
		public UILabel		SkillNameLabel;
		public UILabel		SkillStatusLabel;
		public UISprite		SkillStatusSprite;
		public UISprite		TypeIconSprite;
		public GameObject closeObj;
		public GameObject openObj;
		/// <summary>
		/// Setter only: true shows openObj and hides closeObj, false does the reverse.
		/// </summary>
		public bool SkillActive
		{
			set {
				openObj.SetActive (value);
				closeObj.SetActive (!value);
			}
		}

	}
	
	[Serializable]
	public class EffectPosMask
	{
		public GameObject SkillAreaLine;
		public GameObject SkillAreaBg;

	}

	public System.Action<SSvSupporter> onUpdateDetail;

	public Transform		m_CardSLayout;
	public Transform		m_StartPos;
	public Transform		m_EndPos;
	public float			m_Duration = 0.5f;

	public GameObject		 m_CardRoot;
	public NGUIScrollPanel	m_ScrollPanel;
	public UIEventListener	m_PrevPageEvent;
	public UIEventListener	m_NextPageEvent;

	public UILabel			m_SupportName;

	public SkillInfo[] 		m_SkillInforArray;

	public EffectPosMask[] 		m_EffectPosMask;

	public UILabel			m_Color;
	public UICheckbox		m_CheckboxBlue;
	public UICheckbox		m_CheckboxGreen;
	public UICheckbox		m_CheckboxLightBlue;
	public UICheckbox		m_CheckboxPurple;
	public UICheckbox		m_CheckboxAll;
	public UICheckbox		m_CheckboxNo;
	public UILabel			m_Stamina;
	public UISlider			m_StaminaGauge;
	public UISprite			m_StaminaGaugeFore;
	public UILabel			m_StaminaStatus;
	public UILabel			m_Level;
	public UILabel			m_ExpCurrent;
	public UILabel			m_ExpNext;

	public GameObject		m_ExtraPlate;
	public GameObject		m_GroupCommon;
	public GameObject		m_GroupGasha;
	public GameObject		m_GroupNoGasha;

	public UISlider			ratingGauge;
	public GameObject		m_ColliMask;

	public GameObject		m_repari_Close;

	public System.Action onOk;
	public System.Action onPlay;


	public UISprite 		m_EffectLock;
	public UISprite 		m_EffectSell;
	public UISprite 		m_EffectStore;
	public UISprite 		m_EffectRecieve;
	public UISprite 		m_EffectSelect;
	public UISprite 		m_EffectGashaOk;
	public UISprite 		m_EffectGashaRetryOk;
	public UISprite			m_EffectGashaRetryAgain;
	public UISprite 		m_EffectUnitOk;
	public UISprite 		m_EffectSynthesis;
	public UISprite 		m_EffectPedia;

	/// <summary>
	/// Index k of these bit values maps to m_EffectPosMask[k] in UpdateDetail.
	/// </summary>
	private int[] MaskData = { 1,2,4,8,16,32 }; // 属性のon/off用データ

	private SupporterCardL	m_Card;
	/// <summary>
	/// Starts at -1 so the first Initialize always instantiates the large card, because the size
	/// used there is 0.
	/// </summary>
	private int				m_CardSize = -1;
	private bool			m_HandlerSetupDone = false;

	private AlterCenterOnChild centerOnChild;
	private int nowIndex;
	public int NowIndex
	{
		get { return nowIndex; }
	}

	/// <summary>
	/// Before Initialize, centerOnChild is null, so this reports false.
	/// </summary>
	public bool IsAnimating
	{
		get {
			if (centerOnChild != null) {
				if (!centerOnChild.IsSnapped) {
					return true;
				}
				
				SpringPanel tween = centerOnChild.Tween;
				if (tween != null && tween.enabled) {
					return true;
				}
			}
			return false;
		}
	}
	
	private SSvSupporterSkill[] m_skillList;

	void Awake()
	{
		// 全アイコンOFF
		SkillSlotReset();
	}

	// 初期化
	void Start()
	{
		BoxCollider collider = m_CardRoot.collider.GetComponent<BoxCollider>();
		if (collider != null) {
			// Takes the smaller of screen width over the collider's y and screen height over its
			// x, then applies the UI root's pixel adjustment; e.g. a 1280x720 screen and a
			// collider of x=600, y=800 give min(1.6, 1.2) = 1.2 before the adjustment.
			float scale = Mathf.Min(Screen.width / collider.size.y, Screen.height / collider.size.x);
			scale *= UIManager.DefaultUIRoot2D.GetPixelSizeAdjustment(Screen.height);
			m_EndPos.localScale = new Vector3(scale, scale, 1.0f);
		}
		UIEventListener.Get(m_CardRoot).onClick += OnTapCard;
		// Hiding the mask is what ends the wait loop in TransitionCard and starts the shrink
		// tween.
		UIEventListener.Get(m_ColliMask).onClick += (_) =>
		{
			m_ColliMask.SetActive(false);
		};
	}

	// 更新
	void Update()
	{
	}
	
	/// <summary>
	/// オブジェクトがアクティブになた時
	/// </summary>
	void OnEnable()
	{
		m_EffectLock.alpha = 0.0f;
		m_EffectSell.alpha = 0.0f;
		m_EffectStore.alpha = 0.0f;
		m_EffectRecieve.alpha = 0.0f;
		m_EffectSelect.alpha = 0.0f;
		m_EffectGashaOk.alpha = 0.0f;
		m_EffectGashaRetryOk.alpha = 0.0f;
		m_EffectGashaRetryAgain.alpha = 0.0f;	
		m_EffectUnitOk.alpha = 0.0f;
		m_EffectSynthesis.alpha = 0.0f;
		m_EffectPedia.alpha = 0.0f;
	}

	
	public void Initialize(SSvSupporter[] supporterList, int start = 0)
	{
		nowIndex = start;

		// The centering component is created here, so the page buttons and IsAnimating depend on
		// Initialize having run.
		centerOnChild = m_ScrollPanel.Grid.gameObject.AddComponent<AlterCenterOnChild>();

		centerOnChild.onChangeCenter = () =>
		{
			if (centerOnChild.CenteredObject != null) {
				SupporterDetailCardL card_l = centerOnChild.CenteredObject.GetComponent<SupporterDetailCardL>();
				if (card_l != null) {
					// Card objects must be named with their index as a decimal string; int.Parse
					// throws otherwise, and indexes past the list are ignored.
					nowIndex = int.Parse(card_l.name);
					if (nowIndex < supporterList.Length)
					{
						UpdateDetail(supporterList[nowIndex]);
					}
				}
			}
		};

		m_PrevPageEvent.onClick = (go) => {
			centerOnChild.MovePrev();
		};

		m_NextPageEvent.onClick = (go) => {
			centerOnChild.MoveNext();
		};
		
		// Storing the supporter in the listener parameter is what lets OnTapCard find the data for
		// a tapped card.
		m_ScrollPanel.ReplaceDelegate = (src, dst, go) => {
			
			// カードライブラリ
			SupporterDetailCardL card_l = go.GetComponent<SupporterDetailCardL>();
			if (card_l != null && dst < supporterList.Length) {
				UIEventListener ev = UIEventListener.Get(go);
				
				SSvSupporter data = supporterList[dst];
				ev.parameter = data;
				
				card_l.Initialize(data);
				
				// 初回のみこの処理
				if (src == dst) {
					// Runs only when src equals dst, so the drag component and click handler are
					// attached once per object rather than on every reuse.
					go.AddComponent<UIDragPanelContents>();
					ev.onClick = (target) => {
						// Taps are ignored while the panel is still moving, so a card opens only
						// once it has snapped.
						if (centerOnChild.IsSnapped) {
							OnTapCard(target);
						}
					};
				}
			}
		};
		
		m_ScrollPanel.StartLoad(supporterList.Length, start);
		
		// 選択詳細初期化
		UpdateDetail(supporterList[start]);

		// カードSサイズ変更
		int size = 0;
		// size is always 0, so the large card is instantiated once and then reused while m_Card
		// exists.
		if (m_Card == null || m_CardSize != size) {
			m_CardSize = size;
			string path = "Assets/Resources/Prefabs/Card/L/Supporter/card";
			m_Card = ObjectUtils.Instantiate<SupporterCardL>
				(path, m_CardSLayout, null);
		}
		
		m_ColliMask.SetActive(false);
		m_CardRoot.SetActive(false);

		// Prevents later Initialize calls from adding duplicate += handlers to the same buttons.
		if (!m_HandlerSetupDone) {
			m_HandlerSetupDone = true;
			SetupHandler(m_GroupCommon.transform);
			SetupHandler(m_GroupGasha.transform);
			SetupHandler(m_GroupNoGasha.transform);
		}
	}

	public void UpdateDetail(SSvSupporter support)
	{
		int sid = support.sid;

		SSvSupporterBaseData sp_data = DataContext.GetSupporterBaseData(sid);
		// Missing base or race data leaves the view unchanged, and onUpdateDetail is not raised.
		if (sp_data == null) {
			return;
		}

		SSvRaceBaseData reco = DataContext.GetRaceBaseData(sp_data.color);
		if (reco == null) {
			return;
		}

		// 属性フラグ
		switch (sp_data.color) {
		// Known colors set only their own checkbox, and an unknown color clears all six.
		case 0:
			m_CheckboxBlue.isChecked = true;
			break;
		case 1:
			m_CheckboxGreen.isChecked = true;
			break;
		case 2:
			m_CheckboxLightBlue.isChecked = true;
			break;
		case 3:
			m_CheckboxPurple.isChecked = true;
			break;
		case 98:// 全
			m_CheckboxAll.isChecked = true;
			break;
		case 99:// 無
			m_CheckboxNo.isChecked = true;
			break;
		default:
			m_CheckboxNo.isChecked = m_CheckboxPurple.isChecked = m_CheckboxLightBlue.isChecked = 
			m_CheckboxGreen.isChecked = m_CheckboxBlue.isChecked = m_CheckboxAll.isChecked = false;
			break;
		}

		// 配置場所フラグ作成
		PosMaskReset();
		// PosMaskReset first shows every mask, then each set bit hides its mask; e.g.
		// effect_posmask 5 sets bits 1 and 4, hiding masks 0 and 2.
		for (int k = 0; k < MaskData.Length; k++) 
		{
			if ((sp_data.effect_posmask & MaskData[k])!=0) 
			{
				PosMaskOn(k, true);
			}
		}

		m_SupportName.text  = sp_data.name;
		m_Color.text		= reco.name;
		m_Level.text = string.Format("{0}/{1}", support.lv, support.lv_max);
		m_ExpCurrent.text = support.exp_total.ToString();
		// Shows the experience left to the next level; e.g. exp 120 with exp_max 300 shows "180".
		// At max level it shows "-".
		if (support.lv < support.lv_max)
		{
			m_ExpNext.text= (support.exp_max - support.exp).ToString();
		}
		else
		{
			m_ExpNext.text  = "-";
		}

		// Stamina is stored times 100 and divided as an integer, and the gauge is full at 300;
		// e.g. 250 shows "2", fills 0.83 of the gauge and is Blue (below 100 is Red, below 200 is
		// Green).
		m_Stamina.text = (support.stamina/100).ToString();
		m_StaminaGauge.sliderValue = (support.stamina/300.0f);
		m_StaminaGaugeFore.color = (support.stamina < 100)
			? CardUtils.Red
			: (support.stamina < 200) ? CardUtils.Green : CardUtils.Blue;
		SkillSetting (support);

		// The rating gauge is full at 50 stars; e.g. 25 gives 0.5.
		ratingGauge.sliderValue = (support.star / 50.0f);
		
		if (onUpdateDetail != null) {
			onUpdateDetail(support);
		}
	}

	// カードタップ
	public void OnTapCard(GameObject go)
	{
		SSvSupporter data = UIEventListener.Get(go).parameter as SSvSupporter;
		// Returns when the tapped object has no supporter attached or Initialize has not yet
		// created the large card.
		if (data == null || m_Card == null) {
			return;
		}
		
		// カード表示
		m_Card.Initialize(data);
		m_CardRoot.SetActive(true);
		m_ColliMask.SetActive(true);
		
		// Passes the plate's current visibility so the shrink tween can restore it.
		StartCoroutine(TransitionCard(m_ExtraPlate.activeSelf));
	}
	
	// カード拡大・縮小
	private IEnumerator TransitionCard(bool isActive)
	{
		m_ExtraPlate.SetActive(false);
		TweenTransform.Begin(m_CardRoot, m_Duration, m_CardRoot.transform, m_EndPos);
		// Waits each frame until a tap on the collision mask hides it.
		while (m_ColliMask.activeSelf) {
			yield return null;
		}
		// After the shrink tween finishes, the large card root is deactivated and the extra
		// plate's earlier state is restored.
		TweenTransform.Begin(m_CardRoot, m_Duration, m_CardRoot.transform, m_StartPos).onFinished = (UITweener tweener) => {
			m_ExtraPlate.SetActive(isActive);
			m_CardRoot.SetActive(false);
		};
	}

	// ハンドラーセットアップ
	private void SetupHandler(Transform root)
	{
		// OK
		Transform okButton = root.FindChild("btn_ok");
		// Children not named btn_ok or btn_play are skipped. The handlers read onOk and onPlay at
		// click time, so those can be assigned after setup.
		if (okButton != null) {
			UIEventListener.Get(okButton.gameObject).onClick += (_) =>
			{
				if (onOk != null) onOk();
			};
		}

		// プレイ
		Transform playButton = root.FindChild("btn_play");
		if (playButton != null) {
			UIEventListener.Get(playButton.gameObject).onClick += (_) =>
			{
				if (onPlay != null) onPlay();
			};
		}
	}

	#region サポート

	//********************************
	// スキル枠の設定
	//********************************
	private void SkillSetting (SSvSupporter sp) 
	{
		if (sp == null) {
			return; 
		}

		// Within the shown code, this is reached only from UpdateDetail, which has already
		// returned if this lookup gives null for the same sid.
		SSvSupporterBaseData sp_data = DataContext.GetSupporterBaseData(sp.sid);
		for (int j = 0; j < m_SkillInforArray.Length; j++) 
		{
			// 設定されているサポートのデータを確認します
			if (j > sp_data.skill.Length - 1) {
				// 設定なしの枠
				m_SkillInforArray [j].SkillActive = false;
			} else {
				// 設定があったので該当項目を表示します
				SSvSupporterBaseDataSkill sd = sp_data.skill[j];
				// If the skill's base data is missing, the slot is left as it was from the
				// previous supporter.
				SSvSupporterSkillBaseData sk = DataContext.GetSupporterSkillBaseData(sd.id);

				if(sk == null) {
					continue;
				}
				
				m_SkillInforArray[j].SkillNameLabel.text = sk.name;
				// A skill is on once the level reaches unlock_lv; e.g. unlock_lv 10 at level 8
				// shows the OFF text with [VALUE_01] replaced by "10".
				if(sd.unlock_lv <= sp.lv) {
					m_SkillInforArray[j].SkillStatusLabel.text = Localization.Localize ("UNIT_SUPPORTER_SKILL_STATUS_ON");
					m_SkillInforArray[j].SkillStatusSprite.spriteName = "slc_plate_skill_p_a";
				}else {
					m_SkillInforArray[j].SkillStatusLabel.text = Localization.Localize ("UNIT_SUPPORTER_SKILL_STATUS_OFF").Replace("[VALUE_01]",sd.unlock_lv.ToString());
					m_SkillInforArray[j].SkillStatusSprite.spriteName = "slc_plate_skill_p_b";
				}

				m_SkillInforArray[j].SkillActive = true;

				string spriteString = null;
				// Types other than 1, 2 and 3 keep the slot's previous icon.
				switch (sk.type) {
				case 1:
					spriteString = "spr_icon_a";
					break;
				case 3:
					spriteString = "spr_icon_p";
					break;
				case 2:
					spriteString = "spr_icon_s";
					break;
				}
				
				if (!String.IsNullOrEmpty(spriteString)) {
					m_SkillInforArray[j].TypeIconSprite.spriteName = spriteString;
				}
			}
		}
	}

	// スキルスロットのリセット
	private void SkillSlotReset()
	{
		// Run from Awake, so every slot starts closed before any supporter is shown.
		foreach (SkillInfo obj in m_SkillInforArray) {
			obj.SkillActive = false;
		}
	}

	// 配置場所マスクの設定
	public void PosMaskOn(int idx, bool flag)
	{
		EffectPosMask efPosMask = m_EffectPosMask [idx];

		// true hides both the background and the line for that position, and false shows them.
		if(flag){
			efPosMask.SkillAreaBg.SetActive (false);
			efPosMask.SkillAreaLine.SetActive (false);
		}else {
			efPosMask.SkillAreaBg.SetActive (true);
			efPosMask.SkillAreaLine.SetActive (true);
		}
	}

	// 配置場所マスクの初期化
	public void PosMaskReset()
	{
		// Shows every position's background and line; UpdateDetail then hides the ones whose bits
		// are set.
		for (int j=0; j<m_EffectPosMask.Length; j++) 
		{
			PosMaskOn (j, false);
		}
	}

	/// <summary>
	/// スキルの定義内容	
	/// </summary>
	enum SKILL
	{
		LOCK,
		UNLOCK
	}
	#endregion
}
