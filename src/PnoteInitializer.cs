using UnityEngine;

/// <summary>
/// 安心メモの初期化.
/// </summary>
public class PnoteInitializer : MonoBehaviour {

	/// <summary>
	/// Registration runs once with the stored values and again whenever either value changes, but
	/// only when both are non-empty; the same pair may be registered more than once.
	/// </summary>
	void Awake () {
		// GUIDの登録
		System.Action<string,string> initializer = (guid, uuid) =>
		{
			// guid取得OKなら登録.
			if( (string.IsNullOrEmpty(guid) == false) &&
				(string.IsNullOrEmpty(uuid) == false) )
			{
				InitGUID( guid , uuid );
			}
		};

		// 現在取得済みのGUID
		{
			initializer( SaveContext.loginAccount, SaveContext.UUID );
		}

		// GUID変更時のイベント
		{
			SaveContext.onLoginAccountUpdated += ( guid ) =>
			{
				initializer( guid, SaveContext.UUID );
			};
		}

		// UUID変更時のイベント
		{
			SaveContext.onUUIDUpdated += ( uuid ) =>
			{
				initializer( SaveContext.loginAccount, uuid );
			};
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy()
	{
	}

	/// <summary>
	/// 安心メモのライブラリ初期化
	/// </summary>
	/// <param name="guid">GUID</param>
	/// <param name="uuid">UUID</param>
	public void InitGUID( string guid, string uuid )
	{
		// AndroidJavaClass works only on an Android player, so this call is for Android builds.
		AndroidJavaClass ajc = new AndroidJavaClass("jp.co.dorbetor.oe.velrenia.PnoteUtil");
		ajc.CallStatic("registerGUID", guid ,uuid);
	}
}
