using UnityEngine;

/// <summary>
/// シングルトンベースクラス.
/// </summary>
public class SingletonBase<Type> : MonoBehaviour where Type : MonoBehaviour
{
	/// <summary>
	/// 自分自身のポインタ(シングルトン).
	/// </summary>
	private static Type s_Instance;

	/// <summary>
	/// 自身のポインタを取得するプロパティ.
	/// </summary>
	public static Type Instance {
		get {
			return s_Instance;
		}
	}
	/// <summary>
	/// ワークの初期化.
	/// </summary>
	private void Awake() {
		// A later duplicate destroys itself, so the first instance wins; Instance is null until
		// Awake runs.
		if (s_Instance != null) {
			Destroy(gameObject);
			return;
		}
		
		s_Instance = this as Type;
		if (s_Instance == null) {
			// キャストできない場合はゲームオブジェクトを削除.
			Destroy(gameObject);
			return;
		}
		
		// 初期化.
		OnSingletonAwake();

		// Only the surviving instance persists across level loads.
		DontDestroyOnLoad(gameObject);
	}
	/// <summary>
	/// ワーク削除時の処理.
	/// </summary>
	private void OnDestroy() {
		// Only the registered instance clears the static reference, so a destroyed duplicate
		// leaves it intact.
		if(s_Instance == this) {
			s_Instance = null;

			// 削除.
			OnSingletonDestroy();
		}
	}
	/// <summary>
	/// ゲームオブジェクトの初期化コールバック.
	/// </summary>
	protected virtual void OnSingletonAwake() {
	}
	/// <summary>
	/// ゲームオブジェクトの削除コールバック.
	/// </summary>
	protected virtual void OnSingletonDestroy() {
	}
};
