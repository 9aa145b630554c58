// Stands in for NGUI 2.x UISlicedSprite (a nine-sliced UISprite, merged into UISprite in later NGUI).
public class UISlicedSprite : UISprite
{
	bool m_fillCentre = true;

	/// <summary>Whether the centre slice is drawn.</summary>
	public bool fillCenter
	{
		get { return m_fillCentre; }
		set { m_fillCentre = value; }
	}
}
