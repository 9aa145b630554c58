/*
 * Shows a scrollable set of unit cards beside a detail panel for the centered unit, covering
 * stats, weapons, terrain ratings, HP, stamina, experience and skills. Initialize adds a centering
 * helper to the scroll panel, and each change of the centered card parses that card's name as an
 * index and calls UpdateDetail. The panel fills cards on demand through ReplaceDelegate. Tapping a
 * snapped card loads its unit into a separately instantiated large card and tweens it into view
 * until the collision mask is tapped, then tweens it back. Skill gauge values are computed in
 * UpdateDetail but written to the sliders every frame in Update.
 */
using System;
using System.Collections;
using UnityEngine;

public class MobileSuitDetailView : MonoBehaviour {

	[Serializable]
	public class SkillInfo {
		public UILabel NameLabel;
		public UILabel LevelNowLabel;
		public UILabel LevelMaxLabel;
		public UISprite TypeIconSprite;
		public UISprite SynthesisIconSprite;
		public UISlider ExpGauge;

		public GameObject MainPlate;
		public GameObject NoDataPlate;
		public GameObject ShutterPlate;
	}

	#region SerializeField

	/// <summary>
	/// Invoked at the end of every UpdateDetail that finds both master-data records, with the unit
	/// just shown.
	/// </summary>
	public Action<SSvMobileSuit>	onUpdateDetail;
	/// <summary>
	/// Polled for each card the scroll panel fills; when it returns true the card is switched to
	/// its auction display.
	/// </summary>
	public Func<bool>				onAuctionStatus;

	public Transform		m_CardSLayout;
	public Transform		m_CardLHLayout;
	public Transform		m_CardLVLayout;
	public Transform		m_StartPos;
	public Transform		m_EndPos;
	public GameObject		m_CardRoot;

	public NGUIScrollPanel	m_ScrollPanel;
	public UIEventListener	m_PrevPageEvent;
	public UIEventListener	m_NextPageEvent;

	public UILabel			m_MobileSuitName;
	public UILabel			m_ShortRangeWeaponName;
	public UILabel			m_ShortRangeWeaponType;
	public UILabel			m_ShortRangeWeaponPoint;
	public UILabel			m_ShortRangeWeaponPoint_Correction;
	public UILabel			m_LongRangeWeaponName;
	public UILabel			m_LongRangeWeaponType;
	public UILabel			m_LongRangeWeaponPoint;
	public UILabel			m_LongRangeWeaponPoint_Correction;
	public UILabel			m_UniqWeaponName;
	public UILabel			m_Color;

	public UICheckbox		m_CheckboxBlue;
	public UICheckbox		m_CheckboxGreen;
	public UICheckbox		m_CheckboxLightBlue;
	public UICheckbox		m_CheckboxPurple;
	public UICheckbox		m_CheckboxAll;
	public UICheckbox		m_CheckboxNo;

	public UILabel			m_ArmorPoint;
	public UILabel			m_SpeedPoint;
	public UILabel			m_SiegePoint;
	public UILabel			m_InteliPoint;
	public UILabel			m_ArmorPoint_Correction;
	public UILabel			m_SpeedPoint_Correction;
	public UILabel			m_SiegePoint_Correction;
	public UILabel			m_InteliPoint_Correction;
	public UILabel			m_ArmorBasePoint;
	public UILabel			m_SpeedBasePoint;
	public UILabel			m_SiegeBasePoint;
	public UILabel			m_InteliBasePoint;

	public UILabel			m_MaxHp;
	public UILabel			m_CurHp;
	public UISlider			m_HpGauge;

	public UILabel			m_Stamina;
	public UISlider			m_StaminaGauge;
	public UISprite			m_StaminaGaugeFore;

	public UILabel			m_EnvironmentPlain;
	public UILabel			m_EnvironmentDesert	;
	public UILabel			m_EnvironmentSnow	;
	public UILabel			m_EnvironmentWater	;
	public UILabel			m_EnvironmentSpace	;

	public UILabel			m_ExpCurrent;
	public UILabel			m_ExpNext;

	public SkillInfo[]		m_SkillInfoArray;

	public GameObject		m_ExtraPlate;

	public GameObject		m_GroupCommon;
	public GameObject		m_GroupGasha;
	public GameObject		m_GroupNoGasha;
	
	public GameObject		m_RepairRoot;
	public UILabel			m_RepairLabel;
	public UILabel			m_RepairStatus;

