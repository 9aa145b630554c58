/*
 * Moves the main camera each frame by easing a working copy of camera settings toward a target
 * entry from a shared table, then placing Camera.main behind a followed transform when one is set.
 * Update calls Exec, which runs queued camera changes, door and auto-distance timers, a fading
 * four-phase shake, transitions to the entry's next_id, and an optional overlay taken from an
 * animated "AddCamera" object. SetCamera, SetAddCamera, SetAutoAddDist and Shake only set state
 * that later Exec calls consume, while SetForceCamera also snaps the working values at once.
 * LateUpdate offsets this object's own animated pose. CreateTable must fill the table before Start
 * reads the NORMAL entry.
 */
using UnityEngine;

public enum ACT_ADD_CAMERA
{
	NONE,
	BEAT15,		//戦闘終了後カメラ
	BEAT30,		//戦闘終了後カメラ

	/// <summary>
	/// NUM equals the entry count of s_add_camera_name, which is indexed by these values.
	/// </summary>
	NUM,
};

public class ActCamera : MonoBehaviour
{
	/// <summary>
	/// Clip names on the AddCamera object, indexed by (int)ACT_ADD_CAMERA, so the entries must stay
	/// in enum order; Exec skips the NONE slot.
	/// </summary>
	public static string[]	s_add_camera_name =
	{
		"",
		"ActMainCamera@camera_yure_15tate_lp_cam",
		"ActMainCamera@camera_yure_30tate_lp_cam",
	};
	public static float		ACT_CAMERA_MOTION_ADD_Z_SHIFT = -0.5f;	// ムービーカメラのZ向きのズレ補正。

	//----------------------------------
	// 変数

	//----
	public ACT_CAMERA 	m_mode;
	//----
	public int			m_shake_time;
	/// <summary>
	/// m_shake_time counts down by one per Exec call, and each call's amplitude is this rate times
	/// the remaining count, so the shake fades linearly.
	/// </summary>
	public float		m_shake_rate;
	//----
	public float		m_counter;
	public float		m_add_counter;
	//----
	public ACT_ADD_CAMERA	m_add_mode;
	/// <summary>
	/// Delay before the overlay clip plays, in 30-per-second units, lowered by Time.deltaTime*30 in
	/// Exec.
	/// </summary>
	public float			m_add_wait;
	/// <summary>
	/// ResetAddCamera clears the overlay only when this type and the index below match.
	/// </summary>
	public ACT_CHARA_TYPE	m_add_chara_type;
	public int				m_add_chara_index;
	//----
	public int			m_change_wait;
	/// <summary>
	/// m_change_wait counts Exec calls, not seconds, before this queued id is taken up.
	/// </summary>
	public ACT_CAMERA 	m_change_next;
	//----
	public bool			m_auto_camera = true;
	public bool			m_camera_new = true;
	public bool			m_y_lock_flag;
	public float		m_add_ang_x;
	/// <summary>
	/// Yaw offset kept across camera switches; SetForceAngleCameraPos stores it, and every switch
	/// reapplies it.
	/// </summary>
	public float		m_add_ang_y;
	//---
	public Vector3	m_mot_offset_pos;	// カメラの遷移Offset位置
	public float	m_mot_offset_ang;	// カメラの遷移Offset角度
	//----
	public ActCameraData 	m_data = null;
	/// <summary>
	/// m_data is the working copy written to the camera each frame; m_tgt_data is the table entry
	/// it eases toward.
	/// </summary>
	public ActCameraData 	m_tgt_data = null;
	//---
	public CActCharaBase m_target_chara = null;

	public ACT_CHARA_TYPE m_target_chara_type = ACT_CHARA_TYPE.NONE;
	public int m_target_chara_idx;
	//---
	public CActCharaBase m_target_chara_mark = null;

	public ACT_CHARA_TYPE m_target_chara_mark_type = ACT_CHARA_TYPE.NONE;
	public int m_target_chara_mark_idx;

	public int m_target_chara_idx_mark;

