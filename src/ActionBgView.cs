/*
 * Loads one background image into m_BackGround, choosing the image file from the enum value.
 */
using UnityEngine;

public class ActionBgView : MonoBehaviour
{
    public enum BackGround
    {
        Dock,
        Shop
    }

    public UITexture m_BackGround;

    public void Initialize(BackGround backGround)
    {
        TextureLoader.Set(m_BackGround, TextureUtil.Path.ACTION_BG, getBackGround(backGround));
    }

    private string getBackGround(BackGround backGround)
    {
        // Any value outside the enum falls through the default label and gets the dock image.
        switch (backGround) {
            default:
            case BackGround.Dock:
                return "dock.png";

            case BackGround.Shop:
                return "shop.png";
        }
    }
}
