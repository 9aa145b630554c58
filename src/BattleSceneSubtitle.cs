/*
 * Builds a scrolling battle log. PushMessage indents the text by the current level and adds a one-
 * or two-column list item, stacking items downward. While auto scroll is on, Update keeps the
 * scroll bar moving toward the bottom. Begin turns auto scroll on, and End lets it stop once the
 * bar reaches the end.
 */
using UnityEngine;

//------------------------------------------------------------
//	バトル実況
//------------------------------------------------------------
public class BattleSceneSubtitle : MonoBehaviour
{
	public Transform			m_ListItemRoot;
	public UIDraggablePanel		m_DraggablePanel;
	public UIScrollBar			m_ScrollBar;

	
	private bool	m_AutoScrollMode;
	private bool	m_CancelAutoScroll;

	private	int		m_Counter;

	private	int		m_IndentNum;

	private	float	m_LineSize;
	
	void Update()
	{
		if (m_AutoScrollMode == true)
		{
			float	value = m_ScrollBar.scrollValue;

			if (value < 1.0f)
			{
				float	barValue = 1.0f;
				float	barSize = m_ScrollBar.barSize;
				if (barSize > 0.0f)
				{
					float	clipSize	= m_DraggablePanel.panel.clipRange.w;
					float	totalSize	= clipSize / barSize;

					// totalSize estimates the content height from the clip height and the bar
					// fraction. With a clip of 200 and a bar of 0.5 it is 400, so each frame
					// advances 16/400 = 0.04. A zero bar size keeps the step at 1, jumping
					// straight to the end.
					float	scrollSizeOne = (16.0f / totalSize);

					barValue = scrollSizeOne;
				}

				value = Mathf.Clamp01(value + barValue);
				m_ScrollBar.scrollValue = value;
			}

			//	スクロールの終了を認識
			if (m_CancelAutoScroll == true && value >= 1.0f)
			{
				m_AutoScrollMode = false;
			}
		}
	}


	//	オートスクロールを開始
	public void Begin()
	{
		m_AutoScrollMode	= true;
		m_CancelAutoScroll	= false;
	}

	//	オートスクロールを一番下まで行った段階で終了
	public void End()
	{
		m_CancelAutoScroll	= true;
	}
	
	public void Paragraph()
	{
		m_IndentNum = 0;
	}

	//	インデントの追加
	public void Indent()
	{
		m_IndentNum++;
	}

	public void PushMessage(BattleSceneScript.ActionMessage action)
	{
		string	indent = string.Empty;
		// Each indent level adds two spaces; Paragraph resets the level to zero.
		for (int i = 0; i < m_IndentNum; ++i)
		{
			indent += "  ";
		}

		if (action.String2.Length > 0)
		{
			addLine(new string[] { indent + action.String1, action.String2 });
		}
		else
		{
			addLine(new string[] { indent + action.String1 });
		}

		m_DraggablePanel.UpdateScrollbars(true);
	}

	//	一行分のアイテムを追加する
	private void addLine(string[] columns)
	{
		int						columnCount	= columns.Length;
		// The prefab is picked by column count, and the object is named from the counter with
		// three digits, for example listitem_007.
		GameObject	listItem	= SystemFunction.Instantiate(string.Format("Assets/Resources/Prefabs/BattleScene/UI/scroll_list_item_{0}.prefab", columnCount), m_ListItemRoot, string.Format("listitem_{0:000}", m_Counter) );
		m_Counter++;

		BattleSceneLogListItem	uilabel = listItem.GetComponent<BattleSceneLogListItem>();

		uilabel.Initialize(columns);

		listItem.transform.localPosition = new Vector3(0.0f, m_LineSize, 0.0f);
		// Items stack downward: the first sits at 0, and with a LineSize of 20 the next sits at
		// -20.
		m_LineSize -= uilabel.LineSize;
	}
}
