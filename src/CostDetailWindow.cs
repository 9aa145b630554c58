/*
 * Shows a popup that breaks a unit's cost into its base value and its bonus sources. Open builds
 * the window prefab inside a UI group named "cost_detail" and fills it with Setup. Closing the
 * window clears that same group. Setup wires the shop and cancel buttons before it looks at the
 * cost, then writes each number to its label, shows one icon per bonus nation, and puts the
 * remainder in the etc label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CostDetailWindow : MonoBehaviour {
    [SerializeField] private WindowBase m_Window;
    [SerializeField] private UIEventListener m_EventShop;
    [SerializeField] private UIEventListener m_EventCancel;
    [SerializeField] private UILabel m_LabelTotal;
    [SerializeField] private UILabel m_LabelBase;
    [SerializeField] private UILabel m_LabelBonus;
    [SerializeField] private UILabel m_LabelBldg;
    [SerializeField] private UILabel m_LabelItem;
    [SerializeField] private UILabel m_LabelFriend;
    [SerializeField] private UILabel m_LabelSupport;
    [SerializeField] private UILabel m_LabelNation;
    [SerializeField] private UISprite[] m_SpriteNation;
    [SerializeField] private UILabel m_LabelEtc;

    public static void Open(string layer, SSvUnitCost cost) {
        UIManager.BeginGroup("cost_detail");
        var window = UIManager.Instantiate("Assets/Resources/Prefabs/Unit/cost_detail_window.prefab", layer).GetComponent<CostDetailWindow>();
        window.Setup(cost);
        UIManager.EndGroup();
    }

    private void Setup(SSvUnitCost cost) {
        m_Window.ClosedDelegate = _ => UIManager.ClearGroup("cost_detail");

        m_EventShop.onClick = _ => {
            SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true,
                                     new KeyValuePair<string, object>("catalog_id", 2005100));
            m_Window.Close();
        };
        m_EventCancel.onClick = _ => m_Window.Close();

        // The buttons are already wired at this point, so a null cost still gives a window that
        // can be closed or used to reach the shop; only the labels stay untouched.
        if (cost == null)
            return;

        m_LabelTotal.text = cost.max.ToString();
        m_LabelBase.text = cost.basic.ToString();
        // The bonus is everything above the basic cost: max 30 with basic 20 shows 10.
        var bonus = cost.max - cost.basic;
        m_LabelBonus.text = bonus.ToString();
        m_LabelBldg.text = cost.b_tile.ToString();
        m_LabelItem.text = cost.b_item.ToString();
        m_LabelFriend.text = cost.b_friend.ToString();
        m_LabelSupport.text = cost.b_supporter.ToString();
        m_LabelNation.text = cost.b_nation.ToString();

        if (cost.b_nation_list != null) {
            for (int i = 0, e = cost.b_nation_list.Length; i < e; ++i) {
                // Nations beyond the number of sprites are dropped. Sprites are only switched on
                // here and never off, so unused ones keep their prefab state.
                if (i >= m_SpriteNation.Length) break;
                var iconName = NationSymbol.GetNationColorIconNameByAttr(cost.b_nation_list[i]);
                if (string.IsNullOrEmpty(iconName)) continue;
                m_SpriteNation[i].spriteName = iconName;
                m_SpriteNation[i].gameObject.SetActive(true);
            }
        }

        // This is the part of the bonus that no listed source explains. For example, a bonus of 10
        // with sources 3+2+1+0+2=8 shows 2. If the sources add up to more than the bonus, the
        // value goes negative.
        var etc = bonus -
            (cost.b_tile + cost.b_item + cost.b_friend + cost.b_supporter + cost.b_nation);
        m_LabelEtc.text = etc.ToString();
    }
}
