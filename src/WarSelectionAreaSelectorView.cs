/*
 * Drives a two-step sortie picker: a main panel where one of four direction checkboxes is ticked,
 * and a sub panel with a 5x5 grid of area sprites and a scrolling list of the areas for the chosen
 * direction. Initialize draws a read-only map of all areas and fills a nation legend. The owning
 * window then sets Direction and calls Setup, which rebuilds the list, recolours the grid and
 * links each grid plate to its list checkbox. Clicks on a plate or a list row both go through
 * updateAreaView, which dims the previous pick and lights the new one. On the sub panel, Ok is
 * enabled only while the picked area still has room.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WarSelectionAreaSelectorView : MonoBehaviour
{
    /// <summary>
    /// Grid width used to turn a zero-based (column, row) pair into an index into m_SpriteArray:
    /// row 0 starts at index 0, row 1 at 5, and so on.
    /// </summary>
    const int c_SquareX = 5;
    const int c_SquareY = 5;

    public GameObject m_PanelMain;

    public GameObject m_PanelSub;

    public UICheckbox m_ChkNE;

    public UICheckbox m_ChkNW;
    
    public UICheckbox m_ChkSE;
    
    public UICheckbox m_ChkSW;

    public UIButton m_BtnOk;

    public Transform m_RadioButtonRoot;

    public UIDraggablePanel m_DraggablePanel;

    public UIScrollBar m_ScrollBar;

    public GameObject m_RankUpButton;

    public GameObject m_RankDownButton;

    public GameObject m_CkbRoot;
    
    public GameObject m_AreaRoot;

    public GameObject m_Flash;

    public GameObject m_base;

    public GameObject m_AllianceFlag;
    
    /// <summary>
    /// Grid cell sprites in row-major order, five per row, indexed by getSprite; setupAreaView
    /// hides all of them before redrawing one direction.
    /// </summary>
    [SerializeField]
    public UISprite[] m_SpriteArray;

    /// <summary>
    /// Legend slots on the sub panel, filled one per nation by setupAreaView; slots beyond the
    /// nation count are hidden.
    /// </summary>
    [SerializeField]
    public FactionIndexInfo[] m_IndexInfo;

    /// <summary>
    /// Legend slots on the main panel, cleared by dispSubindex and filled by updateSubIndex during
    /// Initialize.
    /// </summary>
    [SerializeField]
    public FactionIndexInfo[] m_SubIndexInfo;
    
    [SerializeField]
    public Transform trsC;
    [SerializeField]
    public Transform trsW;
    [SerializeField]
    public Transform trsN;
    [SerializeField]
    public Transform trsE;
    [SerializeField]
    public Transform trsS;

    /// <summary>
    /// Set only when Initialize receives an in-progress sortie schedule and stays null for the
    /// daily battle; the window uses this to choose which request to send.
    /// </summary>
    private SSvWarSelectionLevelSelectSchedule m_Battle;

    private SSvWarSelectionBattleScheduleBeginInfo m_BeginInfo;

    /// <summary>
    /// Mid-grey tint for plates that are not the current pick; updateAreaView swaps it with white.
    /// </summary>
    readonly Color r_DarkColor = new Color(0.5019608f, 0.5019608f, 0.5019608f);

    private int m_Direction;

    /// <summary>
    /// Position in area_list whose dir equals m_Direction, or -1 when none matches or no begin info
    /// is loaded; every per-direction lookup checks it first.
    /// </summary>
    private int m_DirectionIdx = -1;

    /// <summary>
    /// Same as m_DirectionIdx but for area_list_other, the areas drawn plain in their own nation
    /// colour.
    /// </summary>
    private int m_DirectionOtherIdx = -1;

    /// <summary>
    /// Index of the picked area within the current direction's list, -1 when nothing is picked;
    /// Setup clears it.
    /// </summary>
    private int m_Index = -1;

    /// <summary>
    /// Count of areas for the current direction, set by createListItem; bounds the indices parsed
    /// from list row names.
    /// </summary>
    private int m_Max = 1;
    
    private List<GameObject> m_ListItemList;

    /// <summary>
    /// Maps a grid plate's object name to the list checkbox for the same area, so a plate click can
    /// tick the matching list row.
    /// </summary>
    private Dictionary<string, UICheckbox> m_SortiePoint2ListItemDictionary;

    /// <summary>
    /// Set by Setup and consumed in Update once the sub panel is active, so the list is re-laid out
    /// after it becomes visible.
    /// </summary>
    private bool m_Reset;

    public int Direction
    {
        // Setting a direction also finds the first area_list entry and the first area_list_other
        // entry whose dir matches; for example area_list dirs {2, 0, 3} with value 0 give
        // m_DirectionIdx 1. With no begin info both indices stay -1.
        set
        {
            m_Direction = value;
            m_DirectionIdx = -1;
            m_DirectionOtherIdx = -1;

            if(m_BeginInfo != null)
            {
                int idx = 0;
                while (idx < m_BeginInfo.area_list.Length)
                {
                    if (m_BeginInfo.area_list[idx].dir == m_Direction)
                    {
                        m_DirectionIdx = idx;
                        break;
                    }

                    ++idx;
                }

                idx = 0;
                while (idx < m_BeginInfo.area_list_other.Length)
                {
                    if (m_BeginInfo.area_list_other[idx].dir == m_Direction)
                    {
                        m_DirectionOtherIdx = idx;
                        break;
                    }

                    ++idx;
                }
            }
        }

        get { return m_Direction; }
    }

    public SSvWarSelectionLevelSelectSchedule SelectedBattle
    {
        get { return m_Battle; }
    }

    public SSvWarSelectionBattleScheduleBeginInfo SelectedBeginInfo
    {
        get { return m_BeginInfo; }
    }

    /// <summary>
    /// Returns the picked area for the current direction, or null when no direction matched; it
    /// reads m_Index, which a click sets.
    /// </summary>
    public SSvWarSelectionBattleScheduleBattleArea SelectedBattleArea
    {
        get {
            if (m_DirectionIdx >= 0)
            {
                return m_BeginInfo.area_list[m_DirectionIdx].area_list[m_Index];
            }
            return null;
        }
    }

    void Update()
    {
        // Setup runs while the main panel is still showing, so the drag panel is restricted and
        // reset here on the first frame the sub panel is active.
        if(m_Reset && m_PanelSub.activeSelf)
        {
            m_Reset = false;
            m_DraggablePanel.RestrictWithinBounds(true);
            m_DraggablePanel.ResetPosition();
            m_DraggablePanel.relativePositionOnReset = new Vector2(0.5f, 0.0f);
        }

        // Arrows are refreshed every frame because dragging changes the scroll value without any
        // callback in this class.
        if(m_PanelSub.activeSelf)
        {
            updateScrollArrow();
        }
    }

    /// <summary>
    /// Chooses the begin info: the daily battle's when schedule is null, the schedule's own when it
    /// is in progress and has an area list, otherwise none, in which case the grid and legend are
    /// left untouched. Every direction checkbox is wired to onChecked first so Ok tracks whether
    /// any direction is ticked.
    /// </summary>
    public void Initialize(SSvWarSelectionLevelSelectSchedule schedule, WarSelectionDataModel dataModel)
    {
        m_BtnOk.isEnabled = false;
        m_PanelMain.SetActive(true);
        m_PanelSub.SetActive(false);

        UICheckbox[] checkRoot = m_CkbRoot.GetComponentsInChildren<UICheckbox>();
        foreach (var check in checkRoot)
        {
            check.onStateChange = onChecked;
        }

        if(schedule == null) // Daily Battle
        {
            m_BeginInfo = dataModel.BattleEntryMenu.daily_battle.begin_info;
        }
        else if (schedule.is_battle_now != 0 && schedule.begin_info != null && schedule.begin_info.area_list != null) // Sortie
        {
            m_Battle = schedule;
            m_BeginInfo = schedule.begin_info;
        }
        else
        {
            m_BeginInfo = null;
        }

        if (m_BeginInfo == null || m_BeginInfo.area_list == null)
        {
            return;
        }
        
        Vector2 cellSize = new Vector2(23.0f, 18.5f);
        Vector2 cellSpace = new Vector2(19f, 14.5f);
        Vector2 baseCellPos = Vector2.zero;
        Vector2 cellPos = Vector2.zero;

        Vector3[] arrowpos = new Vector3[4]
        {
            new Vector3(cellSize.x, 0.0f, 0.0f),
            new Vector3(0.0f, cellSize.y, 0.0f),
            new Vector3(0.0f, -cellSize.y, 0.0f),
            new Vector3(-cellSize.x, 0.0f, 0.0f),
        };

        UIManager.BeginGroup("war_selection_area_selector_window");
        // Create X Flag
        System.Collections.Generic.HashSet<int> isCreat = new System.Collections.Generic.HashSet<int>();
        Transform radioButtonRoot;
        // Areas held by other nations are drawn dimmed at half alpha in their nation colour. Each
        // cell is found by name from the direction and zero-based coordinates, e.g. dir 2, dir_x
        // 3, dir_y 1 gives area_select_sortie_point_2_2_0; cells that are not found are skipped.
        foreach (var currentArea in m_BeginInfo.area_list_other)
        {
            foreach (var area in currentArea.area_list)
            {
                if(isCreat.Contains(area.nation_id) == false) 
                {
                    isCreat.Add(area.nation_id);
                }

                string colorName = getNationColorName(area.nation_id);
                radioButtonRoot = m_AreaRoot.transform.FindChild("area_select_sortie_point_" + currentArea.dir + "_" + (area.dir_x - 1) + "_" + (area.dir_y - 1));
                if (radioButtonRoot != null)
                {
                    GameObject selectPanel = radioButtonRoot.gameObject;
                    UISprite sprite = selectPanel.GetComponent<UISprite>();
                    sprite.enabled = true;
                    sprite.color = r_DarkColor;
                    sprite.spriteName = "spr_area_item_gleam_" + colorName;
                    Color col = sprite.color;
                    col.a = 0.5f;
                    sprite.color = col;
                }
            }
        }

        // The player's nation is added so the legend has a my-nation entry even when no other-side
        // area was seen.
        if (isCreat.Contains(PlayerContext.nationID) == false) 
        {
            isCreat.Add(PlayerContext.nationID);
        }

        // Create Enemy Flag
        foreach (var currentArea in m_BeginInfo.area_list)
        {
            foreach (var area in currentArea.area_list)
            {
                // Player-side areas use the player's nation colour: a black sprite marks an area
                // already full (total_all at or above player_limit), a gleam sprite one that still
                // has room.
                radioButtonRoot = m_AreaRoot.transform.FindChild("area_select_sortie_point_" + currentArea.dir + "_" + (area.dir_x - 1) + "_" + (area.dir_y - 1));
                if (radioButtonRoot != null)
                {
                    GameObject selectPanel = radioButtonRoot.gameObject;
                    UISprite sprite = selectPanel.GetComponent<UISprite>();
                    sprite.enabled = true;
                    sprite.color = r_DarkColor;
                    if (area.total_all >= area.player_limit)
                    {
                        sprite.spriteName = "spr_area_item_black_" + getNationColorName(PlayerContext.nationID);
                    }
                    else
                    {
                        sprite.spriteName = "spr_area_item_gleam_" + getNationColorName(PlayerContext.nationID);
                    }
                    
                    Color col = sprite.color;
                    col.a = 0.5f;
                    sprite.color = col;
                }
            }
        }

        // Legend slots are hidden first, then one slot per collected nation is filled in the set's
        // enumeration order.
        dispSubindex();
        IEnumerator<int> enumrator = isCreat.GetEnumerator();
        int index = 0;
        while(index < isCreat.Count)
        {
            if (enumrator.MoveNext())
            {
                updateSubIndex(index, enumrator.Current);
            }
            ++index;
        }

        UIManager.EndGroup();
    }

    /// <summary>
    /// Must run after Direction is set, because createListItem and setupAreaView read
    /// m_DirectionIdx. createListItem must come before setupAreaView, which looks rows up by name
    /// and bounds its loop with m_Max.
    /// </summary>
    public void Setup()
    {
        m_Index = -1;
        createListItem();
        setupAreaView();
        updateScrollArrow();
        m_BtnOk.isEnabled = false;
        m_Reset = true;
    }

    /// <summary>
    /// Ignores the new state and rescans all direction checkboxes, enabling Ok when any one is
    /// ticked.
    /// </summary>
    private void onChecked(bool state)
    {
        m_BtnOk.isEnabled = false;

        UICheckbox[] checkRoot = m_CkbRoot.GetComponentsInChildren<UICheckbox>();
        foreach (var check in checkRoot)
        {
            if (check.isChecked)
            {
                m_BtnOk.isEnabled = true;
                break;
            }
        }
    }

    /// <summary>
    /// Destroys the old rows and creates one row per area of the current direction, named
    /// listitem_0, listitem_1 and so on; those names are how clicks and setupAreaView map back to
    /// area indices. With no matching direction the list is left empty.
    /// </summary>
    private void createListItem()
    {
        m_ListItemList = new List<GameObject>();

        foreach (Transform child in m_RadioButtonRoot)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }

        if (m_DirectionIdx < 0)
        {
            return;
        }

        m_Max = m_BeginInfo.area_list[m_DirectionIdx].area_list.Length;
        for (int i = 0; i < m_Max; i++)
        {
            SSvWarSelectionBattleScheduleBattleArea info = m_BeginInfo.area_list[m_DirectionIdx].area_list[i];

            GameObject go = SystemFunction.Instantiate("Assets/Resources/Prefabs/WarSelection/AreaSelector/scroll_list_item", m_RadioButtonRoot, "listitem_" + i);

            // select position gimmick is defined inside WarSelectionAreaSelectorListItem
            WarSelectionAreaSelectorListItem item = go.GetComponent<WarSelectionAreaSelectorListItem>();
            item.Initialize(m_Direction, info, m_RadioButtonRoot, false, onClickListItem);

            m_ListItemList.Add(go);
        }

        m_RadioButtonRoot.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Arrows show only while the scroll bar is visible and the sub panel is active: up while the
    /// scroll value is below 1, down while it is above 0, so at 0 only up shows and at 1 only down.
    /// </summary>
    private void updateScrollArrow()
    {
        if (0.0f < m_ScrollBar.alpha && m_PanelSub.activeSelf)
        {
            float scroll = m_ScrollBar.scrollValue;

            m_RankUpButton.SetActive(scroll < 1.0f);
            m_RankDownButton.SetActive(0.0f < scroll);
        }
        else
        {
            m_RankUpButton.SetActive(false);
            m_RankDownButton.SetActive(false);
        }
    }

    /// <summary>
    /// The area index is parsed from the row name, e.g. listitem_3 gives 3. A repeat click on the
    /// picked row, an out-of-range index or a row without area data changes nothing; otherwise Ok
    /// is enabled only when total_all is below player_limit.
    /// </summary>
    private void onClickListItem(GameObject go)
    {
        // find number from name
        string name = go.name.Replace("listitem_", string.Empty);
        SeManager.PlaySE(87);

        // update index && button events if different from current one
        int idx = 0;
        if (int.TryParse(name, out idx))
        {
            SSvWarSelectionBattleScheduleBattleArea info = go.GetComponent<UIEventListener>().parameter as SSvWarSelectionBattleScheduleBattleArea;
            if (0 <= idx && idx < m_Max && m_Index != idx && info != null)
            {
                updateAreaView(m_Index, idx);
                m_BtnOk.isEnabled = info.total_all < info.player_limit ? true : false;
                m_Index = idx;
            }
        }
    }

    /// <summary>
    /// A plate click ticks the linked list row, then follows the same rules as a row click, reading
    /// the area from the plate's listener parameter, and also scrolls the list to that row.
    /// </summary>
    private void onClickSortiePoint(GameObject go)
    {
        if (m_SortiePoint2ListItemDictionary.ContainsKey(go.name) == true)
        {
            UICheckbox item = m_SortiePoint2ListItemDictionary[go.name];
            item.isChecked = true;
            // find number from name
            string name = item.name.Replace("listitem_", string.Empty);
            SeManager.PlaySE(87);

            // update index && button events if different from current one
            int idx = 0;
            if (int.TryParse(name, out idx))
            {
                SSvWarSelectionBattleScheduleBattleArea info = go.GetComponent<UIEventListener>().parameter as SSvWarSelectionBattleScheduleBattleArea;
                if (0 <= idx && idx < m_Max && m_Index != idx && info != null)
                {
                    updateAreaView(m_Index, idx);
                    // Scrolls to the row's share of the list: with 5 rows, row 2 gives 2 / 4 =
                    // 0.5; Math.Max keeps a single-row list from dividing by zero.
                    m_DraggablePanel.SetDragAmount(0.0f, idx / (float)Math.Max(1, (m_Max - 1)), false);
                    m_BtnOk.isEnabled = info.total_all < info.player_limit ? true : false;
                    m_Index = idx;
                }
            }
        }
    }

    /// <summary>
    /// Redraws the grid for the current direction and rebuilds the plate-to-row map and the sub
    /// panel legend.
    /// </summary>
    private void setupAreaView()
    {
        m_SortiePoint2ListItemDictionary = new Dictionary<string, UICheckbox>();

        // select button disable
        m_BtnOk.isEnabled = false;

        System.Collections.Generic.HashSet<int> isCreat = new System.Collections.Generic.HashSet<int>();

        // Alliance flags from a previous direction are removed by clearing their group before new
        // ones are made.
        UIManager.ClearGroup("war_selection_flag");

        // All cells are hidden so only cells used by the current direction show.
        Array.ForEach(m_SpriteArray, (UISprite t) => {
            t.enabled = false;
        });

        // reset global point
        if (m_DirectionOtherIdx >= 0)
        {
            // Other-side areas for this direction are drawn plain white in their nation colour and
            // get no click handler here.
            foreach (var current in m_BeginInfo.area_list_other[m_DirectionOtherIdx].area_list)
            {
                // select current sortiepoint
                // player old enmey flag
                UISprite plate = getSprite(current);
                // get nation name
                string nationColor = getNationColorName(current.nation_id);

                plate.enabled = true;
                plate.spriteName = "spr_area_item_plane_" + nationColor;
                plate.color = Color.white;
                isCreat.Add(current.nation_id);
            }
        }
        
        // reset enemy point
        if (m_DirectionIdx >= 0)
        {
            for (int i = 0; i < m_Max; ++i)
            {
                SSvWarSelectionBattleScheduleBattleArea info = m_BeginInfo.area_list[m_DirectionIdx].area_list[i];
                UISprite plate = getSprite(info);
                // If two areas share a plate, only the first one's row is linked.
                if (m_SortiePoint2ListItemDictionary.ContainsKey(plate.name) == false)
                {
                    GameObject go = m_ListItemList.Find((GameObject t) => {
                        return t.name.CompareTo("listitem_" + i) == 0;
                    });
                    if(go != null)
                    {
                        UICheckbox box = go.GetComponent<UICheckbox>();
                        m_SortiePoint2ListItemDictionary.Add(plate.name, box);
                    }
                }
            }

            // select current sortiepoint
            // player new enmey flag
            string nationColor = getNationColorName(PlayerContext.nationID);
            UIManager.BeginGroup("war_selection_flag");
            // Each player-side plate is made clickable, dimmed, tagged with its area as the
            // listener parameter, and coloured black when full or gleam when it has room.
            foreach (SSvWarSelectionBattleScheduleBattleArea cureArea in m_BeginInfo.area_list[m_DirectionIdx].area_list)
            {
                UISprite plate = getSprite(cureArea);
                plate.enabled = true;
                plate.collider.enabled = true;
                plate.color = r_DarkColor;
                plate.GetComponent<UIEventListener>().parameter = cureArea;
                if (cureArea.total_all >= cureArea.player_limit)
                {
                    plate.spriteName = "spr_area_item_black_" + nationColor;
                }
                else
                {
                    plate.spriteName = "spr_area_item_gleam_" + nationColor;
                }

                UIEventListener listener = plate.GetComponent<UIEventListener>();
                listener.onClick = onClickSortiePoint;

                // Alliance flags go into the war_selection_flag group, placed at the plate's local
                // position under the same parent, and show alliance_entry_num.
                if(cureArea.alliance_entry_num > 0)
                {
                    GameObject go = UIManager.Instantiate(m_AllianceFlag, "ui_fore", UIAnchor.Side.Center, plate.transform.parent);
                    go.transform.localPosition = plate.transform.localPosition;

                    WarSelectionFlag flag = go.GetComponent<WarSelectionFlag>();
                    flag.Num = cureArea.alliance_entry_num;
                }

                isCreat.Add(PlayerContext.nationID);
            }
            UIManager.EndGroup();
        }

        // switch my flag and enemy flag
        IEnumerator<int> enumrator = isCreat.GetEnumerator();
        // Legend slots are filled in set order with the my-nation label for the player's ID and
        // the enemy label otherwise; leftover slots are hidden.
        foreach (var fitem in m_IndexInfo)
        {
            if (enumrator.MoveNext())
            {
                fitem.sprite.gameObject.SetActive(true);
                fitem.label.gameObject.SetActive(true);
                fitem.sprite.spriteName = "slc_plate_area_" + getNationColorName(enumrator.Current);
                fitem.label.text = (enumrator.Current == PlayerContext.nationID) ? Localization.instance.Get("WAR_SELECT_MY_NATION") : Localization.instance.Get("WAR_SELECT_ENEMY_NATION");
            }
            else
            {
                fitem.sprite.gameObject.SetActive(false);
                fitem.label.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Dims the previously picked plate when there is one and it differs, then lights the new one
    /// white; with no matching direction it does nothing.
    /// </summary>
    private void updateAreaView(int oldIndex, int newIndex)
    {
        if (m_DirectionIdx < 0)
        {
            return;
        }

        if (oldIndex != newIndex && oldIndex >= 0)
        {
            // disable alpha to old area
            UISprite oldPlate = getSprite(m_BeginInfo.area_list[m_DirectionIdx].area_list[oldIndex]);
            oldPlate.color = r_DarkColor;
        }

        UISprite plate = getSprite(m_BeginInfo.area_list[m_DirectionIdx].area_list[newIndex]);
        plate.color = Color.white;
    }

    private UISprite getSprite(SSvWarSelectionBattleScheduleBattleArea area)
    {
        return getSprite(area.dir_x, area.dir_y);
    }

    private UISprite getSprite(SSvWarSelectionBattleScheduleBattleAreaOther area)
    {
        return getSprite(area.dir_x, area.dir_y);
    }

    /// <summary>
    /// Turns 1-based area coordinates into a grid cell, mirrored per direction: north rows count
    /// down from 5, west columns count down from 5. For example areaX 2, areaY 1 gives cell 21 for
    /// direction 0 (x 1, y 4), 23 for direction 1, 1 for direction 2 and 3 for direction 3.
    /// Coordinates 1 to 5 map to cells 0 to 24; any other direction value uses cell 0.
    /// </summary>
    private UISprite getSprite(int areaX, int areaY)
    {
        int x = 0;
        int y = 0;
        switch (m_Direction)
        {
            // direction 0 is north east
            case 0:
                x = areaX - 1;
                y = 5 - areaY;
                break;

            // direction 1 is north west
            case 1:
                x = 5 - areaX;
                y = 5 - areaY;
                break;

            // direction 2 is south east
            case 2:
                x = areaX - 1;
                y = areaY - 1;
                break;

            // direction 3 is south west
            case 3:
                x = 5 - areaX;
                y = areaY - 1;
                break;
        }
        
        int index = y * c_SquareX + x;
        return m_SpriteArray[index];
    }
    
    /// <summary>
    /// Maps a nation ID to the colour suffix used in sprite names.
    /// </summary>
    private string getNationColorName(int nationID)
    {
        switch (nationID)
        {
            case 1010:
                return "blue";

            case 1020:
                return "green";

            case 1030:
                return "aqua";

            case 1040:
                return "purple";

            default:
                return string.Empty;
        }
    }
    
    /// <summary>
    /// Hides every main panel legend slot.
    /// </summary>
    private void dispSubindex()
    {
        for (int i = 0; i < m_SubIndexInfo.Length; ++i)
        {
            m_SubIndexInfo[i].sprite.gameObject.SetActive(false);
            m_SubIndexInfo[i].label.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Fills one main panel legend slot with the nation's plate sprite and a my-nation or
    /// enemy-nation label; index must be within m_SubIndexInfo.
    /// </summary>
    private void updateSubIndex(int index, int nationID)
    {
        m_SubIndexInfo[index].sprite.gameObject.SetActive(true);
        m_SubIndexInfo[index].label.gameObject.SetActive(true);
        m_SubIndexInfo[index].sprite.spriteName = "slc_plate_area_" + getNationColorName(nationID);
        
        m_SubIndexInfo[index].label.text = (nationID == PlayerContext.nationID) ? Localization.Localize("WAR_SELECT_MY_NATION") : Localization.instance.Get("WAR_SELECT_ENEMY_NATION");

    }
    /// <summary>
    /// Serializable sprite-and-label pair so legend slots can be assigned in the inspector.
    /// </summary>
    [Serializable]
    public class FactionIndexInfo
    {
        public UISprite sprite;

        public UILabel label;
    }
}
