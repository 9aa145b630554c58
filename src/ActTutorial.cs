using UnityEngine;

/// <summary>
/// アクションチュートリアル
/// </summary>
public class ActTutorial : MonoBehaviour 
{
    //移動
    public GameObject moveTuto;
    //近接攻撃
    public GameObject mainAtkTuto;
    //射撃
    public GameObject subAtkTuto;
    //射撃弾
    public GameObject subAtkBulletTuto;
    //バーニア
    public GameObject vernierTuto;
    //ゲージ
    public GameObject vernierGaugeTuto;
    //スキル
    public GameObject[] skillTuto;
    /// <summary>
    /// Labels for the skill tutorial entries, assigned alongside skillTuto.
    /// </summary>
    public UILabel[] skillTutoLabel;
}
