/*
 * Name plate for a user on the field map. UserName, AllianceName and Rookie write straight to
 * their UI elements when assigned. NationID, UserID, AllianceID, BattleQuickSide and Manager are
 * read only in Start, which loads the nation icon and colors each nation-colored part, so they
 * must be set before Start runs.
 */
using UnityEngine;

public class FieldmapObjectUserInfo : MonoBehaviour
{
	/// <summary>
	/// ユーザー名表示ラベル
	/// </summary>
	public UILabel m_UserNameLabel;
	
	/// <summary>
	/// アライアンス名表示ラベル
	/// </summary>
	public UILabel m_AllianceNameLabel;
	
	/// <summary>
	/// ユーザー名プレート
	/// </summary>
	public UISprite m_UserPlateSprite;
	
	/// <summary>
	/// アライアンスプレート
	/// </summary>
	public UISprite m_AlliancePlateSprite;
	
	/// <summary>
	/// ルーキーアイコン.
	/// </summary>
	public GameObject m_Rookie;
	
	/// <summary>
	/// ユーザー領属性による文字色定義.
	/// <param>文字色　ユーザー名で文字色を変更する場合などで指定する.</param>
	/// </summary>
	public Color[]	m_FontColorArray;
	
	/// <summary>
	/// 表示するアライアンス領の属性を設定する.
	/// </summary>
	public FieldDef.TERRITORY_KIND Attribute
	{
		set
		{
		}
	}
	
	/// <summary>
	/// 国旗アイコンテクスチャ
	/// </summary>
	public UITexture m_TextureNation;
	
	/// <summary>
	/// テクスチャとタイトルも含めた国色変更可能オブジェクト
	/// </summary>
	public NationColoredEx[] m_NationColoredParts;
	
	public FieldmapManager Manager { get; set; }
	
	/// <summary>
	/// These setters have no getters and write through at once, so they work either before or after
	/// Start.
	/// </summary>
	public string UserName { set { m_UserNameLabel.text = value; } }
	public string AllianceName { set { m_AllianceNameLabel.text = value; } }
	
	public int NationID { get; set; }
	
	public int BattleQuickSide { get; set; }
	
	public int UserID { get; set; }
	public int AllianceID { get; set; }
	
	public bool Rookie { set { m_Rookie.SetActive(value); } }	// ルーキー表示.
	
	void Start()
	{
		TextureLoader.SetFullPath(m_TextureNation,
			FieldmapResources.TexturePath_NationIcon(this.NationID));
		
		foreach (NationColoredEx coloredObject in m_NationColoredParts)
		{
			// Every part gets the same user, alliance and nation IDs, BattleQuickSide and the
			// manager's WarInfo; unlike the tower marker, no zero check skips the recolor.
			coloredObject.SetColor(this.UserID, this.AllianceID, NationID, this.Manager.WarInfo, BattleQuickSide);
		}
	}
}