	public ACT_NODE m_target_chara_node = ACT_NODE.NONE;
	//---
	public CActCharaBase m_target_chara_lock = null;

	public ACT_CHARA_TYPE m_target_chara_type_lock = ACT_CHARA_TYPE.NONE;
	public int m_target_chara_idx_lock;
	//---
	public Vector3 m_target_door_pos = Vector3.zero;
	/// <summary>
	/// When unset, Exec still rotates the camera and sets its field of view but leaves its position
	/// alone.
	/// </summary>
	public Transform m_targetTransform;
	public Transform m_targetDoorTransform;
	/// <summary>
	/// Seconds left before Exec clears m_targetDoorTransform.
	/// </summary>
	public float m_targetDoorTime;
	public float m_targetUnlockTime;
	//---
	public float m_tgt_add_ang_y;
	public Vector3	m_tgt_pos = Vector3.zero;
	public float	m_base_dist = 0.0f;
	//----
	// カメラ遷移用
	public static ActCameraData[]	s_act_camera_data;
	//----
	public GameObject		m_add_camera = null;
	/// <summary>
	/// m_add_dist and the auto, skill and chara distances are all summed onto the target distance
	/// in Exec; a camera switch resets only m_add_dist.
	/// </summary>
	public float		m_add_dist = 0.0f;
	public float		m_add_dist_auto = 0.0f;
	public float		m_add_ang_auto = 0.0f;
	/// <summary>
	/// Targets that ExecAutoAddDist eases toward; SetAutoAddDist sets them, and its timer returns
	/// them to zero.
	/// </summary>
	public float		m_add_dist_tgt = 0.0f;
	public float		m_add_ang_tgt = 0.0f;
	//----
	public float m_add_dist_auto_timer = 0.0f;
	//----
	public float m_add_dist_skill = 0.0f;
	public float m_add_dist_skill_tgt = 0.0f;
	//----
	public float m_add_dist_chara = 0.0f;
	//----
	private Vector3 m_CameraOffset = new Vector3(0.0f, 1.5f, 0.0f);
	//----------------------------------
	// 定義

	//----
	// カメラ揺れカウンタ種類
	static	public	int[,]	s_act_camera_shake_tbl ={
		{ 0,  0},	//NONE			= 0,
		{ 2, 10},	//WEAK			= 1,
		{ 4,  5},	//MIDDLE		= 2,
		{ 2, 15},	//STRONG		= 3,
		{ 4, 10},	//MIDDLE_LONG	= 4,
		{ 4, 20},	//STRONG_LONG	= 5,
	};

	//----
	public float CAMERA_DIST_MIN = 1.0f;		//カメラ距離
	public float PITCH_MIN = -5.0f;	//カメラ角度X下向き限界
	public float PITCH_MAX = 15.0f;	//カメラ角度X上向き限界
	public float CAMERA_SPEED = 80.0f;			// カメラスピード。固定カメラ時のターゲットコンボへの追い付き速度
	public float CAMERA_NEW_SPEED = 1.0f;			// カメラスピード。新 固定カメラ時のターゲットコンボへの追い付き速度
	public float CAMERA_NEW_MAX_SPEED = 120.0f;	// カメラスピード。新 固定カメラ時のターゲットコンボへの追い付き速度最大値
	/// <summary>
	/// Fraction of the remaining gap to the desired position closed per Exec call: 1.0 snaps, while
	/// 0.15 takes a 10-unit gap down to 8.5 after one call.
	/// </summary>
	public float OITUKI_RATE_NORMAL	   = 1.0f;	// 通常時の注視点への追い付きレート
	public float OITUKI_RATE_TARGET    = 0.15f;	// ターゲット注視時の注視点への追い付きレート
	public float ADD_KEY_ROT_Y 		= 0.5f;	// カメラの追加Y回転差分
	public float ASOBI_DIST			= 0.5f;	//カメラ距離の誤差
	public float CAMERA_ADD_ANG_RATE = 0.9f;		// カメラパッド入力移動でのアーク補正
	//---- 以下はカメラの仕様変更の為に追加
	public float TARGET_UNLOCK_TIME = 0.3f;	// カメラのロック状態解除時のTPS視点に戻る時間

