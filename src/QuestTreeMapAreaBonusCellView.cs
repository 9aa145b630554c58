/*
 * Shows an area-bonus cell. Show keeps one reward effect child alive while isReward is set and
 * destroys it when isReward is cleared, then switches the cell's widgets on or off from isDark
 * through the NGUIWidgetSwitch. Create sets up that switch, which Show needs.
 */
using UnityEngine;

public class QuestTreeMapAreaBonusCellView : QuestTreeMapCellViewBase
{
	private static readonly string PREFAB_DIR = "Assets/Resources/Prefabs/Quest/QuestCellParts/";
	private static readonly string PREFAB_NAME = "area_bonus_cell_root.prefab";

	[SerializeField]
	private GameObject rewardEffectPrefab;

	private GameObject rewardEffectGameObject;

	private NGUIWidgetSwitch nguiWidgetSwitch;

	public static QuestTreeMapAreaBonusCellView Create(Transform rootTrans)
	{
		var layerName = LayerMask.LayerToName(rootTrans.gameObject.layer);
		var go = UIManager.Instantiate(PREFAB_DIR + PREFAB_NAME, layerName, UIAnchor.Side.Center, rootTrans);

		var component = go.GetComponent<QuestTreeMapAreaBonusCellView>();
		component.nguiWidgetSwitch = component.GetComponent<NGUIWidgetSwitch>();
		return component;
	}

	public override void Show()
	{
		if (isReward)
		{
			// The null check keeps repeated Show calls from spawning a second effect.
			if (rewardEffectGameObject == null)
			{
				var layerName = LayerMask.LayerToName(gameObject.layer);
				rewardEffectGameObject = UIManager.Instantiate(rewardEffectPrefab, layerName, UIAnchor.Side.Center, transform);
			}
		}
		else
		{
			if (rewardEffectGameObject != null)
			{
				GameObject.Destroy(rewardEffectGameObject);
			}
			rewardEffectGameObject = null;
		}

		nguiWidgetSwitch.SetActive(!isDark);
	}
}
