/*
 * Shows a popup with a nation's recommended reward card. Create builds it on the fore layer, and
 * Init stores the recommendation, hooks the window callbacks and fills texts and textures. Closing
 * first disables the popup's events, and the window's closed callback then destroys the object.
 */
using UnityEngine;

public class NationRecommend : SingletonBase<NationRecommend>
{
	public WindowBase m_Window;

	public UILabel m_TextInfo;

	public UILabel m_TextCardName;

	public UITexture m_TextureCard;

	public UITexture m_TextureNation;

	private SSvNationRecommend m_NationRecommend;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public static bool Create(SSvNationRecommend nationRecommend)
	{
		// While a popup exists a second call is refused and returns false, leaving the open popup
		// unchanged.
		if (SingletonBase<NationRecommend>.Instance != null)
		{
			return false;
		}
		GameObject gameObject = UIManager.Instantiate("Assets/Resources/Prefabs/Prologue/ui_nation_recommend.prefab", "ui_fore");
		NationRecommend component = gameObject.GetComponent<NationRecommend>();
		component.Init(nationRecommend);
		return true;
	}

	protected override void OnSingletonAwake()
	{
	}

	protected override void OnSingletonDestroy()
	{
		m_Window = null;
	}

	private void OnClickClose(GameObject go)
	{
		SystemFunction.DisableEvents(base.gameObject);
	}

	private void OpenedWindow(WindowBase win)
	{
	}

	private void ClosedWindow(WindowBase win)
	{
		Object.Destroy(base.gameObject);
	}

	private void Init(SSvNationRecommend nationRecommend)
	{
		m_NationRecommend = nationRecommend;
		// The close handler is added with +=, while the opened and closed handlers replace any
		// earlier ones.
		m_Window.CloseButtonDelegate += OnClickClose;
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
		// With a null recommendation only the callbacks are hooked, and the texts and textures
		// keep their prefab values.
		if (m_NationRecommend != null)
		{
			SetCardInfo(m_NationRecommend.card_type, m_NationRecommend.card_id);
			m_TextInfo.text = m_NationRecommend.msg_prize;
			// The nation id is padded to four digits after the fixed prefix, so id 7 loads
			// em_ic_900000007.png.
			TextureLoader.Set(m_TextureNation, TextureUtil.Path.NATION_ICON, string.Format("em_ic_90000{0:D4}.png", m_NationRecommend.nation_id));
		}
	}

	private void SetCardInfo(int cardType, int cardId)
	{
		// Types 0, 1 and 2 pick mobile suit, pilot and supporter data, each with its own texture
		// folder and a nine-digit file number. Any other type leaves the card texture and name
		// untouched.
		switch (cardType)
		{
		case 0:
		{
			SSvMobileSuitBaseData mobileSuitBaseData = DataContext.GetMobileSuitBaseData(cardId);
			TextureLoader.Set(m_TextureCard, TextureUtil.Path.CARD_L_MS, string.Format("ms_l_{0:D9}.png", cardId));
			m_TextCardName.text = ((mobileSuitBaseData != null) ? mobileSuitBaseData.name : string.Empty);
			break;
		}
		case 1:
		{
			SSvPilotBaseData pilotBaseData = DataContext.GetPilotBaseData(cardId);
			TextureLoader.Set(m_TextureCard, TextureUtil.Path.CARD_L_PL, string.Format("pl_l_{0:D9}.png", cardId));
			m_TextCardName.text = ((pilotBaseData != null) ? pilotBaseData.name : string.Empty);
			break;
		}
		case 2:
		{
			SSvSupporterBaseData supporterBaseData = DataContext.GetSupporterBaseData(cardId);
			TextureLoader.Set(m_TextureCard, TextureUtil.Path.CARD_L_SP, string.Format("sp_l_{0:D9}.png", cardId));
			m_TextCardName.text = ((supporterBaseData != null) ? supporterBaseData.name : string.Empty);
			break;
		}
		}
	}
}
