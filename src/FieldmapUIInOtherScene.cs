/*
 * Hooks the field map buttons of the SimMainUI singleton. Start creates a procedure for Init, and
 * Update executes it each frame. Once SimMainUI exists and is shown, Init attaches click handlers
 * and the news callback, then clears the procedure's function. A shared busy flag blocks further
 * button handling until the current request's callback clears it, and OnDestroy detaches every
 * handler Init may have added.
 */
using System;
using UnityEngine;

public class FieldmapUIInOtherScene : FieldmapUIBase {
  Procedure m_Proc;

  private void Start() {
    m_Proc = new Procedure(Init);
  }

  private void Update() {
    m_Proc.Execute();
  }

  protected override void OnDestroy() {
    base.OnDestroy();
    // The null checks cover destruction before Init found SimMainUI shown, when no listeners were
    // fetched.
    if (m_SortieListButtonEventListener != null) {
      m_SortieListButtonEventListener.onClick -= OnClickSortieList;
    }
    if (m_SortieAlertButtonEventListener != null) {
      m_SortieAlertButtonEventListener.onClick -= OnClickSortieList;
    }
    if (m_ShortcutsButtonEventListener != null) {
      m_ShortcutsButtonEventListener.onClick -= OnClickShortcuts;
    }
    if (m_AssignButtonEventListener != null) {
      m_AssignButtonEventListener.onClick -= OnClickUnitAssign;
    }
    if (m_SituationButtonEventListener != null) {
      m_SituationButtonEventListener.onClick -= OnClickSituation;
    }
    // Removing the handler from the static delegate stops it being called after destruction;
    // removing one that was never added does nothing.
    PlayerContext.newsUpdateDelegate -= UpdateAlert;
  }

  #region Fieldmap UI
  /// <summary>
  /// Shared by all four buttons, so a tap on any of them is ignored while one request is
  /// outstanding.
  /// </summary>
  bool m_WindowRequestBusy = false;

  // 活動報告ウィンドウ表示
  void OnClickSituation(GameObject go) {
    if (m_WindowRequestBusy) {
      return;
    }
    if (OnClickSituation_CheckExec()) {
      SituationWindowRequest(delegate() {
        m_WindowRequestBusy = false;
      });
      // Set only when the check allowed a request; the opened callback resets it.
      m_WindowRequestBusy = true;
    }
  }

  // 出撃ボタン（敵は出撃中アラートに置き換えてる）
  void OnClickSortieList(GameObject go) {
    if (m_WindowRequestBusy) {
      return;
    }
    // The window is requested and the flag set only when CommFieldMap returns true. Its result
    // callback refreshes the panel on success, its error callback returns false, and both clear
    // the flag.
    if (m_ManagerBase.CommFieldMap(
      delegate(bool success) {
        if (success) {
          SortieListWindowUpdate();
        }
        m_WindowRequestBusy = false;
      },
      delegate(ServerWebResponse resp) {
        m_WindowRequestBusy = false;
        return false;
      }
    )) {
      // IsEnemyAlert selects the alert form of the panel, matching whichever of the sortie or
      // alert buttons UpdateAlert has made visible.
      SortieListWindowRequest(null, IsEnemyAlert);
      m_WindowRequestBusy = true;
    }
  }

  // 作戦ボタン
  void OnClickShortcuts(GameObject go) {
    if (m_WindowRequestBusy) {
      return;
    }
    // Same pattern as the sortie button, refreshing the shortcut buttons on success.
    if (m_ManagerBase.CommFieldMap(
      delegate(bool success) {
        if (success) {
          ShortcutsWindowUpdate();
        }
        m_WindowRequestBusy = false;
      },
      delegate(ServerWebResponse resp) {
        m_WindowRequestBusy = false;
        return false;
      }
    )) {
      ShortcutsWindowRequest(null);
      m_WindowRequestBusy = true;
    }
  }

  // 部署配備ボタン
  void OnClickUnitAssign(GameObject go) {
    if (m_WindowRequestBusy) {
      return;
    }
    // No server call here: the assign window is requested directly, and its opened callback clears
    // the flag.
    UnitAssignWindowRequest(
      delegate() {
        m_WindowRequestBusy = false;
      }
    );
    m_WindowRequestBusy = true;
  }
  #endregion Fieldmap UI

  //============================================================

  void Init() {
    // Does nothing until the SimMainUI instance exists and is shown, so it is retried on later
    // frames.
    if (SingletonBase<SimMainUI>.Instance != null && SingletonBase<SimMainUI>.Instance.IsShown) {
      m_SortieListButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformSortie.GetComponent<UIEventListener>();
      m_SortieListButtonEventListener.onClick += OnClickSortieList;
      m_SortieAlertButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformAlert.GetComponent<UIEventListener>();
      // The alert button shares the sortie handler; only the form of the panel it opens differs.
      m_SortieAlertButtonEventListener.onClick += OnClickSortieList;
      m_ShortcutsButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformShortcut.GetComponent<UIEventListener>();
      m_ShortcutsButtonEventListener.onClick += OnClickShortcuts;
      m_AssignButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformAssign.GetComponent<UIEventListener>();
      m_AssignButtonEventListener.onClick += OnClickUnitAssign;
      m_SituationButtonEventListener = SingletonBase<SimMainUI>.Instance.TransformSituation.GetComponent<UIEventListener>();
      m_SituationButtonEventListener.onClick += OnClickSituation;
      m_ButtonAlert = SingletonBase<SimMainUI>.Instance.TransformAlert.gameObject;
      m_ButtonSortie = SingletonBase<SimMainUI>.Instance.TransformSortie.gameObject;
      // UpdateAlert is not called here, so both buttons keep their current visibility until the
      // first news update.
      PlayerContext.newsUpdateDelegate += UpdateAlert;
      // Clearing the function stops the retries, so the handlers are attached only once.
      m_Proc.Func = null;
    }
  }
  void UpdateAlert() {
    // Exactly one of the alert and sortie buttons is active, following is_alert.
    m_ButtonAlert.SetActive(IsEnemyAlert);
    m_ButtonSortie.SetActive(!IsEnemyAlert);
  }
}
