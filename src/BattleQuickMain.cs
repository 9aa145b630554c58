/*
 * Drives the quick-battle top screen. On awake, a coroutine builds the background and top panel
 * inside the "battle_quick" UI group. It then waits until SendCompleteConnect sets
 * m_CompletedConnect before reading the room-list response from ConnectManager. It passes that
 * response to the top view and plays any skit scripts one after another. Destroying the singleton
 * clears both quick-battle UI groups.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public class BattleQuickMain : SingletonBase<BattleQuickMain>
{
	private bool m_CompletedConnect;
	private BattleQuickTop m_TopView;
	private BattleQuickRoomListResponse m_Response = null;

	private BattleQuickConnector m_Connector = new BattleQuickConnector();
	public BattleQuickConnector Connector { get { return this.m_Connector; } }
	public BattleQuickTop TopView { get { return this.m_TopView; } }
	public BattleQuickRoomListResponse Response { get { return this.m_Response; } }



	protected override void OnSingletonAwake()
	{
		StartCoroutine(buildScene());
	}

	protected override void OnSingletonDestroy()
	{
		UIManager.ClearGroup("battle_quick");
		UIManager.ClearGroup("battle_quick_prize_window");
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Map types 0 to 6 map to localized names; any other value gives string.Empty.
	/// </summary>
	public string GetMapType(int map_type)
	{
		switch(map_type)
		{
		case 0:  return Localization.instance.Get("OTHER_MAP_TYPE_EARTH");
		case 1:  return Localization.instance.Get("OTHER_MAP_TYPE_SPACE");
		case 2:  return Localization.instance.Get("OTHER_MAP_TYPE_WOODS");
		case 3:  return Localization.instance.Get("OTHER_MAP_TYPE_DESERT");
		case 4:  return Localization.instance.Get("OTHER_MAP_TYPE_SNOWFIELD");
		case 5:  return Localization.instance.Get("OTHER_MAP_TYPE_WILDERNESS");
		case 6:  return Localization.instance.Get("OTHER_MAP_TYPE_CITY");
		default: return string.Empty;
		}
	}

	/// <summary>
	/// Only battle type 0 has a name.
	/// </summary>
	public string GetBattleType(int battle_type)
	{
		switch(battle_type)
		{
		case 0: return Localization.instance.Get("BATTLE_QUICK_TEAM_DEATH_MATCH");
		}
		return string.Empty;
	}

	private IEnumerator buildScene()
	{
		UnityEngine.Debug.Log("battle quick top -step 1-");
		UIManager.BeginGroup("battle_quick");
		
		BgCommon.Create(BgCommon.ButtonNumDef.TWO, Localization.instance.Get("BATTLE_QUICK_TITLE"));
		
		var obj = UIManager.InstantiatePanel("Assets/Resources/Prefabs/BattleQuick/battle_quick_top.prefab", "ui");
		if (obj != null) { m_TopView = obj.GetComponent<BattleQuickTop>(); }
		
		UIManager.EndGroup();
		
		// Polls once per frame; nothing after this line runs until the connection flag is set.
		while (m_CompletedConnect == false) { yield return null; }

		this.m_Response = ConnectManager.Response<BattleQuickRoomListResponse>();
		
		if (TopView != null) { TopView.Init(this.m_Response); }
		
		if (m_Response.skit != null && m_Response.skit.skit_list != null) {
			SkitPlayer skitPlayer = null;
			bool isPlay = false;
			skitPlayer = SkitPlayer.Open("overlay");
			skitPlayer.DataModel = new SkitDataModel(m_Response.skit);
			// Each script plays to completion before the next starts: the callback clears isPlay,
			// and the loop yields until then. The player closes after the last script.
			foreach(SSvSkitScript skit in m_Response.skit.skit_list) {
				isPlay = true;
				skitPlayer.PlayScene(skit, () => isPlay = false);
				while(isPlay) { yield return null; }
			}
			skitPlayer.Close();
			skitPlayer = null;
		}

		UnityEngine.Debug.Log("battle quick top -build finish-");
	}
	
	private void SendCompleteConnect()
	{
		m_CompletedConnect = true;
	}

	private void SendMessageBack ()
	{
		SceneManager.BackScene();
	}
}
