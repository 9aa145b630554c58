/*
 * Fills one row of the land list from an SSvUserLand and handles its two buttons. Awake hides the
 * sprite, the edit button and the name until Set is called. Set shows the name, zero-padded
 * coordinates, HP and level, and enables the rename button only for the current user's own land.
 * The picture comes either from the fleet atlas, by commander id, or from a 3x3 map-chip composite
 * from the FieldmapResources atlas. Clicking the land changes to the field map scene with that
 * land's field id. Clicking rename opens a dialog whose callback sends the new name and updates
 * the row on success.
 */
using UnityEngine;

public class ProfileArealistItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_TxtName = null;

    [SerializeField]
    private Transform m_TrsNonEdit = null;

    [SerializeField]
    private GameObject m_BtnEdit = null;

    [SerializeField]
    private UIEventListener m_BtnLand = null;

    [SerializeField]
    private UISprite m_SprLand = null;

    [SerializeField]
    private UILabel m_TxtLand = null;

    [SerializeField]
    private UILabel m_TxtHp = null;

    [SerializeField]
    private UILabel m_TxtLv = null;

    [SerializeField]
    private FieldmapResources m_Resource;

    [SerializeField]
    private GameObject m_DialogRenamePrefab;

    private GameObject m_DialogRenameInstance;

    private void Awake()
    {
        m_SprLand.alpha = 0f;
        m_BtnEdit.SetActive(false);
        m_TxtName.transform.parent.gameObject.SetActive(false);
    }

    public void Set(SSvUserLand item)
    {
        if (item == null)
        {
            return;
        }
         
        if (PlayerContext.userID == item.user_id)
        {
            m_BtnEdit.SetActive(true);
            // The land record rides on the listener's parameter so that the click handler can get
            // it back.
            m_BtnEdit.GetComponentInChildren<UIEventListener>().parameter = item;
            m_BtnEdit.GetComponentInChildren<UIEventListener>().onClick = OnClickNameEdit;
        }
        else
        {
            m_BtnEdit.SetActive(false);
            // Without an edit button, the land button moves to the m_TrsNonEdit position.
            m_BtnLand.transform.localPosition = m_TrsNonEdit.localPosition;
        }
        m_BtnLand.onClick = OnClickFieldName;
        m_BtnLand.parameter = item;
        m_TxtName.transform.parent.gameObject.SetActive(true);
        m_TxtName.text = item.name;

        // D3 pads to three digits: x 7 and y 42 show as (007,042).
        m_TxtLand.text = "(" + item.x.ToString("D3") + "," + item.y.ToString("D3") + ")";
        
        // An hp_max of 0 or below shows placeholders instead of a ratio.
        if (item.hp_max > 0)
        {
            m_TxtHp.text = item.hp + "/" + item.hp_max;
        }
        else
        {
            m_TxtHp.text = "- - - / - - -";
        }

        // The level appears only for lands with a positive level and no commander.
        if (item.lev > 0 && item.commander_id == 0)
        {
            m_TxtLv.text = item.lev.ToString();
        }
        else
        {
            m_TxtLv.text = "-";
        }

        GameObject prefab;

        // Lands with a commander, and non-castle lands with an hp_max of 50 or more, use the fleet
        // atlas with the commander id as sprite name. All other lands build a map-chip picture.
        if (item.commander_id > 0 || (item.is_castle == 0 && item.hp_max >= 50))
        {
            prefab = ResourceLoader.Load("Assets/Application/Atlases/fieldmap_fleet/Source/fieldmap_fleet.prefab") as GameObject;

            if (prefab != null)
            {
                m_SprLand.atlas = prefab.GetComponent<UIAtlas>();
                m_SprLand.spriteName = item.commander_id.ToString();
            }
        }
        else
        {
            FieldDef.Mapchip[,] mapchip = new FieldDef.Mapchip[3, 3];
            
            prefab = (GameObject)m_Resource.GetGameObject_LoadAtlas(FieldmapResources.ATLAS_TYPE.MAPCHIP);

            if (prefab != null)
            {
                m_SprLand.atlas = prefab.GetComponent<UIAtlas>();

                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        mapchip[i, j] = new FieldDef.Mapchip();
                        mapchip[i, j].level = item.lev;
                        mapchip[i, j].infield = true;

                        if (item.is_castle > 0)
                        {
                            mapchip[i, j].type = 4;
                        }
                        else
                        {
                            // map_chip is read row by row: cell (i, j) takes entry i*3+j, so (1,2)
                            // uses entry 5, and at least nine entries are needed. Castles override
                            // the type but keep each entry's ground view value.
                            mapchip[i, j].type = item.map_chip[i * 3 + j].type;
                        }

                        mapchip[i, j].groundviewType = item.map_chip[i * 3 + j].value;
                        mapchip[i, j].destroyState = 0;
                    }
                }
                // The resource turns the 3x3 grid into a single sprite name.
                m_SprLand.spriteName = m_Resource.SpriteName_Mapchip(mapchip);
            }
        }
        // The sprite becomes visible only here, after the picture is chosen. If no atlas loaded,
        // it shows whatever sprite it already had.
        m_SprLand.alpha = 1f;
    }
    
    void OnClickFieldName(GameObject go)
    {
        if (!ProfileManager.isDone)
        {
            return;
        }
        // Row events are disabled first, so a second tap cannot start another scene change.
        SystemFunction.DisableEvents(gameObject);
		SSvUserLand item = go.GetComponent<UIEventListener>().parameter as SSvUserLand;
        if (item != null)
		{
			// The target field id is passed as a string through the temporary buffer key
			// init_fieldid.
			StaticManager.SetTemporaryBuffer("init_fieldid", FieldUtil.ColRow2FieldID(item.x, item.y).ToString());
		}
        // After the scene change is requested, ObjStacker is popped until it returns null, which
        // empties it.
        SceneManager.ChangeScene("fieldmap", SceneManager.Type.Object, true, FieldUtil.GetSceneArgs());
        while (ProfileMain.ObjStacker.Pop() != null) ;
    }

    void OnClickNameEdit(GameObject go)
    {
        if (!ProfileManager.isDone)
        {
            return;
        }
        // Events come back on either right here, when the item is missing, or through the dialog's
        // close delegate.
        SystemFunction.DisableEvents(gameObject, true);
        SSvUserLand item = go.GetComponent<UIEventListener>().parameter as SSvUserLand;

        if (item == null)
        {
            SystemFunction.EnableEvents(gameObject, true);
            return;
        }

        // ダイアログ生成
        UIManager.BeginGroup("AreaList");
        // The dialog and its translucent wall are created once and reused while the instance
        // exists.
        if (m_DialogRenameInstance == null)
        {
            m_DialogRenameInstance = UIManager.Instantiate((Object)m_DialogRenamePrefab, "ui_fore");
            UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", "ui_fore", UIAnchor.Side.Center);
        }
        UIManager.EndGroup();
        WindowBase wbase = m_DialogRenameInstance.GetComponent<WindowBase>();
        // On close, the dialog instance is destroyed and its UI group cleared, so the next rename
        // builds a fresh dialog.
        wbase.ClosedDelegate = (WindowBase wb) =>
        {
            if (m_DialogRenameInstance != null)
            {
                Destroy(m_DialogRenameInstance);
                m_DialogRenameInstance = null;
                UIManager.ClearGroup("AreaList");
            }
            SystemFunction.EnableEvents(gameObject, true);
        };

        // ダイアログ初期化
        FieldmapDialogRenameLand ownField = m_DialogRenameInstance.GetComponent<FieldmapDialogRenameLand>();
        FieldDef.OwnFieldDetail DialogRenameOwnField = new FieldDef.OwnFieldDetail();
        DialogRenameOwnField.name = item.name;
        ownField.ownField = DialogRenameOwnField;
        // A null name means cancel: nothing is sent, but the dialog closes either way.
        ownField.m_ButtonCallback = (string newName) =>
        {
            //キャンセル以外
            if (newName != null)
            {
                //フィールド名の変更
                ProfileMain.Connector.RequestFieldNameSet(item.id, newName, success =>
                {
                    // The cached item and the label change only when the request reports success.
                    // On failure the old name stays on screen.
                    if (success)
                    {
                        item.name = newName;
                        m_TxtName.text = newName;
                    }
                });
            }
            // Closing runs the ClosedDelegate above at once, without waiting for the rename
            // response.
            wbase.Close();
        };
    }
}
