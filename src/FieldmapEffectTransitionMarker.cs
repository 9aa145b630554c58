/*
 * Draws a fleet's move as a strip of arrow quads in a mesh. The strip sits at the destination grid
 * and reaches back toward the start, and its sprite cycles through animation patterns. Start
 * places the marker, fills the UVs and tints the parts by nation. Each Update advances the pattern
 * every third of a second, shows the target marker only when this marker is first in its grid, and
 * refreshes the remaining-time label. CreateMeshContents and UpdateMeshUV must agree on the quad
 * count kept in m_TotalSquares.
 */
using UnityEngine;

/// <summary>
/// 入出艦可能な行程マーカー
/// </summary>
public class FieldmapEffectTransitionMarker : FieldmapMeshBase, IFieldmapMarker {

  /// <summary>
  /// Arrow quad width and length, step between successive arrows, and gap kept clear at each grid
  /// end, all in the units Grid2World returns.
  /// </summary>
  public const float ARROW_SIZE_X = 20.0f;
  public const float ARROW_SIZE_Y = 49.0f;
  public const float ARROW_SPAN = 48.0f;
  public const float ARROW_OFFSET = 16.0f;

  /// <summary>
  /// Seconds each sprite pattern is shown, giving three patterns per second.
  /// </summary>
  public const float PATTERN_RATE = 1.0f / 3.0f;

  public GameObject m_TargetMarker;
  public UILabel m_Text_TargetTime;
  public NationColoredEx[] m_NationColoredParts;

  public FieldmapManager Manager { get; set; }
  public FieldDef.Fleet FleetInfo { get; set; }
  public FieldDef.User UserInfo { get; set; }

  public System.Action<GameObject> OnDestroyDelegate { get; set; }

  public long ArriveTime { get { return FleetInfo.task_end_tm; } }
  /// <summary>
  /// A cancelled move heads back to the fleet's own grid, so that grid is treated as the
  /// destination.
  /// </summary>
  public FieldDef.Grid Grid { get { return FleetInfo.isMoveCancel ? FleetInfo.grid : FleetInfo.tgtGrid; } }

  /// <summary>
  /// Quad count set by CreateMeshContents and read by UpdateMeshUV when it walks the mesh arrays.
  /// </summary>
  int m_TotalSquares;
  int m_PatternIndex;
  float m_PatternFrame;


  protected override void Start() {
    base.Start();

    m_PatternIndex = 0;
    m_PatternFrame = 0.0f;
    UpdatePosition();
    UpdateMeshUV();

    transform.localScale = Vector3.one;
    if (UserInfo != null) {
      foreach (NationColoredEx nationColored in m_NationColoredParts) {
        nationColored.SetColor(UserInfo.userID, UserInfo.allianceID, UserInfo.nationID, Manager.WarInfo, UserInfo.battleQuickSide);
      }
    }
  }

  protected override void Update() {
    base.Update();

    int oldPatternIndex = m_PatternIndex;
    m_PatternFrame += Time.deltaTime;
    // Catches up after long frames: a delta of 0.7 s advances two patterns and leaves about 0.033
    // s carried over.
    while (m_PatternFrame >= PATTERN_RATE) {
      m_PatternFrame -= PATTERN_RATE;
      m_PatternIndex = (m_PatternIndex + 1) % Manager.m_Resources.SpritePatternMax_FleetArrow();
    }
    if (oldPatternIndex != m_PatternIndex) {
      UpdateMeshUV();
    }

    // Only the first marker in the destination grid shows the target children, so markers stacked
    // in one grid show a single target.
    IFieldmapMarker topmarker = Manager.GetFirstMarkerInGrid(Grid);
    for (int i = 0; i < m_TargetMarker.transform.childCount; ++i) {
      m_TargetMarker.transform.GetChild(i).gameObject.SetActive(topmarker == (IFieldmapMarker)this);
    }
    m_Text_TargetTime.text = TimeUtil.Time2String(FleetInfo.taskTimeRest, TimeUtil.TIME_TYPE.HHMMSS);
  }

  private void OnDestroy() {
    if (OnDestroyDelegate != null) {
      OnDestroyDelegate(this.gameObject);
    }
  }

  protected override UIAtlas GetAtlas() {
    GameObject asset = Manager.m_Resources.GetGameObject_Atlas(FieldmapResources.ATLAS_TYPE.ARROWS);
    return asset.GetComponent<UIAtlas>();
  }

