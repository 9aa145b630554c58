/*
 * Turns the position an Animation clip moves this object through into a world path between two
 * points. StartMove samples the clip at its end and at its start. It builds a matrix that scales
 * the end-sample position onto to minus from, per axis, and then offsets it by from.
 * GetCurrentPosition applies that matrix to the live local position, and IsEnd reports when
 * playback stops.
 */
using UnityEngine;

public class BattleSceneObjectMover : MonoBehaviour
{
	protected Animation	Animation { get; private set; }

	private Matrix4x4	m_AnimationToWorld = Matrix4x4.identity;
    
	// --------------------------------------------------------------------
	// Unity messages
	// --------------------------------------------------------------------

	private void Awake()
	{
		Animation = GetComponent<Animation>();
	}

	// --------------------------------------------------------------------
	// public methods
	// --------------------------------------------------------------------

	public bool StartMove(AnimationState state, Vector3 from, Vector3 to)
	{
		// 移動にあわせてスケールを行う移動行列を作る
		var diff = to - from;
		var moveScale = Matrix4x4.Scale(diff);

		// 移動行列を作る
		var move = Matrix4x4.TRS(from, Quaternion.identity, Vector3.one);

		// 再生前の初期座標を取る
		Animation.Play(state.name);
		// Sampling at the clip length gives the end pose, so initPos holds the end position, not
		// the start position.
		state.time = state.length;
		Animation.Sample();
		var initPos = transform.localPosition;
        
		// 座標が 0 だった場合、スケールを行う移動行列を作れないので、強制的に 1 にしておく
		// ※ 1 にしておけば 1 * 0 = 0 となり、どのみち移動はしないので問題はない
		if (initPos.x == 0) initPos.x = 1;
		if (initPos.y == 0) initPos.y = 1;
		if (initPos.z == 0) initPos.z = 1;

		// 再生後の座標に合わせてスケールした座標変換行列を作る
		var lastPos = new Vector3(1f / initPos.x, 1f / initPos.y, 1f / initPos.z);
		var scaleBack = Matrix4x4.Scale(lastPos);
        
		// 座標変換行列を作る
		m_AnimationToWorld = move * moveScale * scaleBack;

		// 再生後の座標を取る
		state.time = 0;
		Animation.Sample();
		var lastPos2 = transform.localPosition;
        
		// 一応正しく再生できるのかどうかを判定する
		var result = initPos - lastPos2;
		// Returns true when the start and end samples differ. The end position is compared after
		// any zero axis has been replaced by 1.
		return result != Vector3.zero;
	}

	public Vector3 GetCurrentPosition()
	{
		// ローカル座標
		var local = transform.localPosition;

		// ワールド座標に変換
		var world = m_AnimationToWorld.MultiplyPoint3x4(local);

		// ワールド座標を返す
		return world;
	}

	public bool IsEnd()
	{
		// 終了しているのかを返す
		    
		// アニメーションが再生中だったら終っていない
		if (Animation != null && Animation.isPlaying)
		{
			return false;
		}

		// ここまでこれたら終っている
		return true;
	}
}
