/*
 * Fades all UISprite children in, holds them, then fades them out, while optionally easing a
 * parent object upward by m_OffsetY. Restart resets the sprites to transparent white and sets the
 * state to Start. Update then steps through Start, Wait, Exit and None by elapsed time and writes
 * one shared alpha to every sprite.
 */
using UnityEngine;

public class BattleScenePropAnimation : MonoBehaviour
{
	public GameObject	m_ParentObject;
	public float		m_StartSecond	= 0.1f;	//	徐々に表示状態になる時間
	public float		m_WaitSecond	= 0.5f;	//	表示状態のまま維持する時間
	public float		m_ExitSecond	= 0.1f;	//	徐々に非表示状態になる時間
	public float		m_OffsetY		= 32.0f;
	/// <summary>
	/// Seconds that Update counts down before the parent starts moving; Restart does not reset it.
	/// </summary>
	public float		m_MoveWait		= 0.0f;

	public float	OffsetY
	{
		get { return m_OffsetY; }
		set { m_OffsetY = value; }
	}

	private enum Status
	{
		None,	//	処理を終了した状態
		Start,	//	処理が開始された状態
		Wait,	//	表示状態のまま維持する状態
		Exit,	//	徐々に非表示状態になる状態
	}

	private Status			m_Status;
	private	UISprite[]		m_SpriteArray;
	private float			m_TransitTime;
	private float			m_TargetY;

    void Start()
    {
		Restart();
    }
    
    void Update()
    {
		// The first sprite's current color is the base, so at least one UISprite child is
		// required. In Wait and None, its existing alpha carries over.
		Color	endColor = m_SpriteArray[0].color;
		m_TransitTime += Time.deltaTime;

		if( m_ParentObject != null )
		{
			m_MoveWait -= Time.deltaTime;
			if( m_MoveWait < 0.0f )
			{
				// Moves 20% of the remaining distance each frame: going from 0 toward 32, the
				// parent reaches 6.4, then 11.52, approaching but never exactly reaching the
				// target.
				float	y = m_ParentObject.transform.localPosition.y + ( m_TargetY - m_ParentObject.transform.localPosition.y ) * 0.2f;

				m_ParentObject.transform.localPosition = new Vector3(
					m_ParentObject.transform.localPosition.x,
					y,
					m_ParentObject.transform.localPosition.z );
			}
		}

		switch (m_Status)
		{
		case Status.Start:
			{
				endColor.a = m_TransitTime / m_StartSecond;
				if (m_TransitTime >= m_StartSecond)
				{
					m_TransitTime = 0.0f;
					m_Status = Status.Wait;
				}
			}
			break;

		case Status.Wait:
			{
				// A negative wait keeps the sprites shown indefinitely and never reaches Exit.
				if (m_WaitSecond < 0.0f)
				{
					//ずっと表示状態
				}
				else if (m_TransitTime >= m_WaitSecond)
				{
					m_TransitTime = 0.0f;
					m_Status = Status.Exit;
				}
			}
			break;


		case Status.Exit:
			{
				endColor.a = 1.0f - m_TransitTime / m_ExitSecond;
				if (m_TransitTime >= m_ExitSecond)
				{
					m_Status = Status.None;
				}
			}
			break;
        }

		endColor.a = Mathf.Clamp01( endColor.a );
		foreach( var sprite in m_SpriteArray )
		{
			sprite.color	= endColor;
		}
	}

	//	アニメーションを再度実行させる
	public void Restart()
	{
		m_SpriteArray	= GetComponentsInChildren<UISprite>( true );
		foreach( var sprite in m_SpriteArray )
		{
			sprite.color	= new Color(1, 1, 1, 0);
		}

		m_TransitTime = 0.0f;

		// A zero duration is replaced by one second, so the alpha divisions in Update never divide
		// by zero.
		if (m_StartSecond == 0.0f)
		{
			m_StartSecond = 1f;
		}
		if (m_WaitSecond == 0.0f)
		{
			m_WaitSecond = 1f;
		}
		if (m_ExitSecond == 0.0f)
		{
			m_ExitSecond = 1f;
		}

		if( m_ParentObject != null )
		{
			m_TargetY = m_ParentObject.transform.localPosition.y + m_OffsetY;
		}

		m_Status = Status.Start;
	}

	public bool IsPlay()
	{
		return m_Status != Status.None;
	}
}
