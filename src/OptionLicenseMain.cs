using UnityEngine;

/// <summary>
/// Option License
/// 特殊処理するような操作が必要になったらここに作る
/// 基本的にシーンをまたがないのであれば独自の場所にコントラクを作ること
/// </summary>
public class OptionLicenseMain : SingletonBase<OptionLicenseMain>
{
	/// <summary>
	/// Same step-function flow as the other option scenes: Init on the first Update, then Wait.
	/// </summary>
	private Procedure		m_Proc		= new Procedure();

	/// <summary>
	/// 初期化（本来のAwakeみたいなのの処理。同期処理のシーンとか使わない場合はそのまま削ってOK）
	/// </summary>
	private void Start()
	{
		// Init runs in the first Update rather than here, after the scene's other Start methods.
		m_Proc.Func		= this.Init;
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	/// <summary>
	/// SingletonAwake
	/// SingletonDestroyでやることはOnDestoryに書くこと
	/// シングルトンの分まで干渉しないように。
	/// </summary>
	protected override void OnSingletonAwake()
	{
	}

	/// <summary>
	/// 後始末
	/// 破棄時に行う処理は実装ごとにここで作ってください
	/// ※呼ばれない場合もあるので処理は最小限にする。基本的に管轄のUIObject群はUIManager.ClearGroupさせること
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		// Clears all UI objects grouped under "option_license" in Init; the group name must stay
		// identical.
		UIManager.ClearGroup("option_license");
	}
	

	//--------------------------------------------------------
	// パブリック
	//--------------------------------------------------------
	
	
	//--------------------------------------------------------
	// プライベート
	//--------------------------------------------------------

	/// <summary>
	/// フェードイン完了
	/// </summary>
	private void SendCompleteFadein(){}	// Unused

	/// <summary>
	/// 通信完了
	/// </summary>
	private void SendCompleteConnect(){}	// Unused

	/// <summary>
	/// アセットバンドル読み込み完了
	/// </summary>
	private void SendCompleteAssetBundle(){}	// Unused

	/// <summary>
	/// フェードアウト完了
	/// </summary>
	private void SendCompleteFadeout(){}	// Unused

	/// <summary>
	/// メッセージから戻るイベントを受け取る
	/// </summary>
	private void SendMessageBack()
	{
		// Back messages pop the scene stack like the on-screen button does.
		SceneManager.BackScene();
	}

	/// <summary>
	/// 管理している機能の初期化
	/// </summary>
	private void Init()
	{
		// Objects created until EndGroup are released together by OnSingletonDestroy.
		UIManager.BeginGroup("option_license");

		BgCommon.Create(BgCommon.ButtonNumDef.ONE);
		BgCommon.title.text = Localization.instance.Get("OPTION_OPEN_SOURCE_LICENSE");
		// The list prefab is owned by the group and released with it.
		UIManager.Instantiate("Assets/Resources/Prefabs/Option/ui_option_license.prefab", "ui");	// autorelease
		UIManager.EndGroup();

		// 派生コンポーネントのInstantiate処理が終わったらWait
		m_Proc.Func		= this.Wait;
	}

	/// <summary>
	/// 受け付け待ち
	/// </summary>
	private void Wait()
	{
	}
}
