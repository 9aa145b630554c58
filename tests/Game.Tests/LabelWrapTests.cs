using UnityEngine;
using Xunit;

/// <summary>
/// Label wrapping as the board's thread row relies on it: a body longer than the label's lines
/// shows the View button, one that fits does not.
/// </summary>
[Collection("Engine")]
public class LabelWrapTests
{
	private static UIEventListener Button(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<UIEventListener>();
	}

	private static UILabel Label(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<UILabel>();
	}

	[Fact]
	public void ThreadRowShowsViewOnlyForABodyCutByTheLabelWidth()
	{
		TestGame.Boot();
		GameObject root = new GameObject("thread_row");
		BoardThreadList row = root.AddComponent<BoardThreadList>();
		row.m_BtnDelete = Button(root.transform, "delete");
		row.m_BtnName = Button(root.transform, "name");
		Label(row.m_BtnName.transform, "name_label");
		row.m_BtnView = Button(root.transform, "view");
		row.m_Num = Label(root.transform, "num");
		row.m_Time = Label(root.transform, "time");
		row.m_Body = Label(root.transform, "body");
		row.m_Body.font = root.AddComponent<UIFont>();
		// 20 pixels wide at a character size of 2: ten characters a line, two lines.
		row.m_Body.cachedTransform.localScale = new Vector3(2f, 2f, 1f);
		row.m_Body.lineWidth = 20;
		row.m_Body.maxLineCount = 2;

		SSvBoardMessage item = new SSvBoardMessage();
		item.timestamp_create = "2020-01-02 03:04:05";
		item.create_user_id = "7";
		item.create_user_name = "user";

		// One line of 35 characters: four lines at the width, so the label cuts it.
		item.body = "aaaaaaaaa bbbbbbbbb ccccccccc ddddd";
		row.Setup(item);
		Assert.Equal("aaaaaaaaa\nbbbbbbbbb", row.m_Body.processedText);
		Assert.True(row.m_BtnView.gameObject.activeSelf);
		Assert.Same(item, row.m_BtnView.parameter);

		// Two lines at the width: all of it is shown.
		item.body = "aaaaaaaaa bbbbbbbbb";
		row.Setup(item);
		Assert.False(row.m_BtnView.gameObject.activeSelf);
		Assert.Null(row.m_BtnView.parameter);

		Object.Destroy(root);
	}
}
