/*
 * Swings the object back and forth about its local up axis at 10 degrees per second, turning the
 * other way once its Y angle passes 75 degrees or drops below -75.
 */
using UnityEngine;

public class ColonyAnimationBldgRotate : MonoBehaviour
{
	//反転フラグ
	private bool m_Reverse;

	private void Awake()
	{

	}

	private void Start()
	{
	
	}

	private void Update()
	{
		float rotate = 0.0f;

		//正転
		if (m_Reverse == false)
		{
			//毎秒10度回転
			rotate = 10.0f * Time.deltaTime;

			//回転値を0〜360度から-180〜180に変換
			float angle = transform.localEulerAngles.y;

			// localEulerAngles.y comes back as 0 to 360, so 300 becomes -60 here; without this the
			// negative side would never read below -75.
			if (angle > 180f)
			{
				angle -= 360f;
			}
			else if (angle <= -180f)
			{
				angle += 360f;
			}

			//75度以上か判定
			if (angle > 75f)
			{
				//正転から逆転
				m_Reverse = true;
			}
		}
		//逆転
		else
		{
			//毎秒10度回転
			rotate = - 10.0f * Time.deltaTime;

			//回転値を0〜360度から-180〜180に変換
			float angle = transform.localEulerAngles.y;

			if (angle > 180f)
			{
				angle -= 360f;
			}
			else if (angle <= -180f)
			{
				angle += 360f;
			}

			//-75度以下か判定
			if (angle < - 75f)
			{
				//逆転から正転
				m_Reverse = false;
			}
		}

		//回転実行
		transform.Rotate(Vector3.up, rotate);
	}

	private void OnDestroy()
	{

	}
}
