/*
 * Stores pad state as ten button slots, each tracked in the now, push and key_now arrays, plus
 * stick direction and tap data. Slots 0 to 3 are reset together with the stick by ControlClear,
 * and slots 4 to 9 by ButtonClear.
 */
using UnityEngine;

public class ActPad
{
	// PL操作用パッド情報
	public bool[] now;
	public bool[] push;
	public bool[] key_now;

	public bool pad_rot_flag;
	public float pad_rot;
	public float pad_rot_pow;

	public bool move_flag;
	public bool just_tap;
	public Vector2 tap_pos;

	public ActPad()
	{
		now = new bool[10];
		push = new bool[10];
		key_now = new bool[10];
		pad_rot_flag = false;
		move_flag = false;
		pad_rot = 0;
		pad_rot_pow = 0;

		this.Init();
	}

	public void Init()
	{
		for( int i = 0; i < 10; i++ )
		{
			this.now[i] = false;
			this.push[i] = false;
			this.key_now[i] = false;
		}

		pad_rot_flag = false;
		move_flag = false;
		pad_rot = 0;
		pad_rot_pow = 0;

		just_tap = false;
		tap_pos = Vector2.zero;
	}

	public void ControlClear()
	{
		for( int i = 0; i <= 3; i++ )
		{
			this.now[i] = false;
			this.push[i] = false;
			this.key_now[i] = false;
		}

		pad_rot_flag = false;
		pad_rot = 0;
		pad_rot_pow = 0;
	}

	public void ButtonClear()
	{
		for( int i = 4; i < 10; i++ )
		{
			this.key_now[i] = false;
			this.now[i] = false;
			this.push[i] = false;
		}
	}

	/// <summary>
	/// Drops only the push state for slots 4 to 9, while now and key_now stay set, so buttons still
	/// held keep reading as held.
	/// </summary>
	public void ButtonPushClear()
	{
		for( int i = 4; i < 10; i++ )
		{
			this.push[i] = false;
		}
	}

	/// <summary>
	/// Returns true when either now or key_now has the slot set; btn must be 0 to 9 or the array
	/// access throws.
	/// </summary>
	public bool GetNow( int btn )
	{
		if( now[btn] || key_now[btn] ) { return true; }
		return false;
	}

	public void TapClear()
	{
		this.just_tap = false;
		this.tap_pos = Vector2.zero;
	}
}
