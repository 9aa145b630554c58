/// <summary>
/// Exposes UITextList's protected line count, Add and UpdateVisibleText as public members.
/// </summary>
public class ChatTextList : UITextList
{
	public int TotalLines
	{
		get
		{
			return mTotalLines;
		}
	}

	public void AddMessage(string text, bool updateVisible)
	{
		Add(text, updateVisible);
	}

	public void UpdateMessage()
	{
		UpdateVisibleText();
	}
}
