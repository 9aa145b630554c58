using UnityEngine;

/// <summary>
/// カードスロット.
/// </summary>
public class CardSelectorCard : MonoBehaviour
{
	/// <summary>
	/// カード初期化パラメータ.
	/// </summary>
	public abstract class CardParam
	{
		/// <summary>
		/// カード作成.
		/// </summary>
		/// <param name="transform">親トランスフォーム.</param>
		public abstract void CreateCrad(Transform transform);

		/// <summary>
		/// 詳細表示.
		/// </summary>
		public abstract void ShowDetail();
	}

	/// <summary>
	/// 初期化パラメータ.
	/// </summary>
	private CardParam m_Param;

	/// <summary>
	/// サイズ.
	/// </summary>
	[SerializeField]
	private Vector2 m_Size = Vector2.one;

	/// <summary>
	/// 初期化パラメータ.
	/// </summary>
	public CardParam Param { get { return this.m_Param; } }

	/// <summary>
	/// サイズ.
	/// </summary>
	public Vector2 Size { get { return this.m_Size; } }

	/// <summary>
	/// 初期化.
	/// </summary>
	/// <param name="param">ListAdapterの要素.</param>
	public void Initialize(CardParam param)
	{
		// The param must be set before CreateCrad runs, and a slot is rebuilt each time it is
		// assigned a card.
		this.m_Param = param;
		this.m_Param.CreateCrad(this.transform);
	}

	/// <summary>
	/// 詳細表示.
	/// </summary>
	public void ShowDetail()
	{
		// This throws when called before Initialize, because m_Param is still null then.
		this.m_Param.ShowDetail();
	}
}
