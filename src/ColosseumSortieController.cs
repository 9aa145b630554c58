/*
 * Base for arena controllers that check for remaining attempts before a sortie. OnConfirmSortie
 * calls OnSortie when paid plus free counts are above zero; otherwise it shows a confirm dialog
 * giving the time to the next recovery, with shop and cancel labels and OnShop as a callback.
 * Subclasses override both hooks.
 */
using UnityEngine;

public class ColosseumSortieController : MonoBehaviour
{
    #region Member
    protected GameObject rootView;
    #endregion

    #region Protected Method
    protected void OnConfirmSortie(ColosseumSortieDataModel dataModel)
    {
        if (dataModel.SortieCpCount + dataModel.SortieCount <= 0)
        {
            // When the counts are full, RecoveryTime is 0 and this difference is negative, so it
            // is clamped to 0 and the message shows zero time.
            long sec = dataModel.RecoveryTime - StaticManager.CurrentTime;
            if (sec <= 0)
            {
                sec = 0;
            }
            string message = Localization.Localize("COLOSSEUM_ERROR_NOT_ENOUGH_RECOVERY");
            // The [VALUE_01] placeholder in the localized text gets the remaining seconds as
            // hours, minutes and seconds.
            message = message.Replace("[VALUE_01]", TimeUtil.Time2String(sec, TimeUtil.TIME_TYPE.HHMMSS));

            ConfirmDialog.Open(message, "overlay",
                null,
                null,
                null, () => OnShop(),
                null,
                Localization.Localize("COLOSSEUM_BUTTON_SHOP"),
                Localization.Localize("OTHER_BUTTON_CANCEL"));
        }
        else
        {
            OnSortie();
        }
    }

    protected virtual void OnSortie()
    {
    }

    protected virtual void OnShop()
    {
    }
    #endregion
}
