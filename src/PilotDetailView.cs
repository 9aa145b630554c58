using UnityEngine;
using System.Collections;

public class PilotDetailView : MonoBehaviour {

	public System.Action<SSvPilot> onUpdateDetail;

	/// <summary>
	/// 素材カードか
	/// </summary>
	public System.Action<bool> repariCloseDispAction;

	/// <summary>
	/// 競売に出されているかのフラグコールバック
	/// </summary>
	public System.Func<bool> onAuctionStatus;

	/// <summary>
	/// カードを配置する場所
	/// </summary>
	public Transform m_CardLayout;

	/// <summary>
	/// カード移動の開始位置
	/// </summary>
	public Transform m_StartPos;

	/// <summary>
	/// カード移動の停止位置
	/// </summary>
	public Transform m_EndPos;

	/// <summary>
	/// 移動用カードを非表示
	/// </summary>
	public GameObject m_CardRoot;

	/// <summary>
	/// スクロール
	/// </summary>
	public NGUIScrollPanel m_ScrollPanel;

	/// <summary>
	/// 前の機体へ
	/// </summary>
	public UIEventListener m_PrevPageEvent;

	/// <summary>
	/// 次の機体へ
	/// </summary>
	public UIEventListener m_NextPageEvent;

	/// <summary>
	/// 機体名
	/// </summary>
	public UILabel m_PilotName;

	/// <summary>
	/// 格闘の補正値
	/// </summary>
	public UILabel m_FightingPoint;

	/// <summary>
	/// 射撃の補正値
	/// </summary>
	public UILabel m_ShootingPoint;

	/// <summary>
	/// 集中の補正値
	/// </summary>
	public UILabel m_EndurancePoint;

	/// <summary>
	/// 技量の補正値
	/// </summary>
	public UILabel m_TechniquePoint;

	/// <summary>
	/// 反応の補正値
	/// </summary>
	public UILabel m_ResponsePoint;

	/// <summary>
	/// 格隣の補正値
	/// </summary>
	public UILabel m_FightingPoint_Correction;

	/// <summary>
	/// 射撃の補正値
	/// </summary>
	public UILabel m_ShootingPoint_Correction;

	/// <summary>
	/// 集中の補正値
	/// </summary>
	public UILabel m_EndurancePoint_Correction;

	/// <summary>
	/// 技量の補正値
	/// </summary>
	public UILabel m_TechniquePoint_Correction;

	/// <summary>
	/// 反応の補正値
	/// </summary>
	public UILabel m_ResponsePoint_Correction;

	/// <summary>
	/// 格闘の補正繰り返し値
	/// </summary>
	public UILabel m_FightingBasePoint;

	/// <summary>
	/// 射撃の補正繰り返し値
	/// </summary>
	public UILabel m_ShootingBasePoint;

	/// <summary>
	/// 集中の補正繰り返し値
	/// </summary>
	public UILabel m_EnduranceBasePoint;

	/// <summary>
	/// 技量の補正繰り返し値
	/// </summary>
	public UILabel m_TechniqueBasePoint;

	/// <summary>
	/// 反応の補正繰り返し値
	/// </summary>
	public UILabel m_ResponseBasePoint;

	/// <summary>
	/// 属性名
	/// </summary>
	public UILabel m_Color;

	/// <summary>
	/// フィルター用チェック
	/// </summary>
	public UICheckbox m_CheckboxBlue;

	/// <summary>
	/// フィルター用チェック
	/// </summary>
	public UICheckbox m_CheckboxGreen;

	/// <summary>
	/// フィルター用チェック
	/// </summary>
	public UICheckbox m_CheckboxLightBlue;

	/// <summary>
	/// フィルター用チェック
	/// </summary>
	public UICheckbox m_CheckboxPurple;

	/// <summary>
	/// フィルター用チェック
	/// </summary>
	public UICheckbox m_CheckboxAll;

	/// <summary>
	/// フィルター用チェック
	/// </summary>
	public UICheckbox m_CheckboxNo;

	/// <summary>
	/// EXP現在値
	/// </summary>
	public UILabel m_ExpCurrent;

