/*
 * Builds the unit compose data model from the tutorial unit list response, fixing the remaining
 * constructor arguments to defaults, and writes the response's resource into PlayerContext during
 * construction. TutorialRecoveryMS sends the tutorial recovery request, applies any returned
 * monster to the model, and reports success, resource info and recovery time back to the caller.
 */
using System;
using UnityEngine;

public class TutorialRepairDataModel : UnitComposeDataModel
{
    public TutorialRepairDataModel(Tutorial2UnitListViewResponse response)
        : base(response.monster_max, response.supporter_max, response.pilot_max,
                response.monster_list, response.pilot_list, response.supporter_list,
                response.unit_list, response.unit_field, null, -1, 
                Type.Normal, 0, 0, "", "", 0, 0)
    {
        PlayerContext.resource = response.resource;
    }

    public bool TutorialRecoveryMS(long uniqId, int recoverHp, Action<bool, SSvResourceInfo, int > del = null)
    {
        return Request(Tutorial2RecoveryMonsterRequest.Create(),
            (success, response) =>
            {
                SSvResourceInfo resourceInfo = null;
                int time = 0;
                // On failure, or when the response is not of the expected type, del gets a null
                // resource and a time of 0, and UpdateMS is not called.
                if (success)
                {
                    var res = response as Tutorial2RecoveryMonsterResponse;
                    if (res != null)
                    {
                        resourceInfo = res.resource;
                        time = res.recovery_tm;
                        UpdateMS(res.monster);
                    }
                }
                if (del != null)
                {
                    del(success, resourceInfo, time);
                }
            }, true);

    }

}
