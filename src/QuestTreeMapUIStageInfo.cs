/*
 * Fills the stage header: the title label, plus the number label as the localized prefix, a space
 * and the stage number.
 */
using UnityEngine;

public class QuestTreeMapUIStageInfo : MonoBehaviour
{
	private const string STAGE_NUMBER_PREFIX_LOCALIZE_KEY = "QUEST_STAGE_NUMBER_PREFIX";
	[SerializeField] private UILabel stageNumberLabel;
	[SerializeField] private UILabel stageTitleLabel;

	public void Init(QuestTreeMapStage stage)
	{
		this.stageTitleLabel.text = stage.Title;
		this.stageNumberLabel.text = string.Format("{0} {1}", Localization.Localize(STAGE_NUMBER_PREFIX_LOCALIZE_KEY), stage.Num);
	}
}