	/// <summary>
	/// EXP必要値
	/// </summary>
	public UILabel m_ExpNext;

	/// <summary>
	/// 体力
	/// </summary>
	public UILabel m_Life;

	/// <summary>
	/// 満身創痍
	/// </summary>
	public UILabel m_LifeStatus;

	/// <summary>
	/// 体力ゲージ
	/// </summary>
	public UISlider m_LifeGauge;

	/// <summary>
	/// 体力ゲージ
	/// </summary>
	public UISprite m_LifeGaugeFore;

	/// <summary>
	/// スキル名
	/// </summary>
	public UILabel m_AbilityName;

	/// <summary>
	/// スキルレベル
	/// </summary>
	public UILabel m_AbilityLevel;

	/// <summary>
	/// スキルレベルMAX
	/// </summary>
	public UILabel m_AbilityLevelMax;

	/// <summary>
	/// スキル説明
	/// </summary>
	public UILabel m_AbilityDescription;

	/// <summary>
	/// スキルゲージ
	/// </summary>
	public UISlider m_AbilityExpGauge;

	/// <summary>
	/// 閉じるボタン(表示非表示する)
	/// </summary>
	public GameObject m_ExtraPlate;

	/// <summary>
	/// スキル説明コライダー
	/// </summary>
	public BoxCollider m_AbilityBoxCollider;

	/// <summary>
	/// ガシャ情報なしの場合の追加表示
	/// </summary>
	public GameObject m_GroupCommon;

	/// <summary>
	/// ガシャ情報ありの場合の表示
	/// </summary>
	public GameObject m_GroupGasha;

	/// <summary>
	///  ガシャ情報なしの場合の表示
	/// </summary>
	public GameObject m_GroupNoGasha;

	/// <summary>
	///  レーティングゲージ
	/// </summary>
	public UISlider ratingGaude;

	/// <summary>
	/// カード拡大中のコライダー用マスク
	/// </summary>
	public GameObject m_ColliMask;

	/// <summary>
	/// 素材カードのクローズボタングループ
	/// </summary>
	public GameObject m_repari_Close;

	//============================================================
	//OK
	public System.Action onOk;

	/// <summary>
	///  匂わせOKボタン
	/// </summary>
	public System.Action onPlay;

	/// <summary>
	/// エフェクトの鍵
	/// </summary>
	public UISprite m_EffectLock;

	/// <summary>
	/// エフェクトの売却
	/// </summary>
	public UISprite m_EffectSell;

	/// <summary>
	/// エフェクトの一時保管
	/// </summary>
	public UISprite m_EffectStore;

	/// <summary>
	/// エフェクトの修復
	/// </summary>
	public UISprite m_EffectRecieve;

	/// <summary>
	/// エフェクトの選択
	/// </summary>
	public UISprite m_EffectSelect;

	/// <summary>
	/// エフェクトのガシャ決定
	/// </summary>
	public UISprite m_EffectGashaOk;

	/// <summary>
	/// エフェクトのガシャリトライOK
	/// </summary>
	public UISprite m_EffectGashaRetryOk;

	/// <summary>
	/// エフェクトのガシャリトライ
	/// </summary>
	public UISprite m_EffectGashaRetryAgain;

	/// <summary>
	/// エフェクトのユニット編成OK
	/// </summary>
	public UISprite m_EffectUnitOk;

	/// <summary>
	/// エフェクトの合成
	/// </summary>
	public UISprite m_EffectSynthesis;
	
	/// <summary>
	/// エフェクトの図鑑
	/// </summary>
	public UISprite m_EffectPedia;
	
	//============================================================

	private PilotCardL m_Card;
	private float m_AbilityExpFillAmount;
	private AlterCenterOnChild centerOnChild;
	private int nowIndex;
	private bool m_HandlerSetupDone = false;

	/// <summary>
	/// 現在中央に表示しているパイロットの番号
	/// </summary>
	public int NowIndex {
		get {
			return this.nowIndex;
		}
	}

	/// <summary>
	/// カードのアニメーション時間
	/// </summary>
	public float m_Duration = 0.5f;

