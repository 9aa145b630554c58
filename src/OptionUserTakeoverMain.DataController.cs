public partial class OptionUserTakeoverMain : SingletonBase<OptionUserTakeoverMain>
{
    #region Script local variables
    
    private bool m_CompleteConnect = false;
    
    private CommonWorldSelectResponse m_WorldSelect = null;
    
    #endregion

    #region Connect request methods

    private void SendCompleteFadein()
    {
    }//SendCompleteFadein()

    private void SendCompleteConnect()
    {
        // Marks the connection as finished and keeps its world-select response.
        // OptionUserTakeoverMain.WaitComm polls this flag each frame and then reads the response,
        // which may be null.
        m_CompleteConnect = true;
        m_WorldSelect = ConnectManager.Response<CommonWorldSelectResponse>();
    }//SendCompleteConnect

    private void SendCompleteAssetBundle()
    {
    }//SendCompleteAssetBundle()

    private void SendCompleteFadeout()
    {
    }//SendCompleteFadeout()

    private void SendMessageBack()
    {
        SceneManager.BackScene();
    }//SendMessageBack()
    #endregion
}//OptionUserTakeoverMain
