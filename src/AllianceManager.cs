/*
 * Drives the alliance screen's tab bar. Create builds the UI and calls Init, which reads the
 * alliance id, picks the first sub-screen from a scene argument, wires the four buttons and may
 * play a skit. Every tab and Back handler is gated by the static isDone flag: it clears the flag
 * at once, and in this class only Init sets it back to true. Switching tabs finds whichever of the
 * list, top, manage or member screens is open, slides it out and destroys it when the animation
 * ends, then creates the target screen with an animation type chosen from the screen that was
 * open. The OnClick handlers also push the departing screen onto the shared stack unless it is
 * already on top; the Back handlers leave the stack unchanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AllianceManager : SingletonBase<AllianceManager>
{
	/// <summary>
	/// Button references come from the prefab, and Init assigns their onClick handlers.
	/// </summary>
	[SerializeField]
	private UIEventListener m_BtnTop;
	[SerializeField]
	private UIEventListener	m_BtnMember;
	[SerializeField]
	private UIEventListener	m_BtnManage;
	[SerializeField]
	private UIEventListener m_BtnBoard;


	/// <summary>
	/// Static, so the id persists across instances; other screens read it through alliance_id.
	/// </summary>
	private static int	m_AllianceId;
	public static int alliance_id{
		get{
			return m_AllianceId;
		}
		// The setter reaches the buttons through Instance, so it throws if no manager exists.
		set{
			m_AllianceId = value;
			// A negative id stores the value but leaves both buttons as they were. Manage and
			// Board are shown only when the id matches the player's own alliance.
			if( m_AllianceId >= 0 ){
				if( m_AllianceId == PlayerContext.resource.alliance_id ){
					SingletonBase<AllianceManager>.Instance.m_BtnManage.GetComponent<NGUIWidgetSwitch>().SetActive( true );
					SingletonBase<AllianceManager>.Instance.m_BtnBoard.GetComponent<NGUIWidgetSwitch>().SetActive(true);
				}else{
					SingletonBase<AllianceManager>.Instance.m_BtnManage.GetComponent<NGUIWidgetSwitch>().SetActive( false );
					SingletonBase<AllianceManager>.Instance.m_BtnBoard.GetComponent<NGUIWidgetSwitch>().SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Returns false without doing anything if a manager already exists. Init is called through
	/// Instance, so the instantiated prefab must have become the singleton by the time the panel is
	/// created.
	/// </summary>
	public static bool Create()
	{
		if(SingletonBase<AllianceManager>.Instance != null) {
			return false;
		}
		UIManager.BeginGroup("alliance");
		UIManager.InstantiatePanel("Assets/Resources/Prefabs/Alliance/ui_alliance.prefab", "ui");
		UIManager.EndGroup();
		SingletonBase<AllianceManager>.Instance.Init();
		return true;
	}
	
	/// <summary>
	/// Static and true by default, so the first click after loading is accepted.
	/// </summary>
	static bool m_IsDone = true;
	
	public static bool	isDone{
		get{
			return m_IsDone;
		}
		// Besides storing the flag, this turns input events on the manager's object on or off,
		// which needs an existing Instance.
		set{
			m_IsDone = value;
			if(m_IsDone){
				SystemFunction.EnableEvents( SingletonBase<AllianceManager>.Instance.gameObject, true );
			}else{
				SystemFunction.DisableEvents( SingletonBase<AllianceManager>.Instance.gameObject, true );
			}
		}
	}

	public void OnClickTop( GameObject go )
	{
		// Ignores clicks while a transition is still in progress.
		if( isDone == false ){
			return;
		}
		isDone = false;

		// 2 means no sub-screen was open. Leaving List, Manage or Member changes it to 0, so going
		// from Manage to Top creates Top with 0.
		int	anim_type = 2;

		// The checks below allow Peek to return null.
		object temp_obj = AllianceMain.ObjStacker.Peek();
		if(SingletonBase<AllianceList>.Instance != null) {
			if( temp_obj == null || temp_obj.Equals(AllianceMain.ScreenStack.LIST) == false ) {
				AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.LIST);
			}
			// The old screen is destroyed only in the callback, after its slide animation has
			// finished.
			AllianceList.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceList>.Instance.gameObject);
			});
			anim_type = 0;
		}
		else if(SingletonBase<AllianceManage>.Instance != null) {
			if( temp_obj == null || temp_obj.Equals(AllianceMain.ScreenStack.MANAGE) == false ) {
				AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.MANAGE);
			}
			AllianceManage.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceManage>.Instance.gameObject);
			});
			anim_type = 0;
		}
		else if(SingletonBase<AllianceMember>.Instance != null) {
			if( temp_obj == null || temp_obj.Equals(AllianceMain.ScreenStack.MEMBER) == false ) {
				AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.MEMBER);
			}
			AllianceMember.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceMember>.Instance.gameObject);
			});
			anim_type = 0;
		}

		// The cached alliance is cleared, and Top is created before the request, because the
		// callback passed to RequestAlliance comes from the new AllianceTop instance.
		AllianceMain.Connector.Alliance = null;
		AllianceTop.Create( anim_type, true );
		
		AllianceMain.Connector.RequestAlliance(alliance_id, SingletonBase<AllianceTop>.Instance.callback_ConnectorResponse);
	}
	
	public void OnClickManage( GameObject go )
	{
		if( isDone == false ){
			return;
		}
		isDone = false;
		
		int	anim_type = 2;

		object temp_obj = AllianceMain.ObjStacker.Peek();
		if(SingletonBase<AllianceList>.Instance != null) {
			if( temp_obj == null || temp_obj.Equals(AllianceMain.ScreenStack.LIST) == false ) {
				AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.LIST);
			}
			AllianceList.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceList>.Instance.gameObject);
			});
			anim_type = 0;
		}
		else if(SingletonBase<AllianceTop>.Instance != null) {
			if( temp_obj == null || temp_obj.Equals(AllianceMain.ScreenStack.TOP) == false ) {
				AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.TOP);
			}
			// Leaving Top or Member plays slide 0 and gives anim_type 1, while leaving List plays
			// slide 1 and gives 0. The direction depends on which tab is being left.
			AllianceTop.Slide.PlayAnimation(0, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceTop>.Instance.gameObject);
			});
			anim_type = 1;
		}
		else if(SingletonBase<AllianceMember>.Instance != null) {
			if( temp_obj == null || temp_obj.Equals(AllianceMain.ScreenStack.MEMBER) == false ) {
				AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.MEMBER);
			}
			AllianceMember.Slide.PlayAnimation(0, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceMember>.Instance.gameObject);
			});
			anim_type = 1;
		}
		
		// The manage data is cleared and requested with a null callback before the screen is
		// created.
		AllianceMain.Connector.AllianceManage = null;
		AllianceMain.Connector.RequestAllianceManage(null);
		AllianceManage.Create( anim_type, true );
	}
	
	public void OnClickMember( GameObject go )
	{
		if( isDone == false ){
			return;
		}
		isDone = false;
		
		int	anim_type = 2;
		object temp_obj = AllianceMain.ObjStacker.Peek();
		if(SingletonBase<AllianceList>.Instance != null) {
			if( temp_obj == null || temp_obj.Equals(AllianceMain.ScreenStack.LIST) == false ) {
				AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.LIST);
			}
			AllianceList.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceList>.Instance.gameObject);
			});
			anim_type = 0;
		}
		else if(SingletonBase<AllianceTop>.Instance != null) {
			if( temp_obj == null || temp_obj.Equals(AllianceMain.ScreenStack.TOP) == false ) {
				AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.TOP);
			}
			AllianceTop.Slide.PlayAnimation(0, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceTop>.Instance.gameObject);
			});
			anim_type = 1;
		}
		else if(SingletonBase<AllianceManage>.Instance != null) {
			if( temp_obj == null || temp_obj.Equals(AllianceMain.ScreenStack.MANAGE) == false ) {
				AllianceMain.ObjStacker.Push(AllianceMain.ScreenStack.MANAGE);
			}
			AllianceManage.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceManage>.Instance.gameObject);
			});
			anim_type = 0;
		}
		
		// No request is made here, unlike the Top and Manage tabs; only the screen and the title
		// change.
		AllianceMember.Create( anim_type, true );

		BgCommon.title.text = Localization.instance.Get("ALLIANCE_MEMBER");
	}

	public void OnClickBoard( GameObject go )
	{
		if( isDone == false ){
			return;
		}
		isDone = false;

		// Moves to the board scene, and isDone stays false in this class.
		SceneManager.ChangeScene("board", SceneManager.Type.Object, true, new KeyValuePair<string, object>[0]);
	}
	
	/// <summary>
	/// Same transition as OnClickTop, without pushing the departing screen onto the stack.
	/// </summary>
	public void BackTop()
	{
		if( isDone == false ){
			return;
		}
		isDone = false;
		
		int	anim_type = 2;

		if(SingletonBase<AllianceList>.Instance != null) {
			AllianceList.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceList>.Instance.gameObject);
			});
			anim_type = 0;
		}
		else if(SingletonBase<AllianceManage>.Instance != null) {
			AllianceManage.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceManage>.Instance.gameObject);
			});
			anim_type = 0;
		}
		else if(SingletonBase<AllianceMember>.Instance != null) {
			AllianceMember.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceMember>.Instance.gameObject);
			});
			anim_type = 0;
		}
		
		AllianceMain.Connector.Alliance = null;

		AllianceTop.Create( anim_type, true );
		
		AllianceMain.Connector.RequestAlliance(alliance_id, SingletonBase<AllianceTop>.Instance.callback_ConnectorResponse);
	}
	
	/// <summary>
	/// Mirrors OnClickManage without touching the stack.
	/// </summary>
	public void BackManage()
	{
		if( isDone == false ){
			return;
		}
		isDone = false;
		
		int	anim_type = 2;

		if(SingletonBase<AllianceList>.Instance != null) {
			AllianceList.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceList>.Instance.gameObject);
			});
			anim_type = 0;
		}
		else if(SingletonBase<AllianceTop>.Instance != null) {
			AllianceTop.Slide.PlayAnimation(0, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceTop>.Instance.gameObject);
			});
			anim_type = 1;
		}
		else if(SingletonBase<AllianceMember>.Instance != null) {
			AllianceMember.Slide.PlayAnimation(0, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceMember>.Instance.gameObject);
			});
			anim_type = 1;
		}
		
		AllianceMain.Connector.AllianceManage = null;
		AllianceMain.Connector.RequestAllianceManage(null);

		AllianceManage.Create( anim_type, true );
	}
	
	/// <summary>
	/// Mirrors OnClickMember without touching the stack.
	/// </summary>
	public void BackMember()
	{
		if( isDone == false ){
			return;
		}
		isDone = false;
		
		int	anim_type = 2;
		if(SingletonBase<AllianceList>.Instance != null) {
			AllianceList.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceList>.Instance.gameObject);
			});
			anim_type = 0;
		}
		else if(SingletonBase<AllianceTop>.Instance != null) {
			AllianceTop.Slide.PlayAnimation(0, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceTop>.Instance.gameObject);
			});
			anim_type = 1;
		}
		else if(SingletonBase<AllianceManage>.Instance != null) {
			AllianceManage.Slide.PlayAnimation(1, () => 
			{
				UnityEngine.Object.Destroy(SingletonBase<AllianceManage>.Instance.gameObject);
			});
			anim_type = 0;
		}
		
		AllianceMember.Create( anim_type, true );
		
		BgCommon.title.text = Localization.instance.Get("ALLIANCE_MEMBER");
	}
	
	public void EnableButtons()
	{
		// Checks the singleton, not this instance, before touching the four buttons.
		if(SingletonBase<AllianceManager>.Instance != null) {
			SystemFunction.EnableButton( m_BtnTop.gameObject );
			SystemFunction.EnableButton( m_BtnMember.gameObject );
			SystemFunction.EnableButton( m_BtnManage.gameObject );
			SystemFunction.EnableButton( m_BtnBoard.gameObject );
		}
	}
	
	public void DisableButtons()
	{
		if(SingletonBase<AllianceManager>.Instance != null) {
			SystemFunction.DisableButton( m_BtnTop.gameObject );
			SystemFunction.DisableButton( m_BtnMember.gameObject );
			SystemFunction.DisableButton( m_BtnManage.gameObject );
			SystemFunction.DisableButton( m_BtnBoard.gameObject );
		}
	}

	private void	Init()
	{
		// This also re-enables events on the manager's object.
		isDone = true;

		// Connector.Alliance must already be loaded. Setting the id here also shows or hides
		// Manage and Board.
		alliance_id = AllianceMain.Connector.Alliance.alliance_id;
		
		GameObject go = null;
		
		// KeyValuePair系 //
		object request_list = 0;
		// When the key is missing, TryGetValue sets request_list to null. It is reset to 0 because
		// unboxing null to int below would throw. With null args the default 0 is kept.
		if(SceneManager.CurrentScene.args != null && !SceneManager.CurrentScene.args.TryGetValue("request_list", out request_list)) {
			request_list = 0;
		}
		
		// 0 opens Top with animation type 2.
		if((int)request_list == 0)
		{
			AllianceTop.Create( 2, true );
		}
		else if((int)request_list > 0)
		{
			// Any positive value opens the list panel directly. 1 or 3 requests the
			// received-request list, 2 the report list, both from page 1. Other positive values
			// open the panel without a request. A negative value creates no sub-screen.
			UIManager.BeginGroup(AllianceMain.GetGroupName(AllianceMain.Group.MANAGE_CHILD));
			go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Alliance/ui_alliance_list.prefab", "ui");
			if(request_list.Equals(1) || request_list.Equals(3)) {
				AllianceMain.Connector.RequestAllianceReceiveReqList(1, go.GetComponent<AllianceList>().callback_ConnectorResponse);
			} else if(request_list.Equals(2)) {
				AllianceMain.Connector.RequestAllianceReportList(1, go.GetComponent<AllianceList>().callback_ConnectorResponse);
			}
			UIManager.EndGroup();
			BgCommon.title.text = Localization.instance.Get("ALLIANCE_REQUEST_LIST");
		}

		// Handlers are wired only after the first sub-screen is set up.
		m_BtnMember.onClick = this.OnClickMember;
		m_BtnManage.onClick = this.OnClickManage;
		m_BtnTop.onClick = this.OnClickTop;
		m_BtnBoard.onClick = this.OnClickBoard;

		// A skit plays only when the skit, both of its lists are present and there is at least one
		// message.
		if(AllianceMain.Connector.Alliance.skit != null
		   && AllianceMain.Connector.Alliance.skit.skit_list != null
		   && AllianceMain.Connector.Alliance.skit.message_list != null
		   && AllianceMain.Connector.Alliance.skit.message_list.Length > 0) {
			m_Player = SkitPlayer.Open("overlay");
			m_Player.DataModel = new SkitDataModel(AllianceMain.Connector.Alliance.skit);
			// Plays from the first scene, then closes the player and clears the reference when
			// playback ends.
			m_Player.PlaySceneAt(0, () => {
				m_Player.Close();
				m_Player = null;
			});
		}
	}

	/// <summary>
	/// Holds the open skit player; it is null when no skit is playing.
	/// </summary>
	SkitPlayer m_Player;

}
