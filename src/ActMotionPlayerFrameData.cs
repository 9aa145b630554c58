/*
 * Saves a list of ActMotionPlayerParts as a one-byte count followed by each part's own output.
 * TextRead rebuilds the list by building each part before it reads itself.
 */
using UnityEngine;

[System.Serializable]
// ACTエディタモーションフレームデータ
public class ActMotionPlayerFrameData : ActBinaryData
{
	public ActMotionPlayerParts[] parts;				// 各パーツ番号ごとのデータ
	
	public ActMotionPlayerFrameData() { }
	// 値を指定
	public ActMotionPlayerFrameData(ActMotionPlayerParts[] _parts)
	{
		parts = _parts;
	}
	
	// テキストデータの書き出し
	public override void TextWrite(TextWriter tw)
	{
		// The count is one byte, so the list holds 0 to 255 parts.
		tw.WriteByte((byte)parts.Length);								// 個数,	１バイト
		for(int i = 0; i < parts.Length; i++){
			parts[i].TextWrite(tw);
		}
	}
	
	// テキストデータの読み込み
	public override void TextRead(TextReader tr)
	{
		int len = tr.ReadByte();										// sizeof(byte)
		parts = new ActMotionPlayerParts[len];
		for(int i = 0; i < len; i++){
			// Slots start null, so each part is built before reading.
			parts[i] = new ActMotionPlayerParts();
			parts[i].TextRead(tr);										// メンバ分のサイズ
		}
	}
}
