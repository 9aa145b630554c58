/*
 * Creates the epilogue UI inside the "epilogue" UIManager group, keeps its EpilogueController, and
 * clears that group on destroy. All the Send hooks are empty except SendMessageBack, which passes
 * a back request to the controller's Skip once the scene manager reports it is done.
 */
using System.Linq;
using UnityEngine;

public class EpilogueMain : SingletonBase<EpilogueMain>
{
    private EpilogueController m_Controller;

    protected override void OnSingletonAwake()
    {
        UIManager.BeginGroup("epilogue");
        m_Controller = UIManager.Instantiate("Assets/Resources/Prefabs/Epilogue/main.prefab", "ui").GetComponent<EpilogueController>();
        UIManager.EndGroup();
    }

    protected override void OnSingletonDestroy()
    {
        UIManager.ClearGroup("epilogue");
    }

    private void SendCompleteFadein()
    {
    }

    private void SendCompleteConnect()
    {
    }

    private void SendFailedConnect()
    {
    }

    private void SendCompleteAssetBundle()
    {
    }

    private void SendCompleteFadeout()
    {
    }

    private void SendMessageBack()
    {
        if (SceneManager.IsDone == false) return;
        m_Controller.Skip();
    }
}
