/*
 * Plays the synthesis animation sequence: intro, gauge composition and result, then a series of
 * celebration steps, and finally the result dialogs. Open instantiates the prefab inside its UI
 * group, and OpenSelf loads the card textures and connects the skip buttons. Init must run before
 * StartCompo or PlayAnimResultWindow, because it stores the old and new skill info and the gauge
 * start and end fractions. Per-frame work lives in animAction, which Update calls each frame and
 * which each phase replaces or clears. Each Start method either shows its effect or sets
 * isSkipCurrentAnim so that the following WaitForTouch returns at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SynthEffects : MonoBehaviour {
	#region 変数
	[SerializeField] 
	private UIEventListener		skipEvent;				
	[SerializeField] 
	private UIEventListener		skipAllAnimButton;	// 全スキップボタン
	[SerializeField] 
	Animation					back;					// グロー
	[SerializeField] 
	Animation					baseCard;				// 元になるカード
	[SerializeField] 
	Animation					smallCards;				// 素材のカード.
	[SerializeField] 
	Animation					circleGauge;			// ゲージ
	[SerializeField] 
	AssetProxy					baseProxy;
	[SerializeField] 
	MeshRenderer[]				cardList;				// スターカード or 素材のカード.
	[SerializeField] 
	UILabel						dispRate;				// 経験値パーセント表示
	[SerializeField] 
	GameObject					wireBig;				// コスト演出のためのオブジェクト(合成成功演出とコスト演出時に使用)
	[SerializeField] 
	GameObject					lvupEffect;				// LV表記オブジェクト
	[SerializeField] 
	UILabel						levelOldNum;			// LV(Be)
	[SerializeField] 
	UILabel						levelNewNum;			// LV(After)
	[SerializeField] 
	GameObject					awakeEffect;			// awake表記オブジェクト
	[SerializeField] 
	UILabel						awakeOldNum;			// Awake(Be)
	[SerializeField] 
	UILabel						awakeNewNum;			// Awake(After)
	[SerializeField] 
	GameObject					awakeMaxEffect;			// 完全覚醒オブジェクト
	[SerializeField] 
	GameObject					skill_success;			// 取得演出成功時の表記
	[SerializeField] 
	GameObject					skill_failed;			// 取得演出失敗時の表記
	[SerializeField] 
	GameObject					congratulations;		// Congratulations!
	[SerializeField] 
	GameObject					starEffect;				// 星移植オブジェクト
	[SerializeField] 
	GameObject					supportLvUpEffect;		// イベントスキルカード(lvup)時に表記オブジェクト
	[SerializeField] 
	UILabel						supportOldLv;			// スキルカード用Before表記
	[SerializeField] 
	UILabel						supportNewLv;			// スキルカード用After表記
	[SerializeField] 
	GameObject					supportSkillOpenEffect;	// サポートスキルカード開放エフェクト
	[SerializeField] 
	UILabel						OldLvMax;				// スキルLV before
	[SerializeField] 
	UILabel						NewLvMax;				// スキルLV after
	[SerializeField] 
	UISlider					pgsb;					// ゲージのスライダー
	
	/// <summary>
	/// Group name shared by Open and Close, so Close removes everything that Open created in this
	/// group.
	/// </summary>
	public static readonly string groupName = "synth_enhance_effects"; // 合成強化エフェクトグループ.
	/// <summary>
	/// Per-frame callback that Update runs; each phase installs its own and sets it to null when
	/// finished.
	/// </summary>
	private System.Action 		animAction;
	
	/// <summary>
	/// Set by skipEvent, or by a Start method that has nothing to show. WaitForTouch ends while it
	/// is true, and Reset and DispInfoAcquire clear it.
	/// </summary>
	private bool 				isSkipCurrentAnim;		// 次選択時のスキップフラグ
	/// <summary>
	/// Set by the skip-all button and cleared only in OpenSelf; while it is set, every wait loop
	/// exits at once.
	/// </summary>
	private bool 				isSkipAllAnim;			// 全スキップフラグ.
	private SSvSkillLevelInfo 	newSkillInfo;
	private SSvSkillLevelInfo 	oldSkillInfo;
	/// <summary>
	/// Gauge fill within a level before and after the synthesis, as fractions from Init; StartCompo
	/// zeroes both when it finishes.
	/// </summary>
	private float 				scrollBarStartPos;
	private float 				scrollBarEndPos;
	/// <summary>
	/// Percentage shown in dispRate; it starts at zero and grows during the compo animation.
	/// </summary>
	private double 				expPoint;
	private int					AddExp;					// 加算経験値
	private int					nowAwakeNum;
	/// <summary>
	/// Set only by PlayAnimAwakeUp and compared in PlayAnimResultWindow; both values stay zero if
	/// that coroutine never ran.
	/// </summary>
	private int					beforAwakeNum;
	private bool				isStar;
	private bool				isAwaken;
	private double				barAnimationSpeed;
	private double				baranimationTime;
	#endregion

	#region MonoBehaviour
	void Update(){
		// アニメ中の処理を実行
		if(animAction != null)
		{
			animAction();
		}
	}
	#endregion

	#region メソッド
	/// <summary>
	/// totalExp is the new total, so the old total is totalExp minus addExp, and subtracting each
	/// level's growth base gives the progress within that level. Example: totalExp 350, addExp 100,
	/// a base of 200 for the old level and exp_max 100 give a start fraction of (250-200)/100 =
	/// 0.5. A skill already at MaxLevel gets both fractions as zero, and reaching MaxLevel sets
	/// only the end fraction to zero.
	/// </summary>
	public void Init(SSvSkillLevelInfo newSkillInfo, SSvSkillLevelInfo oldSkillInfo, int addExp, int totalExp, SSvSkillGrowBaseDataCell[] growTable, SkillAdapter.ISkillInfo skillInfo){
		this.newSkillInfo = newSkillInfo;
		this.oldSkillInfo = oldSkillInfo;
		AddExp = addExp;
		
		var oldexp = totalExp - addExp;
		var old_exp_start = oldexp - DataContext.GetSkillGrowExpBase(growTable, this.oldSkillInfo.lv);
	
		// 最大値以下か？
		float start_exp_rate = 0;
		float end_exp_rate = 0;
		
		// いずれかマックス以下か？）
		if(oldSkillInfo.lv < skillInfo.MaxLevel){
			var new_exp_start = totalExp - DataContext.GetSkillGrowExpBase(growTable, newSkillInfo.lv);
			start_exp_rate = (float)old_exp_start / this.oldSkillInfo.exp_max;
			if(newSkillInfo.lv < skillInfo.MaxLevel){
				end_exp_rate = (float)new_exp_start / newSkillInfo.exp_max;
			} else {
				end_exp_rate = 0;
			}
		} else {
			
			start_exp_rate = 0;
			end_exp_rate = 0;
		}
		
		scrollBarStartPos = start_exp_rate;
		scrollBarEndPos = end_exp_rate;
		pgsb.sliderValue = scrollBarStartPos;
	}

	/// <summary>
	/// Variant that measures progress from exp_min and divides it by the supporter need-exp for
	/// that level. An old or new level of 20 or higher makes the matching fraction zero.
	/// </summary>
	public void Init(SSvSkillLevelInfo newSkillInfo, SSvSkillLevelInfo oldSkillInfo, int addExp, int totalExp){
		this.newSkillInfo = newSkillInfo;
		this.oldSkillInfo = oldSkillInfo;
		AddExp = addExp;
		
		var oldexp = totalExp - addExp;
		var old_exp_start = oldexp - oldSkillInfo.exp_min;
	
		// 最大値以下か？
		float start_exp_rate = 0;
		float end_exp_rate = 0;
		
		// いずれかマックス以下か？）
		if(oldSkillInfo.lv < 20){
			var newexp = totalExp;
			var new_exp_start = newexp - newSkillInfo.exp_min;
			start_exp_rate = (float)old_exp_start / (float)DataContext.GetSupporterNeedExpData(oldSkillInfo.lv);
			if(newSkillInfo.lv < 20){
				end_exp_rate = (float)new_exp_start / (float)DataContext.GetSupporterNeedExpData(newSkillInfo.lv);
			} else {
				end_exp_rate = 0;
			}
		} else {
			
			start_exp_rate = 0;
			end_exp_rate = 0;
		}
		
		scrollBarStartPos = start_exp_rate;
		scrollBarEndPos = end_exp_rate;
		pgsb.sliderValue = scrollBarStartPos;
	}

	/// <summary>
	/// Hides the gauge and percentage, then starts the four intro clips together.
	/// </summary>
	public void StartIntro( ) {
		
		animAction = null; 
		
		pgsb.gameObject.SetActive(false); 
		dispRate.gameObject.SetActive(false); 
		
		AllSkipEnable(true);
		
		back.Play("intro");
		baseCard.Play("intro");
		circleGauge.Play("intro");
		smallCards.Play("intro");
	   
		//アニメ中に実行させたい処理を入れるActionを作成.
		AnimationState circleGaugeStage = circleGauge["intro"];
		// The reveal fires once the circle gauge intro passes 95% of its length; for example, with
		// a clip of 2 seconds that is after 1.9 seconds.
		animAction = ()=>
		{
	   		// アニメがロゴが表示されるタイミングだったらスキップボタン（バー＆数値）を表示させる。.
	   		if ( circleGaugeStage.time > circleGaugeStage.length * 0.95f )
	   		{
	   			pgsb.gameObject.SetActive(true); 
	   			dispRate.gameObject.SetActive(true); 
	   			
				// 経験値パーセント表示.
				dispRate.text = string.Format("{0} + %", expPoint);
				
				// Clearing animAction makes the reveal run only once.
				animAction = null;
			}
		};
		
		SeManager.PlaySE (112);
	}
	
	
	/// <summary>
	/// Plays the compo clips and then drives the circle gauge by hand. Clip time stands for level
	/// plus fraction times the clip length, so an old level of 3 with a fraction of 0.5 and a clip
	/// length of 2 starts at 7 seconds. If Play returns false, no animAction is installed and only
	/// the sounds play.
	/// </summary>
	public void StartCompo( ) {
		
		baseCard.Play("compo");
		smallCards.Play("compo");
		
		// Disabled so that the component does not advance the clip itself; each frame below moves
		// the time and calls Sample.
		circleGauge.enabled = false;
		if (circleGauge.Play("compo"))
		{
			
			AnimationState circleGaugeStage = circleGauge["compo"];
			
			float oldbarLength = (float)(oldSkillInfo.lv + scrollBarStartPos);
			float newbarLength = (float)(newSkillInfo.lv + scrollBarEndPos);
			float startAnimTime = (float)((float)circleGaugeStage.length * oldbarLength);
			circleGaugeStage.time = startAnimTime;
			
			
			float endAnimTime = (float)((float)circleGaugeStage.length * newbarLength);

			///////////////////////////////////////
			//アニメ中に実行させたい処理を入れるActionを作成.
			///////////////////////////////////////
			animAction = ()=>
			{
				 // アニメーション再生スピードとフレーム毎の判定するアニメーション時間を取得.
				var delta = Time.deltaTime;
	 
				// Advances by speed × length × deltaTime, so at speed 1 the clip moves one full
				// length per second, which is one level per second.
				var anim_time = circleGaugeStage.speed * (float)circleGaugeStage.length * delta;

				// 現在のアニメ時間にフレーム毎の判定時間を加算していく.
				circleGaugeStage.time+=anim_time;
				
				// アニメーション終わるまで処理.
				if (circleGaugeStage.time < endAnimTime)
				{
					circleGauge.Sample();
					
					// バーの進行量を計算して数値を更新する.
					baranimationTime = (double)(endAnimTime - startAnimTime) / anim_time; 
	   				barAnimationSpeed  =(double)(newbarLength - oldbarLength) / baranimationTime; 
					pgsb.sliderValue = pgsb.sliderValue + (float)barAnimationSpeed;
					// Wrapping to zero at 1 starts filling the next level.
					if (pgsb.sliderValue  >= 1)
	   				{
	  					pgsb.sliderValue  = 0;
					}
					// The percentage grows by 100 times the per-frame slider step, so one full
					// level adds 100.
					dispRate.text = string.Format("{0:0} + %", expPoint = expPoint + (barAnimationSpeed * 100));
	   			}
	   			else
	   			{
	   				////////////////////////
	   				// アニメーション終了.
	   				////////////////////////
	   				expPoint = (double)barAnimationSpeed * 100 * (double)baranimationTime ; 
					// expPoint has just been set to barAnimationSpeed × 100 × baranimationTime,
					// which reduces to the level difference times 100; for example, 1.5 levels
					// give 150.
					dispRate.text = string.Format("{0:0} + %", expPoint);
	   				
	   				// バーを強制設定.
					pgsb.sliderValue = scrollBarEndPos;
					// Zeroing the fractions, rewinding the clip to 0, stopping it and re-enabling
					// the component return the gauge to normal playback.
					scrollBarStartPos = 0;
					scrollBarEndPos = 0;
					circleGaugeStage.time = 0.0f;
					circleGauge.Sample();
					circleGauge.Stop("compo");     
					circleGauge.enabled = true;     
					
					animAction= null;
				}
			};
		}
		
		SeManager.PlaySE (113);
		SeManager.PlaySE (115);
	}
	
	public void StartResult() {
		
		// Drops any pending per-frame work before the result clips start.
		animAction = null; 
		back.Play("result");
		circleGauge.Play("result");
		baseCard.Play("result");
	}

	/// <summary> 強化合成画面用のエフェクト・オブジェクトの非表示状態初期化.(スキル強化用) </summary>
	public void Reset()
	{
		// Called at the start of each celebration so that only one effect is visible at a time; it
		// also hides the skip-all button.
		isSkipCurrentAnim = false;
		supportSkillOpenEffect.gameObject.SetActive(false);
		
		// 星移植オブジェクトを非表示.
		starEffect.gameObject.SetActive(false);
		
		// バーを非表示にする.
		pgsb.gameObject.SetActive(false); 
		dispRate.gameObject.SetActive(false); 
		
		// congratulationsの非表示.
		congratulations.SetActive(false);
		
		// LV表記オブジェクトを非表示.
		lvupEffect.SetActive(false);
		
		// awake表記オブジェクトを非表示.
		awakeEffect.SetActive(false);
		
		// 完全覚醒エフェクトを非表示
		awakeMaxEffect.SetActive(false);
		
		// イベントスキルカード(lvup)時に表記オブジェクトを非表示
		supportLvUpEffect.SetActive(false);
		
		// スキップボタン非表示
		AllSkipEnable(false);
	}
	
	/// <summary> 取得演出導入演出 </summary>
	public void StartIntro_Acquire( ) {
		
		// Like StartIntro, but it also hides wireBig and installs no reveal step, so the gauge and
		// percentage stay hidden.
		animAction = null; 
		
		pgsb.gameObject.SetActive(false); 
		dispRate.gameObject.SetActive(false); 
		
		//コスト演出のためのオブジェクトを非表示にする
		wireBig.gameObject.SetActive(false);
		
		AllSkipEnable(true);
		
		back.Play("intro");
		baseCard.Play("intro");
		circleGauge.Play("intro");
		smallCards.Play("intro");
	   
	   
		SeManager.PlaySE (117);
	}
	
	/// <summary> 取得演出コンポーネント演出 </summary>
	public void StartCompo_Acquire( ) {
		
		baseCard.Play("compo");
		smallCards.Play("compo");
		
		// Unlike StartCompo, this only disables the circle gauge component and neither plays nor
		// drives its compo clip.
		circleGauge.enabled = false;

		SeManager.PlaySE (113);
		SeManager.PlaySE (115);
	}
	
	/// <summary> 取得演出結果演出 </summary>
	public void StartResult_Acquire(bool isAcquire) {
		
		animAction = null; 
		
		// 取得演出の成功時と失敗時の演出を切り替える.
		if (isAcquire)
		{
			baseCard.Play("result");
		}
		else
		{
			baseCard.Play("result_skill_missed");
		}
		
		back.Play("result");
		circleGauge.Play("result");
	}
	
	// 取得演出結果の情報表示.
	public void DispInfoAcquire(bool flag)
	{
		// Clears the current-skip flag and hides the skip-all button before flag picks the success
		// or failure label.
		isSkipCurrentAnim = false;
		
		// 取得演出用の全スキップボタンを非表示にする
		skipAllAnimButton.gameObject.SetActive(false);
		AllSkipEnable(false);
		
		if(!flag)
		{	
			SeManager.PlaySE (105);
			skill_failed.gameObject.SetActive(true);
		}
		else
		{
			SeManager.PlaySE (78);
			skill_success.gameObject.SetActive(true);
		}
	}
		
	// 合成演出を開く.
	public static SynthEffects Open( string basePath, Texture[] texList ) {
		
		SynthEffects instance = null;

		// Created under groupName so that Close can remove it with ClearGroup.
		UIManager.BeginGroup( groupName );
		{
			// 生成とセットアップ.
			instance = UIManager.InstantiateRoot("Assets/Resources/Prefabs/Synthesis/synth_anim.prefab").GetComponent<SynthEffects>();
			instance.OpenSelf( basePath, texList );
		}
		UIManager.EndGroup();
		
		return instance;
	}
	
	/// <summary> テクスチャを設定し、スキップボタンを初期化する. </summary>
	public void OpenSelf(string basePath, Texture[] texList)
	{
		// テクスチャセット.
		if(texList != null)
		{
			// Slot i of cardList receives texList[i]; SetCard ignores indexes beyond cardList, and
			// a null texture hides that card.
			for( int i = 0; i < texList.Length; ++i )
			{
				SetCard( i, texList[ i ] );
			}
		}
		
		// 0番目のカードのみはアセットをロード.
		if(basePath != null)
		{
			// Slot 0 is set again when the asset load calls back, replacing any texture taken from
			// texList[0]; a result that is not a Texture hides that card.
			baseProxy.dlgt = (_obj, _proxy) => {
				Texture texture = _obj as Texture;
				SetCard( 0, texture );
			};
		
			AssetManager.Load( basePath, baseProxy );       
		}   

		// 次のシーケンスにスキップするフラグ
		isSkipCurrentAnim = false;
		
		// スキップボタン処理.
		skipEvent.onClick = delegate {
			isSkipCurrentAnim = true;
		}; 
		
		// 全スキップフラグ.
		isSkipAllAnim = false;
		
		// 合成スキップボタン.
		skipAllAnimButton.onClick = delegate {
			isSkipAllAnim = true;
		}; 
	}

	
	/// <summary> コンポーネント演出実行 </summary>
	public IEnumerator PlayAnimCompo() {
	
		// Relies on Init having run, since StartCompo reads oldSkillInfo and newSkillInfo.
		StartCompo();
         
		yield return StartCoroutine( WaitForCompoEnd());
	}
	
	/// <summary> スキル合成結果演出実行 </summary>
    public IEnumerator PlayAnimResult()  {
       	
       StartResult();
           
 		yield return StartCoroutine(WaitForResultEnd());
	}
	
	/// <summary> LV.上昇演出用の演出を設定する </summary>
    public IEnumerator PlayAnimSkillUp(int newLV, int oldLV) {
		//LUのみ
		StartSkillLvUp(newLV,oldLV);

       	yield return StartCoroutine( WaitForTouch());
	}

	/// <summary> 覚醒値上昇演出用の演出を設定する </summary>
    public IEnumerator PlayAnimAwakeUp(int newAwake, int oldAwake) {
    	//覚醒更新のみ
    	nowAwakeNum = newAwake;
    	beforAwakeNum = oldAwake;

       	StartAwakeUp(newAwake, oldAwake);
       	
       	yield return StartCoroutine( WaitForTouch());
	}
	
	/// <summary> 完全覚醒演出用の演出を設定する </summary>
    public IEnumerator PlayAnimAwakeMax(bool isAwake) {
       	isAwaken = isAwake;
       	StartAwaked(isAwake);
	    yield return StartCoroutine( WaitForTouch());
	}
	
	/// <summary> 星の移植演出用の演出を設定する </summary>
    public IEnumerator PlayAnimStarTransplant(bool isTransplant) {
    	isStar = isTransplant;
       	StartStarTransplant(isTransplant);
       	yield return StartCoroutine( WaitForTouch());

	}
	
	/// <summary> LV.上昇演出用の演出を設定する </summary>
    public IEnumerator PlayAnimLevelUp(int newLV, int oldLV) {
       	StartLevelUp(newLV,oldLV);

       	yield return StartCoroutine( WaitForTouch());
	}
	
	/// <summary> サポートスキル解放演出用の演出を設定する </summary>
    public IEnumerator PlayAnimSkillOpen(SSvSupporter supporter) {
       	StartSkillOpend(supporter);

       	yield return StartCoroutine( WaitForTouch());
	}
	
	/// <summary> 結果ウィンドウを表示する</summary>
	public IEnumerator PlayAnimResultWindow(SynthesisDataModel dataModel, 
		SkillAdapter.ISkillData skillData, SkillAdapter.ISkillInfo skillInfo, int cardtype, string awakeMsg){
		
		string result = null;
		// A cardtype of 2 selects the card-format strings and any other value selects the
		// skill-format strings; the placeholders are filled by plain string replacement.
		if(cardtype == 2){
			result = dataModel.FmtEnhanceResult.Replace("[CARD_01]", skillData.OwnerName).Replace("[VALUE_01]", AddExp.ToString());
		} else {
			result = dataModel.FmtEnhanceSkillResult.Replace("[MOBILESUIT_01]", skillData.OwnerName).Replace("[SKILL_01]", skillInfo.Name).Replace("[VALUE_01]", AddExp.ToString());
		}

		string message = string.Empty;
		if(oldSkillInfo.lv < newSkillInfo.lv){
			if(cardtype == 2){
				message = dataModel.FmtEnhanceResultLevelUp.Replace("[VALUE_01]", newSkillInfo.lv.ToString());
			} else {
				message = dataModel.FmtEnhanceSkillResultLevelUp.Replace("[VALUE_01]", newSkillInfo.lv.ToString());
			}
		}

		if(beforAwakeNum < nowAwakeNum){
			// Each extra line is appended after a newline, or becomes the whole message when
			// nothing comes before it; for example, a level-up plus a star transplant yields two
			// lines.
			message = string.Format(
				(string.IsNullOrEmpty(message)) ? "{1}" : "{0}\n{1}",
				message,
				dataModel.FmtEnhanceResultAwakeValue.Replace("[MOBILESUIT_01]", skillData.OwnerName).Replace("[VALUE_01]", nowAwakeNum.ToString())
			);
		}

		if(isStar){
			message = string.Format(
				(string.IsNullOrEmpty(message)) ? "{1}" : "{0}\n{1}",
				message,
				dataModel.FmtEnhanceResultStar
			);
		}
		
		// With no extra message the plain result dialog opens; otherwise the message dialog opens,
		// and its OK button may go on to open the awakening dialog.
		if(string.IsNullOrEmpty(message)){
			SynthResultDialog.Open( "ui_fore", true, result);
		} else {
			SynthAwakeResultDialog execResult = SynthAwakeResultDialog.Open( "ui_fore", true, result, message);
			// 完全覚醒時は覚醒ダイアログを続けて表示する.
			execResult.okEvent.onClick += delegate {
				// Opens the awakening dialog only when the awakening value before was below 10 and
				// PlayAnimAwakeMax reported awakening.
				if(beforAwakeNum < 10 && isAwaken){
					if(cardtype == 2){
						string awakeResultMessage = dataModel.FmtEnhanceResultAwaken.Replace("[MOBILESUIT_01]", skillData.OwnerName);
						if(!string.IsNullOrEmpty(awakeMsg)){
							awakeResultMessage += "\n\n"+awakeMsg;
						}
						
						SynthSkillAwakeDialog.Open( "ui_fore", awakeResultMessage);
					} else {
						// Uses the first skill info of the data and shows nothing when it is null.
						SkillAdapter.ISkillInfo info = skillData.GetSkillInfo(0);
						if(info != null){
							string awakeResultMessage = dataModel.FmtEnhanceSkillResultAwaken
									.Replace("[MOBILESUIT_01]", skillData.OwnerName)
									.Replace("[SKILL_01]", info.Name)
									.Replace("[SKILL_02]", info.AwakeName);
							
							SynthSkillAwakeDialog.Open( "ui_fore", awakeResultMessage);
						}
					}
				}
			};
		}
		// Yields once after scheduling the dialogs; the coroutine does not wait for them to close.
		yield return null;
	}

	public void Close() {
		UIManager.ClearGroup( groupName );
	}

	/// <summary> 導入演出の終了待ち </summary>
	public IEnumerator WaitForIntroEnd() {
        // This loop and the other wait loops also end as soon as skip-all is pressed.
        while( !isSkipAllAnim )  {
            
           // ベースカードと素材のカードの演出が終わったか？.
            if (smallCards.IsPlaying ("intro") == false)  { break; }

            yield return null;
        }
    }
    
    // コンポーネント演出の終了待ち
    public IEnumerator WaitForCompoEnd() {

        // Continues only after both the material card clip and the gauge compo clip have stopped.
        while( !isSkipAllAnim ) 
        {
            // ゲージ＝＞素材カードの演出が終わったか？.
            if (smallCards.IsPlaying ("compo") == false &&
                circleGauge.IsPlaying ("compo") == false)  { break; }

            yield return null;
        }
    }


    // 結果演出の終了待ち.
    public IEnumerator WaitForResultEnd() {

        while( !isSkipAllAnim )  {

            // ベースカードの演出が終わったか？.
            if (baseCard.IsPlaying ("result") == false && 
                baseCard.IsPlaying ("result_skill_missed") == false)  { break; }

            yield return null;
        }
    }

    // 次へ進む
    public IEnumerator WaitForTouch() {

        // Returns at once if isSkipCurrentAnim is already set; this is how a Start method with
        // nothing to show skips its wait.
        while ( !isSkipAllAnim && !isSkipCurrentAnim)  { yield return null; }
    }
    
   	//========================================================
	// 全スキップボタンの表示非表示.
	//========================================================
	public void AllSkipEnable(bool flag) {
		// The button is hidden and its collider disabled together, so it cannot take clicks while
		// hidden.
		skipAllAnimButton.gameObject.SetActive(flag);
		skipAllAnimButton.GetComponent<BoxCollider>().enabled = flag;
	}
	
	/// <summary> 指定されたインデックスにテクスチャを設定(nullを指定したときは非表示に）. </summary>
	private void SetCard( int id, Texture texture ) {

	   // Indexes outside cardList are ignored.
	   if (id < 0 || id >= cardList.Length) { return; }
	   
		MeshRenderer card = cardList[ id ];
		if( card != null ) {
			if( texture != null ) {
				card.material.mainTexture = texture;
				card.enabled = true;
			} else {
				card.enabled = false;
			}
		}
	}


	#region スキル強化用
	/// <summary> LV.上昇演出用の演出を設定する </summary>
	public void StartSkillLvUp(int newlv, int oldlv) {
		//スキップと判断するかどうか判定.
		if (newlv - oldlv <= 0){
			// No level gain means there is nothing to show. Example: newlv 5 with oldlv 5 skips,
			// while newlv 6 with oldlv 5 shows 5 → 6.
			isSkipCurrentAnim = true;
			return;
		}
		Reset();
		//フラッシュ演出音再生
		SeManager.PlaySE (78);
		
		// 更新演出のCongratulationsの表示.
		congratulations.SetActive(true);
		// LV表記オブジェクトを表示
		lvupEffect.SetActive(true);
		//各 before after カードレア　周囲ロゴLV部分を数値変更.
		levelOldNum.text =  oldlv.ToString();
		levelNewNum.text =  newlv.ToString();
	}
	
	/// <summary> 覚醒値上昇演出用の演出を設定する </summary>
	public void StartAwakeUp(int awake, int oldawake) {
		//スキップと判断するかどうか判定.
		if (awake - oldawake <= 0){
			// Skips the step unless the awakening value rose.
			isSkipCurrentAnim = true;
			return;
		}
		Reset();
		//フラッシュ演出音再生
		SeManager.PlaySE (78);
		
		// 更新演出のCongratulationsの表示.
		congratulations.SetActive(true);
		// awake表記オブジェクトを表示
		awakeEffect.SetActive(true);
		//各 before after カードレア　周囲ロゴLV部分を数値変更.
		awakeNewNum.text =  awake.ToString();
		awakeOldNum.text =  oldawake.ToString();
	}
	
	/// <summary> 完全覚醒演出用の演出を設定する </summary>
	public void StartAwaked(bool flag) {
		//スキップと判断するかどうか判定.
		if (!flag){
   			// Skips the step unless awakening was reported.
   			isSkipCurrentAnim = true;
			return;
		}
		Reset();
		//フラッシュ演出音再生
		SeManager.PlaySE (122);
		// 更新演出のCongratulationsの表示.
		congratulations.SetActive(true);
		// 完全覚醒オブジェクトを表示
		awakeMaxEffect.SetActive(true);
	}
	
	/// <summary> サポートスキル解放演出用の演出を設定する </summary>
	public void StartSkillOpend(SSvSupporter sp)
	{
		// Scans skill entries from index 1 for the first whose unlock level is above the old
		// level. The effect shows only when the new level reaches that unlock level. Example:
		// unlock levels 5 and 10 with old level 4 pick index 1; new level 6 shows the effect, and
		// new level 4 skips it.
		int index = -1;
		SSvSupporterBaseData spbase =  DataContext.GetSupporterBaseData(sp.sid);
		for (int i = 1; i < spbase.skill.Length; i++)
		{
			SSvSupporterBaseDataSkill skill = spbase.skill [i];
			if(oldSkillInfo.lv < skill.unlock_lv)
			{
				index = i;
				break;
			}
				
		}
		if(index < 0)
		{
			// No entry is still locked, so this step is skipped.
			isSkipCurrentAnim = true;
			return;
		}
		if(newSkillInfo.lv < spbase.skill [index].unlock_lv||oldSkillInfo.lv > spbase.skill [index].unlock_lv)
		{
			isSkipCurrentAnim = true;
			return;
		}

		Reset();
		//フラッシュ演出音再生
		SeManager.PlaySE (78);
		// 更新演出のCongratulationsの表示.
		congratulations.SetActive(true);
		supportSkillOpenEffect.SetActive(true);
	}
	
	/// <summary> 星の移植演出用の演出を設定する </summary>
	public void StartStarTransplant(bool flag) {
		//スキップと判断するかどうか判定.
		if (!flag){
			// Skips the step unless a star transplant was reported.
			isSkipCurrentAnim = true;
			return;
		}
		Reset();
		//フラッシュ演出音再生
		SeManager.PlaySE (78);
		
		// 更新演出のCongratulationsの表示.
		congratulations.SetActive(true);
		// 星移植オブジェクトを表示.
		starEffect.gameObject.SetActive(true);
	}
	#endregion

	#region イベントスキルカード(lvup)用
	
	/// <summary> LV.上昇演出用の演出を設定する </summary>
	public void StartLevelUp(int newlv, int oldlv) {
		//スキップと判断するかどうか判定.
		if (newlv - oldlv <= 0){
			// Same rule as StartSkillLvUp, but it fills the support card labels instead.
			isSkipCurrentAnim = true;
			return;
		}
		Reset();
		//フラッシュ演出音再生
		SeManager.PlaySE (78);
		
		// 更新演出のCongratulationsの表示.
		congratulations.SetActive(true);
		// イベントスキルカード(lvup)時に表記オブジェクトを表示
		supportLvUpEffect.SetActive(true);
		//各 before after カードレア　周囲ロゴLV部分を数値変更.
		supportOldLv.text =  oldlv.ToString();
		supportNewLv.text =  newlv.ToString();
	}
	
	/// <summary> 合成演出終了時のSE </summary>
	private void OnPlaySE(int id) {
		// An id outside cardList plays one sound; otherwise a different sound plays only when that
		// card slot is visible.
		if (id < 0 || id >= cardList.Length) {
			SeManager.PlaySE (114);
			return; 
		}
		
		MeshRenderer card = cardList[ id ];
		if( card != null )
		{
			if( card.enabled )
			{
				SeManager.PlaySE (116);
			}
		}
	}
	
	#endregion
	#endregion
}
