using System;
using UnityEngine;

/// <summary>
/// メインUI-クラス
/// </summary>
public class ActUIMain : SingletonBase<ActUIMain>
{
	// Use this for initialization
	void Start ()
    {
	}

	// Update is called once per frame
	void Update()
    {
	}

    void LateUpdate()
    {
    }

    /// <summary>
    /// The panel is created inside the "act_ui" group so that ClearGroup in OnSingletonDestroy
    /// frees it as a unit.
    /// </summary>
    protected override void OnSingletonAwake()
    {
        GameObject ui_obj = null;
        // ここから戦
        UIManager.BeginGroup("act_ui");
        // GetComponent needs a non-null panel here, or the next line throws.
        ui_obj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/ActionUI/Action/ui_action.prefab", "ui");

        // 戦クラス取得
        ActMainCore.m_ui = ui_obj.GetComponent<ActUIScript>();

        UIManager.EndGroup();
    }

    protected override void OnSingletonDestroy()
    {
        // UIを開放
        UIManager.ClearGroup("act_ui");
        // Cleared after the group is released so ActMainCore does not keep a reference to a
        // destroyed panel.
        ActMainCore.m_ui = null;
    }
}
