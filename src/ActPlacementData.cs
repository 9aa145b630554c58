/*
 * Describes stage placement data and serializes it through ActBinaryData overrides. Single entries
 * (player start, enemy, boss, stage entry, target pair) write their fields in a fixed order.
 * ActPlacementEnData and ActPlacementData write each array as a one-byte count followed by its
 * elements. Each TextRead mirrors its TextWrite field by field, so the two must be edited together
 * or every later value is misread. Reading rebuilds each array at the stored count and discards
 * what the default constructor allocated, so the arrays of an object that has been read can differ
 * in length from the default sizes.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class ActPlacePlayer : ActBinaryData
{
	public float            x;
	public float            y;
	public float            z;
	public int				ang;

	public ActPlacePlayer()
	{
	}

	public ActPlacePlayer( float _x, float _y, float _z, int _ang )
	{
		this.x = _x;
		this.y = _y;
		this.z = _z;
		this.ang = _ang;
	}

	/// <summary>
	/// Writes three position floats, then the angle as Int32; the angle is an int here, unlike the
	/// float angles stored in ActPlacementData.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteFloat( this.x );
		tw.WriteFloat( this.y );
		tw.WriteFloat( this.z );
		tw.WriteInt32( this.ang );
	}

	public override void TextRead( TextReader tr )
	{
		this.x = tr.ReadFloat();
		this.y = tr.ReadFloat();
		this.z = tr.ReadFloat();
		this.ang = tr.ReadInt32();
	}
}

[Serializable]
public class ActPlaceEnemy : ActBinaryData
{
	public ACT_EN_AI		ai_id;
	public float            x;
	public float            y;
	public float            z;
	public int				ang;
	
	public ActPlaceEnemy()
	{
	}

	public ActPlaceEnemy( ACT_EN_AI _ai_id, float _x, float _y, float _z, int _ang )
	{
		this.ai_id = _ai_id;
		this.x = _x;
		this.y = _y;
		this.z = _z;
		this.ang = _ang;
	}

	/// <summary>
	/// ai_id is narrowed to Int16, so only enum values from -32768 to 32767 survive the round trip;
	/// TextRead casts the short back to ACT_EN_AI.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteInt16( ( short )this.ai_id );
		tw.WriteFloat( this.x );
		tw.WriteFloat( this.y );
		tw.WriteFloat( this.z );
		tw.WriteInt32( this.ang );
	}
	
	public override void TextRead( TextReader tr )
	{
		this.ai_id = ( ACT_EN_AI )tr.ReadInt16();
		this.x = tr.ReadFloat();
		this.y = tr.ReadFloat();
		this.z = tr.ReadFloat();
		this.ang = tr.ReadInt32();
	}
}

[Serializable]
public class ActPlaceEnemyBoss : ActBinaryData
{
	public ACT_ENB_AI       ai_id;
	public float            x;
	public float            y;
	public float            z;
	public int				ang;

	public ActPlaceEnemyBoss()
	{
	}
	
	public ActPlaceEnemyBoss( ACT_ENB_AI _ai_id, float _x, float _y, float _z, int _ang )
	{
		this.ai_id = _ai_id;
		this.x = _x;
		this.y = _y;
		this.z = _z;
		this.ang = _ang;
	}
	
	/// <summary>
	/// Uses the same field widths and order as ActPlaceEnemy, so the bytes alone do not tell the
	/// two apart. Only the reading type decides whether the id becomes ACT_EN_AI or ACT_ENB_AI.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteInt16( ( short )this.ai_id );
		tw.WriteFloat( this.x );
		tw.WriteFloat( this.y );
		tw.WriteFloat( this.z );
		tw.WriteInt32( this.ang );
	}
	
	public override void TextRead( TextReader tr )
	{
		this.ai_id = ( ACT_ENB_AI )tr.ReadInt16();
		this.x = tr.ReadFloat();
		this.y = tr.ReadFloat();
		this.z = tr.ReadFloat();
		this.ang = tr.ReadInt32();
	}
}

[Serializable]
public class ActPlacementEnData : ActBinaryData
{
	public ActPlaceEnemy[]		enemy;
	
	public ActPlacementEnData()
	{
	}
	
	/// <summary>
	/// Keeps the caller's array reference without copying it, so later changes to that array show
	/// through here.
	/// </summary>
	public ActPlacementEnData(
						ActPlaceEnemy[] _enemy
			 )
	{
		enemy = _enemy;
	}
	
	/// <summary>
	/// The count is cast to byte, so at most 255 enemies round-trip. For example, 256 entries write
	/// a count of 0, and TextRead then reads no enemies and misreads the enemy bytes as the data
	/// that follows. Every entry must be non-null, because TextWrite is called on each one.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteByte( ( byte )this.enemy.Length );
		for( int i = 0; i < this.enemy.Length; i++ )
		{
			this.enemy[i].TextWrite( tw );
		}
	}

	/// <summary>
	/// Replaces enemy with a new array of exactly the stored count and builds each entry before
	/// reading into it, so a count of 0 yields an empty array rather than null.
	/// </summary>
	public override void TextRead( TextReader tr )
	{
		int count = tr.ReadByte();

		this.enemy = new ActPlaceEnemy[count];
		for( int i = 0; i < count; i++ )
		{
			this.enemy[i] = new ActPlaceEnemy();
			this.enemy[i].TextRead( tr );
		}
	}
}

[Serializable]
public class ActPlaceStageData : ActBinaryData
{
	public ACT_PLACEMENT_EN		place_en;
	public ACT_EN_APPEAR		appear;
	public int					val;
	public int					val2;
	public int					val3;
	public int					val4;
	public int					val5;
	public int					val6;
	public float					time;
	public ACT_PLACE_PL_COUNT_TYPE	pl_count_type;
	public int					player_val;
	public int					not_appear;

	public ActPlaceStageData()
	{

	}

	/// <summary>
	/// player_val is assigned before pl_count_type, unlike the declaration order; the assignments
	/// do not depend on each other, so this order has no effect.
	/// </summary>
	public ActPlaceStageData(
					ACT_PLACEMENT_EN _place_en,
					ACT_EN_APPEAR	_appear,
					int			_val,
					int			_val2,
					int			_val3,
					int			_val4,
					int			_val5,
					int			_val6,
					float		_time,
					ACT_PLACE_PL_COUNT_TYPE _pl_count_type,
					int			_player_val,
					int			_not_appear
			)
	{
		this.place_en = _place_en;
		this.appear = _appear;
		this.val = _val;
		this.val2 = _val2;
		this.val3 = _val3;
		this.val4 = _val4;
		this.val5 = _val5;
		this.val6 = _val6;
		this.time = _time;
		this.player_val = _player_val;
		this.pl_count_type = _pl_count_type;
		this.not_appear = _not_appear;
	}

	/// <summary>
	/// Uses mixed widths. place_en is written as Int16 and appear as one signed byte, so appear
	/// must fit in -128 to 127. Six Int32 values follow, then time as a float, then pl_count_type,
	/// player_val and not_appear as Int32. TextRead reads the same widths in the same order.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteInt16( ( short )this.place_en );
		tw.WriteSByte( ( sbyte )this.appear );
		tw.WriteInt32( this.val );
		tw.WriteInt32( this.val2 );
		tw.WriteInt32( this.val3 );
		tw.WriteInt32( this.val4 );
		tw.WriteInt32( this.val5 );
		tw.WriteInt32( this.val6 );
		tw.WriteFloat(this.time);
		tw.WriteInt32((int)this.pl_count_type);
		tw.WriteInt32( this.player_val );
		tw.WriteInt32( this.not_appear );
	}

	public override void TextRead( TextReader tr )
	{
		this.place_en = ( ACT_PLACEMENT_EN )tr.ReadInt16();
		this.appear = ( ACT_EN_APPEAR )tr.ReadSByte();
		this.val = tr.ReadInt32();
		this.val2 = tr.ReadInt32();
		this.val3 = tr.ReadInt32();
		this.val4 = tr.ReadInt32();
		this.val5 = tr.ReadInt32();
		this.val6 = tr.ReadInt32();
		this.time = tr.ReadFloat();
		this.pl_count_type = ( ACT_PLACE_PL_COUNT_TYPE )tr.ReadInt32();
		this.player_val = tr.ReadInt32();
		this.not_appear = tr.ReadInt32();
	}
}

[Serializable]
public class ActPlacementEnTgtData : ActBinaryData
{
	public int		place_stage_idx;
	public int		target_idx;
	
	public ActPlacementEnTgtData()
	{

	}

	public ActPlacementEnTgtData(
					int		_place_stage_idx,
					int		_target_idx
			)
	{
		this.place_stage_idx = _place_stage_idx;
		this.target_idx = _target_idx;
	}
	
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteInt32( this.place_stage_idx );
		tw.WriteInt32( this.target_idx );
	}
	
	public override void TextRead( TextReader tr )
	{
		this.place_stage_idx = tr.ReadInt32();
		this.target_idx = tr.ReadInt32();
	}
}

[Serializable]
public class ActPlacementData : ActBinaryData
{
	public ActPlacePlayer[]		player;
	public ACT_PL_DEF[]			pl_def;
	/// <summary>
	/// The dead_ and leave_ groups share one shape: a camera value, a position and angle, then a
	/// boss position and angle. Both groups are serialized in exactly that sequence.
	/// </summary>
	public ACT_CAMERA           dead_camera;
	public float                dead_x;
	public float                dead_y;
	public float                dead_z;
	public float                dead_ang;
	public float                dead_boss_x;
	public float                dead_boss_y;
	public float                dead_boss_z;
	public float                dead_boss_ang;
	public ACT_CAMERA           leave_camera;
	public float                leave_x;
	public float                leave_y;
	public float                leave_z;
	public float                leave_ang;
	public float                leave_boss_x;
	public float                leave_boss_y;
	public float                leave_boss_z;
	public float                leave_boss_ang;
	public ActPlaceEnemyBoss[]	boss;
	public int                  boss_wait_time;
	public ActPlacementEnTgtData[] en_tgt_data;
	public int                  en_talk_place_stage_idx;
	public int					en_talk_idx;
	public int					enb_talk_idx;
	public string               en_talk_chara;
	public string               en_talk_msg;
	public ACT_CATCH_EN_TYPE	catch_en_type;
	public int					catch_place_stage_idx;
	public int					catch_idx;
	/// <summary>
	/// The goal is stored as x and z with a width and height; unlike the other positions it has no
	/// y.
	/// </summary>
	public float                goal_x;
	public float                goal_z;
	public float                goal_w;
	public float                goal_h;
	public ActPlaceStageData[]	place_stage;

	
	/// <summary>
	/// Default sizes are 6 players, 5 bosses, 20 stage entries and 3 target entries, each filled
	/// with a new object. pl_def is not allocated and stays null, so it must be assigned before
	/// TextWrite, which reads its Length.
	/// </summary>
	public ActPlacementData()
	{
		this.player = new ActPlacePlayer[6];
		for( int i = 0; i < 6; i++ )
		{
			this.player[i] = new ActPlacePlayer();
		}

		this.boss = new ActPlaceEnemyBoss[5];
		for( int i = 0; i < 5; i++ )
		{
			this.boss[i] = new ActPlaceEnemyBoss();
		}

		this.place_stage = new ActPlaceStageData[20];
		for( int i = 0; i < 20; i++ )
		{
			place_stage[i] = new ActPlaceStageData();
		}

		this.en_tgt_data = new ActPlacementEnTgtData[3];
		for( int i = 0; i < 3; i++ )
		{
			en_tgt_data[i] = new ActPlacementEnTgtData();
		}
	}
	
	/// <summary>
	/// Stores every array argument by reference without copying it or checking its length, so the
	/// caller's arrays become this object's arrays, at whatever sizes were passed.
	/// </summary>
	public ActPlacementData(
						ActPlacePlayer[] _player,
						ACT_PL_DEF[] _pl_def,
						ACT_CAMERA _dead_camera,
						float		_dead_x,
						float		_dead_y,
						float		_dead_z,
						float		_dead_ang,
						float		_dead_boss_x,
						float		_dead_boss_y,
						float		_dead_boss_z,
						float		_dead_boss_ang,
						ACT_CAMERA _leave_camera,
						float		_leave_x,
						float		_leave_y,
						float		_leave_z,
						float		_leave_ang,
						float		_leave_boss_x,
						float		_leave_boss_y,
						float		_leave_boss_z,
						float		_leave_boss_ang,
						ActPlaceEnemyBoss[] _boss,
						int			_boss_wait_time,
						ActPlacementEnTgtData[] _en_tgt_data,
						int			_en_talk_place_stage_idx,
						int         _en_talk_idx,
						int         _enb_talk_idx,
						string      _en_talk_chara,
						string      _en_talk_msg,
						ACT_CATCH_EN_TYPE _catch_en_type,
						int			_catch_place_stage_idx,
						int			_catch_idx,
						float       _goal_x,
						float       _goal_z,
						float       _goal_w,
						float       _goal_h,
						ActPlaceStageData[] _place_stage
			 )
	{
		this.player = _player;
		this.pl_def = _pl_def;
		this.dead_camera = _dead_camera;
		this.dead_x = _dead_x;
		this.dead_y = _dead_y;
		this.dead_z = _dead_z;
		this.dead_ang = _dead_ang;
		this.dead_boss_x = _dead_boss_x;
		this.dead_boss_y = _dead_boss_y;
		this.dead_boss_z = _dead_boss_z;
		this.dead_boss_ang = _dead_boss_ang;
		this.leave_camera = _leave_camera;
		this.leave_x = _leave_x;
		this.leave_y = _leave_y;
		this.leave_z = _leave_z;
		this.leave_ang = _leave_ang;
		this.leave_boss_x = _leave_boss_x;
		this.leave_boss_y = _leave_boss_y;
		this.leave_boss_z = _leave_boss_z;
		this.leave_boss_ang = _leave_boss_ang;
		this.boss = _boss;
		this.boss_wait_time = _boss_wait_time;
		this.en_tgt_data = _en_tgt_data;
		this.en_talk_place_stage_idx = _en_talk_place_stage_idx;
		this.en_talk_idx = _en_talk_idx;
		this.enb_talk_idx = _enb_talk_idx;
		this.en_talk_chara = _en_talk_chara;
		this.en_talk_msg = _en_talk_msg;
		this.catch_en_type = _catch_en_type;
		this.catch_place_stage_idx = _catch_place_stage_idx;
		this.catch_idx = _catch_idx;
		this.goal_x = _goal_x;
		this.goal_z = _goal_z;
		this.goal_w = _goal_w;
		this.goal_h = _goal_h;
		this.place_stage = _place_stage;
	}

	/// <summary>
	/// Each array is written as a one-byte count followed by its entries. An array longer than 255
	/// wraps the count (256 becomes 0), and the stream no longer reads back correctly. Every array
	/// and every nested entry must be non-null here.
	/// </summary>
	public override void TextWrite( TextWriter tw )
	{
		tw.WriteByte( ( byte )this.player.Length );
		for( int i = 0; i < this.player.Length; i++ )
		{
			this.player[i].TextWrite( tw );
		}

		// pl_def values go out as one Int32 each rather than as nested objects, so their count
		// byte is followed directly by plain integers.
		tw.WriteByte( ( byte )this.pl_def.Length );
		for( int i = 0; i < this.pl_def.Length; i++ )
		{
			tw.WriteInt32( ( int )this.pl_def[i] );
		}

		tw.WriteInt32( ( int )dead_camera );
		tw.WriteFloat( dead_x );
		tw.WriteFloat( dead_y );
		tw.WriteFloat( dead_z );
		tw.WriteFloat( dead_ang );
		tw.WriteFloat( dead_boss_x );
		tw.WriteFloat( dead_boss_y );
		tw.WriteFloat( dead_boss_z );
		tw.WriteFloat( dead_boss_ang );
		tw.WriteInt32( ( int )leave_camera );
		tw.WriteFloat( leave_x );
		tw.WriteFloat( leave_y );
		tw.WriteFloat( leave_z );
		tw.WriteFloat( leave_ang );
		tw.WriteFloat( leave_boss_x );
		tw.WriteFloat( leave_boss_y );
		tw.WriteFloat( leave_boss_z );
		tw.WriteFloat( leave_boss_ang );

		tw.WriteByte( ( byte )this.boss.Length );
		for( int i = 0; i < this.boss.Length; i++ )
		{
			this.boss[i].TextWrite( tw );
		}

		// boss_wait_time sits between the boss list and the target list, so it must keep this
		// position on both the write and the read side.
		tw.WriteInt32( boss_wait_time );

		tw.WriteByte( ( byte )this.en_tgt_data.Length );
		for( int i = 0; i < this.en_tgt_data.Length; i++ )
		{
			this.en_tgt_data[i].TextWrite( tw );
		}

		tw.WriteInt32( en_talk_place_stage_idx );
		tw.WriteInt32( en_talk_idx );
		tw.WriteInt32( enb_talk_idx );
		tw.WriteString( en_talk_chara );
		tw.WriteString( en_talk_msg );
		tw.WriteInt32( ( int )catch_en_type );
		tw.WriteInt32( catch_place_stage_idx );
		tw.WriteInt32( catch_idx );
		tw.WriteFloat( goal_x );
		tw.WriteFloat( goal_z );
		tw.WriteFloat( goal_w );
		tw.WriteFloat( goal_h );

		tw.WriteByte( ( byte )this.place_stage.Length );
		for( int i = 0; i < this.place_stage.Length; i++ )
		{
			this.place_stage[i].TextWrite( tw );
		}
	}
	
	/// <summary>
	/// Rebuilds every array at the count read from its byte prefix and replaces whatever the
	/// constructor allocated. For example, a stream whose player count byte is 4 leaves player with
	/// 4 entries instead of the default 6.
	/// </summary>
	public override void TextRead( TextReader tr )
	{
		int data_count = tr.ReadByte();
		this.player = new ActPlacePlayer[data_count];
		for( int i = 0; i < data_count; i++ )
		{
			this.player[i] = new ActPlacePlayer();
			this.player[i].TextRead( tr );
		}

		data_count = tr.ReadByte();
		this.pl_def = new ACT_PL_DEF[data_count];
		for( int i = 0; i < data_count; i++ )
		{
			this.pl_def[i] = ( ACT_PL_DEF )tr.ReadInt32();
		}

		dead_camera = ( ACT_CAMERA )tr.ReadInt32();
		dead_x = tr.ReadFloat();
		dead_y = tr.ReadFloat();
		dead_z = tr.ReadFloat();
		dead_ang = tr.ReadFloat();
		dead_boss_x = tr.ReadFloat();
		dead_boss_y = tr.ReadFloat();
		dead_boss_z = tr.ReadFloat();
		dead_boss_ang = tr.ReadFloat();
		leave_camera = ( ACT_CAMERA )tr.ReadInt32();
		leave_x = tr.ReadFloat();
		leave_y = tr.ReadFloat();
		leave_z = tr.ReadFloat();
		leave_ang = tr.ReadFloat();
		leave_boss_x = tr.ReadFloat();
		leave_boss_y = tr.ReadFloat();
		leave_boss_z = tr.ReadFloat();
		leave_boss_ang = tr.ReadFloat();

		data_count = tr.ReadByte();
		this.boss = new ActPlaceEnemyBoss[data_count];
		for( int i = 0; i < data_count; i++ )
		{
			this.boss[i] = new ActPlaceEnemyBoss();
			this.boss[i].TextRead( tr );
		}

		boss_wait_time = tr.ReadInt32();

		data_count = tr.ReadByte();
		this.en_tgt_data = new ActPlacementEnTgtData[data_count];
		for( int i = 0; i < data_count; i++ )
		{
			this.en_tgt_data[i] = new ActPlacementEnTgtData();
			this.en_tgt_data[i].TextRead( tr );
		}

		en_talk_place_stage_idx = tr.ReadInt32();
		en_talk_idx = tr.ReadInt32();
		enb_talk_idx = tr.ReadInt32();
		en_talk_chara = tr.ReadString();
		en_talk_msg = tr.ReadString();
		catch_en_type = ( ACT_CATCH_EN_TYPE )tr.ReadInt32();
		catch_place_stage_idx = tr.ReadInt32();
		catch_idx = tr.ReadInt32();
		goal_x = tr.ReadFloat();
		goal_z = tr.ReadFloat();
		goal_w = tr.ReadFloat();
		goal_h = tr.ReadFloat();

		// place_stage is the last block read, so any field appended after it in TextWrite must be
		// read after this loop as well.
		data_count = tr.ReadByte();
		this.place_stage = new ActPlaceStageData[data_count];
		for( int i = 0; i < data_count; i++ )
		{
			this.place_stage[i] = new ActPlaceStageData();
			this.place_stage[i].TextRead( tr );
		}
	}
}
