/*
 * Limits the characters typed into the attached UIInput to ASCII letters, digits and underscore,
 * and caps passwords at 16 characters; returning '\0' rejects a character.
 */
using UnityEngine;

public class LoginInputValidator : MonoBehaviour
{
	public enum TYPE
	{
		USERNAME,				// ユーザ名
		PASSWORD,				// パスワード
	}
	public TYPE m_Type;
	
	void Start()
	{
		GetComponent<UIInput>().validator = Validate;
	}

	private char Validate(string text, char c)
    {
		// A disabled component accepts every character.
		if (enabled == false)
		{
			return c;
		}

		//=====パスワードの値制限=====
		//16文字以下
		if (m_Type == TYPE.PASSWORD)
		{
			if (text.Length >= 16)
			{
				return '\0';
			}
		}


		//=====ID-Passの値制限=====
		//A-Z
		if (c >= 'A' && c <= 'Z')
		{
			return c;
		}
		//a-z
		if (c >= 'a' && c <= 'z')
		{
			return c;
		}
		//0-9
		if (c >= '0' && c <= '9')
		{
			return c;
		}
		//アンダーバー
		if (c == '_')
		{
			return c;
		}

		return '\0';
    }
}
