/*
 * Shows an icon on an NGUI UITexture in one of two ways. The TextureLoader overloads hand the
 * widget a file name with ".png" appended and can run a callback that receives the widget once
 * loading is done. The ResourceLoader overload loads a Texture2D itself and binds it through a
 * private material created in Awake. Only that second path records the texture in Texture, and
 * SetupTexture needs Awake to have run first because it writes into m_Material.
 */
using System;
using UnityEngine;

public class CharacterIcon : MonoBehaviour
{
    // 画像
    public UITexture m_UiTexture;

    // マテリアル
    Material m_Material;

    // テクスチャ情報
    Texture2D m_Texture;

    public Texture2D Texture
    {
        get { return m_Texture; }
    }

    public Vector2 Size
    {
        // Taken from the widget's local scale x and y, so it follows transform scaling, not the
        // pixel size of the loaded texture.
        get { return new Vector2(m_UiTexture.transform.localScale.x, m_UiTexture.transform.localScale.y); }
    }

    protected virtual void Awake()
    {
        m_Material = new Material(Shader.Find("Unlit/Transparent Colored"));
    }

    void OnDestroy()
    {
        m_Material = null;
        m_Texture = null;
    }

    public void LoadTexture(TextureUtil.Path path, string name)
    {
        // The ".png" extension is added here, so callers pass the bare name.
        TextureLoader.Set(m_UiTexture, path, (name + ".png"));
    }

    public void LoadTexture(TextureUtil.Path path, string name, System.Action<UITexture> setupAction)
    {
        // Wrapping the callback means TextureLoader always receives a non-null action, even when
        // the caller passes a null setupAction.
        System.Action action = () =>
        {
            if (setupAction != null)
            {
                setupAction(m_UiTexture);
            }
        };
        TextureLoader.Set(m_UiTexture, path, (name + ".png"), action);
    }

    public void LoadTexture(string path, string name, System.Action<UITexture> setupAction)
    {
        System.Action action = () =>
        {
            if (setupAction != null)
            {
                setupAction(m_UiTexture);
            }
        };
        // The path and the name are joined with no separator, so path must already end with one if
        // one is needed.
        TextureLoader.SetFullPath(m_UiTexture, path + name + ".png", action);
    }

    public void LoadTexture(string path, string name, string defaultName)
    {
        // Cleared first so that when neither name nor defaultName loads, Texture reports null and
        // not the previous image; in that case the material keeps whatever it last held.
        m_Texture = null;
        UnityEngine.Object obj = ResourceLoader.Load(path + name);
        if (obj == null)
        {
            obj = ResourceLoader.Load(path + defaultName);
        }
        if (obj != null)
        {
            // If the loaded object is not a Texture2D, `as` yields null and a null texture is
            // bound to the material.
            SetupTexture(obj as Texture2D);
        }
    }

    public void SetupTexture(Texture2D texture)
    {
        m_Texture = texture;
        m_Material.SetTexture ("_MainTex", m_Texture);
        m_UiTexture.enabled = false;
        m_UiTexture.material = m_Material;
        m_UiTexture.enabled = true;
    }

    public void SetColor(Color color)
    {
        m_UiTexture.color = color;
    }
}