	public UILabel			m_StaminaStatus;

	public UISlider ratingGauge;

	public GameObject	m_ColliMask;

	#endregion


	public Action onOk;
	public Action onPlay;

	public GameObject[] m_repari_Close;

	public UISprite m_EffectLock;
	public UISprite m_EffectSell;
	public UISprite m_EffectStore;
	public UISprite m_EffectWeapon;
	public UISprite m_EffectStatus;
	public UISprite m_EffectRepair;
	public UISprite m_EffectRecieve;
	public UISprite m_EffectSelect;

	public UISprite m_EffectGashaOk;
	public UISprite m_EffectGashaRetryOk;
	public UISprite m_EffectGashaRetryAgain;

	public UISprite m_EffectUnitOk;
	public UISprite m_EffectPedia;


	/// <summary>
	/// Seconds taken by each of the two card tweens in TransitionCard.
	/// </summary>
	public float m_Duration = 0.5f;


	private MobileSuitCardL m_Card;
	/// <summary>
	/// Per-slot gauge fill values in 0..1, filled by UpdateDetail and pushed to the sliders by
	/// Update.
	/// </summary>
	private float[] m_SkillFillAmountArray;

	/// <summary>
	/// Starts at -1 so the first Initialize always instantiates the large card; size is fixed at 0
	/// there, so later calls reuse it.
	/// </summary>
	private int m_CardSize = -1;
	/// <summary>
	/// Keeps SetupHandler to one run, since it attaches click handlers with += and repeated runs
	/// would stack them.
	/// </summary>
	private bool m_HandlerSetupDone = false;

	private AlterCenterOnChild centerOnChild;
	private int nowIndex;

	/// <summary>
	/// Index, into the list given to Initialize, of the unit in the detail panel; set from start
	/// and updated on each centering change.
	/// </summary>
	public int NowIndex {
		get { return nowIndex; }
	}

	/// <summary>
	/// True while the centering helper has not snapped or its spring tween is still enabled; false
	/// before Initialize creates the helper.
	/// </summary>
	public bool IsAnimating {
		get {
			
			if (centerOnChild != null) {
				
				if (!centerOnChild.IsSnapped)
					return true;

				SpringPanel tween = centerOnChild.Tween;
				if (tween != null && tween.enabled)
					return true;
			}

			return false;
		}
	}


	void Awake() {
		// Sized in Awake so Update can index it in step with m_SkillInfoArray.
		m_SkillFillAmountArray = new float[m_SkillInfoArray.Length];
	}

	// Use this for initialization
	void Start() {

		BoxCollider boxCollider = m_CardRoot.collider.GetComponent< BoxCollider >();
		if (boxCollider != null) {
			// Compares screen width with the collider's y size and screen height with its x size;
			// a 400×600 collider on 1280×720 gives min(1280/600, 720/400) = min(2.13, 1.8) = 1.8,
			// before the pixel-size adjustment.
			float s = Mathf.Min(Screen.width / boxCollider.size.y, Screen.height / boxCollider.size.x);
			s *= UIManager.DefaultUIRoot2D.GetPixelSizeAdjustment(Screen.height);
			m_EndPos.localScale = new Vector3(s, s, 1.0f);
		}

		UIEventListener.Get(m_CardRoot).onClick += OnTapCard;
		// Hiding the mask ends the wait loop in TransitionCard, which then tweens the card back.
		UIEventListener.Get(m_ColliMask).onClick += delegate (GameObject go) {
			m_ColliMask.SetActive(false);
		};
	}

	// Update is called once per frame
	void Update() {
		
		// Rewritten every frame, so the fill values from the latest UpdateDetail stay on the
		// sliders.
		for (int i = 0; i < m_SkillInfoArray.Length; i++)
			m_SkillInfoArray[i].ExpGauge.sliderValue = m_SkillFillAmountArray[i];
	}

	void OnEnable() {
		m_EffectLock.alpha		= 0.0f;
		m_EffectSell.alpha		= 0.0f;
		m_EffectStore.alpha		= 0.0f;
		m_EffectWeapon.alpha	= 0.0f;
		m_EffectStatus.alpha	= 0.0f;
		m_EffectRepair.alpha	= 0.0f;
		m_EffectRecieve.alpha	= 0.0f;
		m_EffectSelect.alpha	= 0.0f;

		m_EffectGashaOk.alpha		= 0.0f;
		m_EffectGashaRetryOk.alpha	= 0.0f;
		m_EffectGashaRetryAgain.alpha = 0.0f;

		m_EffectUnitOk.alpha	= 0.0f;
		m_EffectPedia.alpha = 0.0f;
	}



