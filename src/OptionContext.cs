/*
 * Static game settings, read and written on every access through SystemFunction.LoadInt and
 * SaveInt under fixed string keys, with the second LoadInt argument as the fallback when nothing
 * is stored. Booleans are stored as 1 or 0 and read back as "not zero". Sound, graphics, popup and
 * battlefield-report settings go through that store. The CP item and push toggles and the
 * per-category push flags live only in static memory for the life of the process.
 */
using UnityEngine;

public class OptionContext
{
    // 音量
    public static readonly int VOLUME_MAX = 100;
    public static readonly int DEFAULT_VOLUME_BGM = 70;
    public static readonly int DEFAULT_VOLUME_SE = 80;

    // Sound
    private static readonly string keySoundEnableBGM = "sound_enable_bgm";
    private static readonly string keySoundEnableSE = "sound_enable_se";
    private static readonly string keySoundVolumeBGM = "sound_volume_bgm";
    private static readonly string keySoundVolumeSE = "sound_volume_se";
   
    public static readonly bool DEFAULT_ENABLE_BGM = true;
    public static readonly bool DEFAULT_ENABLE_SE = true;

    public static bool enableBGM
    {
        // Any stored value other than 0 reads as enabled. The default true becomes the fallback 1,
        // so BGM is on until a 0 is saved.
        get { return SystemFunction.LoadInt(keySoundEnableBGM, DEFAULT_ENABLE_BGM ? 1 : 0) != 0; }
        set { SystemFunction.SaveInt(keySoundEnableBGM, value ? 1 : 0); }
    }
    public static bool enableSE
    {
        get { return SystemFunction.LoadInt(keySoundEnableSE, DEFAULT_ENABLE_SE ? 1 : 0) != 0; }
        set { SystemFunction.SaveInt(keySoundEnableSE, value ? 1 : 0); }
    }
    public static int volumeBGM {
        get { return SystemFunction.LoadInt(keySoundVolumeBGM, DEFAULT_VOLUME_BGM); }
        set { SystemFunction.SaveInt(keySoundVolumeBGM, value); }
    }
    public static int volumeSE {
        get { return SystemFunction.LoadInt(keySoundVolumeSE, DEFAULT_VOLUME_SE); }
        set { SystemFunction.SaveInt(keySoundVolumeSE, value); }
    }
    
    // Graphics
    private static readonly string keyGraphicsModelOutline = "graphics_model_outline";
    private static readonly string keyGraphicsShaderQuality = "graphics_shader_quality";

    public static bool modelOutline
    {
        // The fallback is the literal 1, so outlines are on until the setting is saved as false.
        get { return SystemFunction.LoadInt(keyGraphicsModelOutline, 1) != 0; }
        set { SystemFunction.SaveInt(keyGraphicsModelOutline, value ? 1 : 0); }

    }
    
    public enum SHADER_QUALITY
    {
        UNKNOWN = -1,
        LOW = 0,
        HIGH = 1
    }

    public static SHADER_QUALITY shaderQuality
    {
        // UNKNOWN (-1) is the fallback, so IsQualityUnknown stays true until a quality has been
        // saved. The cast does not check the range, so a stored 5 gives a value for which all
        // three Is* properties are false.
        get { return (SHADER_QUALITY)SystemFunction.LoadInt(keyGraphicsShaderQuality, (int)SHADER_QUALITY.UNKNOWN); }
        set { SystemFunction.SaveInt(keyGraphicsShaderQuality, (int)value); }
    }
    public static bool IsQualityHigh
    {
        get { return shaderQuality == SHADER_QUALITY.HIGH; }
    }
    public static bool IsQualityLow
    {
        get { return shaderQuality == SHADER_QUALITY.LOW; }
    }
    public static bool IsQualityUnknown
    {
        get { return shaderQuality == SHADER_QUALITY.UNKNOWN; }
    }
    // Net
    public static bool notificationCPItem { get; set; }

    // Notice
    public static bool pushEnabled { get; set; }

    /// <summary>
    /// None of these key strings is read inside this class. notificationCPItem and pushEnabled are
    /// auto-properties that start as false. The category flags are kept in pushCategoryEnabled and
    /// are not persisted here.
    /// </summary>
    public const string keyNotificationCPItem = "cp_notify";
    public const string keyPushNoticeAll = "push_enable";
    public const string keyPrefixPushNoticeCat = "pushcat_";
    /// <summary>
    /// Adds the category or overwrites its flag. A null type makes the Dictionary indexer throw
    /// ArgumentNullException.
    /// </summary>
    public static void setPushNoticeTypeEnable(string type, bool enabled)
    {
        pushCategoryEnabled[type] = enabled;
    }
    public static bool getPushNoticeTypeEnable(string type)
    {
        // A category that was never set reads as disabled.
        return (pushCategoryEnabled.ContainsKey(type)) ? pushCategoryEnabled[type] : false;
    }

    /// <summary>
    /// Shared by all callers and empty at startup, so every category reads false until
    /// setPushNoticeTypeEnable runs.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, bool> pushCategoryEnabled = new System.Collections.Generic.Dictionary<string, bool>();
    private static readonly string keyPopupEnable = "popup_enable";

    public static bool popupEnabled
    {
        // The fallback 1 means popups are enabled until a 0 is saved.
        get { return SystemFunction.LoadInt(keyPopupEnable, 1) != 0; }
        set { SystemFunction.SaveInt(keyPopupEnable, value ? 1 : 0); }
    }

    private static readonly string keyReportOnBattlefieldEnable = "report_on_battlefield_enable";

    public static bool reportOnBattlefieldEnabled
    {
        // As with popups, this is enabled by default through the fallback 1.
        get { return SystemFunction.LoadInt(keyReportOnBattlefieldEnable, 1) != 0; }
        set { SystemFunction.SaveInt(keyReportOnBattlefieldEnable, value ? 1 : 0); }
    }
}
