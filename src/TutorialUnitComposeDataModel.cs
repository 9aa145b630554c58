/// <summary>
/// A tutorial data model built from the tutorial unit list response. It passes the caps and lists
/// to the base model, stores the response's resource in PlayerContext, supplies the three localized
/// guide texts, and sends the tutorial unit-set request. When that request succeeds, the MS and
/// unit lists are replaced from the response before the caller's callback runs.
/// </summary>
public class TutorialUnitComposeDataModel : UnitComposeDataModel {
    public TutorialUnitComposeDataModel(Tutorial2UnitListViewResponse response) :
        base(response.monster_max, response.supporter_max, response.pilot_max,
             response.monster_list, response.pilot_list, response.supporter_list, response.unit_list, response.unit_field)
    {
        PlayerContext.resource = response.resource;
    }

    public string GuideMessage1 { get { return Localization.Localize("TUTORIAL_GUIDE_MSG_UNIT_COMPOSE_MSG1"); } }
    public string GuideMessage2 { get { return Localization.Localize("TUTORIAL_GUIDE_MSG_UNIT_COMPOSE_MSG2"); } }
    public string GuideMessage3 { get { return Localization.Localize("TUTORIAL_GUIDE_MSG_UNIT_RESULT"); } }

    public bool TutorialSetUnitMS(int unitId, int cardId, int slotId, System.Action<bool> del=null) {
        var unit = GetUnit(unitId);
        // Either lookup failing returns false with no request sent, and del is never called in
        // that case.
        if (unit == null) return false;
        var ms = GetMS(cardId);
        if (ms == null) return false;

        // The return value is whatever Request returns, and the controller treats true as grounds
        // for an immediate refresh.
        return Request(
            Tutorial2MonsterUnitSetRequest.Create(),
            (success, response) =>
            {
                if (success)
                {
                    var res = response as Tutorial2MonsterUnitSetResponse;
                    if (res != null)
                    {
                        // The lists are refreshed only on success and only when the response has
                        // the expected type.
                        UpdateMSList(res.monster_list);
                        UpdateUnitList(res.unit_list);
                    }
                }
                // del runs on both success and failure and receives the success flag; it can be
                // left out.
                if (del != null)
                    del(success);

            }, true);
    }
}
