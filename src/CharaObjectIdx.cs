using UnityEngine;

// キャラ識別用コンポーネント
public class CharaObjectIdx : MonoBehaviour {
	
	// キャラタイプ
	public ACT_CHARA_TYPE m_chara_type = ACT_CHARA_TYPE.NONE;
	// 識別子（キャラIndex）
	public int m_index = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
