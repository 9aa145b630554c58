/*
 * Tracks a target on screen and scales with distance in the same way as ColonyBldgSign, but
 * without the footprint offset. It disables its sprite each frame when the target's screen z is
 * negative.
 */
using UnityEngine;

public class ColonyBldgSignAreaExpansion : TransformPosition
{
	protected const float SCALE_DOWN_DISTANCE_START = 10.0f;
	protected const float SCALE_DOWN_DISTANCE_END = 60.0f;
	protected const float SCALE_MAX = 1.0f;
	protected const float SCALE_MIN = 0.2f;

	[SerializeField] private UISprite m_Sprite;

	private bool m_Visible = true;

	/// <summary>
	/// SetTransform runs first so that m_Visible reflects this frame's position before the sprite
	/// is toggled.
	/// </summary>
	private void LateUpdate()
	{
		SetTransform();

		if (m_Visible)
		{
			m_Sprite.enabled = true;
		}
		else
		{
			m_Sprite.enabled = false;
		}
	}

	public void Set(Transform target, Camera object_camera, Camera ui_camera)
	{
		Set(target, object_camera, ui_camera, new Vector3(0.0f, 0.0f, 0.0f));
		
		SetTransform();
	}

	/// <summary>
	/// Show and Hide switch the whole GameObject, which also stops LateUpdate, while m_Visible only
	/// disables the sprite.
	/// </summary>
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	private void SetTransform()
	{
		Vector3 pos = GetScreenPosition();

		m_Visible = true;

		if (pos.z < 0.0f)
		{
			m_Visible = false;
		}

		Vector3 world_pos = GetScreenToWorldPosition(pos);
		world_pos.z = 0.0f;
		transform.position = world_pos;

		float scale = 1.0f;

		// There is no camera null check here, so Set must run before the first LateUpdate.
		float dst = Vector3.Distance(m_SrcCamera.transform.position, m_Target.position);
		
		if (dst > SCALE_DOWN_DISTANCE_END)
		{
			scale = ColonyBldgSignAreaExpansion.SCALE_MIN;
		}
		else if (dst < SCALE_DOWN_DISTANCE_START)
		{
			scale = 1.0f;
		}
		else
		{
			float dv = 50.0f;
			dst = dst - SCALE_DOWN_DISTANCE_START;
			scale = ColonyBldgSignAreaExpansion.SCALE_MIN + (1.0f - (dst / dv)) * 0.8f;
		}

		float x = scale;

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
	}
}
