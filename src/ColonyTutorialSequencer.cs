/*
 * Runs the colony tutorial as a step machine: Execute picks a phase handler from the
 * TutorialManager flags, and SubSeq selects the step within it. A step either sets the next step
 * and calls Execute again at once, or sets it and waits for a callback, such as a skit ending, a
 * menu sliding in, buildings loading, a build finishing, a server reply, a delay or an animation,
 * that calls Execute. Some steps leave SubSeq unchanged and wait for another caller to run Execute
 * or Execute(int). At the end of each phase, TutorialManager.NextSequence runs, SubSeq returns to
 * none and Execute dispatches again.
 */
using System;
using System.Collections;
using UnityEngine;

public class ColonyTutorialSequencer : SingletonBase<ColonyTutorialSequencer> {
	/// <summary>
	/// Sub-step values repeat across phases; only the handler of the active phase reads them, so a
	/// value means nothing without its phase.
	/// </summary>
	public const int SUB_SEQ_NONE				= 0;

	public const int ACTION_SEQ_SKIT_START		= 1;
	public const int ACTION_SEQ_BUTTON			= 3;

	public const int HARVEST_SEQ_SKIT_START		= 1;
	public const int HARVEST_SEQ_COLLECT_SKIT	= 2;
	public const int HARVEST_SEQ_BLDG_WAIT		= 3;
	public const int HARVEST_SEQ_COLLECT		= 4;
	public const int HARVEST_SEQ_COLLECT_WAIT	= 5;
	public const int HARVEST_SEQ_SKIT_CLEAR		= 6;
	public const int HARVEST_SEQ_COMPLETE		= 7;

	public const int BUILD_REPAIR_SEQ_SKIT_START = 1;
	public const int BUILD_REPAIR_SEQ_BUILD = 2;
	public const int BUILD_REPAIR_SEQ_SELECT = 3;
	public const int BUILD_REPAIR_SEQ_MOVE = 4;
	public const int BUILD_REPAIR_SEQ_SKIT_BUILD = 5;
	public const int BUILD_REPAIR_SEQ_WAIT = 6;
	public const int BUILD_REPAIR_SEQ_COMPLETE = 7;

	public const int COLONY_END_SEQ_SKIT_START = 1;
	public const int COLONY_END_SEQ_BUTTON = 2;

	public const int FINISH_SEQ_SKIT_START = 1;
	public const int FINISH_SEQ_CLEAR = 2;
	public const int FINISH_SEQ_CLEAR_ANIM = 3;
	public const int FINISH_SEQ_COMPLETE = 4;

	/// <summary>
	/// Delays in seconds used with WaitForExecute; the build-capital wait is not read anywhere in
	/// this class.
	/// </summary>
	private const float COLONY_BUILD_CAPITAL_COMPLETE_WAIT_TIME	= 1f;
	private const float HARVEST_WAIT_TIME						= 1f;
	private const float CONNECT_RETRY_TIME						= 3f;

	private int m_SubSequence;

	ColonyConnector Connector { get { return SingletonBase<ColonyBase>.Instance.Connector; } }
	ColonyController Controller { get { return SingletonBase<ColonyController>.Instance; } }
	int SubSeq { get { return m_SubSequence; } set { m_SubSequence = value; } }


	//================================================================================
	//  
	//================================================================================

	public void Execute (int sub_seq)
	{
		// Lets an outside caller jump straight to a given step of the current phase.
		SubSeq = sub_seq;
		this.Execute ();
	}

	public void Execute ()
	{
		Debug.Log ("TutorialManager.Sequence : " + TutorialManager.Sequence);
		if (TutorialManager.IsActionStart)
		{
			TutorialSeqAction();
		}
		else if (TutorialManager.IsColonyHarvest)
		{
			TutorialSeqHarvest();
		}
		else if (TutorialManager.IsColonyBuildRepair)
		{
			TutorialSeqBuildRepair();
		}
		else if (TutorialManager.IsColonyEnd)
		{
			TutorialSeqColonyEnd();
		}
		else if (TutorialManager.IsFinish)
		{
			TutorialSeqFinish();
		}
	}

