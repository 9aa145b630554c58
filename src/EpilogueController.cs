/*
 * Plays the epilogue as a series of pages, each a scrolling message whose background changes as
 * given line indices scroll past. A Procedure runs one state per frame. Next sets up a page and
 * fades in. Play scrolls and swaps backgrounds until the scroll time runs out. WaitFadeout keeps
 * scrolling during the fade to black, then resets the background and moves to the next page. When
 * the pages run out, Finish leaves the scene. Taps and Skip jump the scroll timer to its end, and
 * Pause and Restart park the procedure in Wait and restore it.
 */
using System;
using UnityEngine;

public class EpilogueController : SingletonBase<EpilogueController>
{
    private const float SCROLL_END_PER_SCREEN = 0.8f;
    [SerializeField] private UILabel m_LabelMsg;
    [SerializeField] private UITexture m_TextureBg;
    [SerializeField] private float m_FadeTime;
    [SerializeField] private float m_ScrollSpeedPerSec;
    [SerializeField] private Texture2D m_DefaultTexture;
    [SerializeField] private float m_BgFadeTime;

    private Procedure m_Proc = new Procedure();
    private int m_PageIndex;
    private int m_BgIndex;
    private Vector3 m_ScrollStartPos;
    private float m_ScrollTimer;
    private float m_ScrollEndTime;
    private float m_LineHeight;
    private bool m_BgChange = false;
    private bool m_BgFade = false;
    private float m_BgFadeTimer;
    private Texture2D m_BgTexture;
    private bool m_BgLoaded = false;
    private Action m_PrevFunc;

    private void Start()
    {
        m_ScrollStartPos = m_LabelMsg.transform.localPosition;
        // Line height is the label's vertical scale plus its spacing; Move divides the scroll
        // distance by it to find which line has passed the start position.
        m_LineHeight = m_LabelMsg.transform.localScale.y + m_LabelMsg.verticalSpacing;
        m_Proc.Func = Next;
    }

    private void Update()
    {
        m_Proc.Execute();
    }

    public void Skip()
    {
        // Skip acts only in Play and only after the fade-in is done; moving the timer to the end
        // makes the next Play frame start the fade-out.
        if (m_Proc.Func != Play) return;
        if (Fade.IsDone == false) return;
        m_ScrollTimer = m_ScrollEndTime;
        SeManager.PlaySE(87);
    }

    protected override void OnSingletonAwake()
    {
        FingerGestures.OnTap += HandlerTap;
    }

    protected override void OnSingletonDestroy()
    {
        FingerGestures.OnTap -= HandlerTap;
    }

    private void Move()
    {
        Vector3 pos = m_LabelMsg.transform.localPosition;
        pos.y += Time.deltaTime * m_ScrollSpeedPerSec;
        m_LabelMsg.transform.localPosition = pos;

        // Example: with a line height of 30 and the label 95 units above its start, line is 3, so
        // a background whose idx is 3 or less is triggered.
        int line = Mathf.FloorToInt((pos.y - m_ScrollStartPos.y) / m_LineHeight);
        SSvEpilogue epilogue = PlayerContext.epilogue[m_PageIndex];
        SSvEpilogueBackground[] bg = epilogue.bg;
        // At most one background swap starts per frame, and entries are taken in array order, so
        // an entry is only checked after every earlier one has fired.
        if (bg != null && m_BgIndex < bg.Length && line >= bg[m_BgIndex].idx)
        {
            m_BgChange = true;
            m_BgFade = true;
            m_BgFadeTimer = 0f;
            m_BgTexture = null;
            m_BgLoaded = false;

            AssetProxy proxy = m_TextureBg.gameObject.GetComponent<AssetProxy>();
            // The callback only stores the texture; ChangeBg applies it after its fade-out has
            // finished.
            proxy.dlgt = (UnityEngine.Object _object, AssetProxy _proxy) =>
            {
                m_BgTexture = _object as Texture2D;
                m_BgLoaded = true;
            };
            string path = TextureUtil.GetPath(TextureUtil.Path.EPILOGUE);
            string file = "epi_bg_" + bg[m_BgIndex].id + ".png";
            AssetManager.Load(path + file, proxy);

            ++m_BgIndex;
        }
    }

