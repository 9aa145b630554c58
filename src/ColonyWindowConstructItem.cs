/*
 * Draws one plate in the battleship construction list in one of three states. SetLock and
 * SetUnlock show unlock-item progress on the layout object; SetUnlocked shows costs and build time
 * on the resource object. All three load the ship image and name through Set. Enable and Disable
 * hook or unhook the plate click and set the tint, so the stored plate delegate is reached only
 * while enabled. UnlockIn and UnlockOut play the unlock clips, and their end messages call back
 * the owner or hide the effect.
 */
using UnityEngine;

public class ColonyWindowConstructItem : MonoBehaviour
{
	// ========================================
	// シリアライズ
	// レイアウトオブジェクト
	[SerializeField] private GameObject m_LayoutObject = null;
	// リソースオブジェクト
	[SerializeField] private GameObject m_ResourceObject = null;

	// アイテムボタン
	[SerializeField] private UIButton m_ButtonItem = null;
	// アイテムアニメボタン
	[SerializeField] private UIButtonPlayAnimation m_ButtonPlayAnimItem = null;

	// プレートスプライト
	[SerializeField] private UISprite m_SpritePlate = null;
	// 戦艦テクスチャ
	[SerializeField] private UITexture m_TextureBattleship = null;

	// プレートイベント
	[SerializeField] private UIEventListener m_EventPlate = null;
	// 詳細イベント
	[SerializeField] private UIEventListener m_EventDetail = null;

	// 戦艦名ラベル
	[SerializeField] private UILabel m_LabelName = null;
	// レイアウトスライダー
	[SerializeField] private UISlider m_SliderLayout = null;

	// パーセントラベル
	[SerializeField] private UILabel m_LabelPercent = null;
	// 資金ラベル
	[SerializeField] private UILabel m_LabelCapital = null;
	// 金属ラベル
	[SerializeField] private UILabel m_LabelMetal = null;
	// 石油ラベル
	[SerializeField] private UILabel m_LabelOil = null;
	// 時間ラベル
	[SerializeField] private UILabel m_LabelTime = null;

	// アニメーションオブジェクト
	[SerializeField] private GameObject	m_AnimationObject = null;
	// ローディングオブジェクト
	[SerializeField] private GameObject m_LoadingObject = null;


	// ==============================
	// プレートイベント
	private System.Action<GameObject> m_OnClickPlate = null;
	// 詳細イベント
	private System.Action<GameObject> m_OnClickDetail = null;
	// アンロック入ったイベント
	private System.Action<ColonyWindowConstructItem> m_UnlockInDelegate = null;


	// ==============================
	// アクセサ

	/// <summary>
	/// 戦艦が上限に達しているか
	/// </summary>
	private bool IsBattleshipMax
	{
		// Ships in production count toward the cap; for example, 8 owned plus 2 in production
		// against a max of 10 is full.
		get { return (PlayerContext.battleshipNum.cur_num + PlayerContext.battleshipNum.product_num)
				>= (PlayerContext.battleshipNum.max_num); }
		
	}

	/// <summary>
	/// unlockイベント設定
	/// </summary>
	public System.Action<ColonyWindowConstructItem> UnlockInDelegate
	{
		get { return m_UnlockInDelegate; }
		set { m_UnlockInDelegate = value; }
	}

	// ========================================
	// MonoBehaviour
	private void OnDestroy()
	{
		m_LayoutObject = null;
		m_ResourceObject = null;
		m_ButtonItem = null;
		m_ButtonPlayAnimItem = null;
		m_SpritePlate = null;
		m_TextureBattleship = null;
		m_EventPlate = null;
		m_EventDetail = null;
		m_LabelName = null;
		m_SliderLayout = null;
		m_LabelPercent = null;
		m_LabelCapital = null;
		m_LabelMetal = null;
		m_LabelOil = null;
		m_LabelTime = null;
		m_OnClickPlate = null;
		m_OnClickDetail = null;
	}

	// ========================================
	// パブリック
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="detail_dlgt"></param>
	/// <param name="construct_dlgt"></param>
	public void Init(System.Action<GameObject> detail_dlgt, System.Action<GameObject> construct_dlgt)
	{
		// The plate click is not hooked here; Enable hooks it, so a disabled plate stores the
		// delegate but ignores taps.
		m_EventDetail.onClick = OnClickDetail;
		m_OnClickPlate = construct_dlgt;
		m_OnClickDetail = detail_dlgt;
	}

	/// <summary>
	/// ロック設定
	/// </summary>
	public void SetLock(int id, string name, int num, int need)
	{
		m_ResourceObject.SetActive(false);
		m_LayoutObject.SetActive(true);
		Set(id, name);

		// Percent uses integer division and is clamped to 0 to 100; for example, 3 of 8 gives 37%
		// and a slider of 0.37, 12 of 8 gives 150 and then 100, and a need of 0 leaves 0.
		int parcent = 0;
		if (need > 0)
		{
			parcent = num * 100 / need;
		}
		parcent = Mathf.Clamp(parcent, 0, 100);
		m_LabelPercent.text = parcent + "%";
		if (parcent == 0)
		{
			m_SliderLayout.sliderValue = 0.0f;
		}
		else
		{
			m_SliderLayout.sliderValue = parcent / 100.0f;
		}

		// A locked plate is always disabled; SetUnlock draws the same progress but enables the
		// plate.
		Disable();
	}

