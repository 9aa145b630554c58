/*
 * Plays a gacha card reveal, either for one card (Play) or for a run of cards (PlayMulti), on one
 * of two visual branches picked by rarity: 3 or more uses the high branch, anything lower uses the
 * low branch. Each start wires the buttons, resets visuals with DispClear and picks the branch. It
 * then starts SetupCard, which lights the rarity parts, requests the card texture and fills the
 * labels. It also starts PlaySub, which waits for the texture and times the sound cues. In multi
 * mode, Next and Skip move m_DispCardIndex forward and rerun SetupCard for the new card. Ending
 * hides both branch roots, sets IsEnd and fires onFinished once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Awake checks the two branch animators for null, but Play, Next, Skip and Stop use them and every
/// other Inspector field directly, so all of them must be assigned.
/// </summary>
public class GachaPlayEffectsNew : MonoBehaviour {

	/// <summary>レアごとの演出パーツ</summary>
	[System.Serializable]
	public class Rairity
	{
		/// <summary>
		/// One set of parts per rarity and branch. DispClear switches Bg, Flash and Window off.
		/// PanelL and PanelR are only ever switched off, in SetupCard, the first time a rarity's
		/// flag is unset.
		/// </summary>
		public Transform	m_Bg;		// 背景ライン
		public Transform	m_Window;	// カードの溶け込む背景
		public Transform	m_Flash;	// 背景カードを隠す強い光り
		public Transform	m_PanelL;	// カードの左にあるパープルライン
		public Transform	m_PanelR;	// カードの右にあるパープルライン
	}

	/// <summary>コスト演出</summary>
	[System.Serializable]
	public class Cost
	{
		/// <summary>
		/// Both labels are shown only when the card's cost is above zero, and the value label then
		/// shows cost.ToString().
		/// </summary>
		public UILabel	m_DispCost;		// コスト
		public UILabel	m_DispCostVal;	// コスト数
	}

	/// <summary>
	/// One entry per card for PlayMulti. A rarity of 3 or more selects the high branch. Type 2
	/// swaps the level labels for the skill form "level / 10". A null path skips the texture load.
	/// </summary>
	public class CardInfo
	{
		public string		path;		// カードパス
		public int			rarity;		// レア度
		public int			level;		// カードレベル
		public int			cost;		// コスト
		public bool			newGet;		// NEW演出
		public int			type;		// カードタイプ
	}

	// 演出終了コールバック
	public Action onFinished;

	// 終了しているか.
	public bool IsEnd
	{
		// m_IsEnd starts true, so this reports ended before any Play call and again after Stop,
		// Next or Skip finishes the run.
		get{ return m_IsEnd; }
	}

	/// <summary> 演出ルート用カード演出まわりのアニメータ</summary>
	[SerializeField] Animator m_AnimHighRare;

	/// <summary> ノーマルカード演出まわりのアニメータ</summary>
	[SerializeField] Animator m_AnimLowRare;

	/// <summary> フラッシュアニメータ</summary>
	[SerializeField] Animator m_AnimFlashHigh;

	/// <summary> NEW演出(演出ルート用)</summary>
	[SerializeField] Animator m_AnimNewHigh;

	/// <summary> NEW演出(ノーマルカード)</summary>
	[SerializeField] Animator m_AnimNewLow;

	/// <summary> カード演出(演出ルート用)</summary>
	[SerializeField] Animator m_AnimCardHigh;

	/// <summary> カード演出(ノーマルカード)</summary>
	[SerializeField] Animator m_AnimCardLow;

	/// <summary> 演出ルート用カード演出用のルートアニメータ</summary>
	[SerializeField] Animator m_AnimCardRootHigh;

	/// <summary> ノーマルカード演出用のルートアニメータ</summary>
	[SerializeField] Animator m_AnimCardRootLow;

	/// <summary> 汎用演出パーツ(N)</summary>
	[SerializeField] Rairity	m_RarityCLow;

	/// <summary> 汎用演出パーツ(N：演出ルート)</summary>
	[SerializeField] Rairity	m_RarityCHigh;

	/// <summary> 汎用演出パーツ(U)</summary>
	[SerializeField] Rairity	m_RarityUCLow;

	/// <summary> 汎用演出パーツ(U：演出ルート)</summary>
	[SerializeField] Rairity	m_RarityUCHigh;

	/// <summary> 汎用演出パーツ(R)</summary>
	[SerializeField] Rairity	m_RarityRLow;

	/// <summary> 汎用演出パーツ(R：演出ルート)</summary>
	[SerializeField] Rairity	m_RarityRHigh;

	/// <summary> 汎用演出パーツ(HR)</summary>
	[SerializeField] Rairity	m_RarityHRHigh;

	/// <summary> 汎用演出パーツ(SR)</summary>
	[SerializeField] Rairity	m_RaritySRHigh;

	/// <summary> カードの描画先テクスチャ</summary>
	[SerializeField] UITexture  m_TexCardHigh;

	/// <summary> カードの描画先テクスチャ</summary>
	[SerializeField] UITexture  m_TexCardLow;

	/// <summary> レベル(演出ルート用:スキル以外)</summary>
	[SerializeField] UILabel    m_LblLevelHigh;

	/// <summary> レベル数値(演出ルート用:スキル以外)</summary>
	[SerializeField] UILabel    m_LblLevelValHigh;

	/// <summary> レベル(演出ルート用:スキル)</summary>
	[SerializeField] UILabel    m_LblSLevelHigh;

	/// <summary> レベル数値(演出ルート用:スキル)</summary>
	[SerializeField] UILabel    m_LblSLevelValHigh;

	/// <summary> レベル(ノーマルカード用:スキル以外)</summary>
	[SerializeField] UILabel    m_LblLevelLow;

	/// <summary> レベル数値(ノーマルカード用:スキル以外)</summary>
	[SerializeField] UILabel    m_LblLevelValLow;

	/// <summary> レベル(ノーマルカード用:スキル)</summary>
	[SerializeField] UILabel    m_LblSLevelLow;

	/// <summary> レベル数値(ノーマルカード用:スキル)</summary>
	[SerializeField] UILabel    m_LblSLevelValLow;

	/// <summary> [演出ルート用:爆誕石コスト演出]</summary>
	[SerializeField] Cost       m_CostHigh;

	/// <summary> [ノーマルカード用:爆誕石コスト演出]</summary>
	[SerializeField] Cost       m_CostLow;

	/// <summary> カード画像(演出ルート用)</summary>
	[SerializeField] AssetProxy m_CardProxyHigh;

	/// <summary> カード画像(ノーマルカード用)</summary>
	[SerializeField] AssetProxy m_CardProxyLow;

	/// <summary> スキップ用のボタン(演出ルート用)</summary>
	[SerializeField] UIEventListener m_EvtSkipButtonHigh;

	/// <summary> スキップ用のボタン(ノーマルカード用)</summary>
	[SerializeField] UIEventListener m_EvtSkipButtonLow;

	/// <summary> 次へ用のボタン(演出ルート用)</summary>
	[SerializeField] UIEventListener m_EvtTapButtonHigh;

	/// <summary> 次へ用のボタン(ノーマルカード用)</summary>
	[SerializeField] UIEventListener m_EvtTapButtonLow;

	/// <summary> 「タップで次へ」演出用の親(演出ルート)</summary>
	[SerializeField] Transform m_TrsTapHigh;

	/// <summary> 「タップで次へ」演出用の親(ノーマルカード)</summary>
	[SerializeField] Transform m_TrsTapLow;

	/// <summary> カードローディング演出(演出ルート)</summary>
	[SerializeField] GameObject m_Obj_LoadingHigh;

	/// <summary> カードローディング演出(ノーマルカード)</summary>
	[SerializeField] GameObject m_Obj_LoadingLow;

    /// <summary>
    /// Rarity of the card now shown, 0 to 4 in SetupCard's switch. It is read by PlaySub and
    /// OnPlaySE, and by SetupCard's later-card cue, to choose the high-rarity timing and extra
    /// sound.
    /// </summary>
    private int m_Rarity;

    /// <summary> ガチャ結果のカード枚数. </summary>
    private int m_CardNum;
    /// <summary> 演出再生中のカードの番号. </summary>
    private int m_DispCardIndex;
    /// <summary> 表示用のカード情報. </summary>
    private CardInfo[] m_CardInfo;

    /// <summary> Cランクが表示済みの有無. (ノーマル演出用)</summary>
    private bool m_DispC;
    /// <summary> Rランクが表示済みの有無. (ノーマル演出用)</summary>
    private bool m_DispR;
    /// <summary> SRランクが表示済みの有無. (ノーマル演出用)</summary>
    private bool m_DispHR;
    /// <summary> SSRランクが表示済みの有無. (ノーマル演出用) </summary>
    private bool m_DispSR;

	/// <summary> スキップの挙動を無効にするか. </summary>
	private bool m_NoSkip;
	/// <summary> 演出をスキップするかどうか. </summary>
	private bool m_Skip;
	/// <summary> SRランクの演出ルートを使用するかどうか. </summary>
	private bool m_HRRoute;

    /// <summary> 演出が終了しているか. </summary>
    private bool m_IsEnd = true;

	//*********************************************************
	void Awake()
	{
		//---------------------------------------------------------------
		//!!!!!!! ューティリティ処理
		// 現在のBGMを解放
		BgmManager.EndCurrentBGM();

		//---------------------------------------------------------------
		//!!!!!!! カード演出用テクスチャ確認用処理
		//-----------------------------------------------
		// レアリティS演出用テクスチャ処理
		m_CardProxyHigh.dlgt = (obj, proxy) =>
		{
			// テクスチャ準備
			m_TexCardHigh.mainTexture = obj as Texture;
			// ローディング表示を消す
			m_Obj_LoadingHigh.SetActive(false);
		};

		//-----------------------------------------------
		// レアリティN演出用テクスチャ処理
		m_CardProxyLow.dlgt = (obj, proxy) =>
		{
			// テクスチャ準備
			m_TexCardLow.mainTexture = obj as Texture;
			// ローディング表示を消す
			m_Obj_LoadingLow.SetActive(false);
		};

        //---------------------------------------------------------------
        //!!!!!!! エフェクトアニメの初期設定
		// レアリティS演出用アニメ
        if (m_AnimHighRare != null)
		{
			// Both branches start hidden; Play and PlayMulti then enable exactly one of them.
			m_AnimHighRare.gameObject.SetActive(false);
		}

        // レアリティN演出用アニメ
        if (m_AnimLowRare != null)
		{
			m_AnimLowRare.gameObject.SetActive(false);
		}
	}

	//*********************************************************
	void OnDestroy()
	{
		//---------------------------------------------------------------
		//!!!!!!! ユーティリティ処理
		BgmManager.StartBGM(BgmManager.BGM_INDEX.Colony);
		// Counterpart to Awake ending the current BGM: leaving the reveal restores the Colony
		// track and cuts any sound effect still playing.
		SeManager.StopSE();
	}

	//*********************************************************
	//=== メイン制御 =====
	/// <summary>
	/// 演出
	/// path：カード画像のパス
	/// rarity：レアリティ
	/// level：レベル
	/// cost：コスト
	/// newGet：New演出を再生するか
	/// type：材料カードならカードタイプ
	/// </summary>
	public void Play(string path, int rarity, int level, int cost, bool newGet, int type)
	{
		// Stored before branch selection because PlaySub reads m_Rarity, not its argument.
		m_Rarity = rarity;
		m_IsEnd = false;
        // With one card and index 0, SetupCard's later-card cue block never runs, so PlaySub alone
        // plays the cues.
        m_CardNum = 1;
        m_DispCardIndex = 0;

        // スキップボタンイベント登録(演出ルート)
        m_EvtSkipButtonHigh.onClick = (e) => { this.Stop(); };
        // スキップボタンイベント登録(ノーマルカード)
        m_EvtSkipButtonLow.onClick = (e) => { this.Stop(); };

        // 次へボタンイベント登録(演出ルート)
        m_EvtTapButtonHigh.onClick = (e) => { this.Stop(); };
        // 次へボタンイベント登録(ノーマルカード)
        m_EvtTapButtonLow.onClick = (e) => { this.Stop(); };

        // Clears the previous card's rarity parts and shows both loading overlays. The proxy
        // callbacks hide the overlays again when the texture arrives.
        DispClear();

        // 演出ルートの設定
		if( m_Rarity >= 3 )
		{
            // Rarity 3 or 4 takes the high branch with sound 132. Rarities 0 to 2 take the low
            // branch with sound 102. m_HRRoute must be set before SetupCard runs, because it picks
            // the part set and label group from it.
            m_HRRoute = true;
			SeManager.PlaySE(132);
			m_AnimHighRare.gameObject.SetActive(true);
			m_AnimLowRare.gameObject.SetActive(false);
		}
		else
		{
            m_HRRoute = false;
			SeManager.PlaySE(102);
			m_AnimHighRare.gameObject.SetActive(false);
			m_AnimLowRare.gameObject.SetActive(true);
		}

		// コルーチン開始
        StartCoroutine(SetupCard(path, rarity, level, cost, newGet, type));
		// PlaySub is started by name so that StopCoroutine("PlaySub") in Stop, Next and Skip can
		// halt it. SetupCard is started from an IEnumerator, so those calls do not stop it.
		StartCoroutine("PlaySub");
	}

    /// <summary>
    /// 複数対応版演出.
	/// 現状演出は1枚目のランクに合わせた演出を使用する.
    /// </summary>
    public void PlayMulti( int cardNum, CardInfo[] cardInfo )
    {
		// The branch follows the first card only, so cardInfo must hold at least one entry.
		// cardNum, not the array length, decides when Next ends the run.
		m_Rarity = cardInfo[0].rarity;
		m_IsEnd = false;
        m_CardNum = cardNum;
        m_DispCardIndex = 0;
		// Kept so Next and Skip can read later entries by m_DispCardIndex.
		m_CardInfo = cardInfo;

		// スキップボタンイベント登録(演出ルート)
		m_EvtSkipButtonHigh.onClick = (e) => { this.Skip(); };
		// スキップボタンイベント登録(ノーマルカード)
		m_EvtSkipButtonLow.onClick = (e) => { this.Skip(); };

		// 次へボタンイベント登録(演出ルート)
		m_EvtTapButtonHigh.onClick = (e) => { this.Next(); };
		// 次へボタンイベント登録(ノーマルカード)
		m_EvtTapButtonLow.onClick = (e) => { this.Next(); };

		// Same reset as in Play, applied to the first card of the run.
		DispClear();

		// 演出ルートの設定
		if( m_Rarity >= 3 )
		{
			m_HRRoute = true;
			SeManager.PlaySE(132);
			m_AnimHighRare.gameObject.SetActive(true);
			m_AnimLowRare.gameObject.SetActive(false);
		}
		else
		{
			m_HRRoute = false;
			SeManager.PlaySE(102);
			m_AnimHighRare.gameObject.SetActive(false);
			m_AnimLowRare.gameObject.SetActive(true);
		}

		// コルーチン開始
		StartCoroutine(SetupCard(m_CardInfo[m_DispCardIndex].path,
									m_CardInfo[m_DispCardIndex].rarity,
									m_CardInfo[m_DispCardIndex].level,
									m_CardInfo[m_DispCardIndex].cost,
									m_CardInfo[m_DispCardIndex].newGet,
									m_CardInfo[m_DispCardIndex].type));
		// Runs only once per PlayMulti, so its timing applies to the first card only. Later cards
		// get their cues from SetupCard.
		StartCoroutine("PlaySub");
    }

    /// <summary>
    /// 強制終了
    /// </summary>
    public void Stop()
	{
		// Stops only the cue timing. A SetupCard still inside its half-second flash wait will
		// resume and re-enable card parts under the now hidden roots.
		StopCoroutine("PlaySub");
		m_AnimHighRare.gameObject.SetActive(false);
		m_AnimLowRare.gameObject.SetActive(false);
		m_IsEnd = true;

		// Cleared after the call so a later Stop, Next or Skip cannot invoke the same callback
		// twice.
		if( onFinished != null )
		{
			onFinished();
			onFinished = null;
		}
	}

	//*********************************************************
	//=== ユーザーイベント制御 =====
	// Nextボタン（演出スキップ兼用）
	public void Next()
	{
		// Ignored while SetupCard holds m_NoSkip during a rarity 3 or 4 flash, so a tap cannot
		// advance mid-reveal.
		if( !m_NoSkip )
		{
			// Example: with m_CardNum 3, a tap on the third card moves the index from 2 to 3,
			// which reaches the count and ends the run.
			m_DispCardIndex++;
			if( m_DispCardIndex >= m_CardNum )
			{
				StopCoroutine("PlaySub");
				m_AnimHighRare.gameObject.SetActive(false);
				m_AnimLowRare.gameObject.SetActive(false);
				m_IsEnd = true;
				if( onFinished != null )
				{
					onFinished();
					onFinished = null;
				}
			}
			else
			{

				// The new card's rarity drives both the branch test below and the cues inside
				// SetupCard.
				m_Rarity = m_CardInfo[m_DispCardIndex].rarity;
				DispClear();
				
				// 演出ルートの設定
				if( m_Rarity >= 3 )
				{
					// A high card always switches to the high branch and hides the low one.
					// Turning the tap prompt and the high animator off and on restarts their
					// animations for this card.
					SeManager.PlaySE(132);
					m_HRRoute = true;
					m_AnimLowRare.gameObject.SetActive(false);
					m_AnimCardHigh.gameObject.SetActive(false);
					StartCoroutine(SetupCard(m_CardInfo[m_DispCardIndex].path,
												m_CardInfo[m_DispCardIndex].rarity,
												m_CardInfo[m_DispCardIndex].level,
												m_CardInfo[m_DispCardIndex].cost,
												m_CardInfo[m_DispCardIndex].newGet,
												m_CardInfo[m_DispCardIndex].type));
					m_TrsTapHigh.gameObject.SetActive(false);
					m_TrsTapHigh.gameObject.SetActive(true);
					m_AnimHighRare.gameObject.SetActive(false);
					m_AnimHighRare.gameObject.SetActive(true);
				}
				else
				{
					// A low card keeps whichever branch is already active. For example, ranks [3,
					// 0] show the second card with the high branch's N parts, because m_HRRoute
					// stays true and the low branch is never reopened.
					if( m_HRRoute )
					{
						m_AnimCardHigh.gameObject.SetActive(false);
						StartCoroutine(SetupCard(m_CardInfo[m_DispCardIndex].path,
													m_CardInfo[m_DispCardIndex].rarity,
													m_CardInfo[m_DispCardIndex].level,
													m_CardInfo[m_DispCardIndex].cost,
													m_CardInfo[m_DispCardIndex].newGet,
													m_CardInfo[m_DispCardIndex].type));
						m_TrsTapHigh.gameObject.SetActive(false);
						m_TrsTapHigh.gameObject.SetActive(true);
					}
					else
					{
						// Only the card animator is toggled here; the low branch root stays
						// active, unlike the high case above.
						m_AnimCardLow.gameObject.SetActive(false);
						StartCoroutine(SetupCard(m_CardInfo[m_DispCardIndex].path,
													m_CardInfo[m_DispCardIndex].rarity,
													m_CardInfo[m_DispCardIndex].level,
													m_CardInfo[m_DispCardIndex].cost,
													m_CardInfo[m_DispCardIndex].newGet,
													m_CardInfo[m_DispCardIndex].type));
						m_TrsTapLow.gameObject.SetActive(false);
						m_TrsTapLow.gameObject.SetActive(true);
					}
				}
			}
		}
	}

	// Skipボタン
	public void Skip()
	{
		// Set so PlaySub skips its low-branch tap sound. SetupCard's high branch resets it to
		// false; the low branch leaves it as it is.
		m_Skip = true;
        SeManager.StopSE();

		// Advances one card at a time and stops on the first card of rarity 3 or more, or ends the
		// run. Example: index 0, ranks [0, 1, 3, 0], count 4: index 1 has rarity 1, then index 2
		// has rarity 3, which is shown. A second Skip reaches index 3 (rarity 0), then 4, and
		// ends. Unlike Next, Skip does not check m_NoSkip.
		for( int i = m_DispCardIndex; i < m_CardInfo.Length; i++ )
		{
			m_DispCardIndex++;
			if( m_DispCardIndex >= m_CardNum )
			{
				StopCoroutine("PlaySub");
				m_AnimHighRare.gameObject.SetActive(false);
				m_AnimLowRare.gameObject.SetActive(false);
				m_IsEnd = true;
				if( onFinished != null )
				{
					onFinished();
					onFinished = null;
				}
				break;
			}
			
			// Skipped cards below rarity 3 are never set up, shown or cued.
			m_Rarity = m_CardInfo[m_DispCardIndex].rarity;
			
			// S以上のカードの場合はSレア演出で演出を止める
			if( m_Rarity >= 3 )
			{
				DispClear();
				SeManager.PlaySE(132);
				m_HRRoute = true;
				m_AnimLowRare.gameObject.SetActive(false);
				m_AnimCardHigh.gameObject.SetActive(false);
				StartCoroutine(SetupCard(m_CardInfo[m_DispCardIndex].path,
											m_CardInfo[m_DispCardIndex].rarity,
											m_CardInfo[m_DispCardIndex].level,
											m_CardInfo[m_DispCardIndex].cost,
											m_CardInfo[m_DispCardIndex].newGet,
											m_CardInfo[m_DispCardIndex].type));
				m_TrsTapHigh.gameObject.SetActive(false);
				m_TrsTapHigh.gameObject.SetActive(true);
				m_AnimHighRare.gameObject.SetActive(false);
				m_AnimHighRare.gameObject.SetActive(true);
				break;
			}
		}
	}

	//===サブ制御（単独コルーチン）=====
	IEnumerator PlaySub()
	{
		// S以上のカードの場合はSレア演出
		if( m_Rarity >= 3 )
		{
            // The Awake proxy callbacks are what set mainTexture, so this loop holds the cues
            // until the card image has loaded. mainTexture is not cleared by DispClear.
            while (m_TexCardHigh.mainTexture == null)
            {
                yield return null;
            }
			// High branch timing: 2.7 s after the texture appears comes the flip sound, then 1.5 s
			// later the tap prompt sound, 4.2 s in total.
			yield return new WaitForSeconds(2.7f);
			OnPlaySE(0);	// カードめくりSE再生
			yield return new WaitForSeconds(1.5f);
			OnPlaySE(2);	// タップして進むSE再生
		}
		else
		{
            while (m_TexCardLow.mainTexture == null)
            {
                yield return null;
            }
			// Low branch: a single tap prompt sound 2.5 s after load, dropped when Skip has been
			// pressed.
			yield return new WaitForSeconds(2.5f);
			if( !m_Skip )
			{
				OnPlaySE(2);	// タップして進むSE再生
			}
		}
	}

	//*********************************************************
	// レアリティ状態でのカードセットアップ
	IEnumerator SetupCard(String path, int rarity, int level, int cost, bool newGet, int type)
	{
		// レアリティS未満の処理
		switch(rarity)
		{
		// Rarities 0 and 1 share the m_DispC flag, so after either one has been shown the Window
		// of the other is no longer re-enabled. Values outside 0 to 4 light no parts, but the
		// label and texture setup below still runs.
		case 0:	// N
			if( m_HRRoute )
			{
				m_RarityCHigh.m_Bg.gameObject.SetActive(true);
				m_RarityCHigh.m_Flash.gameObject.SetActive(true);
				if( !m_DispC )
				{
					m_RarityCHigh.m_Window.gameObject.SetActive(true);
					m_RarityCHigh.m_PanelL.gameObject.SetActive(false);
					m_RarityCHigh.m_PanelR.gameObject.SetActive(false);
				}
			}
			else
			{
				m_RarityCLow.m_Bg.gameObject.SetActive(true);
				m_RarityCLow.m_Flash.gameObject.SetActive(true);
				if( !m_DispC )
				{
					m_RarityCLow.m_Window.gameObject.SetActive(true);
					m_RarityCLow.m_PanelL.gameObject.SetActive(false);
					m_RarityCLow.m_PanelR.gameObject.SetActive(false);
				}
			}
			m_DispC = true;
			break;
		case 1:	// R
			if( m_HRRoute )
			{
				m_RarityUCHigh.m_Bg.gameObject.SetActive(true);
				m_RarityUCHigh.m_Flash.gameObject.SetActive(true);
				if( !m_DispC )
				{
					m_RarityUCHigh.m_Window.gameObject.SetActive(true);
					m_RarityUCHigh.m_PanelL.gameObject.SetActive(false);
					m_RarityUCHigh.m_PanelR.gameObject.SetActive(false);
				}
			}
			else
			{
				m_RarityUCLow.m_Bg.gameObject.SetActive(true);
				m_RarityUCLow.m_Flash.gameObject.SetActive(true);
				if( !m_DispC )
				{
					m_RarityUCLow.m_Window.gameObject.SetActive(true);
					m_RarityUCLow.m_PanelL.gameObject.SetActive(false);
					m_RarityUCLow.m_PanelR.gameObject.SetActive(false);
				}
			}
			m_DispC = true;
			break;
		case 2:	// HR
			if( m_HRRoute )
			{
				m_RarityRHigh.m_Bg.gameObject.SetActive(true);
				m_RarityRHigh.m_Flash.gameObject.SetActive(true);
				if( !m_DispR )
				{
					m_RarityRHigh.m_Window.gameObject.SetActive(true);
					m_RarityRHigh.m_PanelL.gameObject.SetActive(false);
					m_RarityRHigh.m_PanelR.gameObject.SetActive(false);
				}
			}
			else
			{
				m_RarityRLow.m_Bg.gameObject.SetActive(true);
				m_RarityRLow.m_Flash.gameObject.SetActive(true);
				if( !m_DispR )
				{
					m_RarityRLow.m_Window.gameObject.SetActive(true);
					m_RarityRLow.m_PanelL.gameObject.SetActive(false);
					m_RarityRLow.m_PanelR.gameObject.SetActive(false);
				}
			}
			m_DispR = true;
			break;
		case 3:	// SR
			// Blocks Next for the reveal. The flag is cleared near the end of this coroutine,
			// after the card root is shown again.
			m_NoSkip = true;
			
			// The card root and texture are hidden while the flash plays for 0.5 s, then the
			// rarity parts appear.
			m_AnimCardRootHigh.gameObject.SetActive(false);
			m_AnimFlashHigh.gameObject.SetActive(true);
			m_TexCardHigh.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.5f);

			m_RarityHRHigh.m_Bg.gameObject.SetActive(true);
			m_RarityHRHigh.m_Flash.gameObject.SetActive(true);
			// Unlike the other rarities, the HR Window is enabled on every visit; only the side
			// panels depend on the first-time flag.
			m_RarityHRHigh.m_Window.gameObject.SetActive(true);
			if( !m_DispHR )
			{
				m_RarityHRHigh.m_PanelL.gameObject.SetActive(false);
				m_RarityHRHigh.m_PanelR.gameObject.SetActive(false);
			}
			m_DispHR = true;
			break;
		case 4:	// SSR
			m_NoSkip = true;
			
			m_AnimCardRootHigh.gameObject.SetActive(false);
			m_AnimFlashHigh.gameObject.SetActive(true);
			m_TexCardHigh.gameObject.SetActive(false);
			yield return new WaitForSeconds(0.5f);

			m_RaritySRHigh.m_Bg.gameObject.SetActive(true);
			m_RaritySRHigh.m_Flash.gameObject.SetActive(true);
			if( !m_DispSR )
			{
				m_RaritySRHigh.m_Window.gameObject.SetActive(true);
				m_RaritySRHigh.m_PanelL.gameObject.SetActive(false);
				m_RaritySRHigh.m_PanelR.gameObject.SetActive(false);
			}
			m_DispSR = true;
			break;
		}

		// 演出ルートならカード情報をSレア演出用セットアップ
		if( m_HRRoute )
		{
			// カードを取得
			if( path != null )
			{
				// The load result arrives through m_CardProxyHigh's callback from Awake, which
				// sets the texture and hides the loading overlay.
				AssetManager.Load( path, m_CardProxyHigh );
			}

			// 楽曲素材、ドロップ素材、特殊カードならレベルでなくスキル表示
			if( type == 2 )
			{	// 特殊カード
				m_LblLevelHigh.gameObject.SetActive(false);
				m_LblLevelValHigh.gameObject.SetActive(false);
				m_LblSLevelHigh.gameObject.SetActive(true);
				m_LblSLevelValHigh.gameObject.SetActive(true);
				// Type 2 shows the skill labels, e.g. level 7 becomes "7 / 10". Every other type
				// shows the plain level number.
				m_LblSLevelValHigh.text = level+" / 10";
			}
			else
			{
				m_LblLevelHigh.gameObject.SetActive(true);
				m_LblLevelValHigh.gameObject.SetActive(true);
				m_LblSLevelHigh.gameObject.SetActive(false);
				m_LblSLevelValHigh.gameObject.SetActive(false);
				m_LblLevelValHigh.text = level.ToString();
			}
			
			// コスト判定は素材カードに爆誕石コストが設定されている事が出るため
			if( cost > 0 )
			{
				m_CostHigh.m_DispCost.gameObject.SetActive(true);
				m_CostHigh.m_DispCostVal.gameObject.SetActive(true);
				m_CostHigh.m_DispCostVal.text = cost.ToString();
			}
			else
			{
				m_CostHigh.m_DispCost.gameObject.SetActive(false);
				m_CostHigh.m_DispCostVal.gameObject.SetActive(false);
			}
			
			// Re-shows the card root that rarity 3 and 4 hid for the flash, together with the card
			// animator Next switched off.
			m_AnimCardRootHigh.gameObject.SetActive(true);
			m_AnimCardHigh.gameObject.SetActive(true);
			m_TexCardHigh.gameObject.SetActive(true);

			// Reopens Next and clears any Skip request now that this card is fully set up.
			m_NoSkip = false;
			m_Skip = false;
			//カードめくりSE再生
			if( m_DispCardIndex > 0 )
			{
				// Only for cards after the first, since PlaySub is not restarted for them. A high
				// card repeats PlaySub's 2.7 s and 1.5 s timing here. A lower card on the high
				// branch gets the tap sound at once.
				if( m_Rarity >= 3 )
				{
					yield return new WaitForSeconds(2.7f);
					OnPlaySE(0);	// カードめくりSE再生
					yield return new WaitForSeconds(1.5f);
					OnPlaySE(2);	// タップして進むSE再生
				}
				else
				{
					OnPlaySE(2);	// タップして進むSE再生
				}
			}

			// The NEW marker follows each card's own flag, because DispClear hid it beforehand.
			if( newGet )
			{
				m_AnimNewHigh.gameObject.SetActive(true);
			}
			else
			{
				m_AnimNewHigh.gameObject.SetActive(false);
			}
		}
		else
		{
			// カードを取得
			if( path != null )
			{
				// Delivered through m_CardProxyLow's callback, which fills m_TexCardLow and hides
				// the low loading overlay.
				AssetManager.Load( path, m_CardProxyLow );
			}

			// 楽曲素材、ドロップ素材、特殊カードならレベルでなくスキル表示
			if( type == 2 )
			{	// 特殊カード
				m_LblLevelLow.gameObject.SetActive(false);
				m_LblLevelValLow.gameObject.SetActive(false);
				m_LblSLevelLow.gameObject.SetActive(true);
				m_LblSLevelValLow.gameObject.SetActive(true);
				m_LblSLevelValLow.text = level+" / 10";
			}
			else
			{
				m_LblLevelLow.gameObject.SetActive(true);
				m_LblLevelValLow.gameObject.SetActive(true);
				m_LblSLevelLow.gameObject.SetActive(false);
				m_LblSLevelValLow.gameObject.SetActive(false);
				m_LblLevelValLow.text = level.ToString();
			}
			
			// コスト判定は素材カードに爆誕石コストが設定されている事が出るため
			if( cost > 0 )
			{
				m_CostLow.m_DispCost.gameObject.SetActive(true);
				m_CostLow.m_DispCostVal.gameObject.SetActive(true);
				m_CostLow.m_DispCostVal.text = cost.ToString();
			}
			else
			{
				m_CostLow.m_DispCost.gameObject.SetActive(false);
				m_CostLow.m_DispCostVal.gameObject.SetActive(false);
			}
			
			m_AnimCardRootLow.gameObject.SetActive(true);
			m_AnimCardLow.gameObject.SetActive(true);
			m_TexCardLow.gameObject.SetActive(true);

			// m_Skip is not reset on this branch, so after a Skip a later first-run PlaySub on the
			// low branch stays silent.
			m_NoSkip = false;
			//カードめくりSE再生
			if( m_DispCardIndex > 0 )
			{
				// Later low-branch cards get the tap sound at once, with no delay.
				OnPlaySE(2);	// タップして進むSE再生
			}

			if( newGet )
			{
				m_AnimNewLow.gameObject.SetActive(true);
			}
			else
			{
				m_AnimNewLow.gameObject.SetActive(false);
			}
		}
		yield break;
	}
	
	//*********************************************************
	// 再生SEのID切り替え処理
	private void OnPlaySE( int id )
	{
		switch(id)
		{
		case 0:	// カードをめくるSE再生
			// The base flip sound 98 plays only for the first card. Sound 99 is added for rarity 3
			// or more, so a later high card plays only 99.
			if( m_DispCardIndex == 0 )
			{
				SeManager.PlaySE(98);
			}
			if( m_Rarity >= 3 )
			{
				SeManager.PlaySE(99);
			}
			break;
		case 1:	// 決定SE再生
			SeManager.PlaySE(97);
			break;
		case 2:	// タップして進むSE再生
			SeManager.PlaySE(32);
			break;
		}
	}

    /// <summary>
    /// 1枚目に表示するカードの色味をリセットする.
    /// </summary>
    private void DispClear()
    {
		// Resets before each card: hides the flash, both NEW markers and the Bg, Flash and Window
		// of all eight part sets, then shows the loading overlays. Side panels and the first-time
		// flags are left untouched.
		m_AnimFlashHigh.gameObject.SetActive(false);
		m_AnimNewHigh.gameObject.SetActive(false);
		m_AnimNewLow.gameObject.SetActive(false);

		m_RarityCLow.m_Bg.gameObject.SetActive(false);
		m_RarityCLow.m_Flash.gameObject.SetActive(false);
		m_RarityCLow.m_Window.gameObject.SetActive(false);

		m_RarityCHigh.m_Bg.gameObject.SetActive(false);
		m_RarityCHigh.m_Flash.gameObject.SetActive(false);
		m_RarityCHigh.m_Window.gameObject.SetActive(false);

		m_RarityUCLow.m_Bg.gameObject.SetActive(false);
		m_RarityUCLow.m_Flash.gameObject.SetActive(false);
		m_RarityUCLow.m_Window.gameObject.SetActive(false);

		m_RarityUCHigh.m_Bg.gameObject.SetActive(false);
		m_RarityUCHigh.m_Flash.gameObject.SetActive(false);
		m_RarityUCHigh.m_Window.gameObject.SetActive(false);

		m_RarityRLow.m_Bg.gameObject.SetActive(false);
		m_RarityRLow.m_Flash.gameObject.SetActive(false);
		m_RarityRLow.m_Window.gameObject.SetActive(false);

		m_RarityRHigh.m_Bg.gameObject.SetActive(false);
		m_RarityRHigh.m_Flash.gameObject.SetActive(false);
		m_RarityRHigh.m_Window.gameObject.SetActive(false);

		m_RarityHRHigh.m_Bg.gameObject.SetActive(false);
		m_RarityHRHigh.m_Flash.gameObject.SetActive(false);
		m_RarityHRHigh.m_Window.gameObject.SetActive(false);

		m_RaritySRHigh.m_Bg.gameObject.SetActive(false);
		m_RaritySRHigh.m_Flash.gameObject.SetActive(false);
		m_RaritySRHigh.m_Window.gameObject.SetActive(false);

		// The overlays stay visible until the matching proxy callback hides them; a null path
		// never triggers that callback.
		m_Obj_LoadingHigh.SetActive(true);
		m_Obj_LoadingLow.SetActive(true);
	}
}
