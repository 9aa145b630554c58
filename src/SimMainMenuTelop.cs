/*
 * Scrolls a ticker of server-supplied messages across the menu. CallbackResponse keeps any
 * non-empty message list in PlayerContext.telop, and Startup hands the per-frame step, which
 * Update runs through m_Proc, to Init. Init keeps trying SetText, which places the next message at
 * the start position and plays the slide tween. FinishedSlide then switches to Scroll, which moves
 * the label left and returns to Init once the text has passed the left edge.
 */
using UnityEngine;

public class SimMainMenuTelop : MonoBehaviour {

	private const float TELOP_SCROLL_SPEED = 60.0f;
	private const float TELOP_SCROLL_START_OFFSET = -100.0f;

	[SerializeField]
	UIPanel	m_Panel;

	[SerializeField]
	UILabel	m_Label;

	[SerializeField]
	TweenPosition	m_Tween;

	[SerializeField]
	UIAnchor	m_AnchorBottomRight;

	private float m_Width		= 0.0f;
	private float m_ScrollStart	= 0.0f;
	private float m_ScrollLimit	= 0.0f;

	private int	m_Index	= 0;
	private bool	m_Start	= false;

	private Procedure	m_Proc = new Procedure();

	private ColonyConnector Connector
	{
		get { return SingletonBase< ColonyBase >.Instance.Connector; }
	}

	void Awake()
	{
		ServerWebAccessManager.Instance( SERVER_TYPE.SIM ).	ResponseDelegate += CallbackResponse;
	}

	void Start()
	{
		// Start is twice the anchor's x, pulled back by 100: an anchor at x 400 gives 700.
		m_ScrollStart = m_AnchorBottomRight.transform.localPosition.x * 2.0f + TELOP_SCROLL_START_OFFSET;
		// Left edge of the clip area: a centre of 0 and a width of 800 give -400.
		m_ScrollLimit = m_Panel.clipRange.x - m_Panel.clipRange.z * 0.5f;
	}

	void Update()
	{
		m_Proc.Execute();
	}

	void OnDestroy()
	{
		ServerWebAccessManager.Instance( SERVER_TYPE.SIM ).	ResponseDelegate -= CallbackResponse;

		m_Panel					= null;
		m_Label					= null;
		m_Tween					= null;
		m_AnchorBottomRight	= null;

		m_Proc = null;
	}

	public void Startup()
	{
		if( m_Start )
		{
			return;
		}

		m_Index	= 0;
		m_Proc.Func	= Init;
		m_Start	= true;
	}

	private bool SetText()
	{
		// While the label is hidden, or no message is stored, nothing is set and false is
		// returned; Init then tries again on the next frame.
		if( !m_Label.gameObject.activeInHierarchy )
		{
			return false;
		}

		if( PlayerContext.telop == null || PlayerContext.telop.Length <= 0 )
		{
			return false;
		}

		// Wraps to the first message after the last, or when a shorter list has replaced the old
		// one.
		if( m_Index >= PlayerContext.telop.Length )
		{
			m_Index = 0;
		}

		m_Label.text	= PlayerContext.telop[m_Index];
		m_Width			= NGUIMath.CalculateRelativeWidgetBounds( transform ).size.x;

		Vector3	_pos = m_Label.transform.localPosition;

		_pos.x = m_ScrollStart;
		m_Label.transform.localPosition = _pos;
		m_Tween.from = _pos;

		m_Tween.Reset();
		m_Tween.Play(true);

		m_Index++;
		return true;
	}

	private void FinishedSlide(UITweener tween)
	{
		m_Proc.Func = Scroll;
	}


	private void Init()
	{
		// Retries each frame until a text is set and its slide has started.
		if( SetText() )
		{
			m_Proc.Func = null;
		}
	}

	private void Scroll()
	{
		Vector3	_pos = m_Label.transform.localPosition;

		_pos.x -= TELOP_SCROLL_SPEED * Time.deltaTime;

		// Resets only once the right end is past the left edge: with a width of 300 and a limit of
		// -400, that is once x drops below -700.
		if( _pos.x + m_Width < m_ScrollLimit )
		{
			_pos.x = m_ScrollStart;
			// Scrolling stops here; Init sets the next text and scrolling resumes when its tween
			// finishes.
			m_Proc.Func = Init;
		}

		m_Label.transform.localPosition = _pos;
	}

	private void CallbackResponse( ServerWebResponse resp )
	{
		if( !resp.IsSuccess() )
		{
			return;
		}

		if( resp.telop == null )
		{
			return;
		}

		if( resp.telop.Length <= 0 )
		{
			return;
		}

		PlayerContext.telop = resp.telop;
	}
}
