/*
 * Shows one speaking character in a skit: a name label, the message text and a portrait loaded
 * through an asset proxy, with an intro animation and a panel depth that marks who is speaking.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class SkitCastView : MonoBehaviour 
{
    [SerializeField] private UIPanel panel;
    [SerializeField] private UISprite arrowIcon;
    [SerializeField] private UITexture castFrame;
    [SerializeField] private UILabel castName;
    [SerializeField] private UILabel message;
    [SerializeField] private AssetProxy texProxy;

    private Animation anim;
    private int charaId;

    public string Message {
        get { return message.text; }
        set { message.text = value; }
    }

    private void Awake()
    {
        anim = GetComponent<Animation>();

        // The proxy callback is set once here, so every later load started by Setup reports to
        // LoadTextureComplete.
        texProxy.dlgt = LoadTextureComplete;
    }

    public void Setup(int charaId, string picName, string castName)
    {
        this.castName.text = castName;

        // The animation replays only when the speaker changes; charaId starts at 0, so the first
        // Setup with any other id plays it.
        if (this.charaId != charaId) {
            Restart();
        }

        this.charaId = charaId;
        // The frame stays hidden until the new portrait arrives, so the previous picture is not
        // shown in the meantime.
        castFrame.gameObject.SetActive(false);

        string path = TextureUtil.GetPath(TextureUtil.Path.OPERATOR_ID);
        AssetManager.Load(string.Format("{0}{1}.png", path, picName), texProxy);
    }

    public void Restart()
    {
        if (anim != null) {
            anim.Play();
        }
    }

    public void SetFocus(bool tf) {
        // The speaking cast gets depth 1 and the others -1, which draws it in front.
        panel.depth = (tf)? 1 : -1;
    }

    private void LoadTextureComplete(Object obj, AssetProxy proxy)
    {
        var texture = obj as Texture;
        // A failed or non-texture load leaves the frame hidden.
        if (texture != null) 
        {
            castFrame.gameObject.SetActive(true);
            castFrame.mainTexture = texture;
        }
    }
}
