/*
 * A quest icon that picks its sprites from the assigned SSvQuest and slides up or down when asked
 * to. Update ticks the Procedure in m_Proc every frame, and its Func also serves as the busy state
 * read by IsPlaying. TransferUp and TransferDown add to a pending vertical offset and restart the
 * slide through Init, which fixes the target and switches to Process until the icon arrives.
 * Remove instead plays the position tween backwards and destroys the object when it ends.
 */
using System;
using UnityEngine;

public class SimQuestIcon : MonoBehaviour
{
	/// <summary>
	/// Stays true from Awake onward, because Wait is a step that does nothing, until a slide
	/// finishes, Remove runs or a tween-finished handler clears Func.
	/// </summary>
	public bool IsPlaying
	{
		get
		{
			return m_Proc.Func != null;
		}
	}

	public Action<SimQuestIcon> OnClickDelegate { get; set; }
	public int Priority { get; set; }

	public SSvQuest Quest
	{
		get
		{
			return m_Quest;
		}
		set
		{
			m_Quest = value;
			// Assigning null only stores it and skips the refresh, so the last icon and flag stay
			// on screen.
			if (m_Quest != null)
			{
				UpdateQuest();
			}
		}
	}

	[SerializeField]
	private UISprite m_SpriteIcon;
	[SerializeField]
	private UISprite m_SpriteFlag;
	[SerializeField]
	private TweenPosition m_TweenPosition;
	[SerializeField]
	private UIEventListener m_Event;

	private SSvQuest m_Quest;
	private float m_DistinationY;
	private Vector3 m_Distination;
	private Vector3 m_SlideStart;
	private bool m_Sliding;

	private Procedure m_Proc = new Procedure();

	private void Awake()
	{
		m_Proc.Func = Wait;
		m_Event.onClick = OnClickQuest;
	}

	private void Start()
	{
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	private void OnDestroy()
	{
		m_Proc = null;
		Quest = null;
		OnClickDelegate = null;
	}

	public void TransferUp(float value)
	{
		// Offsets add up: TransferUp(50) then TransferDown(20) before the slide ends leaves 30,
		// measured from where the slide started.
		m_DistinationY += value;
		m_Proc.Func = Init;
	}

	public void TransferDown(float value)
	{
		m_DistinationY -= value;
		m_Proc.Func = Init;
	}

	public void Remove()
	{
		m_DistinationY = 0f;
		m_Sliding = false;
		m_Proc.Func = null;
		// callWhenFinished names its handler by string, so renaming FinishedRemoveAnimation would
		// stop the object from being destroyed.
		m_TweenPosition.Play(false);
		m_TweenPosition.callWhenFinished = "FinishedRemoveAnimation";
	}

	public void UpdateQuest()
	{
		// The first matching tab check wins, and a tab that matches none of them leaves the icon
		// sprite unchanged.
		if (CommonDef.IsQuestTabEvent(m_Quest.quest_tree_tab))
		{
			m_SpriteIcon.spriteName = "btn_quest_icon_evt";
		}
		else if (CommonDef.IsQuestTabFarming(m_Quest.quest_tree_tab))
		{
			m_SpriteIcon.spriteName = "btn_quest_icon_frm";
		}
		else if (CommonDef.IsQuestTabStrategy(m_Quest.quest_tree_tab))
		{
			m_SpriteIcon.spriteName = "btn_quest_icon_stg";
		}
		else if (CommonDef.IsQuestTabAction(m_Quest.quest_tree_tab))
		{
			m_SpriteIcon.spriteName = "btn_quest_icon_act";
		}
		else if (CommonDef.IsQuestTabMain(m_Quest.quest_tree_tab))
		{
			m_SpriteIcon.spriteName = "btn_quest_icon_main";
		}
		// Only one flag is shown, in this priority: finished, then bonus (icon 1 or 15), then
		// complete, then new, and otherwise the flag is hidden.
		if (m_Quest.finished_flg != 0)
		{
			m_SpriteFlag.gameObject.SetActive(true);
			m_SpriteFlag.spriteName = "spr_icon_quest_complete";
			m_SpriteFlag.MakePixelPerfect();
		}
		else if (m_Quest.icon == 1 || m_Quest.icon == 15)
		{
			m_SpriteFlag.gameObject.SetActive(true);
			m_SpriteFlag.spriteName = "spr_icon_quest_bonus";
			m_SpriteFlag.MakePixelPerfect();
		}
		else if (m_Quest.complete_flg != 0)
		{
			m_SpriteFlag.gameObject.SetActive(true);
			m_SpriteFlag.spriteName = "spr_icon_quest_clear";
			m_SpriteFlag.MakePixelPerfect();
		}
		else if (m_Quest.new_flg != 0)
		{
			m_SpriteFlag.gameObject.SetActive(true);
			m_SpriteFlag.spriteName = "spr_icon_quest_new";
			m_SpriteFlag.MakePixelPerfect();
		}
		else
		{
			m_SpriteFlag.gameObject.SetActive(false);
		}
	}

	private void FinishedNewAnimation(UITweener tween)
	{
		m_Proc.Func = null;
	}

	private void FinishedRemoveAnimation(UITweener tween)
	{
		m_Proc.Func = null;
		Destroy(gameObject);
	}

	private void OnClickQuest(GameObject go)
	{
		if (OnClickDelegate != null)
		{
			OnClickDelegate(this);
		}
	}

	private void Init()
	{
		// The target is taken from the position where the slide began, so a slide that is cut short
		// keeps the same start and the summed offset is not applied twice.
		if (!m_Sliding)
		{
			m_SlideStart = base.transform.localPosition;
			m_Sliding = true;
		}
		m_Distination = m_SlideStart;
		m_Distination.y += m_DistinationY;
		m_Proc.FuncExec = Process;
	}

	private void Process()
	{
		Vector3 localPosition = base.transform.localPosition;
		// Each frame covers a fraction of the remaining distance, so the motion eases in and needs
		// the 0.01 snap below to end.
		localPosition = Vector3.Lerp(localPosition, m_Distination, Utility.GetLerpFactorAtFrame(0.1f));
		if (Mathf.Abs(localPosition.y - m_Distination.y) < 0.01f)
		{
			localPosition = m_Distination;
			m_DistinationY = 0f;
			m_Sliding = false;
			m_Proc.Func = null;
		}
		base.transform.localPosition = localPosition;
	}

	private void Wait()
	{
	}
}
