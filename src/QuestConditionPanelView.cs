/*
 * Fills one condition plate: a cleared condition with no achievement text shows a lock sprite and
 * hides the texts; otherwise it shows the on or off plate with both texts. An unopened quest tints
 * the plate gray.
 */
using UnityEngine;

public class QuestConditionPanelView : MonoBehaviour
{
	public UISprite plate;

	public UILabel description;

	public UILabel achievement;

	public UISprite achievementBg;
	
	public void Setup(bool isClear, string description, string achievement, bool isQuestOpened = true)
	{
		if(isClear && string.IsNullOrEmpty(achievement))
		{
			plate.spriteName = "spr_plate_clear_lock";
			this.description.enabled = false;
			this.achievement.enabled = false;
			this.achievementBg.enabled = false;
		}
		else
		{
			plate.spriteName = isClear ? "slc_plate_clear_on" : "slc_plate_clear_off";
			this.description.text = description;
			this.achievement.text = achievement;
		}
		
		if(!isQuestOpened)
		{
			this.plate.color = Color.gray;
			this.description.color = Color.gray;
			this.achievement.color = Color.gray;
		}
	}

	public void SetupEmpty()
	{
		// Unlike Setup's lock branch, achievementBg is left as it is.
		plate.spriteName = "spr_plate_clear_lock";
		description.enabled = false;
		achievement.enabled = false;
	}
}