	public float ADD_DIST_AUTO_TIME_CLOSE = 2.0f;	// 視野調整の距離近の加算時間
	public float ADD_DIST_AUTO_TIME_LONG  = 0.2f;	// 視野調整の距離遠の加算時間
	/// <summary>
	/// These rates are fractions per Exec call; 0.5 halves the gap each time, so an offset of 2
	/// with a target of 0 goes 1, 0.5, 0.25.
	/// </summary>
	public float ADD_DIST_AUTO_RATE_IN    = 0.5f;	// 視野調整の設定値追い付き割合
	public float ADD_DIST_AUTO_RATE_OUT   = 0.5f;	// 視野調整の設定値追い付き割合
	public float ADD_ANG_AUTO_RATE	      = 0.2f;	// 視野調整の設定値追い付き割合
	public float ADD_DIST_SKILL_RATE      = 0.5f;	// スキル使用時の視野調整追い付き割合
	public float ADD_DIST_AUTO_CLOSE      = -1.0f;	// 視野調整の視野近距離
	public float ADD_DIST_AUTO_LONG       = 2.0f;	// 視野調整の視野遠距離

	/*========================================*/
	public void Start ()
	{

		m_mode = ACT_CAMERA.NORMAL;

		m_shake_time = 0;
		m_shake_rate = 0;

		m_add_mode		= ACT_ADD_CAMERA.NONE;
		m_add_counter	= 0;
		m_add_wait		= 0;

		m_change_wait = 0;
		m_change_next = ACT_CAMERA.NONE;

		m_y_lock_flag	= false;
		m_add_ang_x		= 0;
		m_add_ang_y		= 0;

		m_mot_offset_pos = Vector3.zero;
		m_mot_offset_ang = 0.0f;

		m_target_chara = null;

		m_target_chara_type = ACT_CHARA_TYPE.NONE;
		m_target_chara_idx = -1;

		m_target_chara_mark = null;

		m_target_chara_mark_type = ACT_CHARA_TYPE.NONE;
		m_target_chara_mark_idx = -1;

		m_target_chara_node = ACT_NODE.NONE;

		m_target_chara_lock = null;

		m_target_chara_type_lock = ACT_CHARA_TYPE.NONE;
		m_target_chara_idx_lock = -1;

		m_tgt_add_ang_y = 0.0f;

		m_tgt_pos = Vector3.zero;

		m_base_dist = 0.0f;

		m_targetDoorTime = 0.0f;

		m_targetUnlockTime = 0.0f;

		m_add_dist = 0.0f;
		m_add_dist_auto = 0.0f;
		m_add_ang_auto  = 0.0f;
		m_add_dist_tgt = 0.0f;
		m_add_ang_tgt  = 0.0f;

		// 加算視野カメラ時間
		m_add_dist_auto_timer = 0.0f;

		// カメラ
		m_add_dist_skill = 0.0f;
		m_add_dist_skill_tgt = 0.0f;

		m_add_dist_chara = 0.0f;

		// Separate instances, so Exec's in-place easing of m_data writes to its own object rather
		// than to a table entry.
		m_tgt_data = new ActCameraData();
		m_data = new ActCameraData();

		// The working copy starts equal to the NORMAL target, so the first Exec has nothing to
		// ease.
		m_tgt_data.Copy( GetActCameraData( ACT_CAMERA.NORMAL ) );
		m_data.Copy( m_tgt_data );

		m_base_dist = m_data.dist;

		// Exec and SetAddCamera use this object's animation, so the scene needs an object named
		// AddCamera before any overlay is set.
		m_add_camera = GameObject.Find ("AddCamera");

	}
	/*========================================*/
	void Update ()
	{
		// Passes 0 so values ease at the entry's rate; SetForceCamera passes 1 to snap.
		Exec(0);
	}

