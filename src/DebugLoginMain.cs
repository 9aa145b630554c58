using UnityEngine;

/// <summary>
/// Debug ログイン シーン.
/// </summary>
public class DebugLoginMain : SingletonBase<DebugLoginMain>
{
}
