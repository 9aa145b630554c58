/*
 * Two static checks that send the player back to the colony after a dialog: one when a battle-end
 * response has code 1, one when the local war no longer matches the given battle.
 */
using System;

public class BattleFinCheck
{
	/// <summary>
	/// Returns true after showing the dialog for res_code 1; any other code returns false without a
	/// dialog.
	/// </summary>
	public static bool ErrMsgHandler(ServerWebResponse resp)
	{
		if (resp.res_code == 1)
		{
			NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBERRHANDLER_BTLFIN, resp.exception, new Action(SceneManager.ReturnColony), null);
			return true;
		}
		return false;
	}

	public static bool ReturnToColonyIfAlreadyRetired(SSvWarInfo warInfo)
	{
		// Triggers when the player has no war info or is in a different battle. battle_type 2
		// selects the quest message, and [WAR_01] in the text is replaced by the battle name.
		if (PlayerContext.warInfo == null || PlayerContext.warInfo.battle_id != warInfo.battle_id)
		{
			ErrorDialogManager.RequestSimple(Localization.instance.Get((warInfo.battle_type != 2) ? "BATTLEFIELD_WARNING_ALREADY_RETIRED" : "BATTLEFIELD_WARNING_ALREADY_RETIRED_QUEST").Replace("[WAR_01]", warInfo.battle_name), "system", null, new Action(SceneManager.ReturnColony), null, null);
			return true;
		}
		return false;
	}
}