  public string GetSpriteNameString(int nationID, FieldDef.TERRITORY_KIND kind) {
    return Manager.m_Resources.SpriteName_FleetArrow(nationID, kind, m_PatternIndex);
  }

  public override void SetScaleDefault() {
    scaleX = ARROW_SIZE_X;
    scaleY = ARROW_SIZE_Y;
  }

  protected override void CreateMeshContents(out Vector3[] vertices, out Vector3[] normals, out Vector2[] uvs, out int[] triangles, out UnityEngine.Color32[] colors) {
    int i = 0;

    // Own and alliance fleets get a trail of arrows across the whole distance; other fleets get
    // just two arrows, one near each end.
    bool my_fleet = (FleetInfo.userKind == FieldDef.TERRITORY_KIND.MINE || FleetInfo.userKind == FieldDef.TERRITORY_KIND.MY_ALLIANCE);
    Vector3 from = new Vector3(0.0f, 0.0f, 0.0f);
    Vector3 to = new Vector3(0.0f, 0.0f, 0.0f);
    // Swaps the ends for a cancelled move in the same way as the Grid property and UpdatePosition.
    if (FleetInfo.isMoveCancel) {
      Manager.Grid2World(FleetInfo.tgtGrid.col, FleetInfo.tgtGrid.row, out from.x, out from.y);
      Manager.Grid2World(FleetInfo.grid.col, FleetInfo.grid.row, out to.x, out to.y);
    } else {
      Manager.Grid2World(FleetInfo.grid.col, FleetInfo.grid.row, out from.x, out from.y);
      Manager.Grid2World(FleetInfo.tgtGrid.col, FleetInfo.tgtGrid.row, out to.x, out to.y);
    }
    float distance = Vector3.Distance(from, to);

    if (my_fleet) {
      // For example, a distance of 200 gives floor((200 - 16) / 48) = 3 arrows; any distance under
      // 64 is clamped up to 1.
      m_TotalSquares = Mathf.Clamp(Mathf.FloorToInt((distance - ARROW_OFFSET) / ARROW_SPAN), 1, 10000);
    } else {
      m_TotalSquares = 2;
    }
    vertices = new Vector3[4 * m_TotalSquares];

    i = 0;

    // Vertices are relative to the marker, which sits at the destination, so offsets run backward
    // along the travel direction; side is its perpendicular, used for arrow width.
    Vector3 vector = (to - from).normalized;
    Vector3 side = new Vector3(vector.y, -vector.x, 0.0f);
    if (my_fleet) {
      for (int n = 0; n < m_TotalSquares; ++n) {
        // Arrow n covers ARROW_OFFSET + n * ARROW_SPAN to that plus scaleY back from the
        // destination; at default scale, arrow 1 covers 64 to 113.
        vertices[i++] = side * (0.5f * scaleX) + vector * -((1.0f * scaleY) + ARROW_OFFSET + n * ARROW_SPAN);
        vertices[i++] = side * (0.5f * scaleX) + vector * -((0.0f * scaleY) + ARROW_OFFSET + n * ARROW_SPAN);
        vertices[i++] = side * (-0.5f * scaleX) + vector * -((0.0f * scaleY) + ARROW_OFFSET + n * ARROW_SPAN);
        vertices[i++] = side * (-0.5f * scaleX) + vector * -((1.0f * scaleY) + ARROW_OFFSET + n * ARROW_SPAN);
      }
    } else {
      vertices[i++] = side * (0.5f * scaleX) + vector * -((1.0f * scaleY) + ARROW_OFFSET);
      vertices[i++] = side * (0.5f * scaleX) + vector * -((0.0f * scaleY) + ARROW_OFFSET);
      vertices[i++] = side * (-0.5f * scaleX) + vector * -((0.0f * scaleY) + ARROW_OFFSET);
      vertices[i++] = side * (-0.5f * scaleX) + vector * -((1.0f * scaleY) + ARROW_OFFSET);
      // The second arrow's far edge stops ARROW_OFFSET short of the start point.
      vertices[i++] = side * (0.5f * scaleX) + vector * -(distance - (0.0f * scaleY) - ARROW_OFFSET);
      vertices[i++] = side * (0.5f * scaleX) + vector * -(distance - (1.0f * scaleY) - ARROW_OFFSET);
      vertices[i++] = side * (-0.5f * scaleX) + vector * -(distance - (1.0f * scaleY) - ARROW_OFFSET);
      vertices[i++] = side * (-0.5f * scaleX) + vector * -(distance - (0.0f * scaleY) - ARROW_OFFSET);
    }

    normals = null;

    uvs = new Vector2[4 * m_TotalSquares];
    i = 0;
    for (int n = 0; n < m_TotalSquares; ++n) {
      // Full-texture UVs as placeholders; UpdateMeshUV replaces them with the sprite's rectangle
      // in the atlas.
      uvs[i++] = new Vector2(1.0f, 0.0f);
      uvs[i++] = new Vector2(1.0f, 1.0f);
      uvs[i++] = new Vector2(0.0f, 1.0f);
      uvs[i++] = new Vector2(0.0f, 0.0f);
    }

    triangles = new int[6 * m_TotalSquares];
    i = 0;

    for (int n = 0; n < m_TotalSquares; ++n) {
      // Two triangles per quad, (0,1,2) and (0,2,3), offset by 4 vertices for each arrow.
      triangles[i++] = 0 + 4 * n;
      triangles[i++] = 1 + 4 * n;
      triangles[i++] = 2 + 4 * n;
      triangles[i++] = 0 + 4 * n;
      triangles[i++] = 2 + 4 * n;
      triangles[i++] = 3 + 4 * n;
    }

    colors = new Color32[4 * m_TotalSquares];
    i = 0;
    for (; i < colors.Length; ++i) {
      colors[i] = Color.white;
    }
  }

