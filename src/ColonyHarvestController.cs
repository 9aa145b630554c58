/*
 * Collects resources from production buildings as a timed combo of taps. Collect records each tile
 * id with its tap time, creates the combo gauge on the first tap, spawns flying resource icons,
 * raises the rank shown by the gauge and resets the 5-second countdown that Combo runs each frame
 * through the Procedure. When the countdown ends, the abort button is pressed or
 * Controller.IsResourceCollect returns false, AbortCombo sends the recorded tiles to the server
 * and switches to Result. Result waits for a successful response, shows any amount beyond the
 * local tally and may go on to Bonus. Then FinishedProcess fades the gauge, whose tween callback
 * FinishedCombo switches to End, which tears the gauge down and resets state. HarvestAll feeds
 * every collectable building to Collect from a coroutine in auto mode, where single taps and the
 * abort button are ignored.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 自動回収装置
/// </summary>
public class ColonyHarvestController : MonoBehaviour
{
	public struct Resource
	{
		public sbyte	type;
		public int		value;
		
		public Resource(sbyte type, int value)
		{
			this.type = type;
			this.value = value;
		}
	}

	/// <summary>
	/// Unique ids of tiles tapped in the current combo; Collect uses it to ignore repeat taps, and
	/// it is sent to RequestCollect.
	/// </summary>
	private List<long>		m_TileList = new List<long>();
	/// <summary>
	/// One tap time per entry in m_TileList, at the same index; the two lists are filled and
	/// cleared together.
	/// </summary>
	private List<long>		m_TimeList = new List<long>();
	/// <summary>
	/// Countdown shared by Combo, Result and Bonus; each step sets it for the one that follows.
	/// </summary>
	private float			m_Timer;
	/// <summary>
	/// Highest rank reached in the combo; a value of 0 makes AbortCombo skip the bonus sprite and
	/// the result wait.
	/// </summary>
	private int				m_ComboRank;
	private int				m_ComboGainCurrent;			// コンボ加算量
	private GameObject		m_ComboObject;				// コンボゲージ
	private UISprite		m_ComboSign;				// コンボゲージ
	private Animation		m_ComboSignAnim;			// コンボゲージ
	private UISprite		m_ComboBonus;				// コンボゲージ
	private UISlider		m_ComboGauge;				// コンボゲージ
	private GameObject		m_ComboAlarmObject;			// コンボゲージ
	private UIEventListener	m_EventAbort;				// エリア放棄ボタン
	/// <summary>
	/// Amounts added locally from each tap, later compared with the server's totals to work out the
	/// bonus.
	/// </summary>
	private int				m_CoinValue;
	private int				m_IronValue;
	private int				m_OilValue;
	/// <summary>
	/// The player's resource amounts captured in AbortCombo before the server response replaces
	/// them.
	/// </summary>
	private int				m_CoinPrevValue;
	private int				m_IronPrevValue;
	private int				m_OilPrevValue;
	/// <summary>
	/// Server total minus (local tally plus the amount before collection); only positive values are
	/// shown.
	/// </summary>
	private int				m_CoinBonusValue;
	private int				m_IronBonusValue;
	private int				m_OilBonusValue;
	private UILabel			m_LabelCoin;
	private UILabel			m_LabelIron;
	private UILabel			m_LabelOil;
	private bool			m_Combo;
	/// <summary>
	/// Set by AbortCombo and cleared in End; IsEnding also requires the combo to be active.
	/// </summary>
	private bool			m_Ending;
	/// <summary>
	/// Set only in a successful RequestCollect callback; Result waits until it is true.
	/// </summary>
	private bool			m_ConnectSuccess;
	/// <summary>
	/// Totals from the server response, written to PlayerContext.resource when Result or Bonus
	/// finishes.
	/// </summary>
	private SSvResourceInfo	m_Resource;
	/// <summary>
	/// Marks a player abort so FinishedProcess fades the gauge over RESOURCE_COUNTUP_TIME instead
	/// of RESULT_TIME.
	/// </summary>
	private bool			m_Abort;
	private GameObject		m_HarvestAllObject;			// 全回収ボタン
	private bool			m_HarvestAutoMode;			// 自動回収モード中フラグ

	/// <summary>
	/// The gauge alarm effect turns on once fewer than 2 seconds remain in the combo.
	/// </summary>
	private const float COMBO_ALARM_TIME			= 2.0f;
	private const float RESULT_TIME					= 1.0f;
	private const float BONUS_TIME					= 1.0f;
	/// <summary>
	/// Duration of the counter animation in SimMainUI.AddResource, and also the gauge fade time
	/// after an abort.
	/// </summary>
	private const float RESOURCE_COUNTUP_TIME		= 0.2f;
	/// <summary>
	/// Delay between collections in the auto harvest coroutine.
	/// </summary>
	private const float HARVEST_WAIT_TIME			= 0.1f;

	private Procedure		m_Proc;				// 処理用

	#region Property

	private ColonyController Controller
	{
		get { return SingletonBase<ColonyController>.Instance; }
	}

	private ColonyConnector Connector
	{
		get { return SingletonBase<ColonyBase>.Instance.Connector; }
	}

	public bool IsEnding
	{
		get { return m_Combo && m_Ending; }
	}

	/// <summary>
	/// コンボ中判定
	/// </summary>
	public bool IsCombo
	{
		get { return m_Combo; }
	}

	/// <summary>
	/// 自動回収中かどうか
	/// </summary>
	public bool IsAuto
	{
		get { return m_HarvestAutoMode; }
	}

	#endregion

	#region MonoBehaviour

	void Awake()
	{

	}

	private void Start()
	{
		// インスタンス生成
		m_Proc = new Procedure();
	}

	private void Update()
	{
		// 処理を回す
		m_Proc.Execute();
	}

	private void OnDestroy()
	{
		if(m_TileList != null) {
			m_TileList.Clear();
			m_TileList = null;
		}
		if(m_TimeList != null) {
			m_TimeList.Clear();
			m_TimeList = null;
		}
	}

	#endregion

	#region Public Method

	/// <summary>
	/// 回収データ追加（1つずつ回収時）
	/// </summary>
	/// <param name="tile">於取得データ</param>
	public void Add(SSvTownTileInfo tile)
	{
		// 自動回収モード中は弾く
		if (m_HarvestAutoMode) {
			return;
		}

		// 回収実行
		Collect(tile);
	}

	/// <summary>
	/// データクリア
	/// </summary>
	public void Clear()
	{
		// 回収したタイルを更新
		foreach(long tileId in m_TileList) {
			// Tiles the connector no longer knows are skipped; each remaining tile is redrawn with
			// building type None.
			SSvTownTileInfo tileInfo = Connector.GetTileInfo(tileId);
			if(tileInfo == null) {
				continue;
			}
			Controller.UpdateTile(tileInfo, ColonyBldg.Type.None);
		}

		// Runs from the RequestCollect callback on both success and failure, so the tile lists are
		// empty afterwards either way.
		Controller.EndHarvest();
		Controller.ReturnHarvestIcon();

		m_TileList.Clear();
		m_TimeList.Clear();
	}

	/// <summary>
	/// 回収開始（全回収用）
	/// </summary>
	/// <returns>実行フラグ</returns>
	public bool HarvestAll()
	{
		// 自動回収モード中は弾く
		if (m_HarvestAutoMode) {
			return false;
		}

		// 回収対象の建物の情報を確保
		ColonyBldg[] bldgs = Controller.GetResourceCollectTiles();
		// With nothing to collect, auto mode is not entered and false is returned, which makes
		// OnClickHarvestAll play a sound.
		if (bldgs == null || bldgs.Length <= 0) {
			return false;
		}

		// 自動回収モードに設定
		m_HarvestAutoMode = true; 

		// 放棄ボタンは対象外
		if (m_EventAbort != null) {
			// The abort button is hidden for auto mode; if the gauge does not exist yet, Collect
			// hides it when it is created.
			m_EventAbort.GetComponent<NGUIWidgetSwitch> ().SetActive (false);
		}

		// 自動回収開始
		this.StartCoroutine (HarvestAuto (bldgs));

		return true;
	}

	/// <summary>
	/// 全回収ボタン生成
	/// </summary>
	public void CreateHarvestAll()
	{
		// 全回収ボタンがあれば弾く
		if (m_HarvestAllObject != null) {
			// Only one harvest-all button exists at a time; End destroys it and clears the
			// reference.
			return;
		}

		// ボタン生成
		m_HarvestAllObject = SystemFunction.Instantiate ("Assets/Resources/Prefabs/Sim/harvest_all.prefab",
		                                                 SingletonBase<SimMainUI>.Instance.TransformComboGauge);

		// クリックイベント設定
		UIEventListener btn = m_HarvestAllObject.transform.Find ("anc_bottom_right/btn_harvest").GetComponent<UIEventListener>();
		btn.onClick = OnClickHarvestAll;
	}

	#endregion

	#region Private Method

	/// <summary>
	/// リソースアイコン生成
	/// </summary>
	/// <param name="target">目標位置</param>
	/// <param name="dest">目的位置</param>
	/// <param name="tile">建物情報</param>
	/// <param name="sprite_name">スプライト名</param>
	/// <param name="mat_type">資源タイプ</param>
	/// <param name="product_val">値</param>
	/// <param name="dlgt">通知</param>
	private void CreateResourceIcon(Transform target, Transform dest, SSvTownTileInfo tile, string sprite_name, Int16 mat_type, int product_val, Action<Int16, int> dlgt)
	{
		ColonyResourceIcon.Create(target, dest, Controller.ColonyCamera, UIManager.GetCamera("ui_fore"), tile, sprite_name, mat_type, product_val, dlgt);
	}

	/// <summary>
	/// コンボ終了
	/// </summary>
	private void ClearCombo()
	{
		// Runs when the gauge is first created and again from End, resetting rank, flags, the
		// server response and all tallies.
		m_ComboRank = 0;
		m_ComboGainCurrent = 0;
		m_Combo = false;
		m_ConnectSuccess = false;
		m_Abort = false;
		m_Resource = null;

		ClearResourceValue();
	}

	/// <summary>
	/// 資源量のクリア
	/// </summary>
	private void ClearResourceValue()
	{
		m_CoinValue = 0;
		m_IronValue = 0;
		m_OilValue = 0;
		m_CoinPrevValue = 0;
		m_IronPrevValue = 0;
		m_OilPrevValue = 0;
		m_CoinBonusValue = 0;
		m_IronBonusValue = 0;
		m_OilBonusValue = 0;
	}

	/// <summary>
	/// 資源更新
	/// </summary>
	/// <param name="mat_type">資材タイプ</param>
	/// <param name="product_val">資材値</param>
	private void AddResourceValue(Int16 mat_type, int product_val)
	{
		// コンボ中でなければ何もしない
		if (m_Proc.Func != new Action(Combo)) {
			return;			
		}

		// 資源アップ
		SingletonBase<SimMainUI>.Instance.AddResource(mat_type, product_val, RESOURCE_COUNTUP_TIME);
	}

	/// <summary>
	/// コンボ放棄
	/// </summary>
	private void AbortCombo()
	{
		// 減少前の値を確保
		m_CoinPrevValue = PlayerContext.resource.coin;
		m_IronPrevValue = PlayerContext.resource.iron;
		m_OilPrevValue = PlayerContext.resource.oil;

		// Without a rank, Result starts checking for the response on the next frame; with a rank,
		// the bonus sprite for that rank is shown (rank 3 gives "spr_combo_bonus_03") and Result
		// waits RESULT_TIME first.
		if(m_ComboRank <= 0) {
			m_Timer = 0.0f;
			m_Proc.Func = Result;

			// 回収処理
			CollectResource();
		}
		else {
			// コンボサインを透明に
			TweenAlpha.Begin(m_ComboSign.gameObject, 0.5f, 0.0f);

			// コンボボーナスを変更
			m_ComboBonus.spriteName = "spr_combo_bonus_" + string.Format("{0:D2}", m_ComboRank);
			m_ComboBonus.MakePixelPerfect();
			m_ComboObject.transform.FindChild("point").gameObject.SetActive(true);

			m_Timer = RESULT_TIME;
			m_Proc.Func = Result;

			// 回収処理
			CollectResource();
		}

		// IsEnding becomes true here and stays true until End.
		m_Ending = true;

		if(Controller.IsHarvest) {
			Controller.ChangeControl();
		}
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	private void FinishedProcess()
	{
		// The tween calls FinishedCombo by name on this object, so renaming that method would stop
		// the switch to End.
		float timer = RESULT_TIME;
		
		// 途中でキャンセルしたら数値出切るまで残す
		if(m_Abort) {
			timer = RESOURCE_COUNTUP_TIME;
		}
		
		// 終了
		TweenAlpha tween = TweenAlpha.Begin(m_ComboObject, timer, 0.0f);
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "FinishedCombo";
	}

	/// <summary>
	/// クリックイベント：放棄ボタン
	/// </summary>
	/// <param name="go"></param>
	private void OnClickAbort(GameObject go)
	{
		// The abort button only works while the Combo step is running.
		if (m_Proc.Func != new Action(Combo)) {
			return;
		}

		// 自動回収モード中は弾く
		if (m_HarvestAutoMode) {
			return;
		}
		
		// 放棄する
		AbortCombo();

		// アボートフラグを立てる
		m_Abort = true;
	}

	/// <summary>
	/// クリックイベント：全回収
	/// </summary>
	/// <param name="go"></param>
	private void OnClickHarvestAll(GameObject go)
	{
		// 回収にくる建物がなければ無効
		if (HarvestAll() == false) {
			// Plays a sound when HarvestAll did not start.
			SeManager.PlaySE(SeManager.COLONY_SE.COLO_SE042_UI_DECISION_02);
		}
	}

	/// <summary>
	/// 終了コールバック：コイン
	/// </summary>
	private void FinishedPlusCoin()
	{
		// Called by name from the tween in Bonus once the coin text has faded out.
		m_LabelCoin.text = string.Empty;
		m_LabelCoin = null;
	}

	/// <summary>
	/// 終了コールバック：鉄
	/// </summary>
	private void FinishedPlusIron()
	{
		m_LabelIron.text = string.Empty;
		m_LabelIron = null;
	}

	/// <summary>
	/// 終了コールバック：石油
	/// </summary>
	private void FinishedPlusOil()
	{
		m_LabelOil.text = string.Empty;
		m_LabelOil = null;
	}

	/// <summary>
	/// 全終了
	/// </summary>
	private void FinishedCombo()
	{
		// End is deferred until this tween callback, so the gauge stays on screen until the fade
		// finishes.
		m_Proc.Func = End;
	}

	#endregion

	#region Processing

	/// <summary>
	/// Each tap in Collect resets the timer to 5 seconds and hides the alarm, so the alarm only
	/// turns on again after another 3 seconds without a tap.
	/// </summary>
	private void Combo()
	{
		// タイマー更新
		m_Timer -= UnityEngine.Time.deltaTime;

		// 期限アラート
		if(!m_ComboAlarmObject.activeSelf && m_Timer < COMBO_ALARM_TIME) {
			m_ComboAlarmObject.SetActive(true);
		}

		// 終了
		if(m_Timer <= 0.0f) {
			AbortCombo();
		}
	}

	/// <summary>
	/// 振る舞い：リザルト
	/// </summary>
	private void Result()
	{
		// 時間待ち
		m_Timer -= UnityEngine.Time.deltaTime;
		// Waits for the wait time set in AbortCombo to run out.
		if(m_Timer > 0.0f) {
			return;
		}

		// 取得終了と接続成功でなければ待つ
		if(!m_ConnectSuccess) {
			return;
		}

		// SE再生
		SeManager.PlaySE(SeManager.COLONY_SE.COLO_SE092_INVENTORY);

		// For example, a tally of 30 coins, 100 coins before collection and a server total of 140
		// give a bonus of 10, shown as "+10".
		m_CoinBonusValue = m_Resource.coin - (m_CoinValue + m_CoinPrevValue);
		if(m_CoinBonusValue > 0) {
			Transform anc = SingletonBase<SimMainUI>.Instance.GetIconRootTransform(0);
			Transform txt = anc.FindChild("txt_plus_value");
			m_LabelCoin = txt.GetComponent<UILabel>();
			m_LabelCoin.text = "+"+m_CoinBonusValue;

			// テキストアニメ
			TweenAlpha.Begin(txt.gameObject, 0.5f, 1.0f);

			// 発光
			SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/Effects/ef_harvest_valueshine.prefab", anc);
		}
		
		m_IronBonusValue = m_Resource.iron - (m_IronValue + m_IronPrevValue);
		if(m_IronBonusValue > 0) {
			// Icon root index 2 is used for iron and index 1 for oil, matching the positions
			// SimMainUI gives these roots.
			Transform anc = SingletonBase<SimMainUI>.Instance.GetIconRootTransform(2);
			Transform txt = anc.FindChild("txt_plus_value");
			m_LabelIron = txt.GetComponent<UILabel>();
			m_LabelIron.text = "+"+m_IronBonusValue;

			// テキストアニメ
			TweenAlpha.Begin(txt.gameObject, 0.5f, 1.0f);

			// 発光
			SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/Effects/ef_harvest_valueshine.prefab", anc);
		}

		m_OilBonusValue = m_Resource.oil - (m_OilValue + m_OilPrevValue);
		if(m_OilBonusValue > 0) {
			Transform anc = SingletonBase<SimMainUI>.Instance.GetIconRootTransform(1);
			Transform txt = anc.FindChild("txt_plus_value");
			m_LabelOil = txt.GetComponent<UILabel>();
			m_LabelOil.text = "+"+m_OilBonusValue;

			// テキストアニメ
			TweenAlpha.Begin(txt.gameObject, 0.5f, 1.0f);

			// 発光
			SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/Effects/ef_harvest_valueshine.prefab", anc);
		}

		// ボーナス
		if(m_CoinBonusValue > 0 || m_IronBonusValue > 0 || m_OilBonusValue > 0)
 {
			// 時間設定
			m_Timer = BONUS_TIME;

			// ボーナスへ
			m_Proc.Func = Bonus;
		}
		else {
			// 終了
			FinishedProcess();

			// 量指定して終了
			PlayerContext.resource = m_Resource;

			// 処理止める
			m_Proc.Func = null;
		}
	}

	/// <summary>
	/// 振る舞い：ボーナス
	/// 回収から1秒後に、アニメートで資源量を加算する
	/// </summary>
	private void Bonus()
	{
		// 時間待ち
		m_Timer -= UnityEngine.Time.deltaTime;
		// Runs once after BONUS_TIME, fades each bonus label shown, then finishes the same way
		// Result does when there is no bonus.
		if(m_Timer > 0.0f) {
			return;
		}

		// テキスト非表示
		if(m_LabelCoin != null) {
			// Each fade calls a method by name that empties the label text and clears its
			// reference.
			TweenAlpha tween = TweenAlpha.Begin(m_LabelCoin.gameObject, 0.5f, 0.0f);
			tween.eventReceiver = gameObject;
			tween.callWhenFinished = "FinishedPlusCoin";
		}

		if(m_LabelIron != null) {
			TweenAlpha tween = TweenAlpha.Begin(m_LabelIron.gameObject, 0.5f, 0.0f);
			tween.eventReceiver = gameObject;
			tween.callWhenFinished = "FinishedPlusIron";
		}

		if(m_LabelOil != null) {
			TweenAlpha tween = TweenAlpha.Begin(m_LabelOil.gameObject, 0.5f, 0.0f);
			tween.eventReceiver = gameObject;
			tween.callWhenFinished = "FinishedPlusOil";
		}

		// 終了
		FinishedProcess();

		// 量指定して終了
		PlayerContext.resource = m_Resource;

		// 処理止める
		m_Proc.Func = null;
	}

	/// <summary>
	/// 処理：終了
	/// </summary>
	/// 通信中はコンボゲージを表示したままにしておく
	private void End()
	{
		// 通信中は待つ
		if(ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting) {
			// Teardown waits while a server request is in progress, so the combo gauge stays
			// visible during it.
			return;
		}

		// ボタンモード復帰
		Controller.ReturnModeHarvest();

		// The gauge object is destroyed and every widget reference is cleared, so the next Collect
		// sees m_ComboSign as null and builds a new gauge.
		Component.Destroy(m_ComboObject);
		m_ComboObject = null;
		m_ComboSign = null;
		m_ComboSignAnim = null;
		m_ComboBonus = null;
		m_ComboGauge = null;
		m_ComboAlarmObject = null;

		// 全回収ボタンがあれば削除
		if (m_HarvestAllObject) {
			GameObject.Destroy(m_HarvestAllObject);
			m_HarvestAllObject = null;
		}

		// 処理を消して抜ける
		m_Proc.Func = null;

		m_Ending = false;

		// 自動回収モードフラグを落とす
		m_HarvestAutoMode = false;

		// Auto mode and the ending flag are cleared before ClearCombo resets the remaining combo
		// state.
		ClearCombo();
	}

	/// <summary>
	/// 資源回収
	/// </summary>
	private void CollectResource()
	{
		// 回収要請
		Connector.RequestCollect(m_TileList.ToArray(), m_TimeList.ToArray(), StaticManager.CurrentTime, (bool success) => 
		                                                       {
			// The response type depends on the tutorial state, and the resulting totals are taken
			// from whichever response applies.
			if(success) {
				m_ConnectSuccess = true;

				// 予定のレスポンスを確保
				if(TutorialManager.IsTutorial) {
					Tutorial2TileTouchResponse response = Connector.Response as Tutorial2TileTouchResponse;
					m_Resource = response.resource;
				}
				else {
					TileTouchResponse response = Connector.Response as TileTouchResponse;
					m_Resource = response.resource;
				}
			}
			else {
				// 終了
				FinishedProcess();
			}

			// データをクリアしてチュートリアルを進める
			Clear();
			// Moves the tutorial sequence on after every collect response, successful or not.
			SingletonBase<ColonyTutorialSequencer>.Instance.Execute(ColonyTutorialSequencer.HARVEST_SEQ_COLLECT_WAIT);

		});
	}

	/// <summary>
	/// 回収データ追加
	/// </summary>
	/// <param name="tile">於取得データ</param>
	private void Collect(SSvTownTileInfo tile)
	{
		// 既に対象タイルで回収していたら何もしない
		if (m_TileList.Contains(tile.uniq_id)) {
			return;
		}

		// 建物のタイプを確保
		SSvTownTileBaseData tileBase   = DataContext.GetColonyBldgData (tile.cur_tile_id);
		// Only tiles whose building type is one of these three codes can be collected.
		if (tileBase.type != 10000 && tileBase.type != 10200 && tileBase.type != 10100) {
			return;
		}

		// チュートリアル終了判定
		if (TutorialManager.IsColonyHarvest) {
			TutorialManager.RemoveFinger();
			TutorialManager.RemoveGuide();
		}

		// データ追加
		m_TileList.Add(tile.uniq_id);
		m_TimeList.Add(StaticManager.CurrentTime);

		// A null sign marks the first tap of a combo; ClearCombo runs before m_Combo is set to
		// true because it resets that flag.
		if(m_ComboSign == null) {
			// コンボオブジェクト生成
			m_ComboObject = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/harvest_combo.prefab",
			                                           SingletonBase<SimMainUI>.Instance.TransformComboGauge);

			// 各ウィジェット確保
			m_ComboSignAnim = m_ComboObject.transform.FindChild("message").GetComponent<Animation>();
			m_ComboSign = m_ComboObject.transform.FindChild("message/spr_rank").GetComponent<UISprite>();
			m_ComboBonus = m_ComboObject.transform.FindChild("point/spr_bonus").GetComponent<UISprite>();
			m_ComboGauge = m_ComboObject.transform.FindChild("pgsb_combo_gauge").GetComponent<UISlider>();
			m_ComboAlarmObject = m_ComboObject.transform.FindChild("pgsb_combo_gauge/effect").gameObject;
			m_EventAbort = m_ComboObject.transform.FindChild("btn_abort").GetComponent<UIEventListener>();

			// 物資回収一撃クリア条件が開いているときのみ生成する
			if (PlayerContext.menuInfo.is_harvest_all != 0 && Controller.IsLoaded) {
				CreateHarvestAll();
			}

			// 自動回収モードのときは非アクティブ
			if (m_HarvestAutoMode) {
				m_EventAbort.GetComponent<NGUIWidgetSwitch> ().SetActive (false);
			} else {
				// クリックイベント設定
				m_EventAbort.onClick = OnClickAbort;
			}

			// クリア
			ClearCombo();
			
			// アクション追加
			m_Proc.Func = Combo;

			// コンボ中に設定
			m_Combo = true;

			// ボタンモード切替
			Controller.ShowHarvestIconOnly();
			Controller.ChangeModeHarvest();
		}
		
		// 時間をリセット
		m_ComboAlarmObject.SetActive(false);
		// Every accepted tap resets the countdown to 5 seconds, even when no resources were
		// produced.
		m_Timer = 5.0f;

		// 建物の状態を取得
		Tuple<Vector3, GameObject> bldg = Controller.GetBldgObject(tile, tileBase);

		// 物資回収アイコン生成
		int value = Controller.RequestHarvest(tile);
		// Only a positive yield creates an icon, adds to the tally and counts towards the combo.
		if(value > 0) {
			// 資源量に応じたアイコン生成
			Int16 mat_type = -1;
			// mat_type stays -1 if the building type matches none of the three cases.
			switch (tileBase.type) {
			case (int)ColonyBldg.Type.Coin:
				mat_type = (Int16)SimController.MATERIAL_TYPE.COIN;
				break;
			case (int)ColonyBldg.Type.Iron:
				mat_type = (Int16)SimController.MATERIAL_TYPE.IRON;
				break;
			case (int)ColonyBldg.Type.Oil:
				mat_type = (Int16)SimController.MATERIAL_TYPE.OIL;
				break;
			}
			string iconName = ColonyDef.GetIconName(mat_type);

			Transform dest = SingletonBase<SimMainUI>.Instance.GetIconTransform(mat_type);
			CreateResourceIcon(bldg.Item2.transform, dest, tile, "spr_icon_"+iconName,
			                   mat_type, value, AddResourceValue);

			// 値を加算
			switch (mat_type) {
			case (Int16)SimController.MATERIAL_TYPE.COIN:
				m_CoinValue += value;
				break;;
			case (Int16)SimController.MATERIAL_TYPE.IRON:
				m_IronValue += value;
				break;;
			case (Int16)SimController.MATERIAL_TYPE.OIL:
				m_OilValue += value;
				break;;
			}

			// コンボ加算
			m_ComboGainCurrent += 1;
		}

		// 回収エフェクト生成
		SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_harvest_touch_"+ tileBase.size_w + "x" + tileBase.size_h + ".prefab",
		                           bldg.Item2.transform);

		// SE再生
		SeManager.PlaySE(SeManager.COLONY_SE.COLO_SE038_SELECT_BUILDING);

		// コンボゲージ値設定
		var rank = DataContext.GetRankGauge(m_ComboGainCurrent);
		float val = 1.0f;
		if(rank.Item4 > 0) {
			// The fraction is measured from the rank's starting count: a count of 7 with Item2 of
			// 5 and Item4 of 4 gives 0.5; an Item4 of 0 shows a full gauge.
			val = (float)(m_ComboGainCurrent-rank.Item2)/(float)rank.Item4;
		}
		m_ComboGauge.sliderValue = val;

		// ランク変更
		if(m_ComboRank < rank.Item1) {
			// The rank only increases; each new rank swaps the sprite, plays its animation and
			// plays a sound.
			m_ComboRank = rank.Item1;
			m_ComboSign.spriteName = "spr_combo_rank_" + string.Format("{0:D2}", m_ComboRank);
			m_ComboSign.MakePixelPerfect();

			m_ComboSignAnim.Play();

			// SE再生
			SeManager.PlaySE(SeManager.COLONY_SE.COLO_SE039_HARVESTING);
		}

		// The combo ends at once when Controller.IsResourceCollect returns false.
		if(!Controller.IsResourceCollect()) {
			AbortCombo();
		}
	}

	private IEnumerator HarvestAuto (ColonyBldg[] bldgs)
	{
		// 装置の並び順に回収を行う
		// X座標順に並べた後、Y座標の小さい順にソート
		Array.Sort(bldgs, (ColonyBldg t1, ColonyBldg t2) => (t1.Tile.x.CompareTo(t2.Tile.x)));
		// The array is sorted by x and then sorted again by y, so the final order is by y.
		Array.Sort(bldgs, (ColonyBldg t1, ColonyBldg t2) => (t1.Tile.y.CompareTo(t2.Tile.y)));

		for (var i = 0; i < bldgs.Length; i++) {
			// 回収実行
			Collect(bldgs [i].Tile);
			// Waits HARVEST_WAIT_TIME between buildings so each collection's icons and effects are
			// created on separate frames.
			yield return new WaitForSeconds (HARVEST_WAIT_TIME);
		}
	}

	#endregion
}
