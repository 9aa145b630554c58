/*
 * Drives the war records scene. It builds the record, map and two field panels hidden, waits for
 * the connection to finish, then fills the panels from the season result and switches between them
 * with fades. Each switch is split into two parts: a fade-out method that fades to black, and a
 * fade-in callback that swaps which panels are active and fades back to clear. Forward moves push
 * a ScreenStack value onto the shared static ObjStacker. SendMessageBack pops that value to choose
 * the reverse move, or leaves the scene when the stack is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WarRecordsMain : SingletonBase<WarRecordsMain> 
{
    /// <summary>
    /// Passed as the second argument to every Fade.Start call, both when fading to black and when
    /// fading back to clear.
    /// </summary>
    private const float m_Delay = 0.3f;

    #region Status
    public enum ScreenStack
    {
        GROUND,
        SPACE,
        RECORDS,
    }
    #endregion

    #region Member
    /// <summary>
    /// Set only by SendCompleteConnect. buildScene polls it each frame before reading any response.
    /// </summary>
    private bool m_CompletedConnect;

    private WarRecordsDataModel m_DataModel;
    private WarRecordsView      m_View;
    private WarRecordsMapView   m_MapView;
    private WarSelectionSpaceMap  m_SpaceMap;
    private WarSelectionGroundMap m_GroundMap;
    #endregion

    #region Static member
    /// <summary>
    /// Because it is static, it is shared by every instance and keeps its entries until they are
    /// popped.
    /// </summary>
    static private ObjectStacker m_ObjStacker = new ObjectStacker();
    static public ObjectStacker ObjStacker { get { return m_ObjStacker; } }
    #endregion

    #region SingletonBase
    protected override void OnSingletonAwake()
    {
        // Scene setup runs as a coroutine because it must wait across frames for the connection.
        StartCoroutine(buildScene());
    }

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("war_records");

        // Aborts a connection that is still in flight when the scene object is destroyed.
        if (m_DataModel != null && m_DataModel.IsConnecting)
        {
            m_DataModel.Abort();
        }
    }
    #endregion

    #region Opration
    private IEnumerator buildScene()
    {
        // Panels created between BeginGroup and EndGroup belong to the "war_records" group, which
        // OnSingletonDestroy clears.
        UIManager.BeginGroup("war_records");

        BgCommon.Create(BgCommon.ButtonNumDef.ONE);

        {
            GameObject go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/WarRecords/Record/panel_main", "ui");
            if (go != null)
            {
                m_View = go.GetComponent<WarRecordsView>();
                // Every panel starts inactive. setupRecord and the fade-in callbacks decide which
                // panels are shown.
                m_View.gameObject.SetActive(false);
            }
        }

        {
            GameObject go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/WarRecords/Map/panel_main", "ui");
            if (go != null)
            {
                m_MapView = go.GetComponent<WarRecordsMapView>();
                m_MapView.gameObject.SetActive(false);
            }
        }

        {
            GameObject go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/WarSelection/space_map", "ui_back");
            if (go != null)
            {
                m_SpaceMap = go.GetComponent<WarSelectionSpaceMap>();
                m_SpaceMap.gameObject.SetActive(false);
            }
        }

        {
            GameObject go = UIManager.InstantiatePanel("Assets/Resources/Prefabs/WarSelection/ground_map", "ui_back");
            if (go != null)
            {
                m_GroundMap = go.GetComponent<WarSelectionGroundMap>();
                m_GroundMap.gameObject.SetActive(false);
            }
        }

        UIManager.EndGroup();

        int seasonId = 0;

        object value;
        // A missing argument leaves seasonId at 0. A negative value makes the scene remove the
        // simulation main menu; this is the same condition under which WarRecordsView shows its
        // back button.
        if(SceneManager.CurrentScene.args.TryGetValue("select_season",out value))
        {
            seasonId = (int)value;
        }

		if(seasonId < 0)
		{
            SimMainMenu.Remove();
		}
        
        while (!m_CompletedConnect)
        {
            yield return null;
        }

        // Prefers the profile season result. Otherwise it wraps the common view response's record
        // list in one, so the rest of the method handles a single type. If neither response
        // exists, the panels stay hidden.
        UserProfileSeasonResultResponse connectResult = ConnectManager.Response<UserProfileSeasonResultResponse>();
        if(connectResult == null)
        {
            CommonSeasonResultViewResponse viewResult = ConnectManager.Response<CommonSeasonResultViewResponse>();
            if (viewResult != null)
            {
                connectResult = new UserProfileSeasonResultResponse(){ war_record_list = viewResult.war_record_list };
            }
        }
        
        if (connectResult != null)
        {
            m_DataModel = new WarRecordsDataModel(connectResult);
            if (connectResult.war_record_list != null && connectResult.war_record_list.Length > 1)
            {
                setupRecord();
            }
            else
            {
                setupRecord();
            }

            Vector2 screenSize = Vector2.one;
            if (m_MapView != null)
            {
                m_MapView.Initialize(onClickToOtherFieldButton, onClickBackButton);
                // The distance between the map view's corners is handed to both field maps as
                // their screen size.
                screenSize = m_MapView.screenSize;
            }

            if (m_SpaceMap != null)
            {
                m_SpaceMap.Initialize(m_DataModel, screenSize);
                m_SpaceMap.topLeftAnchorActive = true;
                m_SpaceMap.seazonLabelText = m_DataModel.seasonName;
            }

            if (m_GroundMap != null)
            {
                m_GroundMap.Initialize(m_DataModel, screenSize);
                m_GroundMap.topLeftAnchorActive = true;
                m_GroundMap.seazonLabelText = m_DataModel.seasonName;
            }
        }
    }

    #region Event Action
    private void onClickControlArea(GameObject go)
    {
        // RECORDS is pushed so that a later back message returns from the map to this record view.
        m_ObjStacker.Push(ScreenStack.RECORDS);

        fadeOutRecordToMap();
    }

    private void onClickEpilogue(GameObject go)
    {
        PlayerContext.epilogue = m_DataModel.epilogue;
		
		SceneManager.ChangeScene("epilogue", SceneManager.Type.Object, false);
	}

    private void onClickToOtherFieldButton(GameObject go)
    {
        // The field showing now is pushed, so that back toggles to it again.
        if(m_SpaceMap.gameObject.activeSelf)
        {
            m_ObjStacker.Push(ScreenStack.SPACE);
        }
        else
        {
            m_ObjStacker.Push(ScreenStack.GROUND);
        }
        
        changeMap();
    }

    private void onClickBackButton(GameObject go)
    {
        // Remembers which map was showing, so that going back from the record view reopens that
        // map.
        if(m_SpaceMap.gameObject.activeSelf)
        {
            m_ObjStacker.Push(ScreenStack.SPACE);
        }
        else
        {
            m_ObjStacker.Push(ScreenStack.GROUND);
        }

        fadeOutMapToRecord();
    }
    #endregion

    private void setupRecord()
    {
        // The localized title has the season name substituted for its [SEASON_01] placeholder.
        BgCommon.title.text = Localization.Localize("WAR_RECORDS_WAR_RECORD").Replace("[SEASON_01]", m_DataModel.seasonName);

        m_View.gameObject.SetActive(true);
        m_View.Initialize(m_DataModel, onClickControlArea, onClickEpilogue);
    }

    private void changeMap()
    {
        if(m_SpaceMap.gameObject.activeSelf)
        {
            fadeOutSpaceToGround();
        }
        else
        {
            fadeOutGroundToSpace();
        }
    }

    #region Fade
    private void fadeOutRecordToMap()
    {
        // The request is ignored while another fade is still running.
        if (!Fade.IsDone)
        {
            return;
        }

        // fadeInRecordToMap is registered to run once the screen has faded to black.
        Fade.SetDoneDelegate(fadeInRecordToMap);
        Fade.Start(Color.black, m_Delay);
    }

    private void fadeInRecordToMap()
    {
        // The map always opens on the space field, so the label offers the ground field.
        BgCommon.Instance.gameObject.SetActive(false);
        m_View.gameObject.SetActive(false);
        m_MapView.gameObject.SetActive(true);
        m_SpaceMap.gameObject.SetActive(true);
        m_GroundMap.gameObject.SetActive(false);

        m_MapView.SetSeasonInfo(m_DataModel);
        m_MapView.SetFieldInfo(Localization.Localize("WAR_SELECT_BUTTON_TO_GROUND_FIELD"));

		Fade.SetColor (Color.black);
		Fade.Start(Color.clear, m_Delay);
        
        // Removed right after starting the fade to clear, so that finishing this second fade does
        // not call the method again.
        Fade.RemoveDoneDelegate(fadeInRecordToMap);
    }

    private void fadeOutMapToRecord()
    {
        if (!Fade.IsDone)
        {
            return;
        }

        Fade.SetDoneDelegate(fadeInMapToRecord);
        Fade.Start(Color.black, m_Delay);
    }

    private void fadeInMapToRecord()
    {
        BgCommon.Instance.gameObject.SetActive(true);
        m_View.gameObject.SetActive(true);
        m_MapView.gameObject.SetActive(false);
        m_SpaceMap.gameObject.SetActive(false);
        m_GroundMap.gameObject.SetActive(false);

        // Shrinks the record view's animated objects so they start small when the view is shown
        // again.
        m_View.Reset();

		Fade.SetColor (Color.black);
		Fade.Start(Color.clear, m_Delay);

        Fade.RemoveDoneDelegate(fadeInMapToRecord);
    }

    private void fadeOutSpaceToGround()
    {
        if (!Fade.IsDone)
        {
            return;
        }

        Fade.SetDoneDelegate(fadeInSpaceToGround);
        Fade.Start(Color.black, m_Delay);
    }

    private void fadeInSpaceToGround()
    {
        BgCommon.Instance.gameObject.SetActive(false);
        m_View.gameObject.SetActive(false);
        m_MapView.gameObject.SetActive(true);
        m_SpaceMap.gameObject.SetActive(false);
        m_GroundMap.gameObject.SetActive(true);

        // The label always names the field that is not currently shown.
        m_MapView.SetFieldInfo(Localization.Localize("WAR_SELECT_BUTTON_TO_SPACE_FIELD"));

		Fade.SetColor (Color.black);
		Fade.Start(Color.clear, m_Delay);

        Fade.RemoveDoneDelegate(fadeInSpaceToGround);
    }

    private void fadeOutGroundToSpace()
    {
        if (!Fade.IsDone)
        {
            return;
        }

        Fade.SetDoneDelegate(fadeInGroundToSpace);
        Fade.Start(Color.black, m_Delay);
    }

    private void fadeInGroundToSpace()
    {
        BgCommon.Instance.gameObject.SetActive(false);
        m_View.gameObject.SetActive(false);
        m_MapView.gameObject.SetActive(true);
        m_SpaceMap.gameObject.SetActive(true);
        m_GroundMap.gameObject.SetActive(false);

        m_MapView.SetFieldInfo(Localization.Localize("WAR_SELECT_BUTTON_TO_GROUND_FIELD"));

		Fade.SetColor (Color.black);
		Fade.Start(Color.clear, m_Delay);

        Fade.RemoveDoneDelegate(fadeInGroundToSpace);
    }
    #endregion

    #region Message Reciver
    /// <summary>
    /// フェードインの終了メッセージを受け取る
    /// </summary>
    private void SendCompleteFadein()
    {
    }

    /// <summary>
    /// フェードアウトの終了メッセージを受け取る
    /// </summary>
    private void SendCompleteFadeout()
    {
    }

    /// <summary>
    /// 通信の終了メッセージを受け取る
    /// </summary>
    private void SendCompleteConnect()
    {
        // Releases the wait loop in buildScene.
        m_CompletedConnect = true;
    }

    /// <summary>
    /// アセットバンドルの終了メッセージを受け取る
    /// </summary>
    private void SendCompleteAssetBundle()
    {
    }

    /// <summary>
    /// 戻る
    /// </summary>
    private void SendMessageBack()
    {
        // An empty stack leaves the scene. Otherwise the popped value picks the reverse of the
        // move that pushed it.
        object obj = m_ObjStacker.Pop();
        if (obj == null)
        {
            SceneManager.BackScene();
        }
        else if(obj.Equals(ScreenStack.RECORDS))
        {
            fadeOutMapToRecord();
        }
        else if(obj.Equals(ScreenStack.SPACE))
        {
            // With the record view showing, SPACE came from the back button, so this reopens the
            // map on space. With a map showing, it came from the field button, so this toggles
            // back.
            if(m_View.gameObject.activeSelf)
            {
                fadeOutRecordToMap();
            }
            else
            {
                changeMap();
            }
        }
        else if(obj.Equals(ScreenStack.GROUND))
        {
            // Same split as SPACE: from the record view it fades in the ground map; otherwise it
            // toggles the field.
            if(m_View.gameObject.activeSelf)
            {
                fadeOutSpaceToGround();
            }
            else
            {
                changeMap();
            }
        }
    }
    #endregion
    #endregion
}
