/*
 * Opens the bingo window prefab on the ui_fore layer, either standalone through Create with a
 * caller-supplied close action, or as a singleton whose lifetime pauses the field map and hides
 * SimMain views until the bingo scene is removed.
 */
using System;
using UnityEngine;

/// <summary>ビンゴメインクラス</summary>
public class BingoMain : SingletonBase<BingoMain>
{
    BingoWindow Window;

    /// <summary>
    /// The panel is instantiated between BeginGroup and EndGroup for bingo_window, and closing runs
    /// closeAction before ClearGroup on that group; unlike the singleton path it neither pauses the
    /// field map nor hides SimMain.
    /// </summary>
    public static GameObject Create(Action closeAction)
    {
        GameObject gameObject = null;

        UIManager.BeginGroup("bingo_window");

        string prefabPath = BingoDef.ResourcePath + "bingo_main.prefab";
        gameObject = UIManager.InstantiatePanel(prefabPath, "ui_fore");
        var bingoMain = gameObject.GetComponent<BingoWindow>();
        bingoMain.FinishedDelegate = () =>
        {
            if (closeAction != null) closeAction();
            UIManager.ClearGroup("bingo_window");
        };

        UIManager.EndGroup();

        return gameObject;
    }

    protected override void OnSingletonAwake()
    {
        UIManager.BeginGroup("bingo_window");

        string prefabPath = BingoDef.ResourcePath + "bingo_main.prefab";
        Window = UIManager.InstantiatePanel(prefabPath, "ui_fore").GetComponent<BingoWindow>();

        // Closing the window calls Finished, which removes the bingo scene.
        Window.FinishedDelegate = this.Finished;
        UIManager.EndGroup();

        if (SceneManager.IsExistScene("fieldmap"))
        {
            // マップの駆動を一次停止
            SceneManager.GetSceneObject("fieldmap").GetComponent<FieldmapMain>().Manager.OtherDialogSet(true);
        }

        if (SimMain.Instance != null)
        {
            SimMain.Instance.HideAll();
        }
    }

    protected override void OnSingletonDestroy()
    {
        // 終了時にUIグループクリア
        UIManager.ClearGroup("bingo_window");

        Window = null;

        // Mirrors the awake steps: the field map is resumed with OtherDialogSet(false) and SimMain
        // views are shown again.
        if (SceneManager.IsExistScene("fieldmap"))
        {
            // マップの駆動を再開
            SceneManager.GetSceneObject("fieldmap").GetComponent<FieldmapMain>().Manager.OtherDialogSet(false);
        }

        if (SimMain.Instance != null)
        {
            SimMain.Instance.ShowAll();
        }
    }

    private void Finished()
    {
        SceneManager.RemoveScene("bingo");
    }
}
