using UnityEngine;

/// <summary>
/// プロローグ画面
/// 物語中で遷移する画像オブジェクト、UIオブジェクト、アニメーションの
/// マスターとしてオブジェクトを管理している
/// </summary>
public class PrologueView : MonoBehaviour
{
	/// <summary>
	/// タップイベント受取先
	/// </summary>
	public UIEventListener tapEvent;

	/// <summary>
	/// 台詞表示ラベル
	/// </summary>
	public UILabel messageLabel;

	/// <summary>
	/// 台詞ウィンドウオブジェクト（マスター）
	/// </summary>
	public GameObject messageWindow;
	/// <summary>
	/// メッセージ矢印オブジェクト（マスター）
	/// </summary>
	public GameObject messageArrow;

	/// <summary>
	/// 台詞ウィンドウアニメーション用コンポーネント
	/// </summary>
	public Animation windowAnimation;

	/// <summary>
	/// Active only on high quality; PrologueMain checks this before fading it.
	/// </summary>
	public TweenAlpha ObjectAlpha;

	#region System

	void Awake()
	{
		ObjectAlpha.gameObject.SetActive( OptionContext.IsQualityHigh );
	}

	void Start()
	{
	}

	void Update()
	{
	}

	void OnDestroy()
	{
		// Destroying the view also removes the whole "prologue" UI group.
		UIManager.ClearGroup("prologue");
	}

	#endregion // System
}
