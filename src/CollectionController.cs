/*
 * Requests the card album for one card type from the server, writes a successful response into the
 * shared data model and then reports the outcome to the caller's callback. Setup must run before
 * RequestCollection, because the response callback writes into the model that Setup stores.
 */
using UnityEngine;

public class CollectionController : SimServerComm
{
    public delegate void CallbackDelegate(bool success);

    private CollectionDataModel m_DataModel;
    public CollectionDataModel DataModel { get { return m_DataModel; } }

    private CollectionView m_CollectionView;
    public CollectionView CollectionView { get { return m_CollectionView; } }

    public bool LockBack { get; set; }
    /// <summary>
    /// The view's Setup is called last, after both fields are assigned, so anything the view reads
    /// back from this controller is already set.
    /// </summary>
    public void Setup(CollectionDataModel dataModel, CollectionView view)
    {
        m_DataModel = dataModel;
        m_CollectionView = view;
        m_CollectionView.Setup(this);
    }
    
    /// <summary>
    /// Holds the caller's callback for the one pending request and is cleared once the response
    /// arrives.
    /// </summary>
    private CollectionController.CallbackDelegate m_CollectionDelegate;
    public bool RequestCollection(int cardType, CollectionController.CallbackDelegate delg)
    {

        bool isSuccess = RequestComm(UserProfileCardAlbumRequest.Create(cardType), new SimServerComm.CommProcessDelegate(callback_Collection), new ServerWebAccessManager.ErrorMessageHandler(errHandler_Collection), null);

        // The callback is kept only when the request was accepted, so a refused request never
        // fires it.
        if (isSuccess)
        {
            m_CollectionDelegate = delg;
        }
        return isSuccess;
    }

    private void callback_Collection(bool success, ServerWebResponse response)
    {
        if (success)
        {
            UserProfileCardAlbumResponse res = response as UserProfileCardAlbumResponse;
            m_DataModel.SetData(res);
        }

        // Fires on failure too, with false; the delegate is then cleared so it runs at most once
        // per request.
        if (m_CollectionDelegate != null)
        {
            m_CollectionDelegate(success);
        }
        m_CollectionDelegate = null;
    }

    private bool errHandler_Collection(ServerWebResponse response)
    {
        return false;
    }
}
