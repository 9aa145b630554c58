using UnityEngine;

/// <summary>
/// デバッグログ画面表示.
/// </summary>
public class DebugLogView : SingletonBase<DebugLogView>
{
}