	/// <summary>
	/// Waits the given seconds and then runs Execute; callers set SubSeq before starting it, so the
	/// delayed call lands on the intended step.
	/// </summary>
	public IEnumerator WaitForExecute(float wait)
	{
		yield return new WaitForSeconds(wait);
		this.Execute();
	}


	//================================================================================
	// pubiVO^֐
	//================================================================================

	protected override void OnSingletonAwake()
	{
		// Resets SubSeq whenever the tutorial manager clears a sequence; the handler is removed
		// again in OnSingletonDestroy.
		TutorialManager.onClearSequence += OnClearSequence;
	}

	protected override void OnSingletonDestroy()
	{
		// Also removes the noise group, guide and finger, so none of them outlive the sequencer.
		TutorialManager.onClearSequence -= OnClearSequence;
		// Spot
		UIManager.ClearGroup("tutorial_noiz");
		// K[h
		TutorialManager.RemoveGuideImmediate();
		// tBK[h
		TutorialManager.RemoveFingerImmediate();
	}


	//================================================================================
	// ݒϊ̊֐
	//================================================================================

	/** 
	 * s(쐬)
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void TutorialSeqAction()
	{
		// The noise animation is created before the first skit and is removed by the group clear
		// in OnSingletonDestroy.
		if (SubSeq == SUB_SEQ_NONE)
		{
			// Spot쐬
			TutorialNoizAnim.Create();

			SubSeq = ACTION_SEQ_SKIT_START;
			this.Execute();
		}
		else if (SubSeq == ACTION_SEQ_SKIT_START)
		{
			// O\
			SingletonBase<SimMain>.Instance.HideAll();
			TutorialManager.PlaySkit(5, (skit) =>
				{
					SingletonBase<SimMain>.Instance.ShowAll();
					SubSeq = ACTION_SEQ_BUTTON;
					this.Execute();
				});
		}
		else if (SubSeq == ACTION_SEQ_BUTTON)
		{
			// If the bottom menu is not shown yet, the finger is added by a one-time handler when
			// it slides in.
			if (SingletonBase<SimMainMenu>.Instance.ShowedBottom)
			{
				CreateFingerAction();
			}
			else
			{
				SingletonBase<SimMainMenu>.Instance.SlideinBottomDelegate += SlideinBottomAtAction;
			}

			// Returns to none without calling Execute, so this phase stays idle. A later Execute,
			// while the phase is still active, starts it again from the first step.
			SubSeq = SUB_SEQ_NONE;
		}
	}

	private void TutorialSeqHarvest()
	{
		if (SubSeq == SUB_SEQ_NONE)
		{
			SubSeq = HARVEST_SEQ_SKIT_START;
			this.Execute();
		}
		else if (SubSeq == HARVEST_SEQ_SKIT_START)
		{
			SingletonBase<SimMain>.Instance.HideAll();
			TutorialManager.PlaySkit(20, (skit) =>
				{
					SubSeq = HARVEST_SEQ_COLLECT_SKIT;
					SingletonBase<SimMain>.Instance.ShowAll();
					this.Execute();
				});
		}
		else if (SubSeq == HARVEST_SEQ_COLLECT_SKIT)
		{
			// CXg\
			SingletonBase<SimMain>.Instance.HideAll();
			TutorialManager.PlaySkit(21, (skit) =>
				{
					SubSeq = HARVEST_SEQ_BLDG_WAIT;
					SingletonBase<SimMain>.Instance.ShowAll();
					this.Execute();
				});
		}
		else if (SubSeq == HARVEST_SEQ_BLDG_WAIT)
		{
			// If buildings are already loaded, it moves on at once; otherwise it waits for
			// onLoadedBldg.
			if (Controller.IsLoaded)
			{
				SubSeq = HARVEST_SEQ_COLLECT;
				this.Execute();
			}
			else
			{
				// Declared first and then assigned, so the lambda can unsubscribe itself and run
				// only once.
				Action _onLoadedBldg = null;
				_onLoadedBldg = () =>
				{
					Controller.onLoadedBldg -= _onLoadedBldg;
					SubSeq = HARVEST_SEQ_COLLECT;
					this.Execute();
				};
				Controller.onLoadedBldg += _onLoadedBldg;
			}
		}
		else if (SubSeq == HARVEST_SEQ_COLLECT)
		{
			TutorialManager.RemoveFinger();
			TutorialManager.RemoveGuide();
			// With no tile of this type, nothing can be collected, and the flow skips straight to
			// the wait before the clear skit.
			SSvTownTileInfo info = Connector.GetTileInfoType(10000);
			if (info != null)
			{
				// This branch leaves SubSeq at COLLECT; the next step comes from a later call to
				// Execute or Execute(int).
				Controller.EnableCollect(info);
				SSvTownTileBaseData data = DataContext.GetColonyBldgData(1);
				if (data != null)
				{
					TutorialManager.CreateGuide("overlay", UIAnchor.Side.BottomLeft, Localization.Localize("TUTORIAL_GUIDE_MSG_HARVEST").Replace("[CENTER_01]", data.name));
					GameObject finger = TutorialManager.CreateFinger("ui_fore", TutorialManager.FingerDir.Down, Vector2.zero);
					ColonyBldgSign sign = finger.AddComponent<ColonyBldgSign>();
					// The finger is kept over the tutorial building's pivot by projecting from the
					// colony camera into the overlay camera, 2 units above it.
					sign.Set(Controller.PivotTutorialBuildCapital, Controller.ColonyCamera, UIManager.GetCamera("overlay"), new Vector3(0, 2, 0), data, Vector2.zero);
				}
			}
			else
			{
				SubSeq = HARVEST_SEQ_COLLECT_WAIT;
				this.Execute();
			}
		}
		else if (SubSeq == HARVEST_SEQ_COLLECT_WAIT)
		{
			// The next step is set before the delay, so the delayed Execute plays the clear skit.
			SubSeq = HARVEST_SEQ_SKIT_CLEAR;
			this.StartCoroutine(WaitForExecute(HARVEST_WAIT_TIME));
		}
		else if (SubSeq == HARVEST_SEQ_SKIT_CLEAR)
		{
			SingletonBase<SimMain>.Instance.HideAll();
			TutorialManager.PlaySkit(22, (skit) =>
				{
					SingletonBase<SimMain>.Instance.ShowAll();
					SubSeq = HARVEST_SEQ_COMPLETE;
					this.Execute();
				});
		}
		else if (SubSeq == HARVEST_SEQ_COMPLETE)
		{
			// Moves the tutorial manager on; the Execute that follows dispatches again, after
			// SubSeq is reset, to whichever phase is active.
			TutorialManager.NextSequence();
			SubSeq = SUB_SEQ_NONE;
			this.Execute();
		}
	}

	/** 
	 * rhr
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void TutorialSeqBuildRepair()
	{
		if (SubSeq == SUB_SEQ_NONE)
		{
			SubSeq = BUILD_REPAIR_SEQ_SKIT_START;
			this.Execute();
		}
		else if (SubSeq == BUILD_REPAIR_SEQ_SKIT_START)
		{
			// rhrxbZ[W\
			SingletonBase<SimMain>.Instance.HideAll();
			TutorialManager.PlaySkit(23, (skit) =>
				{
					SingletonBase<SimMain>.Instance.ShowAll();
					SubSeq = BUILD_REPAIR_SEQ_BUILD;
					this.Execute();
				});
		}
		else if (SubSeq == BUILD_REPAIR_SEQ_BUILD)
		{
			TutorialManager.RemoveGuide();
			TutorialManager.RemoveFinger();
			// SELECT is set before the finger appears; the selection step itself is reached only
			// when a later Execute arrives.
			SubSeq = BUILD_REPAIR_SEQ_SELECT;
			// zS̃{^
			if (SingletonBase<SimMainUI>.Instance.ShowedRight)
			{
				CreateFingerBuild();
			}
			else
			{
				SingletonBase<SimMainUI>.Instance.SlideinRightDelegate += SlideinRightAtBuild;
			}
		}
		else if (SubSeq == BUILD_REPAIR_SEQ_SELECT)
		{
			TutorialManager.RemoveFinger();
			SingletonBase<SimMain>.Instance.SetMask(-1L);
			SubSeq = BUILD_REPAIR_SEQ_MOVE;
		}
		else if (SubSeq == BUILD_REPAIR_SEQ_MOVE)
		{
			TutorialManager.RemoveGuide();
			TutorialManager.RemoveFinger();
			// MOVE shows only the guide text and then waits for an outside Execute to reach the
			// build skit.
			SubSeq = BUILD_REPAIR_SEQ_SKIT_BUILD;
			SSvTownTileBaseData data = DataContext.GetColonyBldgData(1004);
			if (data != null)
			{
				TutorialManager.CreateGuide("overlay", UIAnchor.Side.BottomLeft, Localization.Localize("TUTORIAL_GUIDE_MSG_BLDG_BUILD").Replace("[CENTER_01]", data.name));
			}
		}
		else if (SubSeq == BUILD_REPAIR_SEQ_SKIT_BUILD)
		{
			TutorialManager.RemoveFinger();
			TutorialManager.RemoveGuide();
			SingletonBase<SimMain>.Instance.HideAll();
			TutorialManager.PlaySkit(24, (skit) => 
				{
					SingletonBase<SimMain>.Instance.ShowAll();
					SubSeq = BUILD_REPAIR_SEQ_WAIT;
					this.Execute();
				});
		}
		else if (SubSeq == BUILD_REPAIR_SEQ_WAIT)
		{
			// COMPLETE is set before the build starts, so the Execute in CompleteBuildRepair
			// finishes the phase.
			SubSeq = BUILD_REPAIR_SEQ_COMPLETE;
			SSvTownTileInfo info = Connector.GetTileInfoType(10600);
			Controller.StartBuild(info, 3, CompleteBuildRepair);
		}
		else if (SubSeq == BUILD_REPAIR_SEQ_COMPLETE)
		{
			TutorialManager.NextSequence();
			SubSeq = SUB_SEQ_NONE;
			this.Execute();
		}
	}

	/** 
	 * π
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void TutorialSeqColonyEnd()
	{
		if (SubSeq == SUB_SEQ_NONE)
		{
			SubSeq = COLONY_END_SEQ_SKIT_START;
			this.Execute();
		}
		else if (SubSeq == COLONY_END_SEQ_SKIT_START)
		{
			SingletonBase<SimMain>.Instance.HideAll();
			TutorialManager.PlaySkit(25, (skit) =>
				{
					SingletonBase<SimMain>.Instance.ShowAll();
					SubSeq = COLONY_END_SEQ_BUTTON;
					this.Execute();
				});
		}
		else if (SubSeq == COLONY_END_SEQ_BUTTON)
		{
			if (SingletonBase<SimMainMenu>.Instance.ShowedBottom)
			{
				CreateFingerUnit();
			}
			else
			{
				SingletonBase<SimMainMenu>.Instance.SlideinBottomDelegate += SlideinBottomAtUnit;
			}
			
			SubSeq = SUB_SEQ_NONE;
		}
	}

	/** 
	 * ݒϊI
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void TutorialSeqFinish()
	{
		if (SubSeq == SUB_SEQ_NONE)
		{
			SubSeq = FINISH_SEQ_SKIT_START;
			this.Execute();
		}
		else if (SubSeq == FINISH_SEQ_SKIT_START)
		{
			SingletonBase<SimMain>.Instance.HideAll();
			TutorialManager.PlaySkit(28, (skit) =>
				{
					SubSeq = FINISH_SEQ_CLEAR;
					this.Execute();
				});
		}
		else if (SubSeq == FINISH_SEQ_CLEAR)
		{
			// If the request fails, SubSeq stays at CLEAR, so the delayed Execute sends the
			// request again every three seconds until it succeeds.
			Connector.RequestTutorialClear(
			(success) => 
			{
				if (success)
				{
					SubSeq = FINISH_SEQ_CLEAR_ANIM;
					this.Execute();
				}
				else
				{
					// Ԕ΂ȂƂΊps
					this.StartCoroutine(WaitForExecute(CONNECT_RETRY_TIME));
				}
			}
			);
		}
		else if (SubSeq == FINISH_SEQ_CLEAR_ANIM)
		{
			// Creating the object inside its own group lets onFinished remove it with ClearGroup.
			UIManager.BeginGroup("tutorial_clear");
			GameObject obj = UIManager.Instantiate(	"Assets/Resources/Prefabs/Quest/Tutorial/tutorial_completed.prefab",
													"overlay");
			// Aj[V̏I҂
			Animation a = obj.transform.FindChild("clear_animation_null").GetComponent<Animation>();
			// Requires a child named "clear_animation_null" with an Animation on the completed
			// prefab.
			ActiveAnimation aa = ActiveAnimation.Play(a, AnimationOrTween.Direction.Forward);
			aa.onFinished = (x) =>
			{
				UIManager.ClearGroup("tutorial_clear");
				SubSeq = FINISH_SEQ_COMPLETE;
				this.Execute();
			};
			UIManager.EndGroup();
		}
		else if (SubSeq == FINISH_SEQ_COMPLETE)
		{
			// Final step: the tutorial manager is ended and no further Execute is issued.
			SubSeq = SUB_SEQ_NONE;
			TutorialManager.End();
		}
	}

	private void CreateFingerAction()
	{
		// Places a downward finger 80 units above the menu button and passes SetExceptMask a fixed
		// value paired with this button.
		TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0f, 80f), SingletonBase<SimMainMenu>.Instance.TransformAction);
		SingletonBase<SimMain>.Instance.SetExceptMask(34359738368L);
	}

	private void CreateFingerBuild()
	{
		TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0f, 80f), SingletonBase<SimMainUI>.Instance.TransformFarmBuild);
		SingletonBase<SimMain>.Instance.SetExceptMask(16L);
	}

	private void CreateFingerUnit()
	{
		TutorialManager.CreateFinger("overlay", TutorialManager.FingerDir.Down, new Vector2(0f, 80f), SingletonBase<SimMainMenu>.Instance.TransformUnit);
		SingletonBase<SimMain>.Instance.SetExceptMask(68719476736L);
	}

	private void SlideInQuest()
	{
		SingletonBase<SimMainMenu>.Instance.SlideinBottomDelegate -= SlideInQuest;
		SingletonBase<SimMainMenu>.Instance.CreateQuestFinger();
		SingletonBase<SimMain>.Instance.SetExceptMask(4503599627370496L);
	}

	private void CompleteBuildRepair()
	{
		// Changes the tutorial build tile's state before moving on, so the building shows as
		// complete.
		SSvTownTileInfo info = Connector.GetTileInfoType(10600);
		Controller.UpdateTile(info, ColonyBldg.Type.TutorialBuildComplete);

		Execute();
	}

	/** 
	 * ^ԃXibvI
	 * @param Ȃ
	 * @retval Ȃ
	 */
	private void OnClearSequence()
	{
		// Sends the next Execute back to the first step of whatever phase is then active.
		SubSeq = SUB_SEQ_NONE;
	}

	private void SlideinBottomAtAction()
	{
		// Unsubscribes before acting, so a later slide-in does not add a second finger.
		SingletonBase<SimMainMenu>.Instance.SlideinBottomDelegate -= SlideinBottomAtAction;
		CreateFingerAction();
	}

	private void SlideinRightAtBuild()
	{
		// Same one-time pattern for the right panel: unsubscribe, then show the build finger.
		SingletonBase<SimMainUI>.Instance.SlideinRightDelegate -= SlideinRightAtBuild;
		CreateFingerBuild();
	}

	private void SlideinBottomAtUnit()
	{
		SingletonBase<SimMainMenu>.Instance.SlideinBottomDelegate -= SlideinBottomAtUnit;
		CreateFingerUnit();
	}
}
