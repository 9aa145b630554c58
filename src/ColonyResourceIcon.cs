/*
 * Shows a harvested-resource icon that follows a point in the 3D colony view on screen, plays a
 * drop effect, then flies to a UI destination and reports the material type and amount. Create
 * builds a separate animated transform at the target, instantiates the icon prefab and plays a
 * randomly chosen clip on that transform. SetTarget puts the icon in its Pop state, which
 * LateUpdate steps every frame to project the animated transform into UI space. When the clip
 * ends, FinishedAnimation is called and starts a scale tween; when the tween ends,
 * FinishedDropAnimation switches the state to Harvest, which moves the icon to its destination,
 * removes it and calls DoneDelegate.
 */
using UnityEngine;

public class ColonyResourceIcon : TransformPosition
{
	/// <summary>
	/// Camera-to-target distances between which the icon scale falls linearly from SCALE_MAX to
	/// SCALE_MIN; see SetScale.
	/// </summary>
	private const float SCALE_DOWN_DISTANCE_START = 10f;
	private const float SCALE_DOWN_DISTANCE_END = 60f;
	private const float SCALE_MAX = 1f;
	private const float SCALE_MIN = 0.2f;
	/// <summary>
	/// Appended to each icon's object name in Create so that every live icon gets a distinct name;
	/// Clear sets it back to zero.
	/// </summary>
	private static uint s_Counter = 0;

	[SerializeField]
	private UISprite m_Sprite;

	private Transform m_DestTarget;
	/// <summary>
	/// Root object built by Create, which the icon does not parent; it has to be destroyed
	/// explicitly in OnDestroy.
	/// </summary>
	private Transform m_AnimRoot;
	private ParticleSystem m_ParticleEffect;
	/// <summary>
	/// Base particle size and speed read from the follow effect prefab, so Harvest can rescale from
	/// these each frame instead of compounding the previous frame's scaling.
	/// </summary>
	private float m_ParticleStartSize;
	private float m_ParticleStartSpeed;
	private short m_MatType;
	private int m_ProductValue;
	/// <summary>
	/// State holder whose Func is Pop after SetTarget and Harvest after FinishedDropAnimation.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	/// <summary>
	/// Called with the material type and product value once the icon reaches its destination.
	/// </summary>
	public System.Action<short, int> DoneDelegate { get; set; }


	//================================================================================
	// ̊֐
	//================================================================================

	/** 
	 * ͂Ă΂ɌĂ΂֐
	 * @param Ȃ
	 * @retval Ȃ
	 */
	protected virtual void Awake()
	{
	}

	/** 
	 * X^[gĂ΂ɌĂ΂֐
	 * @param Ȃ
	 * @retval Ȃ
	 */
	protected virtual void Start()
	{
	}

	/** 
	 * ȍXVĂ΂֐
	 * @param Ȃ
	 * @retval Ȃ
	 */
	protected virtual void LateUpdate()
	{
		// Runs the current state function once per frame, after the animated transform has been
		// moved this frame.
		m_Proc.Execute();
	}

	/** 
	 * IuWFNgjꂽƂɌĂ΂֐
	 * @param Ȃ
	 * @retval Ȃ
	 */
	protected virtual void OnDestroy()
	{		
		// anim_root is not parented to the icon, so it would remain in the scene unless it is
		// destroyed here.
		if (m_AnimRoot != null)
		{
			Object.Destroy(m_AnimRoot.gameObject);
			m_AnimRoot = null;
		}
		// ^[Qbg
		m_DestTarget = null;
		// vZX̊
		m_Proc = null;
		// QƂ̊
		m_Sprite = null;

		return;
	}

    //================================================================================
    // XV
    //================================================================================