	//─────────────────────────────────
	//! @brief   更新
	//─────────────────────────────────
	void LateUpdate()
	{
		// Runs only while the table is loaded and a clip is playing, after animation has written
		// this object's pose for the frame, so the offset lands on top of the clip pose.
		if (	s_act_camera_data != null
			&&	animation.isPlaying ){

			var tmpRot = transform.rotation;

			//axis
			var ortQ = Quaternion.Euler( 0.0001f, m_mot_offset_ang, 0.0f );

			tmpRot = ortQ * tmpRot;

			var tmpMtx = Matrix4x4.TRS( transform.position, transform.rotation, Vector3.one );
			var ortMtx = Matrix4x4.TRS( m_mot_offset_pos, ortQ, Vector3.one );

			// Column 3 of offset times pose is ortQ*position + m_mot_offset_pos; for example, a
			// yaw of 90 with a zero offset moves a clip position of (1,0,0) to (0,0,-1).
			tmpMtx = ortMtx * tmpMtx;

			transform.position = tmpMtx.GetColumn( 3 );

			transform.rotation = tmpRot;

		}
	}

	//ActCamera
	/*========================================*/
	public void Exec( int force )
	{
		// Easing fraction per call; force 1 makes it 1 so every value reaches its target in this
		// call.
		float	rate;
		rate = m_tgt_data.rate;
		if( force == 1 ){
			rate = 1.0f;
		}
		/*------------------------------------*/
		// カメラデータ変更
		/*------------------------------------*/
		if( m_change_next != ACT_CAMERA.NONE ){
			// Decrements once per call, so a wait of 3 takes three calls to reach zero.
			if( m_change_wait > 0 ){
				m_change_wait--;
			}
			else {
				SetForceCamera(
					m_change_next,
					Vector3.zero,
					0.0f);

				m_change_wait = 0;
				m_change_next = ACT_CAMERA.NONE;
			}
		}

		//	ドアカメラ
		if( m_targetDoorTime > 0.0f ){
			// Seconds, unlike the frame-based counters elsewhere in Exec.
			m_targetDoorTime -= Time.deltaTime;
			if( m_targetDoorTime <= 0.0f ){
				m_targetDoorTransform = null;
			}
		}
		
		// Runs before the easing below, so this frame's auto and skill offsets feed the distance
		// target.
		ExecAutoAddDist();

		/*------------------------------------*/
		// シーンカメラ揺れテスト
		/*------------------------------------*/
		float	shake_yoko = 0.0f;
		float	shake_tate = 0.0f;

		if( m_shake_time > 0 ){
			// Cycles sign pairs by count mod 4: a count of 2 at rate 0.02 gives (-0.04, +0.04),
			// then a count of 1 gives (+0.02, -0.02), and then the shake stops.
			switch( m_shake_time%4 ){
			case 0:
				shake_yoko =  m_shake_rate * m_shake_time;
				shake_tate =  m_shake_rate * m_shake_time;
				break;
			case 1:
				shake_yoko =  m_shake_rate * m_shake_time;
				shake_tate = -m_shake_rate * m_shake_time;
				break;
			case 2:
				shake_yoko = -m_shake_rate * m_shake_time;
				shake_tate =  m_shake_rate * m_shake_time;
				break;
			case 3:
				shake_yoko = -m_shake_rate * m_shake_time;
				shake_tate = -m_shake_rate * m_shake_time;
				break;
			}
			m_shake_time--;
		}

		// Advances 30 per second of game time, so an entry time of 60 switches after about two
		// seconds.
		m_counter += Time.deltaTime * 30.0f;

		/*------------------------------------*/
		// 補間調整
		/*------------------------------------*/
		if( m_tgt_data.type == ACT_CAMERA_TYPE.MOTION ){
			// Motion entries hand over to next_id when this object's clip ends, and other entries
			// after time counts; a time of 0 never switches on its own.
			if( animation.isPlaying == false ){
				SetCamera( m_tgt_data.next_id, 0, Vector3.zero, 0.0f );
			}
		} else {
			if( m_tgt_data.time != 0 ){
				if( m_counter >= m_tgt_data.time ){
					SetCamera( m_tgt_data.next_id, 0, Vector3.zero, 0.0f );
				}
			}
		}
		{
			//Data
			m_data.dist  += ( m_tgt_data.dist   + m_add_dist + m_add_dist_auto + m_add_dist_skill + m_add_dist_chara - m_data.dist  )*rate;
			// Like the distance, each value moves by rate times its remaining gap: at rate 0.1, a
			// current value of 5 and a summed target of 6 give 5.1.
			m_data.height+= ( m_tgt_data.height - m_data.height )*rate;
			m_data.yoko  += ( m_tgt_data.yoko   - m_data.yoko   )*rate;
			m_data.okuyuki+=( m_tgt_data.okuyuki- m_data.okuyuki)*rate;
			m_data.fovy_deg+=(m_tgt_data.fovy_deg-m_data.fovy_deg)*rate;
			m_data.angle_x += ( m_tgt_data.angle_x + m_add_ang_x - m_data.angle_x + m_add_ang_auto )*rate;
			m_data.angle_y += ( m_tgt_data.angle_y + m_add_ang_y - m_data.angle_y )*rate;
			m_data.angle_z += ( m_tgt_data.angle_z               - m_data.angle_z )*rate;
		}
		/*------------------------------------*/
		// 追加カメラ処理
		/*------------------------------------*/
		Vector3	add_pos = Vector3.zero;
		Quaternion	add_rot = Quaternion.identity;

		// The overlay has three phases: counting down m_add_wait, copying the AddCamera pose while
		// its clip plays, and clearing m_add_mode once the clip ends.
		if( m_add_mode != ACT_ADD_CAMERA.NONE ){
			if( m_add_wait > 0.0f ){
				m_add_wait -= Time.deltaTime * 30.0f;
				if( m_add_wait <= 0.0f ){
					// Starts the clip once, on the call where the wait crosses zero.
					m_add_camera.animation.Play(s_add_camera_name[(int)m_add_mode]);
				}
			} else {
				if( m_add_camera.animation.isPlaying == false ){
					m_add_mode = ACT_ADD_CAMERA.NONE;
				} else {
					add_pos = m_add_camera.transform.position;
					add_rot = m_add_camera.transform.rotation;
					// Turns the clip's yaw by 180 degrees before it is added to the camera angles.
					add_rot = Quaternion.Euler(
												add_rot.eulerAngles.x+0.00001f,
												add_rot.eulerAngles.y-180.0f,
												add_rot.eulerAngles.z );
				}
			}
		}

		// World-space offset from the target, not rotated with the camera: X from yoko, Y from
		// height, plus shake and overlay, and Z from okuyuki.
		m_CameraOffset.Set(m_data.yoko+shake_yoko+add_pos.x,
							m_data.height+shake_tate+add_pos.y,
							m_data.okuyuki);

		// With no overlay, add_rot is the identity and adds zero angles.
		Camera.main.transform.rotation = Quaternion.Euler(
													m_data.angle_x + add_rot.eulerAngles.x,
													m_data.angle_y + add_rot.eulerAngles.y,
													m_data.angle_z + add_rot.eulerAngles.z );

		Camera.main.fieldOfView = m_data.fovy_deg;

		if( m_targetTransform ){
			var targetPos = m_targetTransform.position;
			targetPos += m_CameraOffset;
			// Puts the desired position dist units back along the camera's new forward from the
			// offset target point.
			var cameraPos = targetPos - Camera.main.transform.forward * m_data.dist;
			m_tgt_pos = cameraPos;

			float targ_rate = OITUKI_RATE_NORMAL;
	
			// Target camera types follow at the slower OITUKI_RATE_TARGET.
			if( m_tgt_data.type == ACT_CAMERA_TYPE.TARGET
				|| m_tgt_data.type == ACT_CAMERA_TYPE.TARGET_LOCK ) {
					targ_rate = OITUKI_RATE_TARGET;
			}

			Camera.main.transform.position += ( m_tgt_pos - Camera.main.transform.position ) * targ_rate;
			var	pos = Camera.main.transform.position;
			pos.Set( Camera.main.transform.position.x, m_tgt_pos.y, Camera.main.transform.position.z );
		}

	}

