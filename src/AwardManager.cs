/*
 * Destroys its own GameObject in Start, on the first frame after creation.
 */
using UnityEngine;
/// <summary>
/// 報酬表示管理
/// </summary>
///
public class AwardManager : MonoBehaviour
{
	void Awake()
	{
	}
	
	void Start ()
	{
		Destroy(this.gameObject);
	}

	void OnDestroy()
	{
	}
};
