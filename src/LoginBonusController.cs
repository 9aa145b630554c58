/*
 * Shows the login stamp card. Initialize marks each past day's cell with a check, loads each
 * cell's prize icon and remembers today's cell. Update drives a Procedure whose single Wait step
 * waits for the fade, plays the check animation on today's cell and, when that ends, opens the
 * bonus message window. Wait relies on Initialize having already set today's cell.
 */
using UnityEngine;

public class LoginBonusController : MonoBehaviour
{
	[SerializeField]
	private Stamp[] m_Stamp;

	private LoginStampResponse m_Response;
	private Transform m_TodayTransform;
	private SSvLoginStamp m_TodayStamp;

	private Procedure m_Proc;
	
	[System.Serializable]
	public class Stamp
	{
		public UITexture icon;			// 景品アイコン
		public UISprite check;			// チェック印
	}

	private enum Icon
	{
		None = -1,
		Dp,				// ＤＰ
		Act,			// 行動力
		Ms,				// 指揮ランク変更権
		Gasha,			// ガチャ券
		Cp,				// ＣＰ
	}

	void Awake()
	{
	}

	void Start()
	{
		m_Proc = new Procedure(Wait);
	}

	void Update()
	{
		m_Proc.Execute();
	}

	void OnDestroy()
	{
		m_Response = null;
		m_TodayTransform = null;
		m_TodayStamp = null;
		m_Proc = null;
	}
	
	public void Initialize(LoginStampResponse resp)
	{
		m_Response = resp;
		
		if (resp.cell == null ||
			resp.cell.Length <= 0)
		{
			return;
		}
	
		for (int i = 0; i < resp.cell.Length && i < m_Stamp.Length; i++)
		{
			SSvLoginStamp cell = resp.cell[i];
			
			if (cell == null)
			{
				continue;
			}

			// Cells sit in a five-column grid in m_Stamp; for example x = 2, y = 1 gives slot 7.
			int idx = (cell.y * 5) + cell.x;

			// Earlier days get a visible check. Today's cell is only remembered here, so the
			// animation in Wait can add its check later.
			if (cell.day < resp.day_of_stamp)
			{
				m_Stamp[idx].check.gameObject.SetActive(true);
			}else if (cell.day == resp.day_of_stamp)
			{
				m_TodayTransform = m_Stamp[idx].check.transform.parent;
				m_TodayStamp = cell;
			}
			if (cell.bonus != null &&
				cell.bonus.Length > 0)
			{
				// Only the first bonus picks the icon; bonus_type 3 with bonus_id 12 gives
				// ic_stp_3_12.png.
				string file = "ic_stp_" + cell.bonus[0].bonus_type + "_" + cell.bonus[0].bonus_id + ".png";
				TextureLoader.Set(m_Stamp[idx].icon, TextureUtil.Path.LOGINBONUS, file);
			}
		}
	}
	
	private void FinishedCheckAnim(ActiveAnimation anim)
	{
		LoginBonusWindowMessage.Create(m_TodayStamp, m_Response.bonus_msg);
	}

	private void Wait()
	{
		if (Fade.IsDone == false)
		{
			return;
		}
		
		GameObject obj = SystemFunction.Instantiate("Assets/Resources/Prefabs/LoginBonus/check_anime.prefab", m_TodayTransform);
		Animation anim = obj.GetComponentInChildren<Animation>();
		ActiveAnimation aa = ActiveAnimation.Play(anim, AnimationOrTween.Direction.Forward);
		aa.onFinished = new ActiveAnimation.OnFinished(FinishedCheckAnim);

		// Clearing Func stops Wait from running again on later updates. The message window then
		// opens from FinishedCheckAnim.
		m_Proc.Func = null;
	}
}
