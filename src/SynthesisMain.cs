/*
 * Builds the synthesis screen and hands it to a controller once the server data has arrived. Awake
 * starts the BuildScene coroutine. It waits for the scene manager, then creates the background,
 * the 2D roots, the drag view and the SynthesisView inside the synthesis_main UI group. It then
 * polls isCompleteConnect until SendCompleteConnect sets it. Only after that does it wrap the
 * MixListViewResponse in a SynthesisDataModel and attach a SynthesisController to drive the view.
 * The fade-out step tears the group down and stops the build, and destroy aborts a pending
 * request.
 */
using UnityEngine;
using System.Collections;

public class SynthesisMain : SingletonBase<SynthesisMain>
{
	public static readonly string groupName = "synthesis_main";
	
	bool isCompleteConnect;
	SynthesisDataModel m_DataModel;
	SynthesisController controller = null;
	
	protected override void OnSingletonAwake()
	{
		this.isCompleteConnect = false;
		// Started by name so that the StopCoroutine("BuildScene") call in SendCompleteFadeout can
		// stop it, because a stop by string only reaches coroutines that were started by string.
		this.StartCoroutine("BuildScene");
	}
	
	protected override void OnSingletonDestroy()
	{
		if( this.m_DataModel != null &&
			this.m_DataModel.IsConnecting )
		{
			this.m_DataModel.Abort();
		}
	}
	
	#region Workflow
	void SendCompleteFadein()
	{
	}
	void SendCompleteConnect()
	{
		this.isCompleteConnect = true;
	}
	void SendCompleteAssetBundle()
	{
	}
	void SendCompleteFadeout()
	{
		// Stopping first keeps a build that is still waiting from creating views in a group that
		// is being cleared.
		this.StopCoroutine("BuildScene");
		this.isCompleteConnect = false;
		UIManager.ClearGroup( groupName );
		ModalDialog.ClearAllDialog();	// モーダルウインドウ解除.
		CardUtils.CloseDetailWindow();	// カード詳細ウインドウ解除.
	}
	void SendMessageBack()
	{
		// Back is allowed while no controller exists yet, for example before the connection
		// finishes or when the response was null.
		if( this.controller == null ||
			this.controller.LockBack == false )
		{
			SceneManager.BackScene();
		}
	}
	#endregion
	
	#region BuildScene
	IEnumerator BuildScene()
	{
		while( SceneManager.Instance == null ) yield return null;
		
		SynthesisView view = null;
		
		UIManager.BeginGroup( groupName );
		{
			// The background's top-left title anchor is hidden on this screen.
			Transform title			= BgCommon.Create( BgCommon.ButtonNumDef.ONE ).transform.FindChild( "anc_top_left" );
			if( title != null )			title.gameObject.SetActive( false );
			
			AuxRoot2d				aux0		= UIManager.InstantiateRoot( "Assets/Resources/Prefabs/Unit/Compose/aux0_root_2d.prefab" ).GetComponent<AuxRoot2d>();
									UIManager.InstantiateRoot( "Assets/Resources/Prefabs/Unit/Compose/aux2_root_2d.prefab" );
			GameObject indicatorCardT		= UIManager.GetUIObject( "aux2_root_2d/camera/indicator/arrow_card_t" );
			GameObject indicatorCardB		= UIManager.GetUIObject( "aux2_root_2d/camera/indicator/arrow_card_b" );
			GameObject indicatorUnitT		= UIManager.GetUIObject( "aux2_root_2d/camera/indicator/arrow_unit_t" );
			if( indicatorUnitT != null )	indicatorUnitT.SetActive( false );
			GameObject indicatorUnitB		= UIManager.GetUIObject( "aux2_root_2d/camera/indicator/arrow_unit_b" );
			if( indicatorUnitB != null )	indicatorUnitB.SetActive( false );
			
			DragDropView dragView	= UIManager.InstantiatePanel( "Assets/Resources/Prefabs/View/drag_drop.prefab", "ui" ).GetComponent<DragDropView>();
							dragView.transform.localScale =  new Vector3(1.2f, 1.2f, 1.0f);
			view				= UIManager.Instantiate( "Assets/Resources/Prefabs/Synthesis/synthesis.prefab",  "ui_back", UIAnchor.Side.Center ).GetComponent<SynthesisView>();
			view.Setup( aux0, dragView, indicatorCardT, indicatorCardB );
		}
		UIManager.EndGroup();
		
		while( this.isCompleteConnect == false ) yield return null;
		
		MixListViewResponse response = ConnectManager.Response<MixListViewResponse>();
		// With no response nothing is attached, so the built screen stays without data and back is
		// never locked.
		if( response != null )
		{
			this.m_DataModel = new SynthesisDataModel( response );
			this.controller = this.gameObject.AddComponent<SynthesisController>();
			this.controller.Setup( this.m_DataModel, view );
		}
	}
	#endregion
}