	/// <summary>
	/// アニメーション中フラグ
	/// </summary>
	public bool IsAnimating
	{
		// Counts as animating while the centering has not snapped or its tween is still running.
		// Before Initialize it is always false.
		get {
			if (centerOnChild != null)
			{
				if (!centerOnChild.IsSnapped)
				{
					return true;
				}
				var tween = centerOnChild.Tween;
				if (tween != null && tween.enabled)
				{
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	void Start()
	{
		// カード拡大アニメーションの終了位置を画面にぴったり合わせる
		var boxCollider = m_CardRoot.collider.GetComponent<BoxCollider>();
		if (boxCollider != null)
		{
			// Width is divided by the collider's y size and height by its x size, so the fit
			// treats the card as turned sideways. The smaller ratio keeps the whole card on
			// screen.
			var scale = Mathf.Min(Screen.width / boxCollider.size.y, Screen.height / boxCollider.size.x);
			// Adjusts the pixel ratio to the 2D UI root's virtual pixels, so the end scale matches
			// UI units rather than raw screen pixels.
			scale *= UIManager.DefaultUIRoot2D.GetPixelSizeAdjustment(Screen.height);
			m_EndPos.localScale = new Vector3(scale, scale, 1.0f);
		}

		// カードに触ると拡大アニメーション
		UIEventListener.Get(m_CardRoot).onClick += OnTapCard;

		UIEventListener.Get(m_ColliMask).onClick += (_) => {
			// 拡大カードのコライダー用マスクは、タップされたら隠す！
			m_ColliMask.SetActive(false);
		};
	}
	/// <summary>
	/// エフェクトを非表示にする
	/// </summary>
	void OnEnable () {
		// Effects start hidden each time the view is enabled. Every sprite must be assigned or
		// this throws.
		this.m_EffectLock .alpha = 0.0f;
		this.m_EffectSell .alpha = 0.0f;
		this.m_EffectStore .alpha = 0.0f;
		this.m_EffectRecieve .alpha = 0.0f;
		this.m_EffectSelect .alpha = 0.0f;
		this.m_EffectGashaOk .alpha = 0.0f;
		this.m_EffectGashaRetryOk .alpha = 0.0f;
		this.m_EffectGashaRetryAgain .alpha = 0.0f;
		this.m_EffectUnitOk.alpha = 0.0f;
		this.m_EffectSynthesis.alpha = 0.0f;
		this.m_EffectPedia.alpha = 0.0f;
	}
	/// <summary>
	/// パイロット詳細画面の初期化
	/// </summary>
	/// <param name="pilotList">パイロット配列</param>
	/// <param name="start">初期化するパイロットの初期番号</param>
	public void Initialize(SSvPilot[] pilotList, int start = 0)
	{
		this.nowIndex = start;

		// コースタル
		centerOnChild = m_ScrollPanel.Grid.gameObject.AddComponent<AlterCenterOnChild>();
		centerOnChild.onChangeCenter = () =>
		{
			if (centerOnChild.CenteredObject != null)
			{

				var cardU = centerOnChild.CenteredObject.GetComponent<PilotDetailCardL>();
				if(cardU!=null)
				{
					// The grid cell's object name holds its list index, so renaming the cell
					// objects breaks this parse with a FormatException.
					this.nowIndex = int.Parse(cardU.name);
					// Cells can carry indices past the list, so they are skipped here instead of
					// indexing out of range.
					if( this.nowIndex < pilotList.Length )
					{
						UpdateDetail(pilotList[ this.nowIndex ]);
					}
				}


			}
		};
		// ボタンでも動かせるように
		m_PrevPageEvent.onClick = (go) => {
			centerOnChild.MovePrev();
		};
		m_NextPageEvent.onClick = (go) => {
			centerOnChild.MoveNext();
		};
		// リストが動いたら機体ステータスの内容を変更
		m_ScrollPanel.ReplaceDelegate = (int src, int dst, GameObject obj) =>
		{
			var card = obj.GetComponent<PilotDetailCardL>();
			if (card != null && dst < pilotList.Length)
			{
				var listener = UIEventListener.Get(obj);
				var pilot = pilotList[dst];
				listener.parameter = pilot;
				// カードの内容を作成
				card.Initialize(pilot);

				// 競売に出されている時の表示
				if (onAuctionStatus != null && onAuctionStatus())
				{
					card.OnAuctionStatus();
				}

				// Only a cell loaded into its own slot gets the drag component and the tap
				// handler. Reused cells keep what they already have, so handlers are not stacked
				// on every replace.
				if (src == dst)
				{
					obj.AddComponent<UIDragPanelContents>();
					listener.onClick = (go2) => {
						// おしてる途中に切り替わったときに押せちゃうので、切り替わる前に押したときのみ反応するように
						if (centerOnChild.IsSnapped)
						{
							OnTapCard(go2);
						}
					};
				}
			}
		};
		// StartLoad runs the ReplaceDelegate above, so that delegate and the onChangeCenter
		// callback must both be set before this call.
		m_ScrollPanel.StartLoad(pilotList.Length, start);

		// 機体ステータスの初期画面
		UpdateDetail(pilotList[start]);

		// 拡大カードの初期化
		if (m_Card == null)
		{
			var path = "Assets/Resources/Prefabs/Card/L/Pilot/card";
			// 拡大するカードを作成
			m_Card = ObjectUtils.Instantiate<PilotCardL>(path, m_CardLayout, null);
		}
		// 拡大カードのコライダー用マスクを隠す
		m_ColliMask.SetActive(false);
		// 拡大するカードを隠す
		m_CardRoot.SetActive(false);

		// Handlers are added with +=, so they are set up only on the first Initialize of the view.
		if (!m_HandlerSetupDone)
		{
			m_HandlerSetupDone = true;
			SetupHandler(m_GroupCommon.transform);
			SetupHandler(m_GroupGasha.transform);
			SetupHandler(m_GroupNoGasha.transform);
		}
	}

	/// <summary>
	/// 機体ステータスの内容を変更する
	/// </summary>
	/// <param name="pilot">パイロット</param>
	public void UpdateDetail(SSvPilot pilot)
	{

		var pilotId = pilot.pid;
		// パイロット基本データを取得
		var basePilotData = DataContext.GetPilotBaseData(pilotId);
		if (basePilotData == null)
			return;

		// 属性データを取得
		var raceBase = DataContext.GetRaceBaseData(basePilotData.race);
		if (raceBase == null)
			return;
		// 素材カードならクローズボタンを表示する
		if(basePilotData.flag_material!=0)
		{
			if(repariCloseDispAction!=null)
			{
				repariCloseDispAction(true);
			}
		}else{
			if(repariCloseDispAction!=null)
			{
				repariCloseDispAction(false);
			}
		}

		// 属性によって、フィルタting
		switch (basePilotData.race)
		{
			case 0: m_CheckboxBlue.isChecked = true; break;
			case 1: m_CheckboxGreen.isChecked = true; break;
			case 2: m_CheckboxLightBlue.isChecked = true; break;
			case 3: m_CheckboxPurple.isChecked = true; break;
			case 98:
				m_CheckboxAll.isChecked = true; break;
			case 99:
				m_CheckboxNo.isChecked = true; break;
			default:
				// Unknown race values clear every checkbox. The known values set only one box and
				// leave the others as they were.
				m_CheckboxPurple.isChecked = m_CheckboxLightBlue.isChecked = m_CheckboxGreen.isChecked = m_CheckboxBlue.isChecked = m_CheckboxAll.isChecked = m_CheckboxNo.isChecked = false;
				break;
		}
		// The sums are base plus bonus. The labels above show only the base, and the correction
		// labels show the difference, which is the bonus.
		var fighingPoint = pilot.atkn_e3 + pilot.atkn_b_e3;  //格闘
		var shootingPoint = pilot.atkf_e3 + pilot.atkf_b_e3; //射撃
		var endurancePoint = pilot.def_e3 + pilot.def_b_e3;  //集中
		var techniquePoint = pilot.ini_e3 + pilot.ini_b_e3;  //技量
		var responsePoint = pilot.agi_e3 + pilot.agi_b_e3;   //反応

		var fighingWorld = pilot.atkn_e3; //格闘
		var shootingWorld = pilot.atkf_e3; //射撃
		var enduranceWorld = pilot.def_e3;  //集中
		var techniqueWorld = pilot.ini_e3;  //技量
		var responseWorld = pilot.agi_e3;   //反応

		// パイロット名
		m_PilotName.text = basePilotData.name;

		// 属性名
		m_Color.text = raceBase.name;

		// 格闘
		m_FightingPoint.text = string.Format("{0:0.0}", RoundValue(fighingWorld));
		// 射撃
		m_ShootingPoint.text = string.Format("{0:0.0}", RoundValue(shootingWorld));
		// 集中
		m_EndurancePoint.text = string.Format("{0:0.0}", RoundValue(enduranceWorld));
		// 技量
		m_TechniquePoint.text = string.Format("{0:0.0}", RoundValue(techniqueWorld));
		// 反応
		m_ResponsePoint.text = string.Format("{0:0.0}", RoundValue(responseWorld));

		//強化分の値を無効に着色
		m_FightingBasePoint.text = string.Empty;
		m_ShootingBasePoint.text = string.Empty;
		m_EnduranceBasePoint.text = string.Empty;
		m_TechniqueBasePoint.text = string.Empty;
		m_ResponseBasePoint.text = string.Empty;

		//ここから補正値
		m_FightingPoint_Correction.text = ParamValue.ToSymbolFloat1(fighingPoint - fighingWorld);
		m_ShootingPoint_Correction.text = ParamValue.ToSymbolFloat1(shootingPoint - shootingWorld);
		m_EndurancePoint_Correction.text = ParamValue.ToSymbolFloat1(endurancePoint - enduranceWorld);
		m_TechniquePoint_Correction.text = ParamValue.ToSymbolFloat1(techniquePoint - techniqueWorld);
		m_ResponsePoint_Correction.text = ParamValue.ToSymbolFloat1(responsePoint - responseWorld);

		TextColor.SetTextColor(m_FightingBasePoint, fighingWorld, fighingPoint);
		TextColor.SetTextColor(m_ShootingBasePoint, shootingWorld, shootingPoint);
		TextColor.SetTextColor(m_EnduranceBasePoint, enduranceWorld, endurancePoint);
		TextColor.SetTextColor(m_TechniqueBasePoint, techniqueWorld, techniquePoint);
		TextColor.SetTextColor(m_ResponseBasePoint, responseWorld, responsePoint);

		// EXP現在値
		m_ExpCurrent.text = pilot.exp.ToString("N0");
		// EXP必要値
		if (pilot.lv < 99)
			m_ExpNext.text = (pilot.exp_max - pilot.exp).ToString("N0");
		else
			m_ExpNext.text = "-";

		// 体力
		m_Life.text = (pilot.cur_hp / 100).ToString();
		// Guards against dividing by zero when max_hp is 0 or less.
		m_LifeGauge.sliderValue = 0 < pilot.max_hp ? pilot.cur_hp / (float)pilot.max_hp : 0;
		// 体力によってゲージの色を変更する
		m_LifeGaugeFore.color = pilot.cur_hp < 100 ? CardUtils.Red : pilot.cur_hp < 200 ? CardUtils.Green : CardUtils.Blue;
        
		var ability = pilot.abi;
		// スキルデータを取得
		var abilityBase = DataContext.GetPilotAbilityBaseData(ability.id);
		// スキル名
		m_AbilityName.text = abilityBase.name;
		// スキルレベル
		m_AbilityLevel.text = ability.lv.ToString();
		m_AbilityLevelMax.text = ability.lv_max.ToString();
		// スキルの説明文
		m_AbilityDescription.text = abilityBase.desc;
		// ゲージをスキル持っていないときは空にしたいにするために条件分岐
		var exp = (0 <= ability.exp && ability.exp <= ability.exp_max) ? ability.exp : 0.0f;
		// A max of 0 or less is replaced by 1, so the division never divides by zero.
		var expMax = 0 < ability.exp_max ? ability.exp_max : 1.0f;
		m_AbilityExpFillAmount = exp / expMax;
		// スキルゲージに反映
		m_AbilityExpGauge.sliderValue = m_AbilityExpFillAmount;

		//レーティングゲージに反映
		ratingGaude.sliderValue = pilot.star / 50f;


        // processedText includes NGUI's automatic line wrapping, so the line count covers wrapped
        // lines too.
        var text = m_AbilityDescription.processedText;
		var pcnt = 1;
		foreach (var ch in text)
		{
			if (ch == '\n') ++pcnt;
		}
		// スキル説明文の文字数によってコライダーの大きさを変える
		float height = pcnt;
		// One collider unit per line. The center moves down by half the height, which keeps the
		// top edge fixed while the box grows downward.
		m_AbilityBoxCollider.center = new Vector3(m_AbilityBoxCollider.center.x, height * -0.5f, m_AbilityBoxCollider.center.z);
		m_AbilityBoxCollider.size = new Vector3(m_AbilityBoxCollider.size.x, height, m_AbilityBoxCollider.size.z);

		if (onUpdateDetail != null)
		{
			onUpdateDetail(pilot);
		}
	}

	//小数点第２位以下を切り捨てて一位までの値に戻す
	private float RoundValue(int val)
	{
		// Stats are stored scaled by 1000 and shown with one decimal. Example: 12345 becomes
		// floor(123.45) = 123, times 0.1 = 12.3, so the result is truncated, not rounded.
		return Mathf.Floor(val * 0.01f) * 0.1f;
	}

	/// <summary>
	/// カードに触ると拡大アニメーション
	/// </summary>
	/// <param name="go">押したボタン</param>
	void OnTapCard(GameObject go)
	{

		// The parameter is set by ReplaceDelegate. Objects without an SSvPilot parameter do
		// nothing here.
		var pilot = UIEventListener.Get(go).parameter as SSvPilot;
		// カードがないと何もできません
		if (pilot == null || m_Card == null)
			return;

		// カードの内容
		m_Card.Initialize(pilot);
		m_CardRoot.SetActive(true);
		// カードの移動中は次のカードにいかないように
		m_ColliMask.SetActive(true);


		// The plate's visibility is captured before TransitionCard hides it, so the same state can
		// be restored afterward.
		StartCoroutine(TransitionCard(m_ExtraPlate.activeSelf));
	}

	/// <summary>
	/// カードのアニメーション
	/// </summary>
	/// <param name="isActive">前に表示しているか</param>
	/// <returns></returns>
	IEnumerator TransitionCard(bool isActive)
	{
		// 全体の表示をなくしておく
		m_ExtraPlate.SetActive(false);

		// 移動用カードの表示
		TweenTransform.Begin(m_CardRoot, m_Duration, m_CardRoot.transform, m_EndPos);

		// カードの移動が終わるのを待つ
		while (m_ColliMask.activeSelf)
		{
			yield return null;
		}
		// カードを移動させる
		TweenTransform.Begin(m_CardRoot, m_Duration, m_CardRoot.transform, m_StartPos).onFinished = (tweener) => {
			// アニメーションが終わった段階で、表示を開始する
			m_ExtraPlate.SetActive(isActive);
			// 移動用カードを隠す
			m_CardRoot.SetActive(false);
		};
	}

	// ========================================================================
	// OK

	// ボタンのハンドラ設定
	void SetupHandler(Transform root)
	{
		// 決定ボタン
		var button0 = root.FindChild("btn_ok");
		if (button0 != null)
		{
			UIEventListener.Get(button0.gameObject).onClick += (go) => {
				if (onOk != null)
				{
					onOk();
				}
			};
		}

		// 匂わせOKボタン
		var button1 = root.FindChild("btn_play");
		if (button1 != null)
		{
			UIEventListener.Get(button1.gameObject).onClick += (go) => {
				if (onPlay != null)
				{
					onPlay();
				}
			};
		}
	}
}