	/// <summary>
	/// アンロック設定
	/// </summary>
	public void SetUnlock(int id, string name, int num, int need)
	{
		m_ResourceObject.SetActive(false);
		m_LayoutObject.SetActive(true);
		Set(id, name);

		int parcent = 0;
		if (need > 0)
		{
			parcent = num * 100 / need;
		}
		parcent = Mathf.Clamp(parcent, 0, 100);
		m_LabelPercent.text = parcent + "%";
		if (parcent == 0)
		{
			m_SliderLayout.sliderValue = 0.0f;
		}
		else
		{
			m_SliderLayout.sliderValue = parcent / 100.0f;
		}

		Enable();
	}

	/// <summary>
	/// アンロック状態設定
	/// </summary>
	public void SetUnlocked(int id, string name, int capital, int metal, int oil, int time)
	{
		// Any resource short of its cost, or the battleship cap, clears this flag, and each short
		// cost is drawn red on its own.
		bool enable = true;

		SSvResourceInfo resource = PlayerContext.resource;

		m_ResourceObject.SetActive(true);
		m_LayoutObject.SetActive(false);
		Set(id, name);

		// N0 formats with group separators and no decimals by the current culture; for example,
		// 12500 becomes "12,500" under an English culture.
		m_LabelCapital.text = string.Format("{0:N0}", capital);
		if (resource.coin < capital)
		{
			m_LabelCapital.color = Color.red;
			enable = false;
		}
		else
		{
			m_LabelCapital.color = Color.white;
		}
		m_LabelMetal.text = string.Format("{0:N0}", metal);
		if (resource.iron < metal)
		{
			m_LabelMetal.color = Color.red;
			enable = false;
		}
		else
		{
			m_LabelMetal.color = Color.white;
		}
		m_LabelOil.text = string.Format("{0:N0}", oil);
		if (resource.oil < oil)
		{
			m_LabelOil.color = Color.red;
			enable = false;
		}
		else
		{
			m_LabelOil.color = Color.white;
		}
		
		if (IsBattleshipMax)
		{// 戦艦保有数が上限に達している
			enable = false;
		}

		m_LabelTime.text = TimeUtil.Time2String(time, TimeUtil.TIME_TYPE.HHMMSS);

		if (enable)
			Enable();
		else
			Disable();
	}

	/// <summary>
	/// アンロックアニメーションイン
	/// </summary>
	public void UnlockIn()
	{
		m_AnimationObject.SetActive(true);
		// When the clip ends, the method named by callWhenFinished is called on eventReceiver, so
		// "FinishedIn" must keep matching the method name below.
		ActiveAnimation sAnim = ActiveAnimation.Play(
			m_AnimationObject.GetComponent<Animation>(),
			"scroll_plate_effect_in",
			AnimationOrTween.Direction.Forward);
		sAnim.eventReceiver = gameObject;
		sAnim.callWhenFinished = "FinishedIn";
	}

	/// <summary>
	/// アンロックアニメーションアウト
	/// </summary>
	public void UnlockOut()
	{
		ActiveAnimation sAnim = ActiveAnimation.Play(
			m_AnimationObject.GetComponent<Animation>(),
			"scroll_plate_effect_out",
			AnimationOrTween.Direction.Forward);
		sAnim.eventReceiver = gameObject;
		// "FinishedUnlock" must match the method below, which hides the effect object after this
		// clip.
		sAnim.callWhenFinished = "FinishedUnlock";
	}

	// ========================================
	// プライベート
	private void Set(int id, string name)
	{
		// Hides the loading indicator once the texture loader calls back.
		System.Action load_release =
			delegate()
			{
				m_LoadingObject.SetActive(false);
				return;
			};
		
		// The file name is built from the ID; for example, ID 12 loads "bs_12.png".
		TextureLoader.Set(m_TextureBattleship, TextureUtil.Path.BATTLESHIP, "bs_" + id + ".png", load_release);

		m_LabelName.text = name;
	}

	/// <summary>
	/// 有効化
	/// </summary>
	private void Enable()
	{
		// Hooking onClick, enabling both button components and white tint together make the plate
		// fully interactive; Disable undoes all three.
		m_EventPlate.onClick = OnClickPlate;
		
		m_ButtonItem.enabled = true;
		m_ButtonPlayAnimItem.enabled = true;

		m_SpritePlate.color = Color.white;
	}

	/// <summary>
	/// 無効化
	/// </summary>
	private void Disable()
	{
		// Clearing onClick drops taps, and disabling the button components stops the press
		// animation as well.
		m_EventPlate.onClick = null;
		
		m_ButtonItem.enabled = false;
		m_ButtonPlayAnimItem.enabled = false;

		m_SpritePlate.color = Color.gray;
	}

	// ========================================
	// イベント
	/// <summary>
	/// アンロックアニメーションアウト終了
	/// </summary>
	private void FinishedUnlock()
	{
		m_AnimationObject.SetActive(false);
	}

	/// <summary>
	/// アンロックアニメーションイン終了
	/// </summary>
	private void FinishedIn()
	{
		// コールバック
		if (m_UnlockInDelegate != null)
			m_UnlockInDelegate(this);
	}

	/// <summary>
	/// プレートクリック
	/// </summary>
	/// <param name="go"></param>
	private void OnClickPlate(GameObject go)
	{
		// Forwards to the owner's plate handler, which reads the list index from this object's
		// name.
		if (m_OnClickPlate != null)
			m_OnClickPlate(go);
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
