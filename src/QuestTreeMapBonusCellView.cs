/*
 * Shows a bonus cell. Show turns the cell's prize and completion flags into a BonusCellState,
 * picks the sprite from a static table, and keeps one opened effect instance alive only in the
 * OPENED_AND_EFFECTED state. Finally it dims the widgets from isIconDark through the
 * NGUIWidgetSwitch that Create sets up.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestTreeMapBonusCellView : QuestTreeMapCellViewBase
{
	private enum BonusCellState
	{
		NONE,
		CLOSED,
		OPENED,
		OPENED_AND_EFFECTED
	}

	private static readonly string PREFAB_DIR = "Assets/Resources/Prefabs/Quest/QuestCellParts/";
	private static readonly string PREFAB_FILE_NAME = "bonus_cell.prefab";
	/// <summary>
	/// NONE has no entry, and looking it up would throw, but Show never produces NONE.
	/// </summary>
	private static readonly Dictionary<BonusCellState, string> stateToSpriteNameDict = new Dictionary<BonusCellState, string>()
	{
		{ BonusCellState.CLOSED, "spr_icon_01_close" },
		{ BonusCellState.OPENED, "spr_icon_01_open" },
		{ BonusCellState.OPENED_AND_EFFECTED, "spr_icon_01_open" }
	};

	[SerializeField]
	private UISprite questCellSprite;

	[SerializeField]
	private GameObject effectPrefab;
	private ParticleSystem openedParticle;
	private GameObject openedEffectGameObject;

	private NGUIWidgetSwitch nguiWidgetSwitch;

	public static QuestTreeMapBonusCellView Create(Transform rootTrans)
	{
		var layerName = LayerMask.LayerToName(rootTrans.gameObject.layer);
		var go = UIManager.Instantiate(PREFAB_DIR + PREFAB_FILE_NAME, layerName, UIAnchor.Side.Center, rootTrans);

		var component = go.GetComponent<QuestTreeMapBonusCellView>();
		component.nguiWidgetSwitch = component.GetComponent<NGUIWidgetSwitch>();
		return component;
	}

	public override void Show()
	{
		var cellState = BonusCellState.CLOSED;
		// The order matters: a cell that has both received its prize and is completed counts as
		// OPENED with no effect, and only a completed cell whose prize is not yet received gets
		// the effect.
		if (cell.IsReceivedPrize)
		{
			cellState = BonusCellState.OPENED;
		}
		else if (cell.IsCompleted)
		{
			cellState = BonusCellState.OPENED_AND_EFFECTED;
		}

		questCellSprite.spriteName = stateToSpriteNameDict[cellState];

		if (cellState == BonusCellState.OPENED_AND_EFFECTED)
		{
			if (openedEffectGameObject == null)
			{
				var layerName = LayerMask.LayerToName(gameObject.layer);
				openedEffectGameObject = UIManager.Instantiate(effectPrefab, layerName, UIAnchor.Side.Center, transform);
				// Holds the first ParticleSystem found in the effect's children, or null if it has
				// none.
				openedParticle = openedEffectGameObject.GetComponentInChildren<ParticleSystem>();
			}
		}
		else if(openedEffectGameObject != null)
		{
			GameObject.Destroy(openedEffectGameObject);
			openedEffectGameObject = null;
			openedParticle = null;
		}

		nguiWidgetSwitch.SetActive(!isIconDark);
	}
}
