/*
 * Draws one road arrow of a cell in one direction, loading the prefab named for that direction and
 * switching its sprite between on and off variants. Create records the parent transform and road
 * type the other methods rely on, so views should be made through Create. PlayProgressAnimation
 * spawns a separate animation prefab beside the road and returns its clip length so callers can
 * wait. Show discards that animation and sets the lit state from the cell's reward flag.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class QuestTreeMapRoadView : QuestTreeMapCellViewBase
{
	#region Constant
	private static readonly string PREFAB_DIR = "Assets/Resources/" + UIManager.PREFAB_PATH + "Quest/QuestCellParts/Road/";
	/// <summary>
	/// Only Up, Right and Down have prefabs. Any other road type, including combined flags, throws
	/// in Create and in PlayProgressAnimation.
	/// </summary>
	private static readonly Dictionary<QuestTreeMapCell.RoadType, string> roadTypeToPrefabNameDict 
		= new Dictionary<QuestTreeMapCell.RoadType, string>()
		{
			{ QuestTreeMapCell.RoadType.Up,    "road_up"    },
			{ QuestTreeMapCell.RoadType.Right, "road_right" },
			{ QuestTreeMapCell.RoadType.Down,  "road_down"  },
		};
	private static readonly string PREFAB_ANIM_SUFFIX = "_anim";
	private static readonly string PREFAB_EXT = ".prefab";


	private const string SPRITE_NAME_PREFIX = "spr_arrow_";
	private const string SPRITE_NAME_BODY_ON = "on";
	private const string SPRITE_NAME_BODY_OFF = "off";
	/// <summary>
	/// Up and Down share the vertical sprite, so a lit Up road uses spr_arrow_on_vertical.
	/// </summary>
	private static readonly Dictionary<QuestTreeMapCell.RoadType, string> roadTypeToScriptSuffixDict 
		= new Dictionary<QuestTreeMapCell.RoadType, string>()
		{
			{ QuestTreeMapCell.RoadType.Up,    "_vertical" },
			{ QuestTreeMapCell.RoadType.Right, "_horizon" },
			{ QuestTreeMapCell.RoadType.Down,  "_vertical" },
		};
	#endregion
	
	#region field
	[SerializeField]
	private UISprite roadSprite = null;

	private QuestTreeMapCell.RoadType roadType = QuestTreeMapCell.RoadType.None;

	private Transform rootTrans = null;
	private GameObject progressAnimGO = null;
	#endregion
	
	#region static function
	public static QuestTreeMapRoadView Create(Transform rootTrans, QuestTreeMapCell.RoadType roadType)
	{
		string layerName = LayerMask.LayerToName(rootTrans.gameObject.layer);
		string prefabPathAndName = PREFAB_DIR + roadTypeToPrefabNameDict[roadType] + PREFAB_EXT;
		var obj = UIManager.Instantiate(prefabPathAndName, layerName, UIAnchor.Side.Center, rootTrans);
		var roadView = obj.GetComponent<QuestTreeMapRoadView>();
		roadView.rootTrans = rootTrans;
		roadView.roadType = roadType;
		return roadView;
	}
	#endregion
	
	#region public function
	public override void Show()
	{
		if(progressAnimGO != null)
		{
			Destroy(progressAnimGO);
		}

		// The lit state follows isRewardReceived from the base class.
		LightRoad(isRewardReceived);
	}

	public float PlayProgressAnimation()
	{
		string layerName = LayerMask.LayerToName(gameObject.layer);
		// Appends _anim to the road's prefab name, for example road_right_anim.prefab for a right
		// road.
		string prefabPathAndName = PREFAB_DIR + roadTypeToPrefabNameDict[roadType] + PREFAB_ANIM_SUFFIX + PREFAB_EXT;
		if(rootTrans == null)
		{
			// Falls back to the parent when Create did not set rootTrans.
			rootTrans = transform.parent;
		}

		// Keeps at most one progress animation object per road; replaying destroys the previous
		// one first.
		if(progressAnimGO != null)
		{
			Destroy(progressAnimGO);
		}
		progressAnimGO = UIManager.Instantiate(prefabPathAndName, layerName, UIAnchor.Side.Center, rootTrans);
		var anim = progressAnimGO.GetComponent<Animation>();
		anim.Play();

		// Clip length in seconds, which the root view uses as its callback delay.
		float delaySec = anim.clip.length;
		

		return delaySec;
	}

	public void LightRoad(bool isLight)
	{
		StringBuilder spriteName = new StringBuilder();
		spriteName.Append(SPRITE_NAME_PREFIX);
		if(isLight)
		{
			spriteName.Append(SPRITE_NAME_BODY_ON);
		}
		else
		{
			spriteName.Append(SPRITE_NAME_BODY_OFF);
		}
		// The suffix depends only on direction, so the on/off body and the axis together pick one
		// of four sprites.
		spriteName.Append(roadTypeToScriptSuffixDict[roadType]);
		roadSprite.spriteName = spriteName.ToString();
	}
	#endregion
}
