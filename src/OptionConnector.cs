/*
 * Syncs the notification options with the server. Options travel as key/value pairs: cp_notify,
 * push_enable, and one pushcat_ entry per matching option master record, each with the value "1"
 * or "0". RequestOptionGet applies the received array to OptionContext through UpdateOption.
 * RequestOptionSet gathers the current values with GetCurrentOption and sends them as strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class OptionConnector : ConnectBase
{
    public OptionConnector()
    {
    }

    public bool RequestOptionGet(System.Action<bool> dlgt)
    {
        bool isExecuted = Request (
            OptionGetRequest.Create (GetAccount ()),
            delegate(bool success, ServerWebResponse response) {
                // The options are applied whenever the response is an OptionGetResponse, whatever
                // success says; dlgt still receives the success flag.
                var optionGet = response as OptionGetResponse;
                if (optionGet != null) {
                    UpdateOption (optionGet.param_array);
                }
                if (dlgt != null) {
                    dlgt (success);
                }
            }, true);
        return isExecuted;
    }

    public bool RequestOptionSet(System.Action<bool> dlgt)
    {
        List<SSvOptionParam> curOption = GetCurrentOption();
        int paramNum = (curOption != null ? curOption.Count : 0);
        string[] paramArray = new string[paramNum];
        for (int i = 0; i < paramNum; i++) {
            SSvOptionParam param = curOption [i];
            // Each pair is sent as "key,val", so an enabled push setting becomes "push_enable,1".
            paramArray [i] = param.key + "," + param.val;
        }

        bool isExecuted = Request (
            OptionSetRequest.Create (GetAccount (), paramArray),
            delegate(bool success, ServerWebResponse response) {
                if (dlgt != null) {
                    dlgt (success);
                }
            }, true);
        return isExecuted;
    }

    public string GetAccount()
    {
        return SaveContext.loginAccount;
    }

    public List<SSvOptionParam> GetCurrentOption()
    {
        var curOption = new List<SSvOptionParam>();

        curOption.Add (new SSvOptionParam () { key = "cp_notify", val = (OptionContext.notificationCPItem ? "1" : "0") });
        curOption.Add (new SSvOptionParam () { key = "push_enable", val = (OptionContext.pushEnabled ? "1" : "0") });

        // Only master entries whose param_name starts with pushcat_ become per-category push
        // options, and their current state is read from OptionContext.
        foreach (var baseParam in DataContext.OptionBaseData) {
            if (baseParam.param_name.StartsWith ("pushcat_")) {
                curOption.Add (new SSvOptionParam () 
                    { key = baseParam.param_name, val = (OptionContext.getPushNoticeTypeEnable (baseParam.param_name) ? "1" : "0") }
                );
            }
        }

        return curOption;
    }

    public void UpdateOption(SSvOptionParam[] param_array)
    {
        foreach (var param in param_array) {
            // Entries with a null or empty key are skipped.
            if (string.IsNullOrEmpty (param.key)) {
                continue;
            }
            switch (param.key) {
            case "cp_notify":
                // Any value other than "0" counts as enabled, so "1", "2" and an empty string all
                // switch an option on.
                OptionContext.notificationCPItem = (param.val != "0");
                break;
            case "push_enable":
                OptionContext.pushEnabled = (param.val != "0");
                break;
            default:
                // Keys that are not known and lack the pushcat_ prefix are ignored.
                if (param.key.StartsWith ("pushcat_")) {
                    OptionContext.setPushNoticeTypeEnable (param.key, (param.val != "0"));
                }
                break;
            }
        }
    }
}