    /// <summary>
    /// Runs a swap in phases: alpha goes from 1 to 0 over m_BgFadeTime, holds at 0 until the load
    /// callback sets m_BgLoaded, the texture is assigned, then the timer runs back down to fade in.
    /// </summary>
    private void ChangeBg()
    {
        if (m_BgChange == false) return;

        if (m_BgFade)
        {
            m_BgFadeTimer += Time.deltaTime;
            float ret = (m_BgFadeTime - m_BgFadeTimer) / m_BgFadeTime;
            if (m_BgFadeTimer >= m_BgFadeTime)
            {
                m_BgFadeTimer = m_BgFadeTime;
                m_BgFade = false;
                ret = 0f;
            }
            m_TextureBg.alpha = ret;
        }
        else if (m_BgLoaded == false)
        {
            // Holds at alpha 0 until the load callback runs.
        }
        else if (m_BgTexture != null)
        {
            m_TextureBg.mainTexture = m_BgTexture;
            m_BgTexture = null;
        }
        else
        {
            // The timer now counts down from m_BgFadeTime, so the same formula rises from 0 to 1;
            // a load that produced no Texture2D comes straight here and fades the old texture back
            // in.
            m_BgFadeTimer -= Time.deltaTime;
            float ret = (m_BgFadeTime - m_BgFadeTimer) / m_BgFadeTime;
            if (m_BgFadeTimer <= 0f)
            {
                m_BgFadeTimer = 0f;
                ret = 1f;
                m_BgChange = false;
            }
            m_TextureBg.alpha = ret;
        }
    }

    private void Pause()
    {
        Fade.Pause();
        m_PrevFunc = m_Proc.Func;
        m_Proc.Func = Wait;
    }

    private void Restart()
    {
        Fade.Restart();
        m_Proc.Func = m_PrevFunc;
    }

    private void Finish()
    {
        if (SceneManager.IsBackScene)
        {
            SceneManager.BackScene();
        }
        else
        {
            SceneManager.ReturnColony();
        }
        m_Proc.Func = null;
    }

    private void HandlerTap(Vector2 fingerPos)
    {
        Skip();
    }

    private void Next()
    {
        if (PlayerContext.epilogue == null || m_PageIndex >= PlayerContext.epilogue.Length)
        {
            Finish();
            return;
        }

        m_BgIndex = 0;

        SSvEpilogue epilogue = PlayerContext.epilogue[m_PageIndex];
        SSvEpilogueBackground[] bg = epilogue.bg;
        m_LabelMsg.transform.localPosition = m_ScrollStartPos;
        m_LabelMsg.text = epilogue.msg;

        // A background with idx 0 is shown at once without a fade, and m_BgIndex is advanced so
        // Move does not load it again.
        if (bg != null && bg.Length > 0 && bg[0].idx == 0)
        {
            TextureLoader.Set(m_TextureBg, TextureUtil.Path.EPILOGUE, "epi_bg_" + bg[0].id + ".png");
            ++m_BgIndex;
        }

        string[] lines = m_LabelMsg.processedText.Split('\n');
        float speed = 640f / m_ScrollSpeedPerSec;
        float lineSpeed = m_LineHeight / m_ScrollSpeedPerSec;
        // Scroll time covers every line plus 0.8 of a 640-unit screen. Example: speed 80 and line
        // height 40 with 10 lines gives 10 * 0.5 + 8 * 0.8 = 11.4 seconds.
        m_ScrollEndTime = (lines.Length * lineSpeed) + (speed * SCROLL_END_PER_SCREEN);
        m_ScrollTimer = 0f;

        Fade.Start(UnityEngine.Color.clear, m_FadeTime);
        m_Proc.Func = Play;
    }

    private void Play()
    {
        Move();
        ChangeBg();

        m_ScrollTimer += Time.deltaTime;
        if (m_ScrollTimer >= m_ScrollEndTime)
        {
            m_Proc.Func = WaitFadeout;
            Fade.Start(UnityEngine.Color.black, m_FadeTime);
        }
    }

    private void WaitFadeout()
    {
        Move();
        ChangeBg();

        if (Fade.IsDone)
        {
            // The default texture, full alpha and cleared swap flags keep a half-finished swap
            // from carrying over into the next page.
            m_TextureBg.mainTexture = m_DefaultTexture;
            m_TextureBg.alpha = 1f;
            m_BgChange = false;
            m_BgFade = false;
            m_BgTexture = null;
            m_PageIndex++;
            m_Proc.Func = Next;
        }
    }

    private void Wait()
    {
    }
}
