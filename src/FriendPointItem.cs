using UnityEngine;

/// <summary>
/// 友情ポイント報酬表のアイテム用のコンポーネント
/// </summary>
public class FriendPointItem : MonoBehaviour
{
	/// <summary>
	/// Each setter skips its update when its label or object is not assigned, so a missing
	/// reference leaves that part of the entry unchanged.
	/// </summary>
	public UILabel pointLabel;			//必要ポイント
	public UILabel descriptionLabel;		//報酬の説明文
	public GameObject clearedObject;		//表示・非表示のオブジェクト

	/// <summary>
	/// 必要ポイントのセット
	/// </summary>
	public int RequiredPoints { set { if(pointLabel != null) { pointLabel.text = value.ToString(); } } }

	/// <summary>
	/// 報酬の説明文のセット
	/// </summary>
	public string Description { set { if(descriptionLabel != null) { descriptionLabel.text = value; } } }

	/// <summary>
	/// 報酬受取済みかどうか
	/// </summary>
	public bool Cleared { set { if(clearedObject != null) { clearedObject.SetActive(value); } } }
}
