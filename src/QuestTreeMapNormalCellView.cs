/*
 * Draws a normal quest cell as two sprites: an upper category icon that animates and a base tab
 * chosen by the cell's genre. Awake hides both objects, and they appear only when Show runs. Show
 * uses the cell and isIconDark supplied by the base class. Create instantiates the prefab under
 * the given transform on that transform's layer.
 */
using System.Collections.Generic;
using UnityEngine;


public class QuestTreeMapNormalCellView : QuestTreeMapCellViewBase
{
	#region Constant
	private static readonly string PREFAB_DIR = "Assets/Resources/" + UIManager.PREFAB_PATH + "Quest/QuestCellParts/";
	private static readonly string PREFAB_FILE_NAME = "normal_cell.prefab";
	#endregion
	
	#region field
	/// <summary>
	/// Maps each genre to its base tab sprite. A genre missing from this table makes Show throw
	/// KeyNotFoundException.
	/// </summary>
	readonly private Dictionary<QuestTreeMapGenre.QuestGenreType, string> genreTypeToBaseSpriteNameDict
		= new Dictionary<QuestTreeMapGenre.QuestGenreType, string>()
		{
			{ QuestTreeMapGenre.QuestGenreType.SIM,    "spr_base_tab01" },
			{ QuestTreeMapGenre.QuestGenreType.ACTION, "spr_base_tab02" },
			{ QuestTreeMapGenre.QuestGenreType.BATTLE, "spr_base_tab03" },
			{ QuestTreeMapGenre.QuestGenreType.EVENT,  "spr_base_tab04" },
			{ QuestTreeMapGenre.QuestGenreType.MAIN,   "spr_base_tab05" },
		};
	readonly private string UPPER_CELL_SPRITE_NAME_BODY = "spr_icon_";

	[SerializeField]
	private GameObject upperGameObject = null;
	[SerializeField]
	private GameObject baseGameObject = null;

	private UISlicedSprite baseIconSprite  = null;
	private UISlicedSprite upperIconSprite = null;

	private Animation upperIconAnimation = null;
	#endregion
	
	#region MonoBehaviour function
	void Awake()
	{
		baseIconSprite  = baseGameObject.GetComponent<UISlicedSprite>();
		upperIconSprite = upperGameObject.GetComponent<UISlicedSprite>();

		baseGameObject .SetActive(false);
		upperGameObject.SetActive(false);

		upperIconAnimation = upperGameObject.GetComponent<Animation>();
		// The animation is started explicitly in Show rather than when the object is enabled.
		upperIconAnimation.playAutomatically = false;
	}
	#endregion

	#region static function
	public static QuestTreeMapNormalCellView Create(Transform rootTrans)
	{
		string layerName = LayerMask.LayerToName(rootTrans.gameObject.layer);
		var obj = UIManager.Instantiate(PREFAB_DIR + PREFAB_FILE_NAME, layerName, UIAnchor.Side.Center, rootTrans);
		return obj.GetComponent<QuestTreeMapNormalCellView>();
	}
	#endregion

	#region public function
	public override void Show()
	{
		// 上部のアイコン
		upperGameObject.SetActive(true);
		// Formats the category as two digits, so category 3 gives spr_icon_03.
		upperIconSprite.spriteName = UPPER_CELL_SPRITE_NAME_BODY + ((int)cell.Category).ToString("D2");
		if(isIconDark)
		{
			// 暗い状態
			upperIconAnimation.enabled = true;
			upperIconSprite.color = CLOSE_CELL_COLOR;
			// ClampForever holds the last frame after one pass, so a dark icon plays once and
			// stays put, while Loop below keeps an open icon repeating.
			upperIconAnimation.wrapMode = WrapMode.ClampForever;
		}
		else
		{
			// 点滅する状態
			// Rewindしないと、2回目以降のPlayで点滅アニメーションが開始されない
			if(upperIconAnimation.enabled)
			{
				upperIconAnimation.Rewind();
			}

			upperIconAnimation.enabled = true;
			upperIconSprite.color = OPEN_CELL_COLOR;
			upperIconAnimation.wrapMode = WrapMode.Loop;
		}

		upperIconAnimation.Play();

		// 下部（ベース）のアイコン。
		baseGameObject.SetActive(true);
		// Uses the same dark or open colour as the upper icon so the two parts always match.
		baseIconSprite.spriteName = genreTypeToBaseSpriteNameDict[cell.GenreType];
		baseIconSprite.color = isIconDark ? CLOSE_CELL_COLOR : OPEN_CELL_COLOR;
	}
	#endregion
}
