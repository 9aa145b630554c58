/*
 * Holds one entry of the unit assignment list. It keeps the bound index, a selection frame whose
 * active state is the selection flag, name and location labels, and an icon texture filled
 * asynchronously through an asset proxy.
 */
using UnityEngine;

/// <summary>
/// 部隊編成ダイアログのアイテムのView
/// </summary>
public class UnitAssignItemView : MonoBehaviour
{
    [SerializeField]
    GameObject selectFrame = null;
    [SerializeField]
    UITexture dispIcon;
    [SerializeField]
    UILabel dispName = null;
    [SerializeField]
    UILabel dispLocation = null;
    [SerializeField]
    AssetProxy iconProxy;

    public int Index { get; set; }

    public bool IsSelected
    {
        get { return selectFrame.activeSelf; }
        set { selectFrame.SetActive(value); }
    }

    public string Name
    {
        get { return dispName.text; }
        set { dispName.text = value; }
    }

    public string Location
    {
        get { return dispLocation.text; }
        set { dispLocation.text = value; }
    }

    public UITexture Icon { get { return dispIcon; } }

    void Awake()
    {
        // Index starts at -1 to mark a view the list has not yet bound.
        Index = -1;
        iconProxy.dlgt = (obj, proxy) =>
        {
            dispIcon.mainTexture = obj as Texture;
        };
    }

    public void SetShipIcon(int commanderId)
    {
        AssetManager.Load(BaseIconUtil.GetBaseIconPath(commanderId), iconProxy);
    }
}
