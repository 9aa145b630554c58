/*
 * Builds a flat grid of textured quads for a social map marker, chooses its sprite from the atlas
 * by marker type, and rescales the transform from a display scale. The base Start builds the mesh
 * through CreateMeshContents; Start here then caches the mesh center and writes each quad's UVs
 * from the sprite. PolyNumX, PolyNumY and the scales must therefore be set before Start, and the
 * m_TotalSquares value from the build step sizes the UV pass. Setting pivotPosition or dispScale
 * raises a flag that a later pass consumes.
 */
using UnityEngine;

public class SocialMapMesh : SocialMapMeshBase {
    public enum TYPE {
        COLONY,
        ALLIANCE,
    }

    public const float SIZE_X_FULL = 150.0f;
    public const float SIZE_Y_FULL = 150.0f;

    public TYPE Type {
        set;
        get;
    }

    protected int m_PolyNumX = 0;
    public int PolyNumX { set { m_PolyNumX = value; } }
    protected int m_PolyNumY = 0;
    public int PolyNumY { set { m_PolyNumY = value; } }
    /// <summary>
    /// The quad count recorded when the mesh is built; UpdateMeshUV walks exactly this many quads.
    /// </summary>
    protected int m_TotalSquares = 0;

    public float ScrollScale {
        get;
        set;
    }

    protected Vector3 m_MeshCenter = Vector3.zero;
    protected float m_posZ = 0;

    protected Vector3 m_PivotPosition = new Vector3(0, 0, 0);
    public Vector3 pivotPosition {
        get { return m_PivotPosition; }
        set {
            // Only a change in x or y raises the flag; a change in z alone is stored without it.
            if (m_PivotPosition.x != value.x ||
                m_PivotPosition.y != value.y)
            {
                m_PivotUpdated = true;
            }
            m_PivotPosition = value;
        }
    }

    protected bool m_RefreshRequest = false;
    public bool refreshRequest {
        get { return m_RefreshRequest; }
        set { m_RefreshRequest = value; }
    }

    private float m_DispScale = 0f;
    public float dispScale {
        get { return m_DispScale; }
        set {
            if (m_DispScale != value) {
                m_DispScaleUpdated = true;
            }
            m_DispScale = value;
        }
    }

    private bool m_DispScaleUpdated;

    protected bool m_PivotUpdated;

    protected override void Start() {
        base.Start();
        CalcMeshCenter();
        UpdateMeshUV();
    }

    protected override void Update() {
        base.Update();

        // Pinning dispScale to 1 raises the flag only on the first frame, when the value moves
        // from its initial 0. That frame sets the x and y scale to 1/1 = 1 and requests a refresh,
        // and later frames skip the block.
        dispScale = 1f;
        if (m_DispScaleUpdated) {
            Vector3 scale = transform.localScale;
            scale.x = 1.0f / dispScale;
            scale.y = 1.0f / dispScale;
            transform.localScale = scale;

            m_DispScaleUpdated = false;

            refreshRequest = true;
        }
    }

    void OnDestroy() {
    }

    protected override UIAtlas GetAtlas() {
        return m_Atlas;
    }

    /// <summary>
    /// Any other Type yields an empty string, and a name missing from the atlas sends UpdateMeshUV
    /// into its else branch.
    /// </summary>
    public string GetSpriteNameString() {
        switch (Type) {
            case TYPE.COLONY:
                return "btn_clony";
            case TYPE.ALLIANCE:
                return "btn_alliance";
            default:
                return string.Empty;
        }
    }

    public override void SetScaleDefault() {
        scaleX = SIZE_X_FULL;
        scaleY = SIZE_Y_FULL;
    }

