/*
 * Once at Start, sums a list of battle reports into attack and defend counts and picks the report
 * icon from the reports' territory kinds. Each count's object is hidden when its count is zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class FieldmapEffectReportMarker : MonoBehaviour {

  public UISprite m_Spr_Report;
  public UILabel m_Text_NumAttack;
  public UILabel m_Text_NumDefend;
  public GameObject m_ObjAttack;
  public GameObject m_ObjDefend;

  public List<FieldDef.BattleReport> Reports { get; set; }
  public System.Action<GameObject> OnDestroyDelegate { get; set; }

  void Awake() {
  }

  void Start() {
    SetDispInfo();
  }

  void Update() {
  }

  void OnDestroy() {
    if (OnDestroyDelegate != null) {
      OnDestroyDelegate(this.gameObject);
    }
  }

  void SetDispInfo() {
    int numAttack = 0;
    int numDefend = 0;
    // Starts at TERRITORY_MAX so the smallest userKind among the reports wins; with an empty list,
    // the icon is chosen for TERRITORY_MAX and both counts stay 0.
    FieldDef.TERRITORY_KIND userKind = FieldDef.TERRITORY_KIND.TERRITORY_MAX;
    foreach (FieldDef.BattleReport report in Reports) {
      // Type 1 adds to attack and type 2 to defend; any other type adds to neither count but still
      // takes part in the icon choice.
      switch (report.type) {
      case 1:
        numAttack += report.battleNum;
        break;
      case 2:
        numDefend += report.battleNum;
        break;
      }
      if (userKind > report.userKind) {
        userKind = report.userKind;
      }
    }
    m_Text_NumAttack.text = getNumString(numAttack);
    m_ObjAttack.SetActive(numAttack > 0);

    m_Text_NumDefend.text = getNumString(numDefend);
    m_ObjDefend.SetActive(numDefend > 0);

    m_Spr_Report.spriteName = FieldmapResources.SpriteName_Report(userKind);

  }

  string getNumString(int num) {
    // Caps the label, so 150 shows as "99+" while 99 stays "99".
    return num > 99 ? "99+" : num.ToString();
  }
}
