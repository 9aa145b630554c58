/*
 * Holds one camera setting: an interpolation rate, offsets from the target, field of view, angles,
 * a position, a link to the next camera entry, 2D look-at heights and movement limits. It is
 * copied field by field with Copy and round-tripped through the comma-separated TextWriter and
 * TextReader. TextWrite and TextRead carry no field names, so both must list the fields in the
 * same order with the same types. A field added to one must be added to the other at the same
 * place, or every later value is read into the wrong field.
 */
using UnityEngine;

/// <summary>
/// Lets Unity serialize the public fields of this class when an instance is held in a serialized
/// field of another object.
/// </summary>
[System.Serializable]
public class ActCameraData : ActBinaryData {
	public ACT_CAMERA_TYPE  type;                   //タイプ
	public float            rate;                   //補間率

	public float            dist;                   //カメラからターゲットの距離
	public float            height;                 //カメラのターゲットからの上下距離
	public float            yoko;                   //カメラのターゲットからの横距離
	public float            okuyuki;                //カメラのターゲットから視体積深さ距離

	public float            fovy_deg;               //Cameraのfovy
	public float            angle_x;                //Cameraの角度X
	public float            angle_y;                //Cameraの角度Y
	public float            angle_z;                //Cameraの角度Z

	public float            pos_x;                  //Cameraの座標X
	public float            pos_y;                  //Cameraの座標Y
	public float            pos_z;                  //Cameraの座標Z

	public ACT_CAM_MOT_ID   cmt_id;                 //演出ID
	public int              time;                   //一連カットの始めに使われた時に、Cameraが動いている最中かを判別するのに使う
	public int              end_minus_time;         //一連カット中に使われたら、一連カットの終わりframeの短縮する量
	public ACT_CAMERA   next_id;                //次ぎのアニメーションのID
	public int              head_2d;                //2D「見る場所」のheight
	public int              kosi_2d;                //2D「見る場所」のokuyuki
	public float            shift_lim_top;          //Camera移動制限
	public float            shift_lim_bottom;       //Camera移動制限

	//-------------------------------------------------------------------------
	public ActCameraData() {
	}

	/// <summary>
	/// Parameters follow the same order as the fields and as the values TextWrite emits, which
	/// keeps a positional table of entries easy to line up.
	/// </summary>
	public ActCameraData( ACT_CAMERA_TYPE _type, float _rate, float _dist, float _height, float _yoko, float _okuyuki,
							float _fovy_deg, float _angle_x, float _angle_y, float _angle_z,
							float _pos_x, float _pos_y, float _pos_z,
							ACT_CAM_MOT_ID _cmt_id, int _time, int _end_minus_time,
							ACT_CAMERA _next_id, int _head_2d, int _kosi_2d,
							float _shift_lim_top, float _shift_lim_bottom ) {
		type = _type;   rate = _rate;                       //モード
		dist = _dist;               height = _height;       //距離
		yoko = _yoko;       okuyuki = _okuyuki;             //距離
		fovy_deg = _fovy_deg;                               //fovy
		angle_x = _angle_x; angle_y = _angle_y; angle_z = _angle_z; //角度X Y Z
		pos_x = _pos_x; pos_y = _pos_y; pos_z = _pos_z;     //座標X Y Z
		cmt_id = _cmt_id;   time = _time;   end_minus_time = _end_minus_time;   next_id = _next_id;          //演出ID,演出時間,次ぎのカメラ演出ID,一連カットの終わり幅
		head_2d = _head_2d; kosi_2d = _kosi_2d;             //2D見る場所

		shift_lim_top = _shift_lim_top;         shift_lim_bottom = _shift_lim_bottom;       //Camera移動制限
	}

	//-------------------------------------------------------------------------
	public void Copy( ActCameraData camera ) {
		// Overwrites all 21 fields in place from the given instance rather than sharing it, so
		// later edits to either object do not affect the other.
		type = camera.type; rate = camera.rate; dist = camera.dist; height = camera.height; yoko = camera.yoko; okuyuki = camera.okuyuki; fovy_deg = camera.fovy_deg;
		angle_x = camera.angle_x; angle_y = camera.angle_y; angle_z = camera.angle_z; pos_x = camera.pos_x; pos_y = camera.pos_y; pos_z = camera.pos_z;
		cmt_id = camera.cmt_id; time = camera.time; end_minus_time = camera.end_minus_time; next_id = camera.next_id;
		head_2d = camera.head_2d; kosi_2d = camera.kosi_2d; shift_lim_top = camera.shift_lim_top; shift_lim_bottom = camera.shift_lim_bottom;
	}

	//-------------------------------------------------------------------------
	public override void TextWrite( TextWriter tw ) {
		// Enums are stored as sbyte, so only values in -128..127 survive the round trip. An enum
		// value of 3 is written as the text "3,".
		tw.WriteSByte( (sbyte)type );
		// Floats and ints are written as text, each followed by a comma by the writer.
		tw.WriteFloat( rate );

		tw.WriteFloat( dist );
		tw.WriteFloat( height );
		tw.WriteFloat( yoko );
		tw.WriteFloat( okuyuki );

		tw.WriteFloat( fovy_deg );
		tw.WriteFloat( angle_x );
		tw.WriteFloat( angle_y );
		tw.WriteFloat( angle_z );

		tw.WriteFloat( pos_x );
		tw.WriteFloat( pos_y );
		tw.WriteFloat( pos_z );

		// The three enum fields cmt_id, type and next_id share the one-byte signed encoding, while
		// time, end_minus_time and the 2D heights use Int32.
		tw.WriteSByte( (sbyte)cmt_id );
		tw.WriteInt32( time );
		tw.WriteInt32( end_minus_time );
		tw.WriteSByte( (sbyte)next_id );
		tw.WriteInt32( head_2d );
		tw.WriteInt32( kosi_2d );
		tw.WriteFloat( shift_lim_top );
		tw.WriteFloat( shift_lim_bottom );
	}

	//-------------------------------------------------------------------------
	public override void TextRead( TextReader tr ) {
		// Reads tokens in exactly the order TextWrite produced them; each read advances the
		// reader's cursor past one comma.
		type = (ACT_CAMERA_TYPE)tr.ReadSByte();
		rate = tr.ReadFloat();

		dist = tr.ReadFloat();
		height = tr.ReadFloat();
		yoko = tr.ReadFloat();
		okuyuki = tr.ReadFloat();

		fovy_deg = tr.ReadFloat();

		angle_x = tr.ReadFloat();
		angle_y = tr.ReadFloat();
		angle_z = tr.ReadFloat();

		pos_x = tr.ReadFloat();
		pos_y = tr.ReadFloat();
		pos_z = tr.ReadFloat();

		// Each sbyte is cast straight back to its enum, so the numeric value is restored without
		// checking that it names a defined member.
		cmt_id = (ACT_CAM_MOT_ID)tr.ReadSByte();
		time = tr.ReadInt32();
		end_minus_time = tr.ReadInt32();
		next_id = (ACT_CAMERA)tr.ReadSByte();

		head_2d = tr.ReadInt32();
		kosi_2d = tr.ReadInt32();

		shift_lim_top = tr.ReadFloat();
		shift_lim_bottom = tr.ReadFloat();
	}
}