	//ActCamera
	/*========================================*/
	public void ExecAutoAddDist()
	{
		// Counts in seconds; on expiry the targets drop to zero so the offsets ease back, and a
		// time of 0 or less never counts, so the targets stay until the next SetAutoAddDist.
		if( m_add_dist_auto_timer > 0.0f ){
			m_add_dist_auto_timer -= Time.deltaTime;
			if( m_add_dist_auto_timer <= 0.0f ){
				m_add_dist_auto_timer = 0.0f;
				m_add_dist_tgt = 0.0f;
				m_add_ang_tgt = 0.0f;
			}
		}

		// RATE_IN applies while moving down toward a lower target, and RATE_OUT otherwise.
		if( m_add_dist_tgt < m_add_dist_auto ){
			m_add_dist_auto += ( m_add_dist_tgt - m_add_dist_auto )*ADD_DIST_AUTO_RATE_IN;
		} else {
			m_add_dist_auto += ( m_add_dist_tgt - m_add_dist_auto )*ADD_DIST_AUTO_RATE_OUT;
		}
		m_add_ang_auto  += ( m_add_ang_tgt - m_add_ang_auto )*ADD_ANG_AUTO_RATE;
		m_add_dist_skill += ( m_add_dist_skill_tgt - m_add_dist_skill )*ADD_DIST_SKILL_RATE;
	}

