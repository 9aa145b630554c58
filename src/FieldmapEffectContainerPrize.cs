/*
 * Shows a prize icon with its count and plays a sound once at Start. It destroys its own object as
 * soon as the icon animation stops, and OnDestroy then hands that object to OnDestroyDelegate if
 * one is set.
 */
using UnityEngine;

public class FieldmapEffectContainerPrize : MonoBehaviour {
  public Animation m_AnimIcon;
  public UISprite m_SprIcon;
  public UILabel m_TextNumber;

  public FieldDef.ContainerPrize Prize { get; set; }
  public System.Action<GameObject> OnDestroyDelegate { get; set; }

  void Awake() {
  }

  void Start() {
    m_SprIcon.spriteName = FieldmapResources.SpriteName_ContainerPrize(this.Prize);
    // A count of 1 or less leaves the label empty, so only counts such as 3 are shown.
    if (this.Prize.num > 1) {
      m_TextNumber.text = this.Prize.num.ToString();
    }
    else {
      m_TextNumber.text = string.Empty;
    }
    SeManager.PlaySE(128);
  }

  void Update() {
    if (m_AnimIcon.isPlaying == false) {
      GameObject.Destroy(this.gameObject);
    }
  }

  void OnDestroy() {
    if (OnDestroyDelegate != null) {
      OnDestroyDelegate(this.gameObject);
    }
  }
}
