using UnityEngine;
using System.IO;

public class CriAtomWrapper
{
    // ACBファイルを探すパス
    private static string ENVNAME
    {
        get
        {
#if UNITY_IOS
            return "IOS/";
#else
            return "Android/";
#endif
        }
    }

    // 他のメディアプレイヤーが再生中かどうか
#if UNITY_IOS
    [System.Runtime.InteropServices.DllImport("puremath")]
    private static extern int other_audio_is_playing();
#else
    private static int other_audio_is_playing()
    {
        return 0;
    }
#endif

    // 現在の設定値を適用
    public static void SetCurrentVolume()
    {
        SetSEMute(!OptionContext.enableSE);
        SetSEVolume((float)OptionContext.volumeSE / (float)OptionContext.VOLUME_MAX);
        SetBGMMute(!OptionContext.enableBGM || other_audio_is_playing() == 1);
        SetBGMVolume((float)OptionContext.volumeBGM / (float)OptionContext.VOLUME_MAX);
    }

    // BGM読み込み
    public static bool LoadBGM(string bgm_name)
    {
        string cue_name = bgm_name + "CueSheet";

        // ファイルが存在するか確認
        string acb = "Assets/Application/Sounds/Bgm/" + ENVNAME + cue_name + ".acb";
        string awb = "Assets/Application/Sounds/Bgm/" + ENVNAME + cue_name + "_streamfiles.awb";
        string acb_path = ResourceLoader.GetRawFilePath(acb);
        string awb_path = ResourceLoader.GetRawFilePath(awb);

        if (File.Exists(acb_path) && CriAtom.GetCueSheet(cue_name) == null) {
            CriAtom.AddCueSheet(cue_name, acb_path, awb_path);
        }
        return CriAtom.GetCueSheet(cue_name) != null;
    }

    // BGM破棄
    public static void UnloadBGM(string bgm_name)
    {
        string cue_name = bgm_name + "CueSheet";
        CriAtom.RemoveCueSheet(cue_name);
    }

    // SE読み込み
    public static bool LoadSE(string se_name)
    {
        string cue_name = se_name + "CueSheet";

        // ファイルが存在するか確認
        string acb = "Assets/Application/Sounds/Se/" + ENVNAME + cue_name + ".acb";
        string awb = "Assets/Application/Sounds/Se/" + ENVNAME + cue_name + "_streamfiles.awb";
        DownloadData dl_data_acb = ABD.GetDataFullPath(acb);
        if (dl_data_acb != null) {
            dl_data_acb.CheckState();
            if (dl_data_acb.Exists) {
                if (CriAtom.GetCueSheet(cue_name) == null) {
                    string acb_path = ResourceLoader.GetRawFilePath(acb);
                    string awb_path = ResourceLoader.GetRawFilePath(awb);
                    CriAtom.AddCueSheet(cue_name, acb_path, awb_path);
                }
            }
        }
        return CriAtom.GetCueSheet(cue_name) != null;
    }

    // SE破棄
    public static void UnloadSE(string se_name)
    {
        string cue_name = se_name + "CueSheet";
        CriAtom.RemoveCueSheet(cue_name);
    }

    // SE音量を変更
    public static void SetSEVolume(float volume)
    {
        CriAtomExCategory.SetVolume("SE", volume);
    }

    // BGM音量を変更
    public static void SetBGMVolume(float volume)
    {
        CriAtomExCategory.SetVolume("BGM", volume);
    }

    // SEミュート切り替え
    public static void SetSEMute(bool mute)
    {
        CriAtomExCategory.Mute("SE", mute);
    }

    // BGMミュート切り替え
    public static void SetBGMMute(bool mute)
    {
        CriAtomExCategory.Mute("BGM", mute);
    }
}
