/*
 * Builds a quest condition dialog that shows up to six prize icons in a grid and condition panels
 * at fixed spots. Awake loads the icon and panel prefabs and takes the grid as the icon container.
 * Setup fills the titles, then runs the caller's createIcon, which is expected to call GetIcon for
 * each icon. It repositions the grid and shifts it by the icon count. It then runs createPanel,
 * which is expected to call GetPanel, and toggles the cancel button through NGUIWidgetSwitch.
 */
using UnityEngine;
using System;

public class QuestConditionView : ModalDialog
{
	public UIEventListener okEvent;
	
	public UIEventListener cancelEvent;

	[SerializeField]
	private Transform[] panelPlaceList;

	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private UILabel title;

	[SerializeField]
	private UILabel subTitle;

	private QuestPrizeIconView iconPrefab;
	
	private QuestConditionPanelView panelPrefab;

	private Transform container;

	private int iconCount;

	private int panelCount;

	public static readonly int maxIconCount = 6;

	private void Awake()
	{
		var load = ResourceLoader.Load("Assets/Resources/Prefabs/Quest/quest_prize_icon.prefab") as GameObject;
		iconPrefab = load.GetComponent<QuestPrizeIconView>();

		load = ResourceLoader.Load("Assets/Resources/Prefabs/Quest/quest_condition_panel.prefab") as GameObject;
		panelPrefab = load.GetComponent<QuestConditionPanelView>();

		container = grid.transform;
	}

	public void Setup(string title, string subTitle, Action<QuestConditionView> createIcon, Action<QuestConditionView> createPanel, bool enableCancel = true)
	{
		this.title.text = title;

		this.subTitle.text = SystemFunction.ParseNewLine(subTitle);

		if(createIcon != null)
		{
			createIcon(this);
			grid.Reposition();
			if(this.iconCount > 0)
			{
				// Shifts the grid left by half the width of the filled first row; with cellWidth
				// 100, 3 icons and 4 per line, x is -0.5 × 100 × 2 = -100.
				float x = -(0.5f * grid.cellWidth * (Mathf.Min(this.iconCount, grid.maxPerLine) - 1));
				// Raises the grid by half a cell for each row beyond the first, e.g. 6 icons
				// at 4 per line give one extra row.
				float y = 0.5f * grid.cellHeight * ((this.iconCount - 1) / grid.maxPerLine);
				this.container.localPosition += new Vector3(x, y, 0f);
			}
		}

		if(createPanel != null)
        {
            createPanel(this);
        }

		NGUIWidgetSwitch switch_;
		switch_ = cancelEvent.GetComponent<NGUIWidgetSwitch>();

		if(switch_ != null) {
			switch_.SetActive( enableCancel );
		}
	}

	public QuestPrizeIconView GetIcon()
	{
		// Returns null once six icons exist, so createIcon must handle a null result.
		if(this.iconCount >= maxIconCount)
        {
            return null;
        }

		var icon = ObjectUtils.Instantiate(iconPrefab, container);
		this.iconCount++;
		return icon;
	}

	public QuestConditionPanelView GetPanel()
	{
		// Each panel takes the next place in panelPlaceList, and null is returned once every place
		// is used.
		if(this.panelCount >= this.panelPlaceList.Length)
        {
            return null;
        }

		var panel = ObjectUtils.Instantiate(panelPrefab, this.panelPlaceList[this.panelCount]);
		this.panelCount++;
		return panel;
	}
}
