/*
 * Persists login and device identity settings through SystemFunction string and int storage under
 * fixed keys. On first read, UUID is taken from BundleInfo.GetUUID and saved, so later reads
 * return the same value. The UUID and loginAccount setters save and then notify their listeners.
 * The other settings only save.
 */
using UnityEngine;

public class SaveContext {
    private static readonly string keyUUID = "__uuid__";
    public static string UUID {
        get
        {
            // A missing or empty stored value counts as absent and triggers generation. Setting
            // UUID to an empty string therefore makes the next read generate and save a new one.
            string value = SystemFunction.LoadString(keyUUID, string.Empty);
            if (string.IsNullOrEmpty(value))
            {
                value = BundleInfo.GetUUID();
                SystemFunction.SaveString(keyUUID, value);
            }
            return value;
        }
        // Saves and notifies on every assignment, even when the value is unchanged. Listeners
        // receive the new value.
        set {
            SystemFunction.SaveString(keyUUID, value); 
            if (onUUIDUpdated != null)
                onUUIDUpdated(value);
        }
    }
    
    private static readonly string keyLoginAccount = "login_account";
    public static System.Action<string> onUUIDUpdated;
    public static System.Action<string> onLoginAccountUpdated;
    
    public static string loginAccount {
        get { return SystemFunction.LoadString(keyLoginAccount, string.Empty); }
        set {
            SystemFunction.SaveString(keyLoginAccount, value); 
            if (onLoginAccountUpdated != null)
                onLoginAccountUpdated(value);
        }
    }

    private static readonly string keyLoginWorld = "login_world";
    public static int loginWorld {
        // Returns -1 when no world has been saved.
        get { return SystemFunction.LoadInt(keyLoginWorld, -1); }
        set { SystemFunction.SaveInt(keyLoginWorld, value); }
    }

    private static readonly string keyLanguage = "use_language";
    public static int language {
        get {
            int defaultLan = 0; // 日本語

            // Japanese, English and every other system language all give 0, so the fallback is 0
            // whatever the device language. A saved value takes precedence.
            switch (Application.systemLanguage) {
            case SystemLanguage.Japanese:
                defaultLan = 0; // 日本語
                break;
            case SystemLanguage.English:
                defaultLan = 0; // 英語
                break;
            }
            return SystemFunction.LoadInt(keyLanguage, defaultLan);
        }
        set { SystemFunction.SaveInt(keyLanguage, value); }
    }


    /// <summary>
    /// 定期募集の deviceId をセットする。
    /// </summary>
    public static string BankDeviceID {
        get { return SystemFunction.LoadString(keyBankDeviceID, string.Empty); }
        set { SystemFunction.SaveString(keyBankDeviceID, value); }
    }

    /// <summary>
    /// Declared after the property but initialized when the type is initialized, so it is set
    /// before either accessor runs.
    /// </summary>
    private static readonly string keyBankDeviceID = "__bank_platform_user_id__";
}