	//ActDoor
	/*========================================*/
	public void SetAutoAddDist( float kyori, float ang, float time )
	{
		m_add_dist_tgt = kyori;
		m_add_ang_tgt = ang;
		m_add_dist_auto_timer = time;
	}


	//ActCamera
	/*========================================*/
	public void SetForceAngleCameraPos(float add_ang_y)
	{
		// Subtracts 360 once, so 370 becomes 10; negative values are kept as they are.
		m_add_ang_y = add_ang_y;
		if( m_add_ang_y >= 360.0f ){ m_add_ang_y = m_add_ang_y - 360.0f; }

		// Writes the working yaw directly, skipping the easing; Exec then eases from here toward
		// the entry's angle_y plus m_add_ang_y.
		m_data.angle_y = m_add_ang_y;

		Camera.main.transform.rotation = Quaternion.Euler(m_data.angle_x, m_data.angle_y, m_data.angle_z);

		// Without a target, only the rotation changes.
		if( m_targetTransform ){
			var targetPos = m_targetTransform.position;
			targetPos += m_CameraOffset;
			var cameraPos = targetPos - Camera.main.transform.forward * m_data.dist;
			m_tgt_pos = cameraPos;
			Camera.main.transform.position = m_tgt_pos;
		}
	}

	//ActCamera
	/*========================================*/
	public void SetForceCamera(
				ACT_CAMERA id, 
				Vector3	offset_pos,
				float	offset_ang )
	{

		// Matches SetCamera with no wait, but plays the clip only when cmt_id is set and ends with
		// a forced Exec.
		m_tgt_data.Copy( GetActCameraData( id ) );

		m_base_dist = m_tgt_data.dist;

		m_mode = id;
		m_counter = 0.0f;

		m_mot_offset_pos = offset_pos;
		m_mot_offset_ang = offset_ang;

		m_add_dist = 0.0f;

		SetForceAngleCameraPos( m_add_ang_y );

		if( m_tgt_data.type == ACT_CAMERA_TYPE.MOTION ) {
			if( m_tgt_data.cmt_id != ACT_CAM_MOT_ID.NONE ) {
				string animeName = CActCamMotionName.s_act_cam_motion_name_tbl[ (int)m_tgt_data.cmt_id ];
				animation.Play( animeName );
			}
		}

		// Force 1 makes every eased value reach its new target in this call.
		Exec( 1 );
	}