    /**
	 * ~Iv擾
	 * @param Transform target 萫Rs[Obj^[Q
	 * @param Camera src_camera ݒύXL[WJ
	 * @param Camera dst_camera ݒύXJ
	 * @param SSvTownTileInfo tile n[Xe[^
	 * @param string sprite_name X vCg
	 * @param short mat_type 
	 * @param int product_val lܑύXɍso
	 * @param Action<int, int> dlgt ݒϊΏۂ܂܂IuWFNgݒɐݒϊIĺ̊֐
	 * @retval  Ȃ
	 */
    public static void Create(
		Transform target,
		Transform dest_target,
		Camera src_camera,
		Camera dst_camera,
		SSvTownTileInfo tile,
		string sprite_name,
		short mat_type,
		int product_val,
		System.Action<short, int> dlgt)
	{
		// anim is a child of anim_root, so the clip animates anim relative to anim_root, which
		// stays at the target's position.
		GameObject anim_root = new GameObject("anim_root");
		GameObject anim = new GameObject("anim");
		anim.transform.parent = anim_root.transform;
		anim_root.transform.position = target.position;

		// Picks one of 35 variants, 0 to 34: 27–34 mirror z and use clips 0–7, 18–26 mirror x and
		// z, 9–17 mirror x, and 0–8 are unmirrored, each of the last three using clips 0–8. For
		// example, 20 sets scale (-1, 1, -1) and offset 2, which loads clip "_02".
		int type_offset = Random.Range(0, 35);	//	{́i5{j
		if (type_offset >= 27)
		{
			anim_root.transform.localScale = new Vector3(1f, 1f, -1f);
			type_offset -= 27;
		}
		else if (type_offset >= 18)
		{
			anim_root.transform.localScale = new Vector3(-1f, 1f, -1f);
			type_offset -= 18;
		}
		else if (type_offset >= 9)
		{
			anim_root.transform.localScale = new Vector3(-1f, 1f, 1f);
			type_offset -= 9;
		}

		// The two-digit suffix comes from the reduced offset, so only clips 00 to 08 are ever
		// requested.
		AnimationClip anim_clip = ResourceLoader.Load("Assets/Resources/Animations/Colony/Resource/harvest_resource_transform_" + string.Format("{0:D2}", type_offset) + ".prefab") as AnimationClip;
		Animation anim_anm = anim.GetComponent<Animation>();
		if (anim_anm == null)
		{
			anim_anm = anim.AddComponent<Animation>();
		}
		// Plays once and keeps animating when off-screen, so the finished callback still arrives.
		anim_anm.wrapMode = WrapMode.Once;
		anim_anm.cullingType = AnimationCullingType.AlwaysAnimate;
		anim_anm.AddClip(anim_clip, "harvest_resource_transform");

		// IuWFNg
		GameObject obj = null;
		// The icon is created inside the "harvest" UI group and gets the name "hi" plus the
		// counter.
		UIManager.BeginGroup("harvest");
		obj = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Res) + "harvest_icon.prefab",
									"ui_fore",
									UIAnchor.Side.Center,
									(Transform)null,
									"hi" + s_Counter);
		s_Counter++;
		UIManager.EndGroup();

		
		//	ݒϊĩ
		obj.GetComponent<ColonyResourceIcon>().SetTarget(
			anim.transform,
			dest_target,
			src_camera,
			dst_camera,
			tile,
			sprite_name,
			mat_type,
			product_val,
			dlgt);

		//	Aǉ
		ActiveAnimation aa = ActiveAnimation.Play(anim_anm, "harvest_resource_transform", AnimationOrTween.Direction.Forward);
		// The callback is sent by method name to the icon object, so renaming FinishedAnimation
		// breaks this chain.
		aa.eventReceiver = obj;
		aa.callWhenFinished = "FinishedAnimation";
	}

	/** 
	 * ON
	 * @param Ȃ
	 * @retval Ȃ
	 */
	public static void Clear()
	{
		s_Counter = 0;
	}

	/** 
	 * ^[QbgݒAX̐ݒ
	 * @param Transform target ^[Qbg
	 * @param Transform dest_target e^[Qbg
	 * @param Camera src_camera L[WJ
	 * @param Camera dst_camera J
	 * @param SSvTownTileInfo tile n[Xe[^
	 * @param string sprite_name X vCg
	 * @param short mat_type 
	 * @param int product_val lܑύXɍso
	 * @param Action<int, int> dlgt ݒϊΏۂ܂܂IuWFNgݒɐݒϊIĺ̊֐
	 * @retval Ȃ
	 */
	private void SetTarget(
		Transform target,
		Transform dest_target,
		Camera src_camera,
		Camera dst_camera,
		SSvTownTileInfo tile,
		string sprite_name,
		short mat_type,
		int product_val,
		System.Action<short, int> dlgt)
	{
		// The animated child transform becomes the followed target, with no extra offset.
		Set(target, src_camera, dst_camera, Vector3.zero);
		m_DestTarget	= dest_target;
		m_Sprite.spriteName = sprite_name;
		m_Sprite.MakePixelPerfect();
		// Shrinks the pixel-perfect size to three quarters in x and y; z is unchanged.
		Vector3 scale		= m_Sprite.transform.localScale;
		scale.x				*= 0.75f;
		scale.y				*= 0.75f;
		m_Sprite.transform.localScale = scale;
		// ^̔͑
		m_MatType			= mat_type;
		m_ProductValue		= product_val;
		DoneDelegate		= dlgt;
		// With a null tile the sprite keeps its prefab depth; otherwise a larger tile y gives a
		// lower depth.
		if (tile != null)
		{
			m_Sprite.depth = -tile.y;
		}

		// ̐e
		m_AnimRoot = target.parent;

		// ԑJ֐̏Ԃɐݒ
		m_Proc.Func = Pop;
		// ݒϊĂsRTO
		SetTransform();
	}

	//================================================================================
	// ݒϊꓮ
	//================================================================================

	/** 
	 * ݒϊĂәݒϊIΉĂݒϊs
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void SetTransform()
	{
		// ݒϊ
		SetPosition();
		// g嗦̐ݒ
		SetScale();

		return;
	}

	/** 
	 * ݒϊW̐ݒ
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void SetPosition()
	{
		Vector3 screen_position = GetScreenPosition();
		// A negative screen z means the target is behind the source camera; the offset is adjusted
		// on z by the camera's z minus the target's z, and the target is projected again.
		if ( screen_position.z < 0 )
		{
			// J̃|WV𒲐
			m_Offset.z = m_SrcCamera.transform.position.z - m_Target.position.z;
			screen_position = GetScreenPosition();
		}
		Vector3 world_position	= GetScreenToWorldPosition(screen_position);
		// Flattens the result onto the UI plane.
		world_position.z		= 0;
		transform.position		= world_position;
	}

	/** 
	 * JƂdXętŰ傳
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void SetScale()
	{
		float scale = 1f;
		// Example: a distance of 35 gives 35 − 10 = 25, range 50, and 0.2 + (1 − 0.5) × 0.8 = 0.6.
		// The two ends meet the clamps, because 10 gives 1 and 60 gives 0.2.
		float dis = Vector3.Distance(m_SrcCamera.transform.position, m_Target.position);
		if (dis > SCALE_DOWN_DISTANCE_END)
			scale = SCALE_MIN;
		else if(dis < SCALE_DOWN_DISTANCE_START)
			scale = SCALE_MAX;
		else
		{
			float range = SCALE_DOWN_DISTANCE_END - SCALE_DOWN_DISTANCE_START;
			dis -= SCALE_DOWN_DISTANCE_START;
			scale = SCALE_MIN + (1f - dis / range) * (SCALE_MAX - SCALE_MIN);
		}
		transform.localScale	= new Vector3(scale, scale, 1f);
	}

	//	Aobt@̐lԉIȏԂɐ؂ւ
	//	ݒῗɌ݂Ȃ
	//	substance pop
	//	܂IuWFNgݒϊ݂ɂĂ܂(q)
	//	Aobt@\tύXigX̗̑)
	/** 
	 * rXptiO[ul܂Ă
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void FinishedAnimation()
	{
		// Requires a child named "drop" with a TweenScale; its end message leads to
		// FinishedDropAnimation by name.
		TweenScale ts = transform.FindChild("drop").GetComponent<TweenScale>();
		ts.enabled = true;
		ts.eventReceiver = gameObject;
		ts.callWhenFinished = "FinishedDropAnimation";

		// Size, speed and gravity are multiplied by the icon's current x scale, so distant icons
		// get a smaller burst.
		ParticleSystem eff = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_harvest_res_drop.prefab", transform).GetComponent<ParticleSystem>();
		eff.startSize *= transform.localScale.x;
		eff.startSpeed *= transform.localScale.x;
		eff.gravityModifier *= transform.localScale.x;
	}
	private void FinishedDropAnimation()
	{
		// ^[Qb̍W^Ă
		m_ParticleEffect = SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_harvest_res_follow.prefab", transform).GetComponent<ParticleSystem>();
		// Reads the prefab values before scaling them; Harvest reuses these stored base values.
		m_ParticleStartSize = m_ParticleEffect.startSize;
		m_ParticleStartSpeed = m_ParticleEffect.startSpeed;
		// Switching Func to Harvest stops Pop, so from here the icon no longer tracks its world
		// target.
		m_ParticleEffect.startSize = m_ParticleStartSize * transform.localScale.x;
		m_ParticleEffect.startSpeed = m_ParticleStartSpeed * transform.localScale.x;

		// ̊֐̏Ԃɐݒ
		m_Proc.Func = Harvest;
	}
	/** 
	 * |bv
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void Pop()
	{
		SetTransform();
	}

	private void Harvest()
	{
		SetScale();
		Vector3 position = transform.position;
		// Half the sprite's world height. It is added before the move and removed after, so the
		// point half a sprite above the icon's position is the one that is pulled toward the
		// destination.
		float half = m_Sprite.transform.lossyScale.y / 2f;
		position.y += half;
		// Moves a fraction of the remaining gap each frame, so the icon slows as it approaches.
		position = Vector3.Lerp(position, m_DestTarget.position, Utility.GetLerpFactorAtFrame(0.1f));
		
		m_ParticleEffect.startSize = m_ParticleStartSize * transform.localScale.x;
		m_ParticleEffect.startSpeed = m_ParticleStartSpeed * transform.localScale.x;

		float distance = Vector3.Distance(m_DestTarget.position, position);
		// Arrival is taken to be within 0.01 world units; before that point, only position and
		// particles are updated.
		if (distance < 0.01f)
		{
			UIManager.RemoveUIObject(gameObject);
			if(DoneDelegate != null)
			{
				// Reports the stored material type and amount after the UI object is removed.
				DoneDelegate(m_MatType, m_ProductValue);
			}
		}
		// Restores the pivot offset before the position is written back.
		position.y -= half;
		transform.position = position;
	}
}