  void UpdatePosition() {
    Vector3 from = new Vector3(0.0f, 0.0f, 0.0f);
    Vector3 to = new Vector3(0.0f, 0.0f, 0.0f);
    if (FleetInfo.isMoveCancel) {
      Manager.Grid2World(FleetInfo.tgtGrid.col, FleetInfo.tgtGrid.row, out from.x, out from.y);
      Manager.Grid2World(FleetInfo.grid.col, FleetInfo.grid.row, out to.x, out to.y);
    } else {
      Manager.Grid2World(FleetInfo.grid.col, FleetInfo.grid.row, out from.x, out from.y);
      Manager.Grid2World(FleetInfo.tgtGrid.col, FleetInfo.tgtGrid.row, out to.x, out to.y);
    }
    // Only the destination is used as the position; the mesh itself reaches back toward the start.
    transform.localPosition = to;
  }

  void UpdateMeshUV() {
    Vector3[] vertices = m_Mesh.vertices;
    Vector2[] uvs = m_Mesh.uv;


    int n = 0;

    string spriteName = GetSpriteNameString(FleetInfo.nationID, FleetInfo.userKind);

    // If the current pattern's sprite is missing, each quad's other three vertices are collapsed
    // onto its first vertex in x and y, so the arrows disappear.
    if (m_SpriteDict.ContainsKey(spriteName)) {
      UIAtlas.Sprite sprite = m_SpriteDict[spriteName];
      Rect outer = sprite.outer;

      // Corner order matches the placeholder UVs set in CreateMeshContents, with the sprite's
      // outer rectangle in place of 0 and 1.
      for (int i = 0; i < m_TotalSquares; ++i) {
        uvs[n].x = outer.xMax;
        uvs[n].y = outer.yMin;
        n++;
        uvs[n].x = outer.xMax;
        uvs[n].y = outer.yMax;
        n++;
        uvs[n].x = outer.xMin;
        uvs[n].y = outer.yMax;
        n++;
        uvs[n].x = outer.xMin;
        uvs[n].y = outer.yMin;
        n++;
      }
    } else {
      for (int i = 0; i < m_TotalSquares; ++i) {
        Vector3 z = vertices[n];
        n++;
        vertices[n].x = z.x;
        vertices[n].y = z.y;
        n++;
        vertices[n].x = z.x;
        vertices[n].y = z.y;
        n++;
        vertices[n].x = z.x;
        vertices[n].y = z.y;
        n++;
      }
    }

    // Mesh.vertices and Mesh.uv return copies, so the edited arrays must be assigned back.
    m_Mesh.vertices = vertices;
    m_Mesh.uv = uvs;
  }

}