	//ActCamera
	/*========================================*/
	public void SetCamera( ACT_CAMERA id, int wait, 
						   Vector3	offset_pos,
						   float	offset_ang	)
	{
		// A wait of 0 switches the target now and lets later Exec calls ease toward it; any other
		// wait queues the id.
		if( wait == 0 ){
			m_tgt_data.Copy( GetActCameraData( id ) );

			m_base_dist = m_tgt_data.dist;

			m_mode = id;
			m_counter = 0.0f;

			m_mot_offset_pos = offset_pos;
			m_mot_offset_ang = offset_ang;

			m_add_dist = 0.0f;

			SetForceAngleCameraPos( m_add_ang_y );

			if( m_tgt_data.type == ACT_CAMERA_TYPE.MOTION ) {
				string animeName = CActCamMotionName.s_act_cam_motion_name_tbl[ (int)m_tgt_data.cmt_id ];
				animation.Play( animeName );
			}
		}
		else {
			m_change_wait = wait;
			m_change_next = id;
		}
	}

	//ActCamera
	/*========================================*/
	public void SetAddCamera( ACT_ADD_CAMERA id, 
								int wait, 
								ACT_CHARA_TYPE chara_type, int chara_index )
	{
		// Replaces any overlay in progress; wait uses the same 30-per-second units as m_add_wait.
		m_add_mode		= id;
		m_add_counter	= 0;
		m_add_wait		= wait;

		m_add_chara_type	= chara_type;
		m_add_chara_index	= chara_index;

		// With no wait, the clip starts here and Exec goes straight to reading its pose.
		if( wait <= 0 ){
			m_add_camera.animation.Play(s_add_camera_name[(int)m_add_mode]);
		}
	}

	//ActChara::キャラが死んだ時の追加カメラの停止
	/*========================================*/
	public void ResetAddCamera( ACT_CHARA_TYPE chara_type, int chara_index )
	{
		// Clearing m_add_mode makes Exec ignore the AddCamera pose, but the clip itself is not
		// stopped here.
		if( m_add_chara_type == chara_type && m_add_chara_index == chara_index ){
			m_add_counter	= 0;
			m_add_mode		= ACT_ADD_CAMERA.NONE;
			m_add_counter	= 0;
			m_add_wait		= 0;
			m_add_chara_type	= ACT_CHARA_TYPE.NONE;
			m_add_chara_index	= -1;
		}
	}

	//ActCamera
	/*========================================*/
	static public	ActCameraData	GetActCameraData( ACT_CAMERA id )
	{
		// Ids outside NORMAL to NUM-1 fall back to entry 0.
		if( id < ACT_CAMERA.NORMAL ){ return s_act_camera_data[0]; }
		if( id >= ACT_CAMERA.NUM ){ return s_act_camera_data[0]; }

		return s_act_camera_data[(int)id];
	}

	//ActCamera
	/*========================================*/
	static public void CreateTable()
	{
		// Fills the shared table from the CAMERA_DATA stream on the loader.
		ActLoadData.s_instance.LoadFromBinaryFileTextReader<ActCameraData>( ref s_act_camera_data, ACT_LOAD_DATA.CAMERA_DATA );
	}

	//ActCamera
	/*========================================*/
	static public void ReleaseTable()
	{
		s_act_camera_data = null;
	}

	//ActCamera
	/*========================================*/
	public void Shake( ACT_CAMERA_SHAKE shake_type )
	{
		// A debug override other than NONE replaces every requested shake type.
		if( ActMainCore.DBGPRM.HIT_CAMERA_SHAKE != ACT_CAMERA_SHAKE.NONE) {
			shake_type = ActMainCore.DBGPRM.HIT_CAMERA_SHAKE;
		}

		if( shake_type <= ACT_CAMERA_SHAKE.NONE ){ return; }
		if( shake_type >= ACT_CAMERA_SHAKE.NUM ){ return; }

		// The row gives the count and the rate: {2, 10} gives 2 calls at 10*0.002 = 0.02, and a
		// new shake overwrites one still running.
		m_shake_time = s_act_camera_shake_tbl[(int)shake_type,0];
		m_shake_rate = s_act_camera_shake_tbl[(int)shake_type,1] * 0.002f;
	}


}