	public void Initialize(SSvMobileSuit[] mobileSuitList, int start = 0) {

		nowIndex = start;

		// The callbacks below capture mobileSuitList, so later snaps and card fills index the list
		// passed to this call.
		centerOnChild = m_ScrollPanel.Grid.gameObject.AddComponent<AlterCenterOnChild>();

		centerOnChild.onChangeCenter = delegate() {
			if (centerOnChild.CenteredObject != null) {
				MobileSuitDetailCardL cardDetail = centerOnChild.CenteredObject.GetComponent<MobileSuitDetailCardL>();
				if (cardDetail != null) {
					// The centered card's name is parsed as its index into mobileSuitList; a
					// non-numeric name makes int.Parse throw FormatException.
					nowIndex = int.Parse(cardDetail.name);

					if (nowIndex < mobileSuitList.Length) {
						UpdateDetail(mobileSuitList[nowIndex]);
					}
				}
			}
		};

		m_PrevPageEvent.onClick = delegate(GameObject go) {
			centerOnChild.MovePrev();
		};

		m_NextPageEvent.onClick = delegate(GameObject go) {
			centerOnChild.MoveNext();
		};

		// Called by the scroll panel to fill a card with the unit at index dst; the unit is stored
		// as the listener parameter so OnTapCard can read it back.
		m_ScrollPanel.ReplaceDelegate = delegate(int src, int dst, GameObject go) {
			MobileSuitDetailCardL cd = go.GetComponent<MobileSuitDetailCardL>();
			if (cd != null && dst < mobileSuitList.Length) {
				UIEventListener uiEventListener = UIEventListener.Get(go);
				SSvMobileSuit ms = mobileSuitList[dst];
				uiEventListener.parameter = ms;
				cd.Initialize(ms);

				if (onAuctionStatus != null && onAuctionStatus())
					cd.OnAuctionStatus();

				// Only when src equals dst does the card get UIDragPanelContents and a click
				// handler, and that handler ignores taps until the centering has snapped.
				if (src == dst) {

					go.AddComponent<UIDragPanelContents>();


					uiEventListener.onClick = delegate(GameObject target) {
						if (centerOnChild.IsSnapped)
							OnTapCard(target);
					};
				}
			}
		};
		// start must be a valid index: an empty list or an out-of-range start throws
		// IndexOutOfRangeException on the next line.
		m_ScrollPanel.StartLoad(mobileSuitList.Length, start);
		UpdateDetail(mobileSuitList[start]);


		// 発射でもレンダリングできるようにInstantiateで生成しておく
		// サイズが変更されたら生成し直す
		int size = 0;

		// With size 0 the card is built from the "card" prefab under m_CardSLayout.
		if (m_Card == null || m_CardSize != size) {
			m_CardSize = size;
			string cardPrefabName = "Assets/Resources/Prefabs/Card/L/MobileSuit/" + getCardPrefabaName(m_CardSize);
			m_Card = ObjectUtils.Instantiate< MobileSuitCardL >(cardPrefabName, getCardLayout(m_CardSize));
		}

		// The large card and the mask start hidden; OnTapCard shows them.
		m_ColliMask.SetActive(false);
		m_CardRoot.SetActive(false);

		if (!m_HandlerSetupDone) {
			m_HandlerSetupDone = true;
			SetupHandler(m_GroupCommon.transform);
			SetupHandler(m_GroupGasha.transform);
			SetupHandler(m_GroupNoGasha.transform);
		}
	}

