/*
 * Drives the passive event intro animation. It plays a sound on awake and listens for taps; a tap
 * with no skit queued jumps to the event_passive scene. FinishedAnimation goes to that scene with
 * a 1.5 second fade when no skit is queued. With a skit, it plays it, fades to black, replaces the
 * animation with a title texture, fades back in and changes scene five seconds later. m_Finished
 * stops either path from running twice.
 */
using System;
using UnityEngine;

public class PassiveEventAnimController : SingletonBase<PassiveEventAnimController>
{
    private const float FADEOUT_TIME = 1.5f;
    [SerializeField] private GameObject m_AnimObject;
    private bool m_Finished = false;

    private void Start()
    {
    }

    private void Update()
    {
    }

    protected override void OnSingletonAwake()
    {
        FingerGestures.OnTap += HandlerTap;

        SeManager.PlaySE(137);
    }

    protected override void OnSingletonDestroy()
    {
        FingerGestures.OnTap -= HandlerTap;
        UIManager.ClearGroup("passive_event_title");
    }

    private void HandlerTap(Vector2 fingerPos)
    {
        // While a skit is queued, taps are ignored so the skit path cannot be cut short.
        if (PlayerContext.passiveEventSkit != null) return;
        if (m_Finished) return;
        m_Finished = true;
        SceneManager.ChangeScene("event_passive", SceneManager.Type.Object, true);
        SeManager.StopSE();
    }

    private void FinishedAnimation()
    {
        if (m_Finished) return;
        m_Finished = true;
        
        if (PlayerContext.passiveEventSkit != null)
        {
            var player = SkitPlayer.Open("overlay");
            player.DataModel = new SkitDataModel(PlayerContext.passiveEventSkit);
            player.PlaySceneAt(0, () =>
            {
                player.Close();
                
                Action fadeoutDone = null;
                fadeoutDone = () =>
                {
                    // The delegate removes itself first so later fades do not rerun it; it is
                    // declared as null before assignment because its body refers to its own
                    // variable.
                    Fade.RemoveDoneDelegate(fadeoutDone);
                    Destroy(m_AnimObject);
                    m_AnimObject = null;

                    UIManager.BeginGroup("passive_event_title");
                    UITexture texture = UIManager.Instantiate("Assets/Resources/Prefabs/Event/Passive/tex_title.prefab", "ui").GetComponent<UITexture>();
                    TextureLoader.Set(texture, TextureUtil.Path.EVENT_PASSIVE, "evt_passive_title.png");
                    UIManager.EndGroup();

                    SeManager.PlaySE(138);
                    Fade.Start(Color.clear, 1.0F / 2.0f);
                    // Invoke looks up ChangeScene by name, so renaming that method would stop the
                    // delayed scene change.
                    Invoke("ChangeScene", 5f);
                };
                Fade.SetDoneDelegate(fadeoutDone);
                Fade.Start(Color.black, 1.0F / 2.0f);
            });
        }
        else
        {
            SceneManager.ChangeScene("event_passive", SceneManager.Type.Object, true, FADEOUT_TIME);
        }
    }

    private void ChangeScene()
    {
        SceneManager.ChangeScene("event_passive", SceneManager.Type.Object, true);
    }
}
