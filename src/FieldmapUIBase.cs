/*
 * Base for field map UI. It holds button listeners and button objects for subclasses to fill in,
 * and forwards window requests and refreshes to the FieldmapManagerBase in m_ManagerBase. It also
 * exposes the war info and the enemy alert state, and decides whether the situation window may
 * open.
 */
using System;
using UnityEngine;

public class FieldmapUIBase : MonoBehaviour {
  public FieldmapManagerBase m_ManagerBase;

  protected UIEventListener m_SituationButtonEventListener;
  protected UIEventListener m_QuestButtonEventListener;
  protected UIEventListener m_SortieListButtonEventListener;
  protected UIEventListener m_SortieAlertButtonEventListener;
  protected UIEventListener m_ShortcutsButtonEventListener;
  protected UIEventListener m_AssignButtonEventListener;

  protected GameObject m_ButtonQuest;
  protected GameObject m_ButtonSituation;
  protected GameObject m_ButtonAlert;
  protected GameObject m_ButtonSortie;

  virtual protected void OnDestroy() {
  }


  //============================================================
  // フィールドマップ内のUIボタンのリクエストメソッド

  // 活動報告画面を要求して開く
  protected void SituationWindowRequest(Action openedDelegate) {
    m_ManagerBase.SituationRequest(openedDelegate);
  }

  // クエスト画面を要求して開く
  protected void QuestWindowRequest(Action openedDelegate) {
    m_ManagerBase.QuestRequest(openedDelegate);
  }

  // 出撃パネルを要求して開く
  protected void SortieListWindowRequest(Action openedDelegate, bool isAlert) {
    m_ManagerBase.SortieListRequest(openedDelegate, isAlert);
  }

  // 作戦パネルを要求して開く
  protected void ShortcutsWindowRequest(Action openedDelegate) {
    m_ManagerBase.ShortcutsRequest(openedDelegate);
  }

  // 部署配備画面を要求して開く
  protected void UnitAssignWindowRequest(Action openedDelegate) {
    // Passes null as the first argument, so only the opened callback is forwarded.
    m_ManagerBase.UnitAssignRequest(null, openedDelegate);
  }


  // 出撃パネルを更新
  protected void SortieListWindowUpdate() {
    m_ManagerBase.UpdateSortieWindow();
  }

  // 出撃パネルの作戦ボタンを更新
  protected void ShortcutsWindowUpdate() {
    m_ManagerBase.UpdateShortcutWindow();
  }


  public SSvWarInfo WarInfo {
    get { return m_ManagerBase.m_Resources.WarInfo; }
  }

  public bool IsEnemyAlert {
    // Any nonzero is_alert counts as an alert.
    get { return PlayerContext.news.is_alert != 0; }
  }

  /// <summary>
  /// Refuses while a situation request is pending, while the situation dialog already exists, or
  /// when the war's battle_type is 1 or 2; every other case allows the click.
  /// </summary>
  protected bool OnClickSituation_CheckExec() {
    if (m_ManagerBase.situationRequest == true) {
      return false;
    }
    if (UIManager.GetUIObject("fielddialog_situation") != null) {
      return false;
    }
    if (this.WarInfo.battle_type == 1) {
      return false;
    }
    if (this.WarInfo.battle_type == 2) {
      return false;
    }
    return true;
  }

  // クエストボタンの有効/無効
  public bool QuestButton {
    // Write-only, and ignored when no quest button has been assigned.
    set {
      if (m_ButtonQuest != null) {
        m_ButtonQuest.SetActive(value);
      }
    }
  }
}
