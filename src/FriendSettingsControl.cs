using UnityEngine;

/// <summary>
/// フレンド設定のコンポーネント
/// </summary>
public class FriendSettingsControl : MonoBehaviour
{

}
