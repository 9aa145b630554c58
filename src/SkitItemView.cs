/*
 * Shows a skit item picture: it loads the texture by name, sizes the picture to the texture's
 * pixels and then plays the item animation.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class SkitItemView : MonoBehaviour 
{
    [SerializeField] private UITexture picture;

    private Animation mainAnim;

    private void Awake()
    {
        mainAnim = GetComponent<Animation>();
    }

    public void Setup(int itemId)
    {
        // Ids are padded to four digits, so 12 loads skit_0012.
        Setup(string.Format("skit_{0:D4}", itemId));
    }

    public void Setup(string itemId)
    {
        // The proxy is reused on later calls instead of adding another component each time.
        AssetProxy proxy = picture.GetComponent<AssetProxy>();
        if (proxy == null) {
            proxy = picture.gameObject.AddComponent<AssetProxy>();
        }

        proxy.dlgt = LoadTextureComplete;

        // The picture stays hidden until its texture arrives, and stays hidden if the load gives
        // no texture.
        picture.gameObject.SetActive(false);
        string path = string.Format("{0}{1}.png", TextureUtil.GetPath(TextureUtil.Path.SKIT), itemId);
        AssetManager.Load(path, proxy);
    }

    void LoadTextureComplete(Object asset, AssetProxy proxy)
    {
        var texture = asset as Texture;
        if (texture != null) {
            picture.gameObject.SetActive(true);
            picture.transform.localScale = new Vector3(texture.width, texture.height, 1f);
            picture.mainTexture = texture;

            mainAnim.Play();
        }
    }
}