    protected override void CreateMeshContents(out Vector3[] vertices, out Vector3[] normals, out Vector2[] uvs, out int[] triangles, out Color32[] colors) {

        // Zero counts, which are the defaults, give a mesh with no quads.
        m_TotalSquares = m_PolyNumX * m_PolyNumY;

        // create vertices
        vertices = new Vector3[4 * m_TotalSquares];
        int index = 0;
        // Each quad is scaleX by scaleY and the grid is centered on the origin. With PolyNumX 2
        // and scaleX 150, quad 0 spans x from -150 to 0 and quad 1 spans 0 to 150. Corners are
        // written top-right, bottom-right, bottom-left, top-left.
        for (int y = 0; y < m_PolyNumY; y++) {
            for (int x = 0; x < m_PolyNumX; x++) {
                // counter-clockwise
                vertices[index++] = new Vector3((-0.5f * m_PolyNumX + x + 1) * scaleX, (-0.5f * m_PolyNumY + y + 1) * scaleY, 0);
                vertices[index++] = new Vector3((-0.5f * m_PolyNumX + x + 1) * scaleX, (-0.5f * m_PolyNumY + y) * scaleY, 0);
                vertices[index++] = new Vector3((-0.5f * m_PolyNumX + x) * scaleX, (-0.5f * m_PolyNumY + y) * scaleY, 0);
                vertices[index++] = new Vector3((-0.5f * m_PolyNumX + x) * scaleX, (-0.5f * m_PolyNumY + y + 1) * scaleY, 0);
            }
        }

        normals = null;
        
        // create uvs
        uvs = new Vector2[4 * m_TotalSquares];
        index = 0;
        for (int i = 0; i < m_TotalSquares; i++) {
            uvs[index++] = new Vector2(1.0f, 1.0f);
            uvs[index++] = new Vector2(1.0f, 0.0f);
            uvs[index++] = new Vector2(0.0f, 0.0f);
            uvs[index++] = new Vector2(0.0f, 1.0f);
        }

        // create triangles
        triangles = new int[6 * m_TotalSquares];
        index = 0;
        // Each quad uses corners 0-1-2 and 0-2-3, offset by 4 per quad, so quad 1 uses 4,5,6 and
        // 4,6,7.
        for (int i = 0; i < m_TotalSquares; i++) {
            triangles[index++] = 0 + (4 * i);
            triangles[index++] = 1 + (4 * i);
            triangles[index++] = 2 + (4 * i);
            triangles[index++] = 0 + (4 * i);
            triangles[index++] = 2 + (4 * i);
            triangles[index++] = 3 + (4 * i);
        }

        // create colors
        colors = new Color32[4 * m_TotalSquares];
        index = 0;
        for (; index < colors.Length; ++index) {
            colors[index] = Color.white;
        }
    }

    /// <summary>
    /// Runs after the base Start, so the bounds come from the built mesh. The z position is kept so
    /// that repositioning leaves depth unchanged.
    /// </summary>
    private void CalcMeshCenter() {
        // 自身のコンポーネントが持つメッシュの中心点を求める
        m_MeshCenter = m_Mesh.bounds.center;

        // メッシュが表示される基準位置
        m_posZ = transform.position.z;
    }

    /// <summary>
    /// Acts only when forced or when a pivot change is pending, and moves the transform opposite
    /// the mesh center and the scaled pivot. For example, center (0,0), pivot (10,5), ScrollScale 2
    /// and scale 1 give position (-20, -10, m_posZ).
    /// </summary>
    private void UpdatePosition(bool force = false) {
        // 再配置要求のあったメッシュについてのみ、実際にオフセットを計算する
        if (force || m_PivotUpdated) {
            Vector3 pivotPos = m_PivotPosition * ScrollScale;
            Vector3 scale = transform.localScale;

            // 補正位置は自分自身のメッシュの中心座標の逆方向にすると意図した位置になる
            transform.position = new Vector3(
                -m_MeshCenter.x - (pivotPos.x * scale.x),
                -m_MeshCenter.y - (pivotPos.y * scale.y),
                m_posZ
            );
            m_PivotUpdated = false;
        }
    }

    private void UpdateMeshUV() {
        Vector3[] vertices = m_Mesh.vertices;
        Vector2[] uv = m_Mesh.uv;
        string name = GetSpriteNameString();
        // sprite.outer is in texture coordinates because the base SetupAtlas switches the atlas to
        // TexCoords. Each quad therefore shows the whole sprite, with its corners in the same
        // order as the vertices.
        if (m_SpriteDict.ContainsKey(name)) {
            UIAtlas.Sprite sprite = m_SpriteDict[name];
            Rect rect = sprite.outer;
            int index = 0;
            for (int i = 0; i < m_TotalSquares; i++) {
                uv[index].x = rect.xMax;
                uv[index].y = rect.yMax;
                index++;
                uv[index].x = rect.xMax;
                uv[index].y = rect.yMin;
                index++;
                uv[index].x = rect.xMin;
                uv[index].y = rect.yMin;
                index++;
                uv[index].x = rect.xMin;
                uv[index].y = rect.yMax;
                index++;
            }
        } else {
            // Without the sprite, each quad's other three corners are moved onto its first corner
            // in x and y, giving zero-area quads that draw nothing.
            int index = 0;
            for (int i = 0; i < m_TotalSquares; i++) {
                Vector3 vertPos = vertices[index];
                index++;
                vertices[index].x = vertPos.x;
                vertices[index].y = vertPos.y;
                index++;
                vertices[index].x = vertPos.x;
                vertices[index].y = vertPos.y;
                index++;
                vertices[index].x = vertPos.x;
                vertices[index].y = vertPos.y;
                index++;
            }
        }

        m_Mesh.vertices = vertices;
        m_Mesh.uv = uv;
    }
}
