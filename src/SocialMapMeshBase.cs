/*
 * Does the shared setup for atlas-textured custom meshes. Start gets the atlas from the subclass,
 * indexes its sprites by name, puts the atlas material on the MeshRenderer, and fills the
 * MeshFilter's mesh with arrays the subclass builds. The steps must run in this order, because the
 * material and the subclass's later UV pass both need the atlas set up first.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class SocialMapMeshBase : MonoBehaviour {
    public Mesh m_Mesh;
    public Material m_Material;
    public UIAtlas m_Atlas;

    protected float m_ScaleX;
    protected float m_ScaleY;

    public float scaleX {
        get {
            return m_ScaleX;
        }
        set {
            m_ScaleX = value;
        }
    }

    public float scaleY {
        get {
            return m_ScaleY;
        }
        set {
            m_ScaleY = value;
        }
    }

    protected Dictionary<string, UIAtlas.Sprite> m_SpriteDict;

    protected virtual void Start() {
        SetupAtlas();
        SetupMaterial();
        SetupMesh();
    }

    protected virtual void Update() {
    }

    /// <summary>
    /// アトラス情報を設定
    /// </summary>
    private void SetupAtlas() {
        m_Atlas = GetAtlas();
        m_Atlas.coordinates = UIAtlas.Coordinates.TexCoords;

        m_SpriteDict = new Dictionary<string, UIAtlas.Sprite>();
        // A repeated sprite name keeps the last sprite with that name in the list.
        foreach (var sprite in m_Atlas.spriteList) {
            m_SpriteDict[sprite.name] = sprite;
        }
    }

    /// <summary>
    /// Atlasの持つMaterial情報を設定
    /// </summary>
    private void SetupMaterial() {
        // atlasと共通のmaterialを割り当てる
        m_Material = m_Atlas.spriteMaterial;
        GetComponent<MeshRenderer>().material = m_Material;
    }

    /// <summary>
    /// メッシュを作成する。
    /// </summary>
    void SetupMesh() {
        // カスタムメッシュをMeshFilterに設定する
        m_Mesh = GetComponent<MeshFilter>().mesh;

        // 諸情報の設定
        Vector3[] vertices = null;
        Vector3[] normals = null;
        Vector2[] uvs = null;
        int[] triangles = null;
        Color32[] colors = null;
        // Vertices are assigned before triangles so the triangle indices refer to existing
        // vertices. Bounds are then recalculated, so subclasses can read the new geometry's center
        // after Start.
        CreateMeshContents(out vertices, out normals, out uvs, out triangles, out colors);
        
        m_Mesh.vertices = vertices;
        m_Mesh.normals = normals;
        m_Mesh.uv = uvs;
        m_Mesh.triangles = triangles;
        m_Mesh.colors32 = colors;
        m_Mesh.RecalculateBounds();
        // MeshFilterで再計算を行う
        GetComponent<MeshFilter>().mesh = m_Mesh;
    }

    protected abstract UIAtlas GetAtlas();
    protected abstract void CreateMeshContents(
        out Vector3[] vertices, out Vector3[] normals, out Vector2[] uvs, out int[] triangles, out Color32[] colors);
    public abstract void SetScaleDefault();
}
