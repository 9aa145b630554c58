using UnityEngine;

/// <summary>
/// 招待クラス
/// </summary>
public class InviteUtil 
{
	/// <summary>
	/// 招待ページを取得(openUrlに渡すため末尾に招待コードをつける)
	/// </summary>
	/// <returns>The invite page UR.</returns>
	public static string GetInvitePageURL( SSvInviteDispInfo info ){
		// A disabled or null info gives an empty string, so callers should check for that before
		// opening the page.
		if( info != null && info.enable != 0){
			return info.url + "?invite_code=" + info.code + "&invite_num=" + info.num;
		}
		return string.Empty;
	}
}
