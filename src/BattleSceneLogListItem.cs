/// <summary>
/// Fills one battle log row. Each column label gets its text, and every inline position tag in that
/// text is replaced by spaces, with a position icon placed over the gap. The gap's horizontal spot
/// is found by rendering the text up to it in a temporary label that uses the column's font and
/// scale. Afterwards the row's collider is stretched to the first column's line count, which
/// LineSize then reports.
/// </summary>
public class BattleSceneLogListItem : UnityEngine.MonoBehaviour
{
	public UILabel[] m_ColumnArray;

	public UnityEngine.BoxCollider m_BoxCollider;

	public float LineSize
	{
		get
		{
			return m_BoxCollider.size.y;
		}
	}

	public void Initialize(string[] columns)
	{
		UILabel uILabel = null;
		// Only as many columns as both arrays hold are filled; any other labels keep their
		// previous text.
		int num = UnityEngine.Mathf.Min(m_ColumnArray.Length, columns.Length);
		for (int i = 0; i < num; i++)
		{
			UILabel uILabel2 = m_ColumnArray[i];
			string text = columns[i];
			string text2 = text;
			// offset tracks how much earlier replacements have shortened text2, since match
			// indices refer to the untouched text.
			int offset = 0;
			// A tag is three bracketed letter groups in a row, side then color then position, for
			// example "[A][B][FL]".
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("(?<tag>(?<side>\\[[a-zA-Z]*\\])(?<color>\\[[a-zA-Z]*\\])(?<posmask>\\[[a-zA-Z]*\\]))", System.Text.RegularExpressions.RegexOptions.Singleline);
			System.Text.RegularExpressions.Match match = regex.Match(text);
			while (match.Success)
			{
				System.Text.RegularExpressions.Group group = match.Groups["posmask"];
				string value = group.Value;
				BattleLogScript.Posmask posmask = getPosmask(value);
				switch (posmask)
				{
				// Every posmask value reaches this branch, including the Supporter fallback for
				// unknown codes.
				default:
					if (!uILabel)
					{
						uILabel = new UnityEngine.GameObject("dummy").AddComponent<UILabel>();
					}
					System.Text.RegularExpressions.Group group2 = match.Groups["tag"];
					string value2 = group2.Value;
					string text3 = "       ";
					// A 10-character tag such as "[A][B][FL]" becomes seven spaces, so later tags
					// shift left by 3 and offset drops by 3.
					text2 = text2.Remove(group2.Index + offset, value2.Length).Insert(group2.Index + offset, text3);
					uILabel.transform.localScale = uILabel2.transform.localScale;
					uILabel.font = uILabel2.font;
					// The measured prefix ends right after the placeholder spaces, so the bounds
					// width is the x position where the gap ends.
					uILabel.text = text2.Substring(0, group2.Index + offset + group2.Length + (text3.Length - value2.Length));
					offset += text3.Length - value2.Length;
					UnityEngine.Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(uILabel.transform);
					// The icon goes at that width and half a line height down from the label's
					// position.
					UnityEngine.Vector3 vector = new UnityEngine.Vector3(bounds.size.x, bounds.size.y * -0.5f, 0f);
					System.Text.RegularExpressions.Group group3 = match.Groups["color"];
					bool flag = group3.Value == "[B]";
					System.Text.RegularExpressions.Group group4 = match.Groups["side"];
					bool iconTypeAttack = group4.Value == "[A]";
					UnityEngine.GameObject obj = createPosIcon(iconTypeAttack, flag, posmask);
					obj.transform.localPosition = uILabel2.transform.localPosition + vector;
					break;
				}
				match = match.NextMatch();
			}
			uILabel2.text = text2;
		}
		if ((bool)uILabel)
		{
			// The measuring label is shared by all columns and is destroyed once they are done.
			UnityEngine.Object.Destroy(uILabel.gameObject);
			uILabel = null;
		}
		int lineCount = getLineCount();
		if (lineCount > 1)
		{
			float y = lineCount;
			UnityEngine.Vector3 center = m_BoxCollider.center;
			UnityEngine.Vector3 size = m_BoxCollider.size;
			// Both center and height are multiplied, so a three-line row gets a collider three
			// times as tall, and LineSize grows with it.
			m_BoxCollider.center = new UnityEngine.Vector3(center.x, center.y * y, center.z);
			m_BoxCollider.size = new UnityEngine.Vector3(size.x, size.y * y, size.z);
		}
	}

	private int getLineCount()
	{
		int num = 1;
		if (m_ColumnArray.Length >= 1)
		{
			string processedText = m_ColumnArray[0].processedText;
			foreach (char c in processedText)
			{
				if (c == '\n')
				{
					num++;
				}
			}
		}
		return num;
	}

	private UnityEngine.GameObject createPosIcon(bool iconTypeAttack, bool iconColorBlue, BattleLogScript.Posmask posmask)
	{
		UnityEngine.GameObject gameObject = SystemFunction.Instantiate("Assets/Resources/Prefabs/BattleLog/pos_icon", base.transform);
		BattleLogPosIcon component = gameObject.GetComponent<BattleLogPosIcon>();
		component.Initialize(iconTypeAttack, iconColorBlue, posmask);
		return gameObject;
	}

	private BattleLogScript.Posmask getPosmask(string posmask)
	{
		switch (posmask)
		{
		case "[FL]":
			return BattleLogScript.Posmask.FrontLeft;
		case "[FC]":
			return BattleLogScript.Posmask.FrontCenter;
		case "[FR]":
			return BattleLogScript.Posmask.FrontRight;
		case "[BL]":
			return BattleLogScript.Posmask.BackLeft;
		case "[BC]":
			return BattleLogScript.Posmask.BackCenter;
		case "[BR]":
			return BattleLogScript.Posmask.BackRight;
		case "[LL]":
			return BattleLogScript.Posmask.LeftLeft;
		case "[CC]":
			return BattleLogScript.Posmask.CenterCenter;
		case "[RR]":
			return BattleLogScript.Posmask.RightRight;
		case "[LF]":
			return BattleLogScript.Posmask.FrontCenterLeft;
		case "[RF]":
			return BattleLogScript.Posmask.FrontCenterRight;
		case "[LB]":
			return BattleLogScript.Posmask.BackCenterLeft;
		case "[RB]":
			return BattleLogScript.Posmask.BackCenterRight;
		case "[SP]":
			return BattleLogScript.Posmask.Supporter;
		default:
			return BattleLogScript.Posmask.Supporter;
		}
	}
}
