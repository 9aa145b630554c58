/*
 * Keeps one road view for each direction bit set in the cell's Road flags, creating views on
 * demand under this object and removing them when the bit clears. Show syncs the dictionary with
 * the flags for Up, Right and Down. PlayProgressAnimation starts each road's progress animation
 * and calls back after a delay. LightAllRoad switches every road between lit and unlit. Awake
 * creates the dictionary, so these methods depend on it having run.
 */
using System;
using System.Collections.Generic;


using System.Collections;
using UnityEngine;

public class QuestTreeMapRoadRootView : QuestTreeMapCellViewBase
{
	#region Constant
	private static readonly string PREFAB_DIR  = "Assets/Resources/" + UIManager.PREFAB_PATH + "Quest/QuestCellParts/Road/";
	private static readonly string PREFAB_FILE_NAME = "road_root.prefab";
	#endregion
	
	#region field
	private Dictionary<QuestTreeMapCell.RoadType, QuestTreeMapRoadView> roadTypeToRoadViewDict = null;
	public Dictionary<QuestTreeMapCell.RoadType, QuestTreeMapRoadView> RoadTypeToRoadViewDict { get { return roadTypeToRoadViewDict; } }
	#endregion

	#region MonoBehaviour function
	void Awake()
	{
		roadTypeToRoadViewDict = new Dictionary<QuestTreeMapCell.RoadType, QuestTreeMapRoadView>();
	}
	#endregion
	
	#region static function
	public static QuestTreeMapRoadRootView Create(Transform rootTrans)
	{
		string layerName = LayerMask.LayerToName(rootTrans.gameObject.layer);
		var obj = UIManager.Instantiate(PREFAB_DIR + PREFAB_FILE_NAME, layerName, UIAnchor.Side.Center
			, rootTrans);
		return obj.GetComponent<QuestTreeMapRoadRootView>();
	}
	#endregion
	
	#region public function
	public override void Show()
	{
		QuestTreeMapCell.RoadType rType = cell.Road;
		// RoadType is used as bit flags. A road of Up|Right shows those two views and removes a
		// Down view if one exists.
		Action<QuestTreeMapCell.RoadType> ShowRoad = (QuestTreeMapCell.RoadType _roadType) =>
							{
								// 1つずつチェックして、OnであればObjectを用意して表示する
								if((rType & _roadType) != QuestTreeMapCell.RoadType.None)
								{
									QuestTreeMapRoadView roadView = null;
									if(roadTypeToRoadViewDict.TryGetValue(_roadType, out roadView) == false)
									{
										// なければ追加する
										roadView = QuestTreeMapRoadView.Create(transform, _roadType);
										roadTypeToRoadViewDict.Add(_roadType, roadView);
									}

									// 表示する
									roadView.SetCell(cell);
									roadView.Show();
								}
								// OFFであれば、あれば消してあげるだけ
								else if(roadTypeToRoadViewDict.ContainsKey(_roadType))
								{
									var wk = roadTypeToRoadViewDict[_roadType];
									roadTypeToRoadViewDict.Remove(_roadType);
									wk.Remove();
								}
							};

		// あとはchainの情報を確認して、表示か非表示にする
		ShowRoad(QuestTreeMapCell.RoadType.Up);
		ShowRoad(QuestTreeMapCell.RoadType.Right);
		ShowRoad(QuestTreeMapCell.RoadType.Down);
	}

	public void PlayProgressAnimation(Action callback)
	{
		// 進行時演出
		float delaySec = 0;
		foreach (var roadView in roadTypeToRoadViewDict.Values)
		{
			// Each call overwrites delaySec, so the wait uses the clip length of the last road
			// enumerated, not the longest one.
			delaySec = roadView.PlayProgressAnimation();
		}
		
		// With no roads, delaySec stays 0 and the callback still goes through the coroutine rather
		// than running inside this call.
		StartCoroutine(CallBackDelay(delaySec, callback));
	}

	public void LightAllRoad(bool isLight)
	{
		foreach (var roadView in roadTypeToRoadViewDict.Values)
		{
			roadView.LightRoad(isLight);
		}
	}
	#endregion

	#region helper
	private void OperateLightRoad(Action<UISprite> dlgtToSpr)
	{
	}

	private void OperateBaseRoad(Action<UISprite> dlgtToSpr)
	{
	}

	private IEnumerator CallBackDelay(float delay, Action callback)
	{
		yield return new WaitForSeconds(delay);

		// A null callback just ends the coroutine after the wait.
		if(callback != null)
		{
			callback();
		}
	}
	#endregion

}
