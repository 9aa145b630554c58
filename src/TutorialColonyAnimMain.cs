using UnityEngine;

/// <summary>
/// チュートリアル内でのコロニー開拓画面アニメーションオブジェクトに
/// アタッチするコンポーネントです。
/// </summary>
public class TutorialColonyAnimMain : SingletonBase<TutorialColonyAnimMain> {

	/// <summary>
	/// コロニー画面生成用モデルファイルのパス
	/// </summary>
	private const string COLONY_START_PATH = "Assets/Resources/Prefabs/Tutorial/colony_start.prefab";

	/// <summary>
	/// コロニー生成アニメーションプレハブ
	/// </summary>
	private GameObject m_ColonyAnimObject;

	/// <summary>
	/// オブジェクトが生成された場合のコールバックです。
	/// </summary>
	protected override void OnSingletonAwake() {
		// コロニー画面生成アニメーションプレハブを読み取る
		m_ColonyAnimObject = SystemFunction.Instantiate(COLONY_START_PATH, this.transform);
		// The layer is set recursively to object so the object-layer camera can see it.
		NGUITools.SetLayer(m_ColonyAnimObject, LayerMask.NameToLayer("object"));
	}

	/// <summary>
	/// オブジェクトが削除された場合のコールバックです。
	/// </summary>
	protected override void OnSingletonDestroy() {
		// オブジェクトの削除
		Object.Destroy(m_ColonyAnimObject);
		// The reference is cleared after destroy so it is not used again.
		m_ColonyAnimObject = null;
	}
}
