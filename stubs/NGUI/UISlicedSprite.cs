// Stands in for NGUI 2.x UISlicedSprite (a nine-sliced UISprite, merged into UISprite in later NGUI).
public class UISlicedSprite : UISprite
{
	[UnityEngine.SerializeField] bool mFillCenter = true;

	/// <summary>Whether the centre slice is drawn.</summary>
	public bool fillCenter
	{
		get { return mFillCenter; }
		set { mFillCenter = value; }
	}
}
