/*
 * Runs the colony view: camera control, building placement and move, tile selection by tap or long
 * press, harvesting and expansion areas. In Update, m_Proc steps once through Init, then Wait,
 * then Loading; Loading spawns one queued building and opens one expansion area per frame until
 * both queues are empty. In LateUpdate, m_LateProc runs Control, Move or Harvest to drive the
 * camera, and the matching helper behaviour component is switched on to match. Finger gesture
 * handlers turn screen touches into grid tiles by raycasting onto the "object_collider" layer.
 * From there they open selection scenes or start a placement. Placements and edits are sent as
 * server requests through Connector, and the matching Callback method updates the scene when the
 * reply arrives. A separate Mode value, with a single saved previous mode, tracks Normal, Move,
 * Harvest and FullView and hides or shows the main UI as it changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ColonyController : SingletonBase<ColonyController>
{
	/// <summary>
	/// Half-extents of the 40 x 60 tile grid in world units. The same 20/30 and 40/60 values appear
	/// as literals in the coordinate helpers, BuildPosition and IsEmpty, so they must change
	/// together.
	/// </summary>
	private const float BUILD_LIMIT_X = 20f;
	private const float BUILD_LIMIT_Z = 30f;
	private const float COLONY_ROTATE_DELTA = 0.003f;
	/// <summary>
	/// Pinch thresholds: HandlerPinch enters full view when delta drops below -8 and leaves it when
	/// delta goes above 4, comparing with the same literal values.
	/// </summary>
	private const float FULL_VIEW_PINCH_DELTA = -8f;
	private const float NORMAL_VIEW_PINCH_DELTA = 4f;
	private const float BLDG_MOVE_CAMERA_FOLLOW_SPEED = 0.02f;
	private const float AIM_CAMERA_SPEED = 0.1f;
	private const float AIM_CAMERA_SCOPE = 0.1f;

	/// <summary>
	/// Returns null when no ColonyBase singleton exists; OnSingletonDestroy checks for this before
	/// unsubscribing.
	/// </summary>
	private ColonyConnector Connector
	{
		get
		{
			return (!(SingletonBase<ColonyBase>.Instance != null)) ? null : SingletonBase<ColonyBase>.Instance.Connector;
		}
	}

	public ColonyTutorialSequencer TutorialSeq
	{
		get
		{
			return SingletonBase<ColonyTutorialSequencer>.Instance;
		}
	}

	public Camera ColonyCamera
	{
		get
		{
			return this.m_ObjectCamera;
		}
	}

	public Transform ColonyTransform
	{
		get
		{
			return this.m_ColonyTransform;
		}
	}

	public Transform ColonyFloor
	{
		get
		{
			return this.m_ColonyFloor;
		}
	}

	public float MoveFactor
	{
		get
		{
			return this.m_MoveFactor;
		}
	}

	public float DistanceLimitMin
	{
		get
		{
			return this.m_DistanceLimitMin;
		}
	}

	public float DistanceLimitMax
	{
		get
		{
			return this.m_DistanceLimitMax;
		}
	}

	public float DistanceFactor
	{
		get
		{
			return this.m_DistanceFactor;
		}
	}

	public float Distance { get; set; }

	public float RotateLimitMinY
	{
		get
		{
			return this.m_RotateLimitMinY;
		}
	}

	public float RotateLimitMaxY
	{
		get
		{
			return this.m_RotateLimitMaxY;
		}
	}

	public float RotateSpeedY
	{
		get
		{
			return this.m_RotateSpeedY;
		}
	}

	public float RotateLimitMinX
	{
		get
		{
			return this.m_RotateLimitMinX;
		}
	}

	public float RotateLimitMaxX
	{
		get
		{
			return this.m_RotateLimitMaxX;
		}
	}

	public float RotateSpeedX
	{
		get
		{
			return this.m_RotateSpeedX;
		}
	}

	public Transform CameraViewInitTransform
	{
		get
		{
			return this.m_CameraViewInitTransform;
		}
	}

	public Transform CameraViewFullTransform
	{
		get
		{
			return this.m_CameraViewFullTransform;
		}
	}

	public Transform CameraViewTutorialHarvestTransform
	{
		get
		{
			return this.m_CameraViewTutorialHarvestTransform;
		}
	}

	public TweenTransform TweenCamera
	{
		get
		{
			return this.m_TweenCamera;
		}
	}

	public float MoveInertiaX
	{
		get
		{
			return this.m_MoveInertiaX;
		}
		set
		{
			this.m_MoveInertiaX = value;
		}
	}

	public float MoveInertiaZ
	{
		get
		{
			return this.m_MoveInertiaZ;
		}
		set
		{
			this.m_MoveInertiaZ = value;
		}
	}

	public SSvTownTileBaseData BldgData
	{
		get
		{
			return this.m_BldgData;
		}
		set
		{
			this.m_BldgData = value;
		}
	}

	public int BuildPositionX
	{
		get
		{
			return this.m_BldgMovePositionX;
		}
		set
		{
			this.m_BldgMovePositionX = value;
		}
	}

	public int BuildPositionY
	{
		get
		{
			return this.m_BldgMovePositionY;
		}
		set
		{
			this.m_BldgMovePositionY = value;
		}
	}

	public Vector3 SelectBldgPosition
	{
		get
		{
			return this.m_SelectBldgPosition;
		}
	}

	public GameObject SelectBldgObject
	{
		get
		{
			return this.m_SelectBldgObject;
		}
	}

	public SSvTownTileInfo SelectBldgTile
	{
		get
		{
			return this.m_SelectBldgTile;
		}
		set
		{
			this.m_SelectBldgTile = value;
		}
	}

	public SSvTownExtensionArea ExpansionArea
	{
		get
		{
			return this.m_ExpansionArea;
		}
	}

	public ColonyBldgManager BuildManager
	{
		get
		{
			return this.m_BldgManager;
		}
	}

	public ColonyHarvestController HarvestController
	{
		get
		{
			return this.m_HarvestController;
		}
	}

	public ColonyController.ControlType CtrlType
	{
		get
		{
			return this.m_ControlType;
		}
		set
		{
			this.m_ControlType = value;
		}
	}

	/// <summary>
	/// Delegate equality compares target and method, so a fresh Action bound to this.Control equals
	/// the one stored in m_LateProc. The same test is used for IsMove and IsHarvest and in every
	/// guard below.
	/// </summary>
	public bool IsControl
	{
		get
		{
			return this.m_LateProc.Func == new Action(this.Control);
		}
	}

	public bool IsMove
	{
		get
		{
			return this.m_LateProc.Func == new Action(this.Move);
		}
	}

	public bool IsHarvest
	{
		get
		{
			return this.m_LateProc.Func == new Action(this.Harvest);
		}
	}

	public bool UseCp { get; set; }

	public Transform PivotTutorialBuildCapital
	{
		get
		{
			return this.m_PivotTutorialBuildCapital;
		}
	}

	public bool IsModeNormal
	{
		get
		{
			return this.m_Mode == ColonyController.Mode.Normal;
		}
	}

	public bool IsModeMove
	{
		get
		{
			return this.m_Mode == ColonyController.Mode.Move;
		}
	}

	public bool IsModeHarvest
	{
		get
		{
			return this.m_Mode == ColonyController.Mode.Harvest;
		}
	}

	public bool IsModeFullView
	{
		get
		{
			return this.m_Mode == ColonyController.Mode.FullView;
		}
	}

	public Action ReloadDelegate
	{
		get
		{
			return this.m_ReloadDelegate;
		}
		set
		{
			this.m_ReloadDelegate = value;
		}
	}

	/// <summary>
	/// True once the Init → Wait → Loading chain has finished and Loading has cleared m_Proc.Func.
	/// </summary>
	public bool IsLoaded
	{
		get
		{
			return this.m_Proc.Func == null;
		}
	}

	/// <summary>
	/// m_LateProc starts empty and only gets a function when Init calls ChangeControl. Until then
	/// LateUpdate drives nothing.
	/// </summary>
	private void Start()
	{
		this.m_Proc = new Procedure(new Action(this.Init));
		this.m_LateProc = new Procedure();
	}

	/// <summary>
	/// Advances the loading chain; after loading completes, Func is null.
	/// </summary>
	private void Update()
	{
		this.m_Proc.Execute();
	}

	/// <summary>
	/// Runs whichever camera procedure is current: Control, Move, Harvest, or nothing during full
	/// view.
	/// </summary>
	private void LateUpdate()
	{
		this.m_LateProc.Execute();
	}

	/// <summary>
	/// Every handler subscribed here is removed in OnDisable, so a disabled controller receives no
	/// gestures.
	/// </summary>
	private void OnEnable()
	{
		FingerGestures.OnFingerDown += this.HandlerFingerDown;
		FingerGestures.OnFingerUp += this.HandlerFingerUp;
		FingerGestures.OnTap += this.HandlerTap;
		FingerGestures.OnLongPress += this.HandlerLongPress;
		FingerGestures.OnPinchMove += this.HandlerPinch;
	}

	private void OnDisable()
	{
		FingerGestures.OnFingerDown -= this.HandlerFingerDown;
		FingerGestures.OnFingerUp -= this.HandlerFingerUp;
		FingerGestures.OnTap -= this.HandlerTap;
		FingerGestures.OnLongPress -= this.HandlerLongPress;
		FingerGestures.OnPinchMove -= this.HandlerPinch;
	}

	/// <summary>
	/// Keeps the enabled behaviour component in step with the LateProc function. The early return
	/// stops a repeated call from re-enabling components that are already set.
	/// </summary>
	public void ChangeControl()
	{
		if (this.m_LateProc.Func == new Action(this.Control))
		{
			return;
		}
		this.m_ControlBehaviour.enabled = true;
		this.m_BuildBehaviour.enabled = false;
		this.m_HarvestBehaviour.enabled = false;
		this.m_LateProc.Func = new Action(this.Control);
	}

	/// <summary>
	/// Entered from HandlerFingerDown when the finger lands on the building being placed; Move then
	/// scrolls the camera after it.
	/// </summary>
	public void ChangeBldgMove()
	{
		if (this.m_LateProc.Func == new Action(this.Move))
		{
			return;
		}
		this.m_ControlBehaviour.enabled = false;
		this.m_BuildBehaviour.enabled = true;
		this.m_HarvestBehaviour.enabled = false;
		this.m_LateProc.Func = new Action(this.Move);
	}

	public void ChangeHarvest()
	{
		if (this.m_LateProc.Func == new Action(this.Harvest))
		{
			return;
		}
		this.m_BuildBehaviour.enabled = false;
		this.m_ControlBehaviour.enabled = false;
		this.m_HarvestBehaviour.enabled = true;
		this.m_LateProc.Func = new Action(this.Harvest);
	}

	/// <summary>
	/// Only one previous mode is stored. Entering Harvest from Move and returning restores Move,
	/// but a second nested change would overwrite the saved mode.
	/// </summary>
	public void ChangeModeHarvest()
	{
		if (this.IsModeHarvest)
		{
			return;
		}
		this.m_ModePrev = this.m_Mode;
		this.m_Mode = ColonyController.Mode.Harvest;
		SingletonBase<ColonyBase>.Instance.HideExceptResource();
	}

	public void ReturnModeHarvest()
	{
		if (!this.IsModeHarvest)
		{
			return;
		}
		this.m_Mode = this.m_ModePrev;
		SingletonBase<ColonyBase>.Instance.ShowExceptResource();
	}

	/// <summary>
	/// Clearing m_LateProc.Func stops Control and Move from moving the camera while the full-view
	/// tween plays. ReturnModeFullView restores control through ChangeControl.
	/// </summary>
	public void ChangeModeFullView()
	{
		if (this.IsModeFullView)
		{
			return;
		}
		this.m_BuildBehaviour.enabled = false;
		this.m_ControlBehaviour.enabled = false;
		this.m_HarvestBehaviour.enabled = false;
		this.m_LateProc.Func = null;
		this.m_ModePrev = this.m_Mode;
		this.m_Mode = ColonyController.Mode.FullView;
		this.m_AreaManager.Hide();
		SingletonBase<ColonyBase>.Instance.ChangeInfo(ColonyBase.Info.None);
		SingletonBase<ColonyBase>.Instance.HideMainUI();
	}

	/// <summary>
	/// Called from FinishedChangeView once the tween back to the initial or aim view ends.
	/// </summary>
	public void ReturnModeFullView()
	{
		if (!this.IsModeFullView)
		{
			return;
		}
		this.ChangeControl();
		this.m_Mode = this.m_ModePrev;
		this.m_AreaManager.Show();
		SingletonBase<ColonyBase>.Instance.ReturnInfo();
		SingletonBase<ColonyBase>.Instance.ShowMainUI();
	}

	public void ChangeModeMove()
	{
		if (this.IsModeMove)
		{
			return;
		}
		this.m_ModePrev = this.m_Mode;
		this.m_Mode = ColonyController.Mode.Move;
		SingletonBase<ColonyBase>.Instance.HideMainUI();
	}

	public void ReturnModeMove()
	{
		if (!this.IsModeMove)
		{
			return;
		}
		this.m_Mode = this.m_ModePrev;
		SingletonBase<ColonyBase>.Instance.ShowMainUI();
	}

	/// <summary>
	/// New placements use uid 0 and level 1.
	/// </summary>
	public void Build(short id)
	{
		this.Build(id, 0L, 1);
	}

	/// <summary>
	/// Starts placing a building: puts a ghost object where the camera's centre ray meets the
	/// ground, adds the OK/NG footprint markers and the confirm UI, snaps it to the grid, and
	/// switches to Move mode. Nothing is created when the centre ray hits no "object_collider".
	/// </summary>
	public void Build(short id, long uid, int level)
	{
		this.m_BldgData = DataContext.GetColonyBldgData(id);
		this.m_BuildUniqID = uid;
		this.m_MoveInertiaX = 0f;
		this.m_MoveInertiaZ = 0f;
		RaycastHit raycastHit;
		Ray ray = new Ray(this.ColonyCamera.transform.position, this.ColonyCamera.transform.forward);
		if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("object_collider")))
		{
			SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(id);
			Vector3 point;
			// During the build-repair tutorial, the placement starts at a fixed pivot instead of
			// the centre of the view.
			if (TutorialManager.IsColonyBuildRepair)
			{
				point = this.m_PivotTutorialBuildStartRepair.position;
			}
			else
			{
				point = raycastHit.point;
			}
			// The ghost goes on the "object" layer so that HandlerFingerDown's raycast on that
			// layer detects a drag on it.
			this.m_TargetBldgObject = ColonyDef.CreateBldg(colonyBldgData, raycastHit.transform);
			NGUITools.SetLayer(this.m_TargetBldgObject, LayerMask.NameToLayer("object"));
			this.m_RangeObject = this.CreateBldgMoveObject(this.m_TargetBldgObject.transform, (int)colonyBldgData.size_w, (int)colonyBldgData.size_h);
			BoxCollider boxCollider = this.m_TargetBldgObject.GetComponent<BoxCollider>();
			if (boxCollider == null)
			{
				boxCollider = this.m_TargetBldgObject.AddComponent<BoxCollider>();
			}
			boxCollider.center = Vector3.zero;
			// Collider size is the footprint in tiles, with zero depth.
			boxCollider.size = new Vector3((float)colonyBldgData.size_w, (float)colonyBldgData.size_h, 0f);
			this.m_BuildConfirmObject = this.CreateConfirm("ui", this.m_TargetBldgObject, new UIEventListener.VoidDelegate(this.OnClickBuildOk), new UIEventListener.VoidDelegate(this.OnClickBuildCancel), colonyBldgData);
			// InitBldgPosition sets the previous tile to -1, so the first BuildPosition always
			// counts as a change and builds the efficiency target markers.
			this.InitBldgPosition((sbyte)level);
			this.SetBldgPosition(point, (int)colonyBldgData.size_w, (int)colonyBldgData.size_h);
			SSvTownTileLevel colonyBldgLevelData = DataContext.GetColonyBldgLevelData(colonyBldgData.id, (sbyte)level);
			// The range ring is drawn only for levels with a positive valid_range, and it is
			// parented to the ghost so it moves with it.
			if (colonyBldgLevelData.valid_range > 0)
			{
				this.m_EfficientAreaObject = this.CreateEfficientAreaEffect(this.m_TargetBldgObject.transform.position, this.m_TargetBldgObject.transform, (int)colonyBldgData.size_w, (int)colonyBldgData.size_h, (int)colonyBldgLevelData.valid_range);
			}
			this.CreateEfficientAreaEffects(this.m_BldgData.type);
			this.ChangeModeMove();
		}
	}

	/// <summary>
	/// Copies the selection into m_ReferenseBldgTile before the request, because CallbackBuildup
	/// reads that copy after ReleaseSelectBldg has cleared the selection.
	/// </summary>
	public void BuildupBldg(short rebuild_id, bool is_cp)
	{
		this.m_ReferenseBldgTile = this.m_SelectBldgTile;
		this.Connector.RequestLevelUp(this.m_ReferenseBldgTile.uniq_id, this.m_ReferenseBldgTile.x, this.m_ReferenseBldgTile.y, rebuild_id, is_cp, new Action<bool>(this.CallbackBuildup));
	}

	public void InitBldgPosition(sbyte level)
	{
		this.m_TileLevel = level;
		this.InitBldgPosition();
	}

	/// <summary>
	/// -1 marks "no tile yet" for both the current and the previous placement tile.
	/// </summary>
	public void InitBldgPosition()
	{
		this.m_BldgMovePositionX = -1;
		this.m_BldgMovePositionY = -1;
		this.m_BldgMovePositionPrevX = -1;
		this.m_BldgMovePositionPrevY = -1;
	}

	/// <summary>
	/// Snaps first, so CheckBuild tests the new m_BldgMovePositionX/Y and not the old ones.
	/// </summary>
	public void SetBldgPosition(Vector3 pos, int w, int h)
	{
		this.BuildPosition(pos, w, h);
		this.CheckBuild(w, h, this.m_SelectBldgTile);
	}

	/// <summary>
	/// Destroys every selection effect, but not m_TargetBldgObject or the confirm UI; those are
	/// handled by the build and move paths.
	/// </summary>
	public void ReleaseSelectBldg()
	{
		this.RemoveRange();
		this.RemoveEfficient();
		this.RemoveEfficientTarget();
		this.RemoveEfficientAreas();
		this.m_SelectBldgObject = null;
		this.m_SelectBldgTile = null;
	}

	/// <summary>
	/// Turns level plates and product balloons on or off only when ColonyBase's flag and the
	/// manager's current state disagree, so repeated calls do nothing.
	/// </summary>
	public void ChangeInfo()
	{
		if (SingletonBase<ColonyBase>.Instance.IsLevel && !this.m_BldgManager.IsShowLevel)
		{
			this.m_BldgManager.ShowLevel();
		}
		else if (!SingletonBase<ColonyBase>.Instance.IsLevel && this.m_BldgManager.IsShowLevel)
		{
			this.m_BldgManager.HideLevel();
		}
		if (SingletonBase<ColonyBase>.Instance.IsBalloon && !this.m_BldgManager.IsShowProduct)
		{
			this.m_BldgManager.ShowProduct();
		}
		else if (!SingletonBase<ColonyBase>.Instance.IsBalloon && this.m_BldgManager.IsShowProduct)
		{
			this.m_BldgManager.HideProduct();
		}
	}

	public void ShowHarvestIconOnly()
	{
		this.m_BldgManager.ShowHarvestOnly();
	}

	public void EndHarvest()
	{
		this.m_BldgManager.EndHarvest();
	}

	public void ReturnHarvestIcon()
	{
		this.m_BldgManager.UpdateIcon();
	}

	/// <summary>
	/// Screen point to ground hit. Used by tap, long press and combo harvest before converting the
	/// hit to a tile.
	/// </summary>
	public bool IsObjectColliderHit(ref Vector2 fingerPos, out RaycastHit hit)
	{
		Ray ray = this.m_ObjectCamera.ScreenPointToRay(fingerPos);
		return Physics.Raycast(ray, out hit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("object_collider"));
	}

	/// <summary>
	/// World x to tile column: 20 - ceil(x). For example, x = 3.4 gives ceil 4, so column 16.
	/// Columns grow toward negative world x. Results outside 0..39 are possible, and callers check
	/// them.
	/// </summary>
	public int GetTilePosX(float x)
	{
		int num = Mathf.CeilToInt(x);
		return 40 - (num + 20);
	}

	/// <summary>
	/// World z to tile row: 30 - ceil(z). For example, z = -5.2 gives ceil -5, so row 35.
	/// </summary>
	public int GetTilePosY(float y)
	{
		int num = Mathf.CeilToInt(y);
		return 60 - (num + 30);
	}

	/// <summary>
	/// Inverse mapping without rounding: 20 - x. Callers pass a tile index plus half the footprint
	/// to get a building's world centre.
	/// </summary>
	public float GetWorldPosX(float x)
	{
		return 40f - (x + 20f);
	}

	public float GetWorldPosY(float y)
	{
		return 60f - (y + 30f);
	}

	/// <summary>
	/// Returns the touchable tile whose footprint covers (x, y), or null outside the 40 x 60 grid
	/// or when no tile list exists. A linear scan returns the first match.
	/// </summary>
	public SSvTownTileInfo GetBldg(int x, int y)
	{
		if (x < 0 || x >= 40)
		{
			return null;
		}
		if (y < 0 || y >= 60)
		{
			return null;
		}
		if (this.Connector.Tiles == null)
		{
			return null;
		}
		SSvTownTileInfo[] tiles = this.Connector.Tiles;
		foreach (SSvTownTileInfo ssvTownTileInfo in tiles)
		{
			SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(ssvTownTileInfo.cur_tile_id);
			// Tiles whose data has is_touch 0 are never returned, so taps pass through them.
			if (colonyBldgData.is_touch != 0)
			{
				if ((int)ssvTownTileInfo.x <= x && x < (int)ssvTownTileInfo.x + (int)colonyBldgData.size_w)
				{
					if ((int)ssvTownTileInfo.y <= y && y < (int)ssvTownTileInfo.y + (int)colonyBldgData.size_h)
					{
						return ssvTownTileInfo;
					}
				}
			}
		}
		return null;
	}

	public void AddHarvestList(SSvTownTileInfo tile)
	{
		this.m_HarvestController.Add(tile);
	}

	public void ReleaseSelectArea()
	{
		this.m_ExpansionArea = null;
	}

	/// <summary>
	/// Turns a closed expansion area into an opened one by moving its mesh UVs from the "closed"
	/// texture region to the "opened" region and setting all vertex colours to white. It then adds
	/// ornaments, wakes onboard effects and removes the board and waste pivots.
	/// </summary>
	public void OpenExpansionArea(MeshFilter mf)
	{
		Mesh mesh = mf.mesh;
		Vector2[] array = new Vector2[mesh.uv.Length];
		Color32[] array2 = new Color32[mesh.colors32.Length];
		Array.Copy(mesh.uv, array, array.Length);
		for (int i = 0; i < array2.Length; i++)
		{
			array2[i] = Color.white;
		}
		// UV offset per axis, normalised by texture size. For example, a closed rect at pixel x
		// 512, an opened rect at x 0 and a 1024-wide texture give a shift of 0.5.
		float num = (float)(this.m_GroundClosedUv.x - this.m_GroundOpenedUv.x) / (float)this.m_TextureSize.w;
		float num2 = (float)(this.m_GroundClosedUv.y - this.m_GroundOpenedUv.y) / (float)this.m_TextureSize.h;
		float num3 = (float)(this.m_RoadClosedUv.x - this.m_RoadOpenedUv.x) / (float)this.m_TextureSize.w;
		float num4 = (float)(this.m_RoadClosedUv.y - this.m_RoadOpenedUv.y) / (float)this.m_TextureSize.h;
		for (int j = 0; j < array.Length; j++)
		{
			// Each UV is converted to whole texture pixels so it can be tested against the IntRect
			// regions. A vertex in both regions gets both shifts.
			int x = Mathf.RoundToInt(array[j].x * (float)this.m_TextureSize.w);
			int y = Mathf.RoundToInt(array[j].y * (float)this.m_TextureSize.h);
			if (this.m_GroundClosedUv.Contains(x, y))
			{
				array[j].x -= num;
				array[j].y -= num2;
			}
			if (this.m_RoadClosedUv.Contains(x, y))
			{
				array[j].x -= num3;
				array[j].y -= num4;
			}
		}
		mesh.uv = array;
		mesh.colors32 = array2;
		// Ornament prefabs are spawned only at high quality. At low quality, Wait deletes the same
		// pivots from opened areas instead.
		if (OptionContext.IsQualityHigh)
		{
			Transform[] componentsInChildren = mf.transform.GetComponentsInChildren<Transform>();
			for (int k = componentsInChildren.Length - 1; k >= 0; k--)
			{
				Transform transform = componentsInChildren[k];
				if (string.Compare(transform.name, "pivot_car_h") == 0)
				{
					SystemFunction.InstantiateReplacement(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_ornament_car_h.prefab", transform, null, true);
				}
				else if (string.Compare(transform.name, "pivot_car_v") == 0)
				{
					SystemFunction.InstantiateReplacement(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_ornament_car_v.prefab", transform, null, true);
				}
				else if (string.Compare(transform.name, "pivot_man_h") == 0)
				{
					SystemFunction.InstantiateReplacement(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_ornament_human_h.prefab", transform, null, true);
				}
				else if (string.Compare(transform.name, "pivot_man_v") == 0)
				{
					SystemFunction.InstantiateReplacement(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_ornament_human_v.prefab", transform, null, true);
				}
			}
		}
		// Onboard effects that are still hidden are shown once the tile at their coordinates is
		// active. Effects that are already active are left alone.
		ColonyControllerAtOnboardEffect[] onboardEffects = this.m_OnboardEffects;
		foreach (ColonyControllerAtOnboardEffect colonyControllerAtOnboardEffect in onboardEffects)
		{
			if (!colonyControllerAtOnboardEffect.gameObject.activeSelf)
			{
				SSvTownTileInfo tileInfo = this.Connector.GetTileInfo((sbyte)colonyControllerAtOnboardEffect.TileX, (sbyte)colonyControllerAtOnboardEffect.TileY);
				if (tileInfo.is_active != 0)
				{
					colonyControllerAtOnboardEffect.gameObject.SetActive(true);
				}
			}
		}
		// The board and waste markers are removed once the area is open.
		Transform transform2 = mf.transform.FindChild("pivot_board");
		Transform transform3 = mf.transform.FindChild("pivot_waste");
		if (transform2 != null)
		{
			UnityEngine.Object.Destroy(transform2.gameObject);
		}
		if (transform3 != null)
		{
			UnityEngine.Object.Destroy(transform3.gameObject);
		}
	}

	/// <summary>
	/// Finds the spawned floor child for a tile. The name must parse to the tile's cur_tile_id, and
	/// the position must be within 0.1 of the footprint centre. For example, a 2x2 at tile (10, 5)
	/// has centre x = 20 - 11 = 9 and z = 30 - 6 = 24. Returns null when nothing matches.
	/// </summary>
	public GameObject GetTileObject(SSvTownTileInfo tile, SSvTownTileBaseData bldg)
	{
		float num = (float)bldg.size_w * 0.5f;
		float num2 = (float)bldg.size_h * 0.5f;
		float worldX = 20f - ((float)tile.x + num);
		float worldZ = 30f - ((float)tile.y + num2);
		foreach (Transform transform in this.m_ColonyFloor)
		{
			short tileId;
			if (!short.TryParse(transform.name, out tileId) || tileId != tile.cur_tile_id)
			{
				continue;
			}
			Vector3 position = transform.position;
			if (worldX > position.x + 0.1f || worldX < position.x - 0.1f)
			{
				continue;
			}
			if (worldZ > position.z + 0.1f || worldZ < position.z - 0.1f)
			{
				continue;
			}
			return transform.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Same search as GetTileObject. When no spawned object exists, it returns the centre with its
	/// ground height from a downward raycast and a null object; callers treat the null object as
	/// "no visible building".
	/// </summary>
	public Tuple<Vector3, GameObject> GetBldgObject(SSvTownTileInfo tile, SSvTownTileBaseData bldg)
	{
		float num = (float)bldg.size_w * 0.5f;
		float num2 = (float)bldg.size_h * 0.5f;
		float worldX = 20f - ((float)tile.x + num);
		float worldZ = 30f - ((float)tile.y + num2);
		foreach (Transform transform in this.m_ColonyFloor)
		{
			short tileId;
			if (!short.TryParse(transform.name, out tileId) || tileId != tile.cur_tile_id)
			{
				continue;
			}
			Vector3 position = transform.position;
			if (worldX > position.x + 0.1f || worldX < position.x - 0.1f)
			{
				continue;
			}
			if (worldZ > position.z + 0.1f || worldZ < position.z - 0.1f)
			{
				continue;
			}
			return new Tuple<Vector3, GameObject>(position, transform.gameObject);
		}
		Ray ray = new Ray(new Vector3(worldX, this.m_ObjectCamera.transform.position.y, worldZ), Vector3.down);
		RaycastHit raycastHit;
		Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("object_collider"));
		return new Tuple<Vector3, GameObject>(new Vector3(worldX, raycastHit.point.y, worldZ), null);
	}

	public void UpdateTile(SSvTownTileInfo tile, ColonyBldg.Type type)
	{
		this.m_BldgManager.UpdateTile(tile, type);
	}

	public void RemoveTile(SSvTownTileInfo tile)
	{
		this.RemoveTile(tile, false);
	}

	public void RemoveTile(SSvTownTileInfo tile, bool sell)
	{
		this.m_BldgManager.Remove(tile, sell);
	}

	public void RemoveTile(SSvTownTileScheduleData sche)
	{
		this.m_BldgManager.Remove(sche);
	}

	public bool IsResourceCollect()
	{
		return this.m_BldgManager.IsResourceCollect();
	}

	public bool IsCollect(SSvTownTileInfo tile)
	{
		return this.m_BldgManager.IsCollect(tile);
	}

	public bool IsProductSleep(SSvTownTileInfo tile)
	{
		return this.m_BldgManager.IsSleep(tile);
	}

	public int RequestHarvest(SSvTownTileInfo tile)
	{
		return this.m_BldgManager.RequestHarvest(tile);
	}

	public ColonyBldg[] GetResourceCollectTiles()
	{
		return this.m_BldgManager.GetResourceCollectTiles();
	}

	public void StartBuild(SSvTownTileInfo tile, int time, Action dlgt)
	{
		this.m_BldgManager.StartBuild(tile, time, dlgt);
	}

	public void StartProduct(SSvTownTileInfo tile)
	{
		this.m_BldgManager.StartProduct(tile);
	}

	public void EnableCollect(SSvTownTileInfo tile)
	{
		this.m_BldgManager.EnableCollect(tile);
	}

	/// <summary>
	/// Stores the tiles to refresh, then asks the server for the own colony or the visited one.
	/// CallbackReload processes m_ReloadTiles when the reply arrives.
	/// </summary>
	public void Reload(SSvTownTileInfo[] tiles)
	{
		this.m_ReloadTiles = tiles;
		if (SingletonBase<ColonyBase>.Instance.IsOwn)
		{
			this.Connector.RequestReload(new Action<bool>(this.CallbackReload));
		}
		else
		{
			this.Connector.RequestReloadVisit(SingletonBase<ColonyBase>.Instance.VisitID, new Action<bool>(this.CallbackReload));
		}
	}

	/// <summary>
	/// Skipped while a placement or move (m_BldgData) or a selection is in progress. The sound
	/// plays only when the harvest controller reports nothing harvested.
	/// </summary>
	public void HarvestAll()
	{
		if (this.m_BldgData != null)
		{
			return;
		}
		if (this.m_SelectBldgTile != null)
		{
			return;
		}
		if (!this.HarvestController.HarvestAll())
		{
			SeManager.PlaySE(80);
		}
	}

	/// <summary>
	/// Restores the camera pose saved by OnSingletonDestroy. Each stored float falls back to the
	/// current value, so a first run keeps the scene's pose. The harvest tutorial always uses its
	/// fixed transform.
	/// </summary>
	protected override void OnSingletonAwake()
	{
		if (TutorialManager.IsColonyHarvest)
		{
			this.m_ObjectCamera.transform.position = this.m_CameraViewTutorialHarvestTransform.position;
			this.m_ObjectCamera.transform.eulerAngles = this.m_CameraViewTutorialHarvestTransform.eulerAngles;
		}
		else
		{
			Vector3 vector = this.m_ObjectCamera.transform.position;
			Vector3 vector2 = this.m_ObjectCamera.transform.eulerAngles;
			vector.x = SystemFunction.LoadLocalFloat("colony-camera-pos-x", vector.x);
			vector.y = SystemFunction.LoadLocalFloat("colony-camera-pos-y", vector.y);
			vector.z = SystemFunction.LoadLocalFloat("colony-camera-pos-z", vector.z);
			vector2.x = SystemFunction.LoadLocalFloat("colony-camera-rot-x", vector2.x);
			vector2.y = SystemFunction.LoadLocalFloat("colony-camera-rot-y", vector2.y);
			vector2.z = SystemFunction.LoadLocalFloat("colony-camera-rot-z", vector2.z);
			this.m_ObjectCamera.transform.position = vector;
			this.m_ObjectCamera.transform.eulerAngles = vector2;
		}
	}

	/// <summary>
	/// Unsubscribes from schedule reloads, saves the camera pose for the next visit, unloads every
	/// colony sub-scene and UI group this controller may have opened, and drops references.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		if (this.Connector != null)
		{
			this.Connector.ReloadScheduleDelegate -= new Action<SSvTownTileScheduleData[]>(this.ReloadSchedule);
		}
		Vector3 position = this.m_ObjectCamera.transform.position;
		Vector3 eulerAngles = this.m_ObjectCamera.transform.eulerAngles;
		SystemFunction.SaveLocalFloat("colony-camera-pos-x", position.x);
		SystemFunction.SaveLocalFloat("colony-camera-pos-y", position.y);
		SystemFunction.SaveLocalFloat("colony-camera-pos-z", position.z);
		SystemFunction.SaveLocalFloat("colony-camera-rot-x", eulerAngles.x);
		SystemFunction.SaveLocalFloat("colony-camera-rot-y", eulerAngles.y);
		SystemFunction.SaveLocalFloat("colony-camera-rot-z", eulerAngles.z);
		SceneManager.RemoveScene("colony_bldg_base_lvup");
		SceneManager.RemoveScene("colony_bldg_control");
		SceneManager.RemoveScene("colony_bldg_lvup");
		SceneManager.RemoveScene("colony_bldg_management");
		SceneManager.RemoveScene("colony_build");
		SceneManager.RemoveScene("colony_build_list");
		SceneManager.RemoveScene("colony_buildup");
		SceneManager.RemoveScene("colony_construct");
		SceneManager.RemoveScene("colony_dispose");
		SceneManager.RemoveScene("colony_expansion");
		SceneManager.RemoveScene("colony_obstacle");
		SceneManager.RemoveScene("colony_repair");
		SceneManager.RemoveScene("colony_trade");
		UIManager.ClearGroup("harvest");
		UIManager.ClearGroup("rotate_arrow");
		UIManager.ClearGroup("level_plate");
		UIManager.ClearGroup("balloon");
		UIManager.ClearGroup("area_expansion");
		UIManager.ClearGroup("build_confirm");
		this.m_ObjectCamera = null;
		this.m_ColonyTransform = null;
		this.m_ColonyFloor = null;
		this.m_TextureSize = null;
		this.m_GroundOpenedUv = null;
		this.m_GroundClosedUv = null;
		this.m_RoadOpenedUv = null;
		this.m_RoadClosedUv = null;
		this.m_PivotTutorialBuildCapital = null;
		this.m_BldgData = null;
		this.m_RangeObject = null;
		this.m_BuildConfirmObject = null;
		this.m_ControlBehaviour = null;
		this.m_BuildBehaviour = null;
		this.m_HarvestBehaviour = null;
		this.m_HarvestController = null;
		this.m_BldgManager = null;
		this.m_BldgControl = null;
		this.m_ReferenseBldgTile = null;
		this.m_SelectBldgTile = null;
		this.m_MoveBldgTile = null;
		this.m_ReloadTiles = null;
		this.m_SelectBldgObject = null;
		this.m_TargetBldgObject = null;
		this.m_TemporaryBldgObject = null;
		if (this.m_BldgList != null)
		{
			this.m_BldgList.Clear();
			this.m_BldgList = null;
		}
		if (this.m_ExpansionList != null)
		{
			this.m_ExpansionList.Clear();
			this.m_ExpansionList = null;
		}
		this.m_EfficientAreaObject = null;
		this.m_EfficientTargetObjectList.Clear();
		this.m_EfficientTargetObjectList = null;
		this.m_EfficientAreaObjectList.Clear();
		this.m_EfficientAreaObjectList = null;
		this.m_ExpansionArea = null;
		this.m_TutorialBuildEffectObject = null;
		this.m_Proc = null;
		this.m_LateProc = null;
		this.onLoadedBldg = null;
	}

	/// <summary>
	/// Returns true when the camera's forward ray misses every "camera_collider", meaning the
	/// proposed position looks outside the allowed area. Callers then keep the old position.
	/// </summary>
	private bool Limit(ref Vector3 pos, ref Vector3 forward)
	{
		RaycastHit raycastHit;
		Ray ray = new Ray(pos, forward);
		return !Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("camera_collider"));
	}

	/// <summary>
	/// The prefab name encodes the footprint, for example a 2x3 building loads
	/// "ef_bldg_select_2x3.prefab".
	/// </summary>
	private GameObject CreateRangeObject(Transform target, int w, int h)
	{
		return SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_bldg_select_" + w + "x" + h + ".prefab", target);
	}

	/// <summary>
	/// The ring spans the footprint plus range tiles on each side. For example, w = 2 and range = 3
	/// give a scale of 2 + 6 = 8.
	/// </summary>
	private GameObject CreateEfficientAreaEffect(Vector3 pos, Transform target, int w, int h, int range)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(ResourceLoader.Load(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_efficiency_area.prefab")) as GameObject;
		gameObject.name = "ef_efficiency_area";
		gameObject.transform.parent = target;
		gameObject.transform.position = pos;
		Vector3 localScale = gameObject.transform.localScale;
		localScale.x = (float)w + (float)(range << 1);
		localScale.z = (float)h + (float)(range << 1);
		gameObject.transform.localScale = localScale;
		return gameObject;
	}

	/// <summary>
	/// Shows the range rings of the buildings paired with the given type: 10000 pairs with 20000,
	/// 10100 with 20100 and 10200 with 20200. Any other type shows nothing and leaves the existing
	/// rings in place.
	/// </summary>
	private void CreateEfficientAreaEffects(short type)
	{
		short targetType;
		switch (type)
		{
		case 10000:
			targetType = 20000;
			break;
		case 10100:
			targetType = 20100;
			break;
		case 10200:
			targetType = 20200;
			break;
		default:
			return;
		}
		this.RemoveEfficientAreas();
		SSvTownTileInfo[] tiles = this.Connector.Tiles;
		foreach (SSvTownTileInfo ssvTownTileInfo in tiles)
		{
			SSvTownTileScheduleData scheduleFirst = this.Connector.GetScheduleFirst(ssvTownTileInfo.uniq_id);
			// Tiles whose first schedule is still a build are skipped.
			if (!ColonyDef.IsTileBuild(scheduleFirst))
			{
				SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(ssvTownTileInfo.cur_tile_id);
				if (targetType == colonyBldgData.type)
				{
					float worldPosX = this.GetWorldPosX((float)ssvTownTileInfo.x + (float)colonyBldgData.size_w * 0.5f);
					float worldPosY = this.GetWorldPosY((float)ssvTownTileInfo.y + (float)colonyBldgData.size_h * 0.5f);
					// Casts down from the colony root's height at the tile centre to find the
					// ground point for the ring.
					Ray ray = new Ray(new Vector3(worldPosX, this.m_ColonyTransform.position.y, worldPosY), Vector3.down);
					RaycastHit raycastHit;
					if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("object_collider")))
					{
						SSvTownTileLevel colonyBldgLevelData = DataContext.GetColonyBldgLevelData(colonyBldgData.id, ssvTownTileInfo.cur_level);
						if (colonyBldgLevelData != null && colonyBldgLevelData.valid_range > 0)
						{
							this.m_EfficientAreaObjectList.Add(this.CreateEfficientAreaEffect(raycastHit.point, base.transform, (int)colonyBldgData.size_w, (int)colonyBldgData.size_h, (int)colonyBldgLevelData.valid_range));
						}
					}
				}
			}
		}
	}

	private void CreateEfficientTargetEffects(SSvTownTileInfo tile, SSvTownTileBaseData bldg)
	{
		this.CreateEfficientTargetEffects((int)tile.x, (int)tile.y, tile.cur_level, bldg);
	}

	/// <summary>
	/// The reverse pairing of CreateEfficientAreaEffects. It marks every building of the paired
	/// type inside this building's range, given its footprint at (x, y) and its level.
	/// </summary>
	private void CreateEfficientTargetEffects(int x, int y, sbyte level, SSvTownTileBaseData bldg)
	{
		short num;
		switch (bldg.type)
		{
		case 20000:
			num = 10000;
			break;
		case 20100:
			num = 10100;
			break;
		case 20200:
			num = 10200;
			break;
		default:
			return;
		}
		SSvTownTileLevel colonyBldgLevelData = DataContext.GetColonyBldgLevelData(bldg.id, level);
		// The range rect grows by valid_range on every side. For example, x = 10, y = 5, a 2x2
		// building and range 3 give the rect (7, 2, 8, 8).
		int num2 = (int)colonyBldgLevelData.valid_range;
		int x2 = x - num2;
		int y2 = y - num2;
		int w = (int)bldg.size_w + (num2 << 1);
		int h = (int)bldg.size_h + (num2 << 1);
		List<GameObject> rangeObjects = this.GetRangeObjects(x2, y2, w, h, num);
		if (rangeObjects == null)
		{
			return;
		}
		List<GameObject> list = new List<GameObject>();
		// Compares the old markers with the new hits. Markers still in range are kept and removed
		// from rangeObjects, and markers out of range are destroyed. Only buildings newly in range
		// get a fresh marker, so dragging does not recreate every marker each step.
		foreach (GameObject gameObject in this.m_EfficientTargetObjectList.Keys)
		{
			if (!rangeObjects.Contains(gameObject))
			{
				list.Add(gameObject);
			}
			else
			{
				rangeObjects.Remove(gameObject);
			}
		}
		foreach (GameObject target in list)
		{
			UnityEngine.Object.Destroy(this.m_EfficientTargetObjectList[target]);
			this.m_EfficientTargetObjectList.Remove(target);
		}
		list.Clear();
		list = null;
		foreach (GameObject gameObject2 in rangeObjects)
		{
			short num3;
			// Floor objects are named by tile id; the id selects the marker size prefab.
			if (short.TryParse(gameObject2.name, out num3))
			{
				SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(num3);
				this.m_EfficientTargetObjectList[gameObject2] = SystemFunction.Instantiate(string.Concat(new object[]
				{
					ColonyDef.GetPath(ColonyDef.Path.Efct),
					"ef_efficiency_target_",
					colonyBldgData.size_w,
					"x",
					colonyBldgData.size_h,
					".prefab"
				}), gameObject2.transform);
			}
		}
		rangeObjects.Clear();
		rangeObjects = null;
	}

	/// <summary>
	/// Holds two children named "ok" and "ng"; CheckBuild finds them by these names to show whether
	/// the current spot is valid.
	/// </summary>
	private GameObject CreateBldgMoveObject(Transform target, int w, int h)
	{
		GameObject gameObject = new GameObject("bldg_move");
		gameObject.transform.parent = target;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.layer = target.gameObject.layer;
		SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_build_ok_" + w + "x" + h, gameObject.transform, "ok");
		SystemFunction.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Efct) + "ef_build_ng_" + w + "x" + h, gameObject.transform, "ng");
		return gameObject;
	}

	/// <summary>
	/// Created inside the "build_confirm" UI group, which OnSingletonDestroy clears. The sign
	/// follows the target on screen using both cameras.
	/// </summary>
	private GameObject CreateConfirm(string layer, GameObject go, UIEventListener.VoidDelegate ok, UIEventListener.VoidDelegate cancel, SSvTownTileBaseData bldg)
	{
		GameObject gameObject = null;
		UIManager.BeginGroup("build_confirm");
		gameObject = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.Sign) + "build_confirm.prefab", layer);
		ColonyBldgSignConfirm component = gameObject.GetComponent<ColonyBldgSignConfirm>();
		component.SetTarget(go.transform, this.m_ObjectCamera, UIManager.GetCamera(layer), bldg);
		component.SetDelegate(ok, cancel);
		UIManager.EndGroup();
		return gameObject;
	}

	private void RemoveBldgCollider(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		BoxCollider component = go.GetComponent<BoxCollider>();
		if (component != null)
		{
			UnityEngine.Object.Destroy(component);
		}
	}

	private void RemoveRange()
	{
		if (this.m_RangeObject != null)
		{
			UnityEngine.Object.Destroy(this.m_RangeObject);
			this.m_RangeObject = null;
		}
	}

	private void RemoveEfficient()
	{
		if (this.m_EfficientAreaObject != null)
		{
			UnityEngine.Object.Destroy(this.m_EfficientAreaObject);
			this.m_EfficientAreaObject = null;
		}
	}

	private void RemoveEfficientTarget()
	{
		foreach (GameObject gameObject in this.m_EfficientTargetObjectList.Values)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		this.m_EfficientTargetObjectList.Clear();
	}

	private void RemoveEfficientAreas()
	{
		foreach (GameObject obj in this.m_EfficientAreaObjectList)
		{
			UnityEngine.Object.Destroy(obj);
		}
		this.m_EfficientAreaObjectList.Clear();
	}

	private void RemoveConfirm()
	{
		if (this.m_BuildConfirmObject != null)
		{
			UIManager.RemoveUIObject(this.m_BuildConfirmObject);
			this.m_BuildConfirmObject = null;
		}
	}

	/// <summary>
	/// Clears the target before releasing so the selection effects go but the building object
	/// stays.
	/// </summary>
	private void CancelCollectBattleship()
	{
		this.m_TargetBldgObject = null;
		this.ReleaseSelectBldg();
	}

	/// <summary>
	/// Replaces the current selection. Effects are parented to the building's object when one
	/// exists, otherwise to this controller. Selection fields are set last, after all effects are
	/// built.
	/// </summary>
	private void SetSelectBldg(Tuple<Vector3, GameObject> select, SSvTownTileInfo tile, SSvTownTileBaseData bldg)
	{
		this.ReleaseSelectBldg();
		Transform transform = base.transform;
		if (select.Item2 != null)
		{
			this.m_RangeObject = this.CreateRangeObject(select.Item2.transform, (int)bldg.size_w, (int)bldg.size_h);
			transform = select.Item2.transform;
		}
		SSvTownTileLevel colonyBldgLevelData = DataContext.GetColonyBldgLevelData(bldg.id, tile.cur_level);
		if (colonyBldgLevelData != null && colonyBldgLevelData.valid_range > 0)
		{
			this.m_EfficientAreaObject = this.CreateEfficientAreaEffect(select.Item1, transform, (int)bldg.size_w, (int)bldg.size_h, (int)colonyBldgLevelData.valid_range);
		}
		this.CreateEfficientTargetEffects(tile, bldg);
		this.CreateEfficientAreaEffects(bldg.type);
		this.m_SelectBldgPosition = select.Item1;
		this.m_SelectBldgObject = select.Item2;
		this.m_SelectBldgTile = tile;
	}

	/// <summary>
	/// Tap in full view: places the aim transform m_AimDistance back along its own forward from the
	/// tapped ground point, then tweens the camera there. FinishedChangeView leaves full view when
	/// the tween ends.
	/// </summary>
	private void SetAiming(ref Vector2 fingerPos)
	{
		RaycastHit raycastHit;
		Ray ray = this.m_ObjectCamera.ScreenPointToRay(fingerPos);
		if (!Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("camera_collider")))
		{
			return;
		}
		this.m_CameraViewAimTransform.position = raycastHit.point + -this.m_CameraViewAimTransform.forward * this.m_AimDistance;
		this.m_TweenCamera.to = this.m_CameraViewAimTransform;
		this.m_TweenCamera.Reset();
		this.m_TweenCamera.Play(true);
		this.m_FullView = false;
	}

	/// <summary>
	/// Tap on empty ground or a closed area (not allowed in tutorials). If no expansion scene is
	/// open, it loads one for the area. If one is open for a different area, it reloads it. A
	/// second tap on the same area calls Decide.
	/// </summary>
	private void SetArea(int x, int y)
	{
		if (TutorialManager.IsTutorial)
		{
			return;
		}
		SSvTownExtensionArea expansionArea = this.Connector.GetExpansionArea((sbyte)x, (sbyte)y);
		if (expansionArea == null)
		{
			return;
		}
		if (expansionArea.flag_opened != 0)
		{
			return;
		}
		if (!SceneManager.IsExistScene("colony_expansion"))
		{
			this.m_ExpansionArea = expansionArea;
			SceneManager.LoadAdditive("colony_expansion");
			SingletonBase<ColonyBase>.Instance.HideMainUI();
		}
		else if (expansionArea != this.m_ExpansionArea)
		{
			this.m_ExpansionArea = expansionArea;
			SceneManager.GetSceneObject("colony_expansion").GetComponent<ColonyExpansionMain>().Reload();
		}
		else
		{
			SceneManager.GetSceneObject("colony_expansion").GetComponent<ColonyExpansionMain>().Decide(expansionArea.flag_side_opened != 0);
		}
	}

	/// <summary>
	/// Tap on a tile in Normal mode. In tutorials only the harvest tutorial gets through, and only
	/// for type 10000 tiles. A collectible tile is harvested (or collected through the completion
	/// window for type 21400). Otherwise a different tile opens either the obstacle scene (type
	/// 22700) or the control scene.
	/// </summary>
	private void SetTile(int x, int y, SSvTownTileInfo tile, bool long_press)
	{
		if (TutorialManager.IsTutorial)
		{
			if (!TutorialManager.IsColonyHarvest)
			{
				return;
			}
			SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(tile.cur_tile_id);
			if (colonyBldgData.type != 10000)
			{
				return;
			}
		}
		if (SceneManager.IsExistScene("colony_expansion"))
		{
			SceneManager.GetSceneObject("colony_expansion").GetComponent<ColonyExpansionMain>().Release();
		}
		SSvTownTileBaseData colonyBldgData2 = DataContext.GetColonyBldgData(tile.cur_tile_id);
		Tuple<Vector3, GameObject> bldgObject = this.GetBldgObject(tile, colonyBldgData2);
		// Only tiles that are onboard or have a spawned object react, so a tile with no visible
		// building is ignored.
		if (colonyBldgData2.is_onboard != 0 || bldgObject.Item2 != null)
		{
			if (this.IsCollect(tile) && !long_press)
			{
				if (colonyBldgData2.type == 21400)
				{
					if (this.m_BldgControl == null)
					{
						SingletonBase<ColonyBase>.Instance.HideMainUI();
						this.SetSelectBldg(bldgObject, tile, colonyBldgData2);
						this.m_TargetBldgObject = bldgObject.Item2;
						if (this.m_BldgControl != null)
						{
							this.m_BldgControl.Close(false, true, true);
						}
						if (tile.product_commander != null)
						{
							ColonyWindowConstructComplete.Create(tile.product_commander.commander_id);
						}
					}
				}
				else
				{
					this.AddHarvestList(tile);
					if (this.m_BldgControl != null)
					{
						this.m_BldgControl.Close(true, true, true);
					}
				}
			}
			else if (tile != this.m_SelectBldgTile)
			{
				if (colonyBldgData2.type == 22700)
				{
					if (tile.is_active != 0)
					{
						SingletonBase<ColonyBase>.Instance.HideMainUI();
						if (this.m_BldgControl != null)
						{
							this.m_BldgControl.Close(false, true, true);
						}
						this.SetSelectBldg(bldgObject, tile, colonyBldgData2);
						SceneManager.LoadAdditive("colony_obstacle");
					}
				}
				else
				{
					if (PlayerContext.isQuestClientAction(0))
					{
						QuestMain.Connector.ClearClientActionQuest(0);
						PlayerContext.downQuestClientAction(0);
					}
					if (this.m_BldgControl == null)
					{
						this.SetSelectBldg(bldgObject, tile, colonyBldgData2);
						this.m_BldgControl = SceneManager.LoadAdditive("colony_bldg_control").GetComponent<ColonyBldgControlMain>();
						SingletonBase<ColonyBase>.Instance.HideExceptResource();
					}
					else if (!this.m_BldgControl.IsClosing && !this.m_BldgControl.IsOpening)
					{
						this.SetSelectBldg(bldgObject, tile, colonyBldgData2);
						this.m_BldgControl.Reload();
					}
				}
			}
		}
	}

	/// <summary>
	/// Long press on a tile in Normal mode starts moving it, unless a tutorial is running or the
	/// control scene is open.
	/// </summary>
	private void SetMoveTile(SSvTownTileInfo tile)
	{
		if (TutorialManager.IsTutorial)
		{
			return;
		}
		if (tile == null)
		{
			return;
		}
		if (this.m_BldgControl != null)
		{
			return;
		}
		SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(tile.cur_tile_id);
		Tuple<Vector3, GameObject> bldgObject = this.GetBldgObject(tile, colonyBldgData);
		// Onboard, non-movable and inactive tiles show a refusal dialog instead.
		if (colonyBldgData.is_onboard == 1 || colonyBldgData.is_move == 0 || tile.is_active == 0)
		{
			SimpleDialog.Open(Localization.Localize("COLONY_CENTER_NOT_MOVE"), "overlay", null, null, null, null);
		}
		else if (bldgObject.Item2 != null)
		{
			if (this.m_BldgControl != null)
			{
				this.m_BldgControl.Close(false, true, true);
				this.ReleaseSelectBldg();
			}
			this.m_BldgData = colonyBldgData;
			// "move_prev" records the building's parent and local transform, so MoveFailed can put
			// it back exactly.
			this.m_TemporaryBldgObject = new GameObject("move_prev");
			this.m_TemporaryBldgObject.transform.parent = bldgObject.Item2.transform.parent;
			this.m_TemporaryBldgObject.transform.localPosition = bldgObject.Item2.transform.localPosition;
			this.m_TemporaryBldgObject.transform.localRotation = bldgObject.Item2.transform.localRotation;
			this.m_TemporaryBldgObject.transform.localScale = bldgObject.Item2.transform.localScale;
			this.m_RangeObject = this.CreateBldgMoveObject(bldgObject.Item2.transform, (int)colonyBldgData.size_w, (int)colonyBldgData.size_h);
			BoxCollider boxCollider = bldgObject.Item2.GetComponent<BoxCollider>();
			if (boxCollider == null)
			{
				boxCollider = bldgObject.Item2.AddComponent<BoxCollider>();
			}
			boxCollider.center = Vector3.zero;
			boxCollider.size = new Vector3((float)colonyBldgData.size_w, (float)colonyBldgData.size_h, 0f);
			this.m_TargetBldgObject = bldgObject.Item2;
			this.m_SelectBldgTile = tile;
			this.m_MoveBldgTile = tile;
			this.m_BuildConfirmObject = this.CreateConfirm("ui", this.m_TargetBldgObject, new UIEventListener.VoidDelegate(this.OnClickMoveOk), new UIEventListener.VoidDelegate(this.OnClickMoveCancel), colonyBldgData);
			this.InitBldgPosition(tile.cur_level);
			this.SetBldgPosition(this.m_TargetBldgObject.transform.position, (int)colonyBldgData.size_w, (int)colonyBldgData.size_h);
			SSvTownTileLevel colonyBldgLevelData = DataContext.GetColonyBldgLevelData(colonyBldgData.id, tile.cur_level);
			if (colonyBldgLevelData.valid_range > 0)
			{
				this.m_EfficientAreaObject = this.CreateEfficientAreaEffect(this.m_TargetBldgObject.transform.position, this.m_TargetBldgObject.transform, (int)colonyBldgData.size_w, (int)colonyBldgData.size_h, (int)colonyBldgLevelData.valid_range);
			}
			this.CreateEfficientAreaEffects(colonyBldgData.type);
			this.ChangeModeMove();
			this.ChangeBldgMove();
		}
	}

	/// <summary>
	/// Visitor taps and long presses open the control scene for any visible tile except type 22700.
	/// Placement, harvesting and moving are not offered here.
	/// </summary>
	private void SetVisitTile(SSvTownTileInfo tile)
	{
		if (TutorialManager.IsTutorial)
		{
			return;
		}
		if (tile == null)
		{
			return;
		}
		SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(tile.cur_tile_id);
		Tuple<Vector3, GameObject> bldgObject = this.GetBldgObject(tile, colonyBldgData);
		if (colonyBldgData.is_onboard != 0 || bldgObject.Item2 != null)
		{
			if (tile != this.m_SelectBldgTile)
			{
				if (colonyBldgData.type != 22700)
				{
					if (this.m_BldgControl == null)
					{
						this.SetSelectBldg(bldgObject, tile, colonyBldgData);
						this.m_BldgControl = SceneManager.LoadAdditive("colony_bldg_control").GetComponent<ColonyBldgControlMain>();
						SingletonBase<ColonyBase>.Instance.HideExceptResource();
					}
					else if (!this.m_BldgControl.IsClosing)
					{
						this.SetSelectBldg(bldgObject, tile, colonyBldgData);
						this.m_BldgControl.Reload();
					}
				}
			}
		}
	}

	/// <summary>
	/// On success, each tile in m_ReloadTiles is updated, or removed when the server no longer has
	/// it, before ReloadDelegate runs and ColonyBase restarts. m_ReloadTiles is cleared whether the
	/// request succeeded or failed.
	/// </summary>
	private void CallbackReload(bool success)
	{
		if (success)
		{
			if (this.m_ReloadTiles != null)
			{
				for (int i = 0; i < this.m_ReloadTiles.Length; i++)
				{
					SSvTownTileInfo tileInfo = this.Connector.GetTileInfo(this.m_ReloadTiles[i]);
					if (tileInfo != null)
					{
						this.UpdateTile(tileInfo, ColonyBldg.Type.Reload);
					}
					else
					{
						this.RemoveTile(this.m_ReloadTiles[i]);
					}
				}
				if (this.m_ReloadDelegate != null)
				{
					this.m_ReloadDelegate();
				}
			}
			if (ColonyDef.GetNewBldgList().Count > 0 && SingletonBase<SimMainUI>.Instance != null)
			{
				SingletonBase<SimMainUI>.Instance.FarmBuildNewObject.SetActive(true);
			}
			SingletonBase<ColonyBase>.Instance.Restart();
		}
		this.m_ReloadTiles = null;
	}

	/// <summary>
	/// Both build outcomes end by restoring the mode saved by ChangeModeMove.
	/// </summary>
	private void CallbackBuild(bool success)
	{
		if (success)
		{
			this.BuildSuccess();
		}
		else
		{
			this.BuildFailed();
		}
		this.ReturnModeMove();
	}

	private void CallbackMove(bool success)
	{
		if (success)
		{
			this.MoveSuccess();
		}
		else
		{
			this.MoveFailed();
		}
		this.ReturnModeMove();
	}

	/// <summary>
	/// Sell, storage, level-up, expansion, build-up and construct callbacks follow one pattern: on
	/// success, act on the tile copied into m_ReferenseBldgTile, then always clear it, release the
	/// selection and bring back the UI hidden by HideExceptResource.
	/// </summary>
	private void CallbackSell(bool success)
	{
		if (success)
		{
			this.RemoveTile(this.m_ReferenseBldgTile, true);
		}
		this.m_ReferenseBldgTile = null;
		this.ReleaseSelectBldg();
		SingletonBase<ColonyBase>.Instance.ShowExceptResource();
	}

	private void CallbackStorage(bool success)
	{
		if (success)
		{
			this.RemoveTile(this.m_ReferenseBldgTile);
		}
		this.m_ReferenseBldgTile = null;
		this.ReleaseSelectBldg();
		SingletonBase<ColonyBase>.Instance.ShowExceptResource();
	}

	private void CallbackLevelUp(bool success)
	{
		if (success)
		{
			SSvTownTileInfo tileInfo = this.Connector.GetTileInfo(this.m_ReferenseBldgTile);
			if (tileInfo != null)
			{
				this.UpdateTile(tileInfo, ColonyBldg.Type.Lvup);
			}
		}
		this.m_ReferenseBldgTile = null;
		this.ReleaseSelectBldg();
		SingletonBase<ColonyBase>.Instance.ShowExceptResource();
	}

	private void CallbackExpansion(bool success)
	{
		if (success)
		{
			SSvTownTileInfo tileInfo = this.Connector.GetTileInfo(this.m_ReferenseBldgTile);
			if (tileInfo != null)
			{
				this.UpdateTile(tileInfo, ColonyBldg.Type.Ex);
			}
		}
		this.m_ReferenseBldgTile = null;
		this.ReleaseSelectBldg();
		SingletonBase<ColonyBase>.Instance.ShowExceptResource();
	}

	private void CallbackBuildup(bool success)
	{
		if (success)
		{
			SSvTownTileInfo tileInfo = this.Connector.GetTileInfo(this.m_ReferenseBldgTile);
			if (tileInfo != null)
			{
				this.UpdateTile(tileInfo, ColonyBldg.Type.Ex);
			}
		}
		this.m_ReferenseBldgTile = null;
		this.ReleaseSelectBldg();
		SingletonBase<ColonyBase>.Instance.ShowExceptResource();
	}

	private void CallbackConstruct(bool success)
	{
		if (success)
		{
			SSvTownTileInfo tileInfo = this.Connector.GetTileInfo(this.m_ReferenseBldgTile);
			if (tileInfo != null)
			{
				this.UpdateTile(tileInfo, ColonyBldg.Type.None);
			}
		}
		this.m_ReferenseBldgTile = null;
		this.ReleaseSelectBldg();
		SingletonBase<ColonyBase>.Instance.ShowExceptResource();
	}

	/// <summary>
	/// Battleship collect and obstacle removal restore the full main UI instead, because their
	/// entry in SetTile hid it with HideMainUI.
	/// </summary>
	private void CallbackCollectBattleship(bool success)
	{
		if (success)
		{
			SSvTownTileInfo tileInfo = this.Connector.GetTileInfo(this.m_ReferenseBldgTile);
			if (tileInfo != null)
			{
				this.UpdateTile(tileInfo, ColonyBldg.Type.None);
			}
		}
		this.m_TargetBldgObject = null;
		this.m_ReferenseBldgTile = null;
		this.ReleaseSelectBldg();
		SingletonBase<ColonyBase>.Instance.ShowMainUI();
	}

	private void CallbackRemoveObstacle(bool success)
	{
		if (success)
		{
			SSvTownTileInfo tileInfo = this.Connector.GetTileInfo(this.m_ReferenseBldgTile);
			if (tileInfo != null)
			{
				this.UpdateTile(tileInfo, ColonyBldg.Type.Remove);
			}
		}
		this.m_ReferenseBldgTile = null;
		this.ReleaseSelectBldg();
		SingletonBase<ColonyBase>.Instance.ShowMainUI();
	}

	/// <summary>
	/// Tracks a single finger: later fingers are ignored until the first one lifts. The index is
	/// recorded before the other checks so HandlerFingerUp still pairs with it.
	/// </summary>
	private void HandlerFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		if (this.m_FingerDownIndex != -1)
		{
			return;
		}
		this.m_FingerDownIndex = fingerIndex;
		if (!SingletonBase<ColonyBase>.Instance.IsFixed)
		{
			return;
		}
		if (!SingletonBase<ColonyBase>.Instance.IsOwn)
		{
			return;
		}
		if (UIManager.IsHit(ref fingerPos))
		{
			return;
		}
		RaycastHit raycastHit;
		Ray ray = this.m_ObjectCamera.ScreenPointToRay(fingerPos);
		// A hit on the "object" layer means the finger is on the ghost being placed, so the camera
		// switches to follow-the-building mode.
		if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("object")))
		{
			this.ChangeBldgMove();
		}
		else if (this.m_HarvestController.IsCombo && !this.m_HarvestController.IsEnding)
		{
			if (this.IsObjectColliderHit(ref fingerPos, out raycastHit))
			{
				int tilePosX = this.GetTilePosX(raycastHit.point.x);
				int tilePosY = this.GetTilePosY(raycastHit.point.z);
				SSvTownTileInfo bldg = this.GetBldg(tilePosX, tilePosY);
				if (bldg == null)
				{
					return;
				}
				if (this.IsCollect(bldg) && ColonyDef.IsResourceProduceBldg(bldg.cur_tile_id))
				{
					this.ChangeHarvest();
					this.AddHarvestList(bldg);
				}
			}
		}
	}

	/// <summary>
	/// Releasing the tracked finger returns camera control from Move or Harvest to Control, except
	/// in full view, where the LateProc must stay empty.
	/// </summary>
	private void HandlerFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		if (this.m_FingerDownIndex != fingerIndex)
		{
			return;
		}
		this.m_FingerDownIndex = -1;
		if (!SingletonBase<ColonyBase>.Instance.IsFixed)
		{
			return;
		}
		if (!SingletonBase<ColonyBase>.Instance.IsOwn)
		{
			return;
		}
		if (!this.IsModeFullView)
		{
			this.ChangeControl();
		}
	}

	/// <summary>
	/// In full view, a tap aims the camera. Otherwise it is ignored while loading, during a server
	/// request, while dragging, during a placement, during a harvest combo or when the tap hits UI.
	/// </summary>
	private void HandlerTap(Vector2 fingerPos)
	{
		if (this.m_FullView)
		{
			this.SetAiming(ref fingerPos);
		}
		else
		{
			if (!SingletonBase<ColonyBase>.Instance.IsFixed)
			{
				return;
			}
			if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting)
			{
				return;
			}
			if (this.m_LateProc.Func != new Action(this.Control))
			{
				return;
			}
			if (this.m_TargetBldgObject != null)
			{
				return;
			}
			if (this.m_HarvestController.IsCombo)
			{
				return;
			}
			if (UIManager.IsHit(ref fingerPos))
			{
				return;
			}
			this.m_MoveInertiaX = 0f;
			this.m_MoveInertiaZ = 0f;
			RaycastHit raycastHit;
			if (this.IsObjectColliderHit(ref fingerPos, out raycastHit))
			{
				int tilePosX = this.GetTilePosX(raycastHit.point.x);
				int tilePosY = this.GetTilePosY(raycastHit.point.z);
				if (tilePosX < 0 || tilePosX >= 40)
				{
					return;
				}
				if (tilePosY < 0 || tilePosY >= 60)
				{
					return;
				}
				SSvTownTileInfo bldg = this.GetBldg(tilePosX, tilePosY);
				if (SingletonBase<ColonyBase>.Instance.IsOwn)
				{
					if (this.IsModeNormal)
					{
						SSvTownTileBaseData ssvTownTileBaseData = null;
						if (bldg != null)
						{
							ssvTownTileBaseData = DataContext.GetColonyBldgData(bldg.cur_tile_id);
						}
						// Empty ground and inactive type 22700 tiles both count as "area" taps,
						// but only when the control scene is closed.
						bool flag = bldg == null;
						if (!flag && ssvTownTileBaseData != null)
						{
							flag = (bldg.is_active == 0 && ssvTownTileBaseData.type == 22700);
						}
						if (flag && this.m_BldgControl == null)
						{
							this.SetArea(tilePosX, tilePosY);
						}
						else if (bldg != null)
						{
							this.SetTile(tilePosX, tilePosY, bldg, false);
						}
					}
				}
				else
				{
					this.SetVisitTile(bldg);
				}
			}
		}
	}

	/// <summary>
	/// Same guards as a tap. The owner gets SetMoveTile in Normal mode, and a visitor gets the same
	/// result as a tap.
	/// </summary>
	private void HandlerLongPress(Vector2 fingerPos)
	{
		if (!SingletonBase<ColonyBase>.Instance.IsFixed)
		{
			return;
		}
		if (ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting)
		{
			return;
		}
		if (this.m_LateProc.Func != new Action(this.Control))
		{
			return;
		}
		if (this.m_TargetBldgObject != null)
		{
			return;
		}
		if (this.m_HarvestController.IsCombo)
		{
			return;
		}
		if (UIManager.IsHit(ref fingerPos))
		{
			return;
		}
		this.m_MoveInertiaX = 0f;
		this.m_MoveInertiaZ = 0f;
		RaycastHit raycastHit;
		if (this.IsObjectColliderHit(ref fingerPos, out raycastHit))
		{
			int tilePosX = this.GetTilePosX(raycastHit.point.x);
			int tilePosY = this.GetTilePosY(raycastHit.point.z);
			if (tilePosX < 0 || tilePosX >= 40)
			{
				return;
			}
			if (tilePosY < 0 || tilePosY >= 60)
			{
				return;
			}
			SSvTownTileInfo bldg = this.GetBldg(tilePosX, tilePosY);
			if (SingletonBase<ColonyBase>.Instance.IsOwn)
			{
				if (this.IsModeNormal)
				{
					this.SetMoveTile(bldg);
				}
			}
			else
			{
				this.SetVisitTile(bldg);
			}
		}
	}

	/// <summary>
	/// Pinch is ignored in tutorials and over UI. Pinching in while the control behaviour reports
	/// IsFar switches to full view; pinching out in full view tweens back to the initial view.
	/// </summary>
	private void HandlerPinch(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
	{
		if (TutorialManager.IsTutorial)
		{
			return;
		}
		if (UIManager.IsHit(ref fingerPos1))
		{
			return;
		}
		if (UIManager.IsHit(ref fingerPos2))
		{
			return;
		}
		if (this.IsModeNormal)
		{
			if (this.m_ControlBehaviour.IsFar && delta < -8f)
			{
				this.m_TweenCamera.to = this.m_CameraViewFullTransform;
				this.m_TweenCamera.Reset();
				this.m_TweenCamera.Play(true);
				this.ChangeModeFullView();
				// IsFar is reset so the next full view needs a fresh zoom-out first.
				this.m_ControlBehaviour.IsFar = false;
			}
		}
		else if (this.IsModeFullView && this.m_FullView && delta > 4f)
		{
			this.m_TweenCamera.to = this.m_CameraViewInitTransform;
			this.m_TweenCamera.Reset();
			this.m_TweenCamera.Play(true);
			this.m_FullView = false;
		}
	}

	/// <summary>
	/// Completion of a camera tween. Reaching the full view sets m_FullView so taps aim and pinches
	/// can return. Reaching the initial or aim view leaves full-view mode.
	/// </summary>
	private void FinishedChangeView(UITweener tween)
	{
		TweenTransform tweenTransform = tween as TweenTransform;
		if (tweenTransform == null)
		{
			return;
		}
		if (tweenTransform.to == this.m_CameraViewFullTransform)
		{
			this.m_FullView = true;
		}
		else if (tweenTransform.to == this.m_CameraViewInitTransform || tweenTransform.to == this.m_CameraViewAimTransform)
		{
			this.ReturnModeFullView();
		}
	}

	/// <summary>
	/// Confirms a placement. It is ignored while dragging, when nothing is being placed, or when
	/// there is no ghost.
	/// </summary>
	private void OnClickBuildOk(GameObject go)
	{
		if (this.m_LateProc.Func != new Action(this.Control))
		{
			return;
		}
		if (this.m_BldgData == null)
		{
			return;
		}
		if (this.m_TargetBldgObject == null)
		{
			return;
		}
		SSvCpShopItemBaseData cpShopItemBaseData = DataContext.GetCpShopItemBaseData(10000001);
		// When paying with CP and the player holds less than the shop item's price, it asks to buy
		// CP instead of sending the request.
		if (this.UseCp && PlayerContext.resource.cp < cpShopItemBaseData.price)
		{
			ConfirmDialog.Open(Localization.Localize("COLONY_BUILD_LIST_MISSING_CP_MESSAGE").Replace("[VALUE_01]", cpShopItemBaseData.price.ToString()), "overlay", null, null, new Action(this.OnClickCpBuyCancel), new Action(this.OnClickCpBuyOk), new Action(this.OnClickCpBuyCancel));
		}
		else
		{
			// Tile indices fit in sbyte because the grid is at most 60 tall. The collider is
			// removed so the ghost no longer reacts to drags while waiting for CallbackBuild.
			this.Connector.RequestBuild((sbyte)this.m_BldgMovePositionX, (sbyte)this.m_BldgMovePositionY, this.m_BldgData.id, 0, this.m_BuildUniqID, this.UseCp, new Action<bool>(this.CallbackBuild));
			this.RemoveBldgCollider(this.m_TargetBldgObject);
			if (TutorialManager.IsColonyBuildRepair && this.m_TutorialBuildEffectObject != null)
			{
				UnityEngine.Object.Destroy(this.m_TutorialBuildEffectObject);
				this.m_TutorialBuildEffectObject = null;
			}
			this.m_BuildUniqID = 0L;
			this.RemoveConfirm();
		}
	}

	/// <summary>
	/// Cancelling discards the ghost through BuildFailed and restores the saved mode.
	/// </summary>
	private void OnClickBuildCancel(GameObject go)
	{
		this.BuildFailed();
		this.m_BuildUniqID = 0L;
		this.RemoveConfirm();
		this.ReturnModeMove();
	}

	/// <summary>
	/// Without a tile recorded by SetMoveTile, the move is abandoned locally with no request sent.
	/// </summary>
	private void OnClickMoveOk(GameObject go)
	{
		if (this.m_LateProc.Func != new Action(this.Control))
		{
			return;
		}
		if (this.m_BldgData == null)
		{
			return;
		}
		if (this.m_TargetBldgObject == null)
		{
			return;
		}
		if (this.m_MoveBldgTile != null)
		{
			this.Connector.RequestMove(this.m_MoveBldgTile.x, this.m_MoveBldgTile.y, (sbyte)this.m_BldgMovePositionX, (sbyte)this.m_BldgMovePositionY, new Action<bool>(this.CallbackMove));
			this.RemoveBldgCollider(this.m_TargetBldgObject);
		}
		else
		{
			this.MoveFailed();
			this.ReturnModeMove();
		}
		this.RemoveConfirm();
	}

	private void OnClickMoveCancel(GameObject go)
	{
		this.MoveFailed();
		this.RemoveConfirm();
		this.ReturnModeMove();
	}

	/// <summary>
	/// Going to the CP shop cancels the placement first, because the scene changes.
	/// </summary>
	private void OnClickCpBuyOk()
	{
		this.BuildFailed();
		this.m_BuildUniqID = 0L;
		this.RemoveConfirm();
		SceneManager.ChangeScene("cpbuy", SceneManager.Type.Object, true, new KeyValuePair<string, object>[0]);
	}

	private void OnClickCpBuyCancel()
	{
		this.BuildFailed();
		this.m_BuildUniqID = 0L;
		this.RemoveConfirm();
		this.ReturnModeMove();
	}

	/// <summary>
	/// First step of m_Proc: gets or adds the helper components, sets the starting camera Distance,
	/// sets up the drag rect, subscribes to schedule reloads and enters Control.
	/// </summary>
	private void Init()
	{
		this.m_ControlBehaviour = base.gameObject.GetComponent<ColonyControllerAtControl>();
		if (this.m_ControlBehaviour == null)
		{
			this.m_ControlBehaviour = base.gameObject.AddComponent<ColonyControllerAtControl>();
		}
		this.m_BuildBehaviour = base.gameObject.AddComponent<ColonyControllerAtBuild>();
		if (this.m_BuildBehaviour == null)
		{
			this.m_BuildBehaviour = base.gameObject.AddComponent<ColonyControllerAtBuild>();
		}
		this.m_HarvestBehaviour = base.gameObject.AddComponent<ColonyControllerAtHarvest>();
		if (this.m_HarvestBehaviour == null)
		{
			this.m_HarvestBehaviour = base.gameObject.AddComponent<ColonyControllerAtHarvest>();
		}
		this.m_HarvestController = base.gameObject.GetComponent<ColonyHarvestController>();
		if (this.m_HarvestController == null)
		{
			this.m_HarvestController = base.gameObject.AddComponent<ColonyHarvestController>();
		}
		this.m_BldgManager = base.gameObject.GetComponent<ColonyBldgManager>();
		if (this.m_BldgManager == null)
		{
			this.m_BldgManager = base.gameObject.AddComponent<ColonyBldgManager>();
		}
		RaycastHit raycastHit;
		Transform transform = this.m_ObjectCamera.transform;
		Ray ray = new Ray(transform.position, transform.forward);
		if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("camera_collider")))
		{
			// Distance to the point the camera looks at is clamped to the limits. For example, a
			// hit 40 units away with the default limits 12..32 becomes 32.
			this.Distance = Vector3.Distance(raycastHit.point, transform.position);
			if (this.Distance < this.DistanceLimitMin)
			{
				this.Distance = this.DistanceLimitMin;
			}
			else if (this.Distance > this.DistanceLimitMax)
			{
				this.Distance = this.DistanceLimitMax;
			}
		}
		// Inner screen rect that the dragged building should stay inside. For example, on a
		// 1000x500 screen with rates 0.9 and 0.8 it is x 100..900, y 100..400.
		this.m_BldgMoveRect = Rect.MinMaxRect((float)Screen.width - (float)Screen.width * this.m_CameraMoveRateH, (float)Screen.height - (float)Screen.height * this.m_CameraMoveRateV, (float)Screen.width * this.m_CameraMoveRateH, (float)Screen.height * this.m_CameraMoveRateV);
		this.Connector.ReloadScheduleDelegate += new Action<SSvTownTileScheduleData[]>(this.ReloadSchedule);
		this.ChangeControl();
		this.m_Proc.Func = new Action(this.Wait);
	}

	/// <summary>
	/// Waits for ColonyBase to be ready, then queues every non-onboard tile and every opened area
	/// for Loading.
	/// </summary>
	private void Wait()
	{
		if (!SingletonBase<ColonyBase>.Instance.IsFixed)
		{
			return;
		}
		SSvTownTileInfo[] tiles = this.Connector.Tiles;
		foreach (SSvTownTileInfo ssvTownTileInfo in tiles)
		{
			SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(ssvTownTileInfo.cur_tile_id);
			if (colonyBldgData.is_onboard == 0)
			{
				this.m_BldgList.Add(ssvTownTileInfo);
			}
		}
		foreach (SSvTownExtensionArea ssvTownExtensionArea in this.Connector.ExpansionAreas)
		{
			if (ssvTownExtensionArea.flag_opened != 0)
			{
				this.m_ExpansionList.Add(ssvTownExtensionArea);
			}
		}
		// At low quality, ornament and waste pivots are deleted from every area child of the
		// floor.
		if (OptionContext.IsQualityLow)
		{
			foreach (Transform transform in this.m_ColonyFloor)
			{
				if (transform.name.StartsWith("area_"))
				{
					foreach (Transform transform2 in transform)
					{
						if (string.Compare(transform2.name, "pivot_car_h") == 0)
						{
							UnityEngine.Object.Destroy(transform2.gameObject);
						}
						else if (string.Compare(transform2.name, "pivot_car_v") == 0)
						{
							UnityEngine.Object.Destroy(transform2.gameObject);
						}
						else if (string.Compare(transform2.name, "pivot_man_h") == 0)
						{
							UnityEngine.Object.Destroy(transform2.gameObject);
						}
						else if (string.Compare(transform2.name, "pivot_man_v") == 0)
						{
							UnityEngine.Object.Destroy(transform2.gameObject);
						}
						else if (string.Compare(transform2.name, "pivot_waste") == 0)
						{
							UnityEngine.Object.Destroy(transform2.gameObject);
						}
					}
				}
			}
		}
		if (ColonyDef.GetNewBldgList().Count > 0 && SingletonBase<SimMainUI>.Instance != null)
		{
			SingletonBase<SimMainUI>.Instance.FarmBuildNewObject.SetActive(true);
		}
		this.m_Proc.Func = new Action(this.Loading);
	}

	/// <summary>
	/// Spawns one building and opens one area per frame to spread the cost. When both queues are
	/// empty it ends m_Proc, frees the lists and calls onLoadedBldg.
	/// </summary>
	private void Loading()
	{
		int num = 0;
		if (this.m_BldgList != null)
		{
			num += this.m_BldgList.Count;
		}
		if (this.m_ExpansionList != null)
		{
			num += this.m_ExpansionList.Count;
		}
		if (num <= 0)
		{
			this.m_Proc.Func = null;
			this.m_BldgList = null;
			this.m_ExpansionList = null;
			if (this.onLoadedBldg != null)
			{
				this.onLoadedBldg();
			}
			return;
		}
		if (this.m_BldgList != null && this.m_BldgList.Count > 0)
		{
			SSvTownTileInfo tile = this.m_BldgList[0];
			SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(tile.cur_tile_id);
			GameObject gameObject = this.m_BldgManager.Create(colonyBldgData, tile, false);
			// Footprint centre in world space. For example, a 2x2 at tile (10, 5) is at x = 20 -
			// 10 - 1 = 9 and z = 30 - 5 - 1 = 24; the object is then dropped to the ground hit
			// below it.
			float num2 = 20f - (float)tile.x - (float)colonyBldgData.size_w * 0.5f;
			float num3 = 30f - (float)tile.y - (float)colonyBldgData.size_h * 0.5f;
			gameObject.transform.parent = this.m_ColonyFloor;
			gameObject.transform.localPosition = new Vector3(num2 - this.m_ColonyFloor.position.x, 0f, num3 - this.m_ColonyFloor.position.z);
			Ray ray = new Ray(gameObject.transform.position, -this.m_ColonyFloor.up);
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("object_collider")))
			{
				gameObject.transform.position = raycastHit.point;
			}
			this.m_BldgList.RemoveAt(0);
		}
		if (this.m_ExpansionList != null && this.m_ExpansionList.Count > 0)
		{
			string name = "area_" + string.Format("{0:D2}", this.m_ExpansionList[0].id);
			MeshFilter component = this.m_ColonyFloor.FindChild(name).GetComponent<MeshFilter>();
			this.OpenExpansionArea(component);
			this.m_ExpansionList.RemoveAt(0);
		}
	}

	/// <summary>
	/// Applies pan inertia in Move control type. Each frame it adds the velocity and scales it by
	/// Utility.GetFactorAtFrame(0.9f), snapping to zero below 0.01. A step that would point the
	/// view off the colony is refused and stops all inertia.
	/// </summary>
	private void Control()
	{
		Vector3 position = this.m_ObjectCamera.transform.position;
		Vector3 forward = this.m_ObjectCamera.transform.forward;
		if (this.m_ControlType == ColonyController.ControlType.Move)
		{
			if (this.m_MoveInertiaZ != 0f)
			{
				position.z += this.m_MoveInertiaZ;
				this.m_MoveInertiaZ *= Utility.GetFactorAtFrame(0.9f);
				if (Mathf.Abs(this.m_MoveInertiaZ) < 0.01f)
				{
					this.m_MoveInertiaZ = 0f;
				}
			}
			if (this.m_MoveInertiaX != 0f)
			{
				position.x += this.m_MoveInertiaX;
				this.m_MoveInertiaX *= Utility.GetFactorAtFrame(0.9f);
				if (Mathf.Abs(this.m_MoveInertiaX) < 0.01f)
				{
					this.m_MoveInertiaX = 0f;
				}
			}
		}
		if (!this.Limit(ref position, ref forward))
		{
			this.m_ObjectCamera.transform.position = position;
		}
		else
		{
			this.m_MoveInertiaZ = 0f;
			this.m_MoveInertiaX = 0f;
		}
	}

	/// <summary>
	/// While a building is dragged, if it is further than m_CameraMoveDistance or outside
	/// m_BldgMoveRect on screen, the camera's look-at point is eased toward the building's ground
	/// position. The camera keeps its current distance along forward.
	/// </summary>
	private void Move()
	{
		Vector3 position = this.m_ObjectCamera.transform.position;
		Vector3 forward = this.m_ObjectCamera.transform.forward;
		float num = Vector3.Distance(position, this.m_TargetBldgObject.transform.position);
		Vector3 vector = this.m_ObjectCamera.WorldToScreenPoint(this.m_TargetBldgObject.transform.position);
		if (num > this.m_CameraMoveDistance || !this.m_BldgMoveRect.Contains(vector))
		{
			RaycastHit raycastHit;
			Ray ray = new Ray(position, forward);
			if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, 1 << LayerMask.NameToLayer("camera_collider")))
			{
				float d = Vector3.Distance(position, raycastHit.point);
				Vector3 vector2 = raycastHit.point;
				Vector3 position2 = this.m_TargetBldgObject.transform.position;
				position2.y = raycastHit.point.y;
				vector2 = Vector3.Lerp(vector2, position2, Utility.GetLerpFactorAtFrame(0.02f));
				position = vector2 + -forward * d;
			}
		}
		if (!this.Limit(ref position, ref forward))
		{
			this.m_ObjectCamera.transform.position = position;
		}
	}

	/// <summary>
	/// Procedure used while harvesting; it leaves the camera alone.
	/// </summary>
	private void Harvest()
	{
	}

	/// <summary>
	/// Snaps the ghost to the grid and records its tile. Odd sizes centre on x.5 and even sizes on
	/// whole numbers, then the centre is clamped so the footprint stays in ±20 by ±30. For example,
	/// w = 3 and x = 2.3 snap to 2.5, giving tile 20 - round(4.0) = 16, which covers tiles 16..18.
	/// </summary>
	private void BuildPosition(Vector3 pos, int w, int h)
	{
		if (this.m_TargetBldgObject == null)
		{
			return;
		}
		float num = pos.x;
		float y = pos.y;
		float num2 = pos.z;
		if (w % 2 != 0)
		{
			num = Mathf.Floor(num) + 0.5f;
		}
		else
		{
			num = Mathf.Floor(num + 0.5f);
		}
		if (h % 2 != 0)
		{
			num2 = Mathf.Floor(num2) + 0.5f;
		}
		else
		{
			num2 = Mathf.Floor(num2 + 0.5f);
		}
		float num3 = (float)w * 0.5f;
		float num4 = (float)h * 0.5f;
		Rect rect = default(Rect);
		rect.xMin = -(20f - num3);
		rect.yMin = -(30f - num4);
		rect.xMax = 20f - num3;
		rect.yMax = 30f - num4;
		if (num > rect.xMax)
		{
			num = rect.xMax;
		}
		else if (num < rect.xMin)
		{
			num = rect.xMin;
		}
		if (num2 > rect.yMax)
		{
			num2 = rect.yMax;
		}
		else if (num2 < rect.yMin)
		{
			num2 = rect.yMin;
		}
		this.m_TargetBldgObject.transform.position = new Vector3(num, y, num2);
		this.m_BldgMovePositionPrevX = this.m_BldgMovePositionX;
		this.m_BldgMovePositionPrevY = this.m_BldgMovePositionY;
		this.m_BldgMovePositionX = 40 - (int)(Mathf.Round(num + num3) + 20f);
		this.m_BldgMovePositionY = 60 - (int)(Mathf.Round(num2 + num4) + 30f);
		// Target markers are rebuilt only when the tile changes, not on every sub-tile move.
		if (this.m_BldgMovePositionPrevX != this.m_BldgMovePositionX || this.m_BldgMovePositionPrevY != this.m_BldgMovePositionY)
		{
			this.CreateEfficientTargetEffects(this.m_BldgMovePositionX, this.m_BldgMovePositionY, this.m_TileLevel, this.m_BldgData);
		}
	}

	/// <summary>
	/// Shows the OK or NG marker and hides the confirm button for invalid spots. It does nothing
	/// unless both the confirm UI and the range object exist.
	/// </summary>
	private void CheckBuild(int w, int h, SSvTownTileInfo tile)
	{
		if (this.m_BuildConfirmObject != null && this.m_RangeObject != null)
		{
			if (this.IsEmpty(this.m_BldgMovePositionX, this.m_BldgMovePositionY, w, h, tile))
			{
				this.m_RangeObject.transform.FindChild("ok").gameObject.SetActive(true);
				this.m_RangeObject.transform.FindChild("ng").gameObject.SetActive(false);
				this.m_BuildConfirmObject.transform.FindChild("btn_ok").gameObject.SetActive(true);
			}
			else
			{
				this.m_RangeObject.transform.FindChild("ok").gameObject.SetActive(false);
				this.m_RangeObject.transform.FindChild("ng").gameObject.SetActive(true);
				this.m_BuildConfirmObject.transform.FindChild("btn_ok").gameObject.SetActive(false);
			}
		}
	}

	private bool IsEmpty(int x, int y)
	{
		return this.IsEmpty(x, y, 1, 1);
	}

	private bool IsEmpty(int x, int y, int w, int h)
	{
		return this.IsEmpty(x, y, w, h, null);
	}

	/// <summary>
	/// True when the w x h footprint at (x, y) lies inside the grid and overlaps no blocked area,
	/// no other building and no road. The given tile is ignored, so a building being moved does not
	/// block itself. It is matched by uniq_id, or by init_type and init_id when uniq_id is 0.
	/// </summary>
	private bool IsEmpty(int x, int y, int w, int h, SSvTownTileInfo tile)
	{
		if (x < 0 || x + w - 1 >= 40)
		{
			return false;
		}
		if (y < 0 || y + h - 1 >= 60)
		{
			return false;
		}
		for (int i = 0; i < this.Connector.Areas.Length; i++)
		{
			SSvTownAreaRect ssvTownAreaRect = this.Connector.Areas[i];
			if (x + w > (int)ssvTownAreaRect.x && x < (int)ssvTownAreaRect.x + (int)ssvTownAreaRect.w)
			{
				if (y + h > (int)ssvTownAreaRect.y && y < (int)ssvTownAreaRect.y + (int)ssvTownAreaRect.h)
				{
					return false;
				}
			}
		}
		SSvTownTileInfo[] tiles = this.Connector.Tiles;
		foreach (SSvTownTileInfo ssvTownTileInfo in tiles)
		{
			if (tile != null)
			{
				if (tile.uniq_id != 0L && tile.uniq_id == ssvTownTileInfo.uniq_id)
				{
					continue;
				}
				if (tile.uniq_id == 0L && tile.init_type == ssvTownTileInfo.init_type && tile.init_id == ssvTownTileInfo.init_id)
				{
					continue;
				}
			}
			SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(ssvTownTileInfo.cur_tile_id);
			if (x + w > (int)ssvTownTileInfo.x && x < (int)ssvTownTileInfo.x + (int)colonyBldgData.size_w)
			{
				if (y + h > (int)ssvTownTileInfo.y && y < (int)ssvTownTileInfo.y + (int)colonyBldgData.size_h)
				{
					return false;
				}
			}
		}
		// Each column x has a bitmask whose bit y marks a road cell. For example, a road at (3, 7)
		// sets bit 7 of roads[3].
		long[] roads = this.Connector.Roads;
		for (int l = 0; l < w; l++)
		{
			long num = roads[x + l];
			for (int m = 0; m < h; m++)
			{
				if ((num & (1L << (y + m))) != 0L)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Spawned objects of buildings of the given type whose footprint overlaps the rect. Tiles
	/// still being built and tiles without a spawned object are skipped.
	/// </summary>
	private List<GameObject> GetRangeObjects(int x, int y, int w, int h, short type)
	{
		List<GameObject> list = new List<GameObject>();
		SSvTownTileInfo[] tiles = this.Connector.Tiles;
		foreach (SSvTownTileInfo ssvTownTileInfo in tiles)
		{
			SSvTownTileScheduleData scheduleFirst = this.Connector.GetScheduleFirst(ssvTownTileInfo.uniq_id);
			if (!ColonyDef.IsTileBuild(scheduleFirst))
			{
				SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(ssvTownTileInfo.cur_tile_id);
				if (type == colonyBldgData.type)
				{
					if (x + w > (int)ssvTownTileInfo.x && x < (int)ssvTownTileInfo.x + (int)colonyBldgData.size_w)
					{
						if (y + h > (int)ssvTownTileInfo.y && y < (int)ssvTownTileInfo.y + (int)colonyBldgData.size_h)
						{
							GameObject tileObject = this.GetTileObject(ssvTownTileInfo, colonyBldgData);
							if (!(tileObject == null))
							{
								list.Add(tileObject);
							}
						}
					}
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Swaps the ghost for a real building object at the same position, plays the placement effect
	/// and moves the tutorial on. The server tile is looked up by the placed coordinates.
	/// </summary>
	private void BuildSuccess()
	{
		if (this.m_BldgData == null)
		{
			return;
		}
		this.RemoveRange();
		this.RemoveEfficient();
		this.RemoveEfficientTarget();
		this.RemoveEfficientAreas();
		SSvTownTileInfo tileInfo = this.Connector.GetTileInfo((sbyte)this.m_BldgMovePositionX, (sbyte)this.m_BldgMovePositionY);
		SSvTownTileBaseData colonyBldgData = DataContext.GetColonyBldgData(tileInfo.cur_tile_id);
		GameObject gameObject;
		if (TutorialManager.IsColonyBuildRepair)
		{
			gameObject = this.m_BldgManager.Create(colonyBldgData, tileInfo, true);
		}
		else
		{
			gameObject = this.m_BldgManager.Create(colonyBldgData, tileInfo, false);
		}
		gameObject.transform.parent = this.m_ColonyFloor;
		gameObject.transform.position = this.m_TargetBldgObject.transform.position;
		UnityEngine.Object.Destroy(this.m_TargetBldgObject);
		this.m_TargetBldgObject = null;
		SystemFunction.Instantiate(string.Concat(new object[]
		{
			ColonyDef.GetPath(ColonyDef.Path.Efct),
			"ef_build_posfix_",
			this.m_BldgData.size_w,
			"x",
			this.m_BldgData.size_h,
			".prefab"
		}), gameObject.transform, "ef_build_posfix");
		SeManager.PlaySE(91);
		this.TutorialSeq.Execute();
		this.m_BldgData = null;
	}

	/// <summary>
	/// Discards the ghost. It does nothing while dragging or when no placement is in progress.
	/// </summary>
	private void BuildFailed()
	{
		if (this.m_LateProc.Func != new Action(this.Control))
		{
			return;
		}
		if (this.m_BldgData == null)
		{
			return;
		}
		if (this.m_TargetBldgObject == null)
		{
			return;
		}
		if (TutorialManager.IsColonyBuildRepair)
		{
			this.TutorialSeq.Execute(2);
		}
		this.m_BldgData = null;
		UnityEngine.Object.Destroy(this.m_TargetBldgObject);
		this.m_TargetBldgObject = null;
		// The range and ring objects are children of the ghost, so destroying the ghost removes
		// them and only the references are cleared here.
		this.m_RangeObject = null;
		this.m_EfficientAreaObject = null;
		this.RemoveEfficientTarget();
		this.RemoveEfficientAreas();
	}

	/// <summary>
	/// Keeps the building at its new spot, drops the placeholder, refreshes the tile from the
	/// server data and plays the placement effect.
	/// </summary>
	private void MoveSuccess()
	{
		this.m_TargetBldgObject.transform.parent = this.m_ColonyFloor;
		if (this.m_TemporaryBldgObject != null)
		{
			UnityEngine.Object.Destroy(this.m_TemporaryBldgObject);
			this.m_TemporaryBldgObject = null;
		}
		SSvTownTileInfo tileInfo = this.Connector.GetTileInfo(this.m_MoveBldgTile);
		if (tileInfo != null)
		{
			this.UpdateTile(tileInfo, ColonyBldg.Type.None);
		}
		this.RemoveRange();
		this.RemoveEfficient();
		this.RemoveEfficientTarget();
		this.RemoveEfficientAreas();
		SystemFunction.Instantiate(string.Concat(new object[]
		{
			ColonyDef.GetPath(ColonyDef.Path.Efct),
			"ef_build_posfix_",
			this.m_BldgData.size_w,
			"x",
			this.m_BldgData.size_h,
			".prefab"
		}), this.m_TargetBldgObject.transform, "ef_build_posfix");
		SeManager.PlaySE(91);
		this.m_BldgData = null;
		this.m_SelectBldgTile = null;
		this.m_TargetBldgObject = null;
		this.m_MoveBldgTile = null;
	}

	/// <summary>
	/// Puts the building back under its old parent with its old local transform from "move_prev"
	/// and clears every move effect and field. It does nothing while dragging or without a
	/// placeholder.
	/// </summary>
	private void MoveFailed()
	{
		if (this.m_LateProc.Func != new Action(this.Control))
		{
			return;
		}
		if (this.m_TargetBldgObject == null)
		{
			return;
		}
		if (this.m_TemporaryBldgObject == null)
		{
			return;
		}
		if (this.m_BldgData == null)
		{
			return;
		}
		if (this.m_TemporaryBldgObject != null)
		{
			this.m_TargetBldgObject.transform.parent = this.m_TemporaryBldgObject.transform.parent;
			this.m_TargetBldgObject.transform.localPosition = this.m_TemporaryBldgObject.transform.localPosition;
			this.m_TargetBldgObject.transform.localRotation = this.m_TemporaryBldgObject.transform.localRotation;
			this.m_TargetBldgObject.transform.localScale = this.m_TemporaryBldgObject.transform.localScale;
			UnityEngine.Object.Destroy(this.m_TemporaryBldgObject);
			this.m_TemporaryBldgObject = null;
		}
		this.RemoveBldgCollider(this.m_TargetBldgObject);
		this.RemoveRange();
		this.RemoveEfficient();
		this.RemoveEfficientTarget();
		this.RemoveEfficientAreas();
		this.m_BldgData = null;
		this.m_SelectBldgTile = null;
		this.m_TargetBldgObject = null;
		this.m_MoveBldgTile = null;
	}

	/// <summary>
	/// Each request below copies the selection into m_ReferenseBldgTile first, because its callback
	/// reads that copy after the selection may have been released.
	/// </summary>
	private void SellBldg()
	{
		this.m_ReferenseBldgTile = this.m_SelectBldgTile;
		this.Connector.RequestSell(this.m_ReferenseBldgTile.uniq_id, new Action<bool>(this.CallbackSell));
	}

	private void StoreBldg()
	{
		this.m_ReferenseBldgTile = this.m_SelectBldgTile;
		this.Connector.RequestStorage(this.m_ReferenseBldgTile.x, this.m_ReferenseBldgTile.y, new Action<bool>(this.CallbackStorage));
	}

	private void LvupBldg(bool lvup_cp)
	{
		this.m_ReferenseBldgTile = this.m_SelectBldgTile;
		this.Connector.RequestLevelUp(this.m_ReferenseBldgTile.uniq_id, this.m_ReferenseBldgTile.x, this.m_ReferenseBldgTile.y, 0, lvup_cp, new Action<bool>(this.CallbackLevelUp));
	}

	/// <summary>
	/// Rebuild target comes from the tile's fin_tile_id. With no rebuild entry, no request is sent.
	/// </summary>
	private void ExpansionBldg(bool lvup_cp)
	{
		this.m_ReferenseBldgTile = this.m_SelectBldgTile;
		SSvTownRebuild colonyRebuild = DataContext.GetColonyRebuild(this.m_ReferenseBldgTile.fin_tile_id);
		if (colonyRebuild == null)
		{
			return;
		}
		this.Connector.RequestLevelUp(this.m_ReferenseBldgTile.uniq_id, this.m_ReferenseBldgTile.x, this.m_ReferenseBldgTile.y, colonyRebuild.rebuild_tile_id, lvup_cp, new Action<bool>(this.CallbackExpansion));
	}

	private void ConstructBattleship(int commander_id)
	{
		this.m_ReferenseBldgTile = this.m_SelectBldgTile;
		this.Connector.RequestConstruct(this.m_ReferenseBldgTile.uniq_id, commander_id, new Action<bool>(this.CallbackConstruct));
	}

	private void CollectBattleship()
	{
		this.m_ReferenseBldgTile = this.m_SelectBldgTile;
		// Collects one tile, using the current time both per tile and for the batch.
		this.Connector.RequestCollect(new long[]
		{
			this.m_ReferenseBldgTile.uniq_id
		}, new long[]
		{
			StaticManager.CurrentTime
		}, StaticManager.CurrentTime, new Action<bool>(this.CallbackCollectBattleship));
	}

	private void RemoveObstacle(bool is_cp)
	{
		this.m_ReferenseBldgTile = this.m_SelectBldgTile;
		this.Connector.RequestRemoveObstacle((int)this.m_ReferenseBldgTile.init_id, is_cp, new Action<bool>(this.CallbackRemoveObstacle));
		SeManager.PlaySE(92);
	}

	/// <summary>
	/// Server schedule updates: each schedule's tile is refreshed if it still exists, otherwise its
	/// object is removed.
	/// </summary>
	private void ReloadSchedule(SSvTownTileScheduleData[] schedules)
	{
		if (schedules == null || schedules.Length <= 0)
		{
			return;
		}
		for (int i = 0; i < schedules.Length; i++)
		{
			SSvTownTileInfo tileInfo = this.Connector.GetTileInfo(schedules[i]);
			if (tileInfo != null)
			{
				this.UpdateTile(tileInfo, ColonyBldg.Type.Reload);
			}
			else
			{
				this.RemoveTile(schedules[i]);
			}
		}
	}

	[SerializeField]
	private Camera m_ObjectCamera;

	[SerializeField]
	private Transform m_ColonyTransform;

	[SerializeField]
	private Transform m_ColonyFloor;

	[SerializeField]
	private ColonyControllerAtWindow[] m_ColonyWindow;

	[SerializeField]
	private ColonyScheduler m_Scheduler;

	[SerializeField]
	private ColonyAreaManager m_AreaManager;

	[SerializeField]
	private Transform m_CameraViewInitTransform;

	[SerializeField]
	private Transform m_CameraViewFullTransform;

	[SerializeField]
	private Transform m_CameraViewAimTransform;

	[SerializeField]
	private Transform m_CameraViewTutorialHarvestTransform;

	[SerializeField]
	private TweenTransform m_TweenCamera;

	/// <summary>
	/// Texture size in pixels, used to normalise the UV rect offsets in OpenExpansionArea.
	/// </summary>
	[SerializeField]
	private Size m_TextureSize;

	/// <summary>
	/// Pixel rects of the opened and closed ground and road regions; the closed minus opened offset
	/// moves UVs when an area opens.
	/// </summary>
	[SerializeField]
	private IntRect m_GroundOpenedUv;

	[SerializeField]
	private IntRect m_GroundClosedUv;

	[SerializeField]
	private IntRect m_RoadOpenedUv;

	[SerializeField]
	private IntRect m_RoadClosedUv;

	[SerializeField]
	private Transform m_PivotTutorialBuildStartRepair;

	[SerializeField]
	private Transform m_PivotTutorialBuildCapital;

	[SerializeField]
	private ColonyControllerAtOnboardEffect[] m_OnboardEffects;

	/// <summary>
	/// Called once when Loading has spawned everything.
	/// </summary>
	public Action onLoadedBldg;

	[SerializeField]
	private float m_MoveFactor = 0.015f;

	/// <summary>
	/// Clamp range for the camera-to-ground distance set in Init.
	/// </summary>
	[SerializeField]
	private float m_DistanceLimitMin = 12f;

	[SerializeField]
	private float m_DistanceLimitMax = 32f;

	[SerializeField]
	private float m_DistanceFactor = 0.1f;

	[SerializeField]
	private float m_RotateLimitMinY = 135f;

	[SerializeField]
	private float m_RotateLimitMaxY = 225f;

	[SerializeField]
	private float m_RotateSpeedY = 0.1f;

	[SerializeField]
	private float m_RotateLimitMinX = 25f;

	[SerializeField]
	private float m_RotateLimitMaxX = 60f;

	[SerializeField]
	private float m_RotateSpeedX = 0.1f;

	/// <summary>
	/// Building distance from the camera beyond which Move starts following it.
	/// </summary>
	[SerializeField]
	private float m_CameraMoveDistance = 50f;

	/// <summary>
	/// Fractions of the screen size that set the edges of m_BldgMoveRect.
	/// </summary>
	[SerializeField]
	private float m_CameraMoveRateH = 0.9f;

	[SerializeField]
	private float m_CameraMoveRateV = 0.8f;

	/// <summary>
	/// Distance SetAiming keeps between the tapped point and the aim camera.
	/// </summary>
	[SerializeField]
	private float m_AimDistance = 15f;

	/// <summary>
	/// Pan velocity per frame on each axis, decayed in Control and zeroed on taps and when blocked.
	/// </summary>
	private float m_MoveInertiaX;

	private float m_MoveInertiaZ;

	/// <summary>
	/// Mode to return to; only one level is kept.
	/// </summary>
	private ColonyController.Mode m_ModePrev;

	private ColonyController.Mode m_Mode;

	private long m_BuildUniqID;

	private Quaternion m_DestQuat;

	private float m_CameraMoveDest;

	private SSvTownTileBaseData m_BldgData;

	private ColonyControllerAtControl m_ControlBehaviour;

	private ColonyControllerAtBuild m_BuildBehaviour;

	private ColonyControllerAtHarvest m_HarvestBehaviour;

	private ColonyHarvestController m_HarvestController;

	private ColonyBldgManager m_BldgManager;

	/// <summary>
	/// Open building control scene, or null; while set, taps reload it and long presses cannot
	/// start a move.
	/// </summary>
	private ColonyBldgControlMain m_BldgControl;

	private SSvTownTileInfo m_SelectBldgTile;

	/// <summary>
	/// Tile of the pending server request, read by the callbacks.
	/// </summary>
	private SSvTownTileInfo m_ReferenseBldgTile;

	/// <summary>
	/// Tile being moved, set by SetMoveTile; null means OnClickMoveOk sends nothing.
	/// </summary>
	private SSvTownTileInfo m_MoveBldgTile;

	private SSvTownTileInfo[] m_ReloadTiles;

	private Vector3 m_SelectBldgPosition;

	private GameObject m_SelectBldgObject;

	private sbyte m_TileLevel;

	/// <summary>
	/// Tile the ghost currently covers and the tile before the last snap, -1 when unset.
	/// </summary>
	private int m_BldgMovePositionX;

	private int m_BldgMovePositionY;

	private int m_BldgMovePositionPrevX;

	private int m_BldgMovePositionPrevY;

	/// <summary>
	/// Ghost or moved building during placement; non-null blocks taps and long presses.
	/// </summary>
	private GameObject m_TargetBldgObject;

	/// <summary>
	/// Placeholder holding the moved building's original parent and local transform.
	/// </summary>
	private GameObject m_TemporaryBldgObject;

	private GameObject m_RangeObject;

	private GameObject m_BuildConfirmObject;

	private GameObject m_EffectObject;

	private GameObject m_EfficientAreaObject;

	/// <summary>
	/// Maps each in-range building object to the marker effect spawned on it.
	/// </summary>
	private Dictionary<GameObject, GameObject> m_EfficientTargetObjectList = new Dictionary<GameObject, GameObject>();

	private List<GameObject> m_EfficientAreaObjectList = new List<GameObject>();

	private SSvTownExtensionArea m_ExpansionArea;

	private ColonyController.ControlType m_ControlType;

	private Rect m_BldgMoveRect;

	private GameObject m_TutorialBuildEffectObject;

	/// <summary>
	/// True only after the full-view tween has finished; it enables aiming taps and the pinch back.
	/// </summary>
	private bool m_FullView;

	/// <summary>
	/// Loading queues, consumed one item per frame and set to null when empty.
	/// </summary>
	private List<SSvTownTileInfo> m_BldgList = new List<SSvTownTileInfo>();

	private List<SSvTownExtensionArea> m_ExpansionList = new List<SSvTownExtensionArea>();

	private Action m_ReloadDelegate;

	/// <summary>
	/// Update chain for loading, and the LateUpdate camera procedure.
	/// </summary>
	private Procedure m_Proc;

	private Procedure m_LateProc;

	/// <summary>
	/// Tracked finger, or -1 when none is down.
	/// </summary>
	private int m_FingerDownIndex = -1;

	public enum ControlType
	{
		Move,
		Rotate,
		Scale
	}

	private enum Mode
	{
		Normal,
		Move,
		Harvest,
		FullView
	}
}
