/*
 * Shows a reward popup over a building. Start sets the prize's icon and count, and the object
 * destroys itself once its icon animation stops.
 */
using UnityEngine;

/// <summary>
/// 報酬ボックスが出現時のサイン.
/// </summary>
public class ColonyBldgSignPrize : ColonyBldgSign
{
	/// <summary>
	/// 報酬.
	/// </summary>
	public FieldDef.ContainerPrize Prize
	{
		get; set;
	}

	public Animation m_AnimIcon;

	public UISprite m_SprIcon;

	public UILabel m_TextNumber;

	// Use this for initialization
	protected override void Start()
	{
		m_SprIcon.spriteName = FieldmapResources.SpriteName_ContainerPrize(Prize);

		// The count label is left empty for a single item, so only quantities of two or more show
		// a number.
		if ( Prize.num > 1 )
		{
			m_TextNumber.text = Prize.num.ToString();
		}
		else
		{
			m_TextNumber.text = string.Empty;
		}
	}

	void Update()
	{
		// Checked every frame, so the popup lives only as long as the icon animation is playing.
		if ( m_AnimIcon.isPlaying == false )
		{
			Destroy(gameObject);
		}
	}

	// Update is called once per frame
	protected override void LateUpdate()
	{
		base.LateUpdate();
	}

	//削除時
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	//=========================================================================
	//イベント
	//=========================================================================
	//セット
	public void SetTarget(Transform target, Camera object_camera, Camera ui_camera, Vector3 offset, SSvTownTileBaseData bldg, SSvTownTileInfo tile)
	{
		Set(target, object_camera, ui_camera, offset, bldg, Vector2.zero);

		UpdateDepth(tile.y);//Y座標によって順序変わるのでその更新処理
	}

	//=========================================================================
	//その他
	//=========================================================================
	//順番更新
	private void UpdateDepth(int tile_y)
	{
		// 常に一番上に表示
		m_SprIcon.depth = -tile_y;
		// Both widgets share depth -tile_y, which is -3 for row 3. For non-negative rows this is
		// above the level badges' bands, which start near -100.
		m_TextNumber.depth = -tile_y;
	}
}
