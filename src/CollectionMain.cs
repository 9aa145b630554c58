/*
 * Builds the collection screen when its singleton wakes. A coroutine waits for the scene manager,
 * then creates the shared background and the collection view inside a named UI group. It waits
 * until SendCompleteConnect flags the connection as done, then reads the album response, creates
 * the data model, attaches a controller and plays the first skit script in the response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollectionMain : SingletonBase<CollectionMain>
{
    public static readonly string groupName = "collection_main";

    /// <summary>
    /// Set by SendCompleteConnect and cleared on wake and on fade-out; BuildScene polls it once per
    /// frame.
    /// </summary>
    bool m_IsCompleteConnect;
    CollectionDataModel m_DataModel;
    CollectionController m_Controller;
    protected override void OnSingletonAwake()
    {
		m_IsCompleteConnect = false;

		StartCoroutine("BuildScene");
    }
    protected override void OnSingletonDestroy()
    {
        if( m_DataModel != null && m_DataModel.IsConnecting == true )
        {
            m_DataModel.Abort();
        }
    }
    
    private void SendCompleteFadein()
    {
    }
    private void SendCompleteConnect()
    {
		m_IsCompleteConnect = true;
    }
    private void SendCompleteAssetBundle()
    {
    }
    /// <summary>
    /// Stops the build coroutine if it is still waiting and clears the UI group that BuildScene
    /// opened.
    /// </summary>
    private void SendCompleteFadeout()
    {
        StopCoroutine("BuildScene");
		m_IsCompleteConnect = false;

        UIManager.ClearGroup(groupName);
    }

    void SendMessageBack()
    {
        // Going back is refused only while a controller exists and has LockBack set.
        if (m_Controller == null || !m_Controller.LockBack) {
            SceneManager.BackScene();
        }
    }
    
    private IEnumerator BuildScene() 
    {
        while (SingletonBase<SceneManager>.Instance == null)
        {
            yield return null;
        }
        
        UIManager.BeginGroup(groupName);
        BgCommon.Create(BgCommon.ButtonNumDef.ONE);
        
        BgCommon.title.text = Localization.Localize("COLLECTION_TITLE");
        
        CollectionView view = UIManager.Instantiate("Assets/Resources/Prefabs/Collection/collection_view.prefab", "ui", UIAnchor.Side.Center).GetComponent<CollectionView>();

        UIManager.EndGroup();

		// 通信完了待ち
		while (!m_IsCompleteConnect)
		{
			yield return null;
		}

        // 画面構築
        // コレクションのData
        UserProfileCardAlbumResponse response = ConnectManager.Response<UserProfileCardAlbumResponse>();
        // Without a response, no model or controller is created and the view is never given a
        // controller.
        if (response != null)
        {
            m_DataModel = new CollectionDataModel(response);
            
            m_Controller = gameObject.AddComponent<CollectionController>();
            m_Controller.Setup(m_DataModel, view);
        }

        // スキット再生
        if (response != null)
        {
            PlaySkit(response.skit);
        }
    }
    
    void PlaySkit( SSvSkit skit )
    {
	    if( skit != null )
	    {
		    if( skit.skit_list != null )
		    {
			    if( skit.skit_list.Length > 0 )
			    {
				    SSvSkitScript script = skit.skit_list[0];
				    System.Action onFinish = () => {
						SystemFunction.EnableEvents( gameObject, true );
				    };
				    int skitID = PlaySkit( script.id, skit, onFinish );
				    
				    // Input on this object is disabled only for a non-zero skit id. The finish
				    // callback turns input back on after the player closes.
				    if (skitID != 0) {
				        SystemFunction.DisableEvents(gameObject, true);
				    }
			    }
		    }
	    }
    }

	int PlaySkit( int skitID, SSvSkit skit, Action onFinish )
	{

		SkitPlayer player = SkitPlayer.Open( "overlay", skit );
		player.PlayScene( skitID, () => {
			player.Close();
			if(onFinish != null)   onFinish();
		} );

		return skitID;
	}
}
