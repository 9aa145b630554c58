/*
 * Places a UI sign over a 3D target each frame, shrinking it with camera distance and shifting it
 * by the building's footprint. Subclasses reuse SetTransform and m_Visible.
 */
using UnityEngine;

public class ColonyBldgSign : TransformPosition
{
	protected const float SCALE_DOWN_DISTANCE_START = 10.0f;
	protected const float SCALE_DOWN_DISTANCE_END = 60.0f;
	protected const float SCALE_MAX = 1.0f;
	protected const float SCALE_MIN = 0.2f;

	protected const int DEPTH_DISTANCE = 10;
	protected const int DEPTH_BASE = -100;

	protected SSvTownTileBaseData m_Bldg;
	protected Vector2 m_LatestOffset;
	
	protected bool m_Visible = true;

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void LateUpdate()
	{
		SetTransform();
	}

	protected virtual void OnDestroy()
	{
		m_Bldg = null;
	}

	/// <summary>
	/// m_Bldg and m_LatestOffset are stored before SetTransform runs, because it reads both.
	/// </summary>
	public void Set(Transform target, Camera object_camera, Camera ui_camera, Vector3 offset, SSvTownTileBaseData bldg, Vector2 offset_latest)
	{
		Set(target, object_camera, ui_camera, offset);
		
		m_Bldg = bldg;
		m_LatestOffset = offset_latest;
		
		SetTransform();
	}

	public void UpdateTarget(Transform target)
	{
		Set(target);
	}
	
	protected virtual void SetTransform()
	{
		if (m_SrcCamera == null)
		{
			return;
		}

		Vector3 pos = GetScreenPosition();

		m_Visible = true;

		// A negative z from GetScreenPosition marks the target as not visible, but the sign is
		// still positioned.
		if (pos.z < 0.0f)
		{
			m_Visible = false;
		}

		Vector3 world_pos = GetScreenToWorldPosition(pos);
		world_pos.z = 0.0f;
		transform.position = world_pos;

		float scale = 1.0f;

		float dst = Vector3.Distance(m_SrcCamera.transform.position, m_Target.position);
		
		if (dst > SCALE_DOWN_DISTANCE_END)
		{
			scale = ColonyBldgSign.SCALE_MIN;
		}
		else if (dst < SCALE_DOWN_DISTANCE_START)
		{
			scale = 1.0f;
		}
		else
		{
			float dv = 50.0f;
			dst = dst - SCALE_DOWN_DISTANCE_START;
			// Scale falls linearly from 1.0 at distance 10 to 0.2 at distance 60, since 50 and 0.8
			// equal the widths of those ranges; e.g. dst 35 gives 0.2 + 0.5 * 0.8 = 0.6.
			scale = ColonyBldgSign.SCALE_MIN + (1.0f - (dst / dv)) * 0.8f;
		}

		float x = scale;

		// A negative axis scale is kept negative, so mirrored signs stay mirrored.
		if (transform.localScale.x < 0.0f)
		{
			x = -scale;
		}
		
		float y = scale;
		
		if (transform.localScale.y < 0.0f)
		{
			y = -scale;
		}
		
		transform.localScale = new Vector3(x, y, 1.0f);

		world_pos = transform.localPosition;
		// The offset scales with the footprint and the signed scale; e.g. size_h 2, offset y 24
		// and scale 0.6 move the sign up 28.8 local units.
		world_pos.x += (m_Bldg.size_w * (m_LatestOffset.x * x));
		world_pos.y += (m_Bldg.size_h * (m_LatestOffset.y * y));
		transform.localPosition = world_pos;
	}
}
