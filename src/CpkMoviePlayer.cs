/*
 * Plays a movie stored inside a CPK archive, running a chain of steps from Update through m_Proc.
 * Init creates the binder and starts the BindCpk coroutine. WaitBind polls until a nonzero bind id
 * is recorded, then adds and configures a CriManaPlayer. WaitReady waits for READY or PLAYING,
 * raises m_cbReady and clears the step.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class CpkMoviePlayer : MonoBehaviour {

    public string m_CpkFilePath;
    public string m_movieFilename;

    public bool m_playOnStart = false;
    public bool m_loop = false;

    public System.Action<CpkMoviePlayer> m_cbReady;
    public CriManaPlayer Player { get; private set; }

    private CriFsBinder m_binder = null;
    /// <summary>
    /// Zero means nothing is bound; BindCpk and UnbindCpk keep this in step with the binder.
    /// </summary>
    private uint m_bindId = 0;

    private Procedure m_Proc;

    private void Start()
    {
        m_Proc = new Procedure(Init);
    }

    private void Update()
    {
        m_Proc.Execute();
    }

    private void OnDestroy()
    {
        UnbindCpk();
        m_binder.Dispose();
        m_binder = null;
    }

    private void Init()
    {
        m_binder = new CriFsBinder();
        StartCoroutine(BindCpk(ResourceLoader.GetRawFilePath(m_CpkFilePath)));

        m_Proc.Func = WaitBind;
    }

    private void WaitBind()
    {
        // If the bind fails, m_bindId stays zero and this step keeps polling.
        if(m_bindId > 0)
        {
            Player = gameObject.AddComponent<CriManaPlayer>();
            Player.playOnStart = m_playOnStart;
            Player.loop = m_loop;
            Player.SetFile(m_binder, m_movieFilename, CriManaPlayer.SetMode.NEW);

            m_Proc.Func = WaitReady;
        }
    }

    private void WaitReady()
    {
        if (Player.status == CriManaPlayer.Status.READY || Player.status == CriManaPlayer.Status.PLAYING)
        {
            if (m_cbReady != null)
            {
                m_cbReady(this);
            }

            m_Proc.Func = null;
        }
    }

    private System.Collections.IEnumerator BindCpk(string path)
    {
        // Releases any earlier binding first, so at most one id is held at a time.
        UnbindCpk();

        var request = CriFsUtility.BindCpk(m_binder, path);
        yield return request.WaitForDone(this);
        if (request.error == null)
        {
            m_bindId = request.bindId;
        }
        else
        {
            m_bindId = 0;
        }
    }

    private void UnbindCpk()
    {
        if (m_bindId > 0)
        {
            CriFsBinder.Unbind(m_bindId);
            m_bindId = 0;
        }
    }

}
