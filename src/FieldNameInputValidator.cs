using UnityEngine;

/// <summary>
/// 入力フィールドバリデータ
/// </summary>
public class FieldNameInputValidator : MonoBehaviour {
	
	public int m_MaxLength = 10;
	public int m_ExtraBuffer = 5;
	
	private UIInput m_Input;
	
	/// <summary>
	/// 入力フィールド
	/// </summary>
	public UIInput Input {
		get {
			if (m_Input == null) {
				m_Input = this.GetComponent<UIInput>();
			}
			return m_Input; 
		}
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	void Start () {
		Input.validator = Validate;
	}
	
	/// <summary>
	/// バリデート処理
	/// </summary>
	/// <param name='text'>文字列</param>
	/// <param name='ch'>入力</param>
	/// <returns>
	/// バリデート後の結果
	/// </returns>
	private char Validate(string text, char ch) {
		
		// Typing is allowed up to m_MaxLength + m_ExtraBuffer characters (15 with the defaults);
		// returning char 0 makes UIInput drop the key.
		if (text.Length >= m_MaxLength + m_ExtraBuffer) {
			return (char)0;
		}
		
		return ch;
	}
	
	/// <summary>
	/// 入力終了時処理
	/// </summary>
	void OnSubmit() {
		// On submit the text is cut back to m_MaxLength, so 15 typed characters become the first
		// 10.
		if (Input.text.Length > m_MaxLength) {
			Input.text = Input.text.Substring(0, m_MaxLength);
		}
	}
}