	/// <summary>
	/// Fills every detail widget from one unit and its master data; it returns with nothing
	/// changed, and without calling onUpdateDetail, when the unit or race base data is missing.
	/// </summary>
	public void UpdateDetail(SSvMobileSuit mobileSuit) {
	
		// マスターデータを読み込む
		int id = mobileSuit.mid;
		SSvMobileSuitBaseData msd = DataContext.GetMobileSuitBaseData(id);
		if (msd == null)
			return;
		
		SSvRaceBaseData msr = DataContext.GetRaceBaseData(msd.race);
		if (msr == null)
			return;

		// チェックボックス
		switch (msd.race) {
			// Races 0–3, 98 and 99 each check one box; any other race unchecks all six.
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
			
			case 98:
				m_CheckboxAll.isChecked = true;
				break;
			
			case 99:
				m_CheckboxNo.isChecked = true;
				break;
			
			default:
				m_CheckboxNo.isChecked = m_CheckboxPurple.isChecked = m_CheckboxLightBlue.isChecked =
					m_CheckboxGreen.isChecked = m_CheckboxBlue.isChecked = m_CheckboxAll.isChecked = false;
				break;
		}

		// Each converted stat is used twice: for the plain label and for the colouring of the
		// total further down.
		int easyParamDef = ParamValue.MakeTextBasePoint(mobileSuit.def_e3);
		int easyParamAgi = ParamValue.MakeTextBasePoint(mobileSuit.agi_e3);
		int easyParamSie = ParamValue.MakeTextBasePoint(mobileSuit.sie_e3);
		int easyParamIni = ParamValue.MakeTextBasePoint(mobileSuit.ini_e3);

		m_MobileSuitName.text = msd.name;
		m_ShortRangeWeaponName.text = msd.wpn_n_name;
		m_ShortRangeWeaponType.text = DetailString.GetShortRangeWeaponCategoryText(msd.wpn_n_category);
		m_ShortRangeWeaponPoint.text = string.Format("{0}", ParamValue.MakeTextBasePoint(mobileSuit.atkn_e3));
		m_ShortRangeWeaponPoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.atkn_b_e3);
		m_LongRangeWeaponName.text = msd.wpn_f_name;
		m_LongRangeWeaponType.text = DetailString.GetLongRangeWeaponCategoryText(msd.wpn_f_category);
		m_LongRangeWeaponPoint.text = string.Format("{0}", ParamValue.MakeTextBasePoint(mobileSuit.atkf_e3));
		m_LongRangeWeaponPoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.atkf_b_e3);
		// When a unit has no unique weapon, the label is cleared.
		if (msd.wpn_s_name.Length > 0) {
			m_UniqWeaponName.text = msd.wpn_s_name;
		} else {
			m_UniqWeaponName.text = string.Empty;
		}
		m_Color.text = msr.name;

		m_ArmorPoint.text = string.Format("{0}", easyParamDef);
		m_ArmorPoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.def_b_e3);

		m_SpeedPoint.text = string.Format("{0}", easyParamAgi);
		m_SpeedPoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.agi_b_e3);

		m_SiegePoint.text = string.Format("{0}", easyParamSie);
		m_SiegePoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.sie_b_e3);

		m_InteliPoint.text = string.Format("{0}", easyParamIni);
		m_InteliPoint_Correction.text = ParamValue.ToSymbolNum(mobileSuit.ini_b_e3);

		// These labels are emptied here, then passed to TextColor.SetTextColor with the converted
		// base value and the total from MakeTextTotalPoint.
		m_ArmorBasePoint.text = string.Empty;	// 基本値
		m_SpeedBasePoint.text = string.Empty;	// 基本値
		m_SiegeBasePoint.text = string.Empty;	// 基本値
		m_InteliBasePoint.text = string.Empty;	// 基本値


		// HP
		m_CurHp.text = mobileSuit.cur_hp.ToString();
		m_MaxHp.text = mobileSuit.max_hp.ToString();
		// Float division gives the gauge fraction; for example, cur_hp 30 of max_hp 120 gives
		// 0.25.
		m_HpGauge.sliderValue = (float)mobileSuit.cur_hp / (float)mobileSuit.max_hp;

		// Stamina
		m_Stamina.text = ((int)(mobileSuit.stamina / 100)).ToString();
		// The gauge divides by 300 and the label shows stamina / 100 truncated, so 250 shows 2
		// with the gauge at 0.83. The colour is red below 100, green below 200 and blue from 200
		// up.
		m_StaminaGauge.sliderValue = mobileSuit.stamina / 300f;
		m_StaminaGaugeFore.color = mobileSuit.stamina < 100 ? CardUtils.Red : mobileSuit.stamina < 200 ? CardUtils.Green : CardUtils.Blue;

		// 地形適正
		m_EnvironmentPlain.text = getGeomorphologicalCharacteristicsText(msd.affi_fld_land);
		m_EnvironmentDesert.text = getGeomorphologicalCharacteristicsText(msd.affi_fld_desert);
		m_EnvironmentSnow.text = getGeomorphologicalCharacteristicsText(msd.affi_fld_snow);
		m_EnvironmentWater.text = getGeomorphologicalCharacteristicsText(msd.affi_fld_sea);
		m_EnvironmentSpace.text = getGeomorphologicalCharacteristicsText(msd.affi_fld_space);

		// 経験値
		m_ExpCurrent.text = mobileSuit.exp.ToString("N0");
		// From level 99 up the remaining count shows "-"; below that, exp 1,200 of exp_max 2,000
		// shows "800" with group separators from N0.
		if (mobileSuit.lv < 99)
			m_ExpNext.text = (mobileSuit.exp_max - mobileSuit.exp).ToString("N0");
		else
			m_ExpNext.text = "-";

		// 総合値
		TextColor.SetTextColor(m_ArmorBasePoint, easyParamDef, ParamValue.MakeTextTotalPoint(mobileSuit.def_e3, mobileSuit.def_b_e3));
		TextColor.SetTextColor(m_SpeedBasePoint, easyParamAgi, ParamValue.MakeTextTotalPoint(mobileSuit.agi_e3, mobileSuit.agi_b_e3));
		TextColor.SetTextColor(m_SiegeBasePoint, easyParamSie, ParamValue.MakeTextTotalPoint(mobileSuit.sie_e3, mobileSuit.sie_b_e3));
		TextColor.SetTextColor(m_InteliBasePoint, easyParamIni, ParamValue.MakeTextTotalPoint(mobileSuit.ini_e3, mobileSuit.ini_b_e3));

		// 戦力ゲージ
		ratingGauge.sliderValue = mobileSuit.star / 50f;

		// スキル
		int numSkill = Mathf.Min(m_SkillInfoArray.Length, mobileSuit.skl.Length);
		// Only slots present in both the unit and the UI are filled; unit skills past
		// m_SkillInfoArray are ignored, and spare UI slots get a shutter below.
		for (int i = 0; i < numSkill; i++) {
			SSvMobileSuitSkill skill = mobileSuit.skl[i];
			// An id of 0 marks an empty slot, shown with NoDataPlate and no gauge update.
			if (skill.id != 0) {
				m_SkillInfoArray[i].MainPlate.SetActive(true);
				m_SkillInfoArray[i].NoDataPlate.SetActive(false);

				SSvMobileSuitSkillBaseData skillData = DataContext.GetMobileSuitSkillBaseData(skill.id);

				m_SkillInfoArray[i].NameLabel.text = skillData.name;
				m_SkillInfoArray[i].LevelNowLabel.text = skill.lv.ToString();
				m_SkillInfoArray[i].LevelMaxLabel.text = skill.lv_max.ToString();
				m_SkillInfoArray[i].SynthesisIconSprite.spriteName = skillData.enable_learn != 0 ? "spr_icon_compose" : "spr_icon_compose_no";

				// スキル種別
				string spriteName = null;
				// 基本スキル
				if (skillData.type == 1) {
					spriteName = "spr_icon_a";
				// 魂
				} else
				if (skillData.type == 3) {
					spriteName = "spr_icon_p";
				// 固有スキル
				} else
				if (skillData.type == 2) {
					spriteName = "spr_icon_s";
				}

				// Types 1, 3 and 2 pick the three icons; any other type hides the icon instead of
				// keeping the previous unit's sprite.
				if (spriteName != null) {
					m_SkillInfoArray[i].TypeIconSprite.enabled = true;
					m_SkillInfoArray[i].TypeIconSprite.spriteName = spriteName;
				}
				else {
					m_SkillInfoArray[i].TypeIconSprite.enabled = false;
				}

				// Exp outside 0..exp_max counts as 0, and an exp_max of 0 or less as 1, which
				// keeps the fill in 0..1; exp 30 of 120 stores 0.25, while 150 of 120 stores 0.
				float current = (0 <= skill.exp && skill.exp <= skill.exp_max) ? skill.exp : 0;
				float max = (0 < skill.exp_max) ? skill.exp_max : 1;

				m_SkillFillAmountArray[i] = current / max;
			} else {
				m_SkillInfoArray[i].MainPlate.SetActive(false);
				m_SkillInfoArray[i].NoDataPlate.SetActive(true);
			}

			// Every slot in this loop has its shutter dropped; the loop below raises it on the
			// unused slots.
			m_SkillInfoArray[i].ShutterPlate.SetActive(false);
		}

		// スキル欄の残り
		for (int i = numSkill; i < m_SkillInfoArray.Length; i++) {
			m_SkillInfoArray[i].MainPlate.SetActive(false);
			m_SkillInfoArray[i].NoDataPlate.SetActive(false);
			m_SkillInfoArray[i].ShutterPlate.SetActive(true);
		}

		if (onUpdateDetail != null)
			onUpdateDetail(mobileSuit);
	}


	/// <summary>
	/// Taps on objects with no SSvMobileSuit parameter, or before Initialize has built m_Card, are
	/// ignored.
	/// </summary>
	void OnTapCard(GameObject go) {
	
		SSvMobileSuit mobileSuit = UIEventListener.Get(go).parameter as SSvMobileSuit;

		if (mobileSuit == null)
			return;

		if (m_Card == null) {
			return;
		}
		m_Card.Initialize(mobileSuit);
		m_CardRoot.SetActive(true);
		m_ColliMask.SetActive(true);
		// Passes whether the extra plate was visible, so the return tween can restore it.
		StartCoroutine(TransitionCard(m_ExtraPlate.activeSelf));
	}

	/// <summary>
	/// Hides the extra plate and tweens the card to m_EndPos, then polls once per frame until the
	/// mask has been tapped away. It then tweens the card back to m_StartPos and, when that
	/// finishes, hides the card and restores the plate.
	/// </summary>
	IEnumerator TransitionCard(bool isActive) {

		m_ExtraPlate.SetActive(false);

		TweenTransform.Begin(
			m_CardRoot,
			m_Duration,
			m_CardRoot.transform,
			m_EndPos);

		// The mask's own click handler, set in Start, is the only code shown that deactivates it
		// while the card is up.
		while (m_ColliMask.activeSelf) {
			yield return null;
		}

		TweenTransform.Begin(m_CardRoot,
			m_Duration,
			m_CardRoot.transform,
			m_StartPos).onFinished = delegate(UITweener tweener) {
			m_ExtraPlate.SetActive(isActive);
			m_CardRoot.SetActive(false);
		};

	}


	/// <summary>
	/// Only children named "btn_ok" and "btn_play" get handlers; Initialize runs this once per view.
	/// </summary>
	void SetupHandler(Transform root) {

	

		// 報酬受取ボタン
		Transform btnOk = root.FindChild("btn_ok");
		// onOk and onPlay are read at click time, so they can be assigned before or after
		// Initialize; a missing button is simply skipped.
		if (btnOk != null) {
			UIEventListener.Get(btnOk.gameObject).onClick += delegate(GameObject go) {
				if (onOk != null) {
					onOk();
				}
			};
		}

		// 遊びに行くボタン
		Transform btnPlay = root.FindChild("btn_play");
		if (btnPlay != null) {
			UIEventListener.Get(btnPlay.gameObject).onClick += delegate(GameObject go) {
				if (onPlay != null) {
					onPlay();
				}
			};
		}

	}






	/// <summary>
	/// Sizes 2 and 3 share the vertical layout and unknown sizes fall back to the S layout,
	/// matching getCardPrefabaName below.
	/// </summary>
	private Transform getCardLayout(int size) {

		switch (size) {
			case 0:
				return m_CardSLayout;
			case 1:
				return m_CardLHLayout;
			case 2:
				return m_CardLVLayout;
			case 3:
				return m_CardLVLayout;
			default:
				return m_CardSLayout;
		}
	}

	/// <summary>
	/// Returns the file name appended to the large-card prefab path in Initialize; its cases must
	/// stay in step with getCardLayout.
	/// </summary>
	private static string getCardPrefabaName(int size) {

		switch (size) {
			case 0:
				return "card";
			case 1:
				return "card_h";
			case 2:
				return "card_v";
			case 3:
				return "card_v";
			default:
				return "card";
		}
	}

	/// <summary>
	/// 特性から地形適正の文字列を生成する
	/// </summary>
	static private string getGeomorphologicalCharacteristicsText(int character) {
		string str = string.Empty;
		// Ratings 0–3 map to localization keys; any other value looks up "none".
		switch (character) {
			case 0:	str = "UNIT_AREA_CHAR_NOT";			break;
			case 1:	str = "UNIT_AREA_CHAR_WEAK";		break;
			case 2:	str = "UNIT_AREA_CHAR_NORMAL";		break;
			case 3:	str = "UNIT_AREA_CHAR_GOOD";		break;
			default:	str = "none";				break;
		}
		return Localization.instance.Get(str);
	}




}
