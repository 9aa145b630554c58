/*
 * An icon for the passive event that counts down to a limit time. Create instantiates the button
 * prefab under a root and calls Set, which shows the status object only while the limit is still
 * in the future. Update then refreshes the HH:MM:SS label each frame and hides the status once the
 * time has passed, which also stops further updates until Set is called again.
 */
using UnityEngine;

public class PassiveEventIcon : MonoBehaviour
{
    [SerializeField] private GameObject m_StatusObject;
    [SerializeField] private UILabel m_LabelTime;

    private long m_LimitTime;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (m_StatusObject.activeSelf)
        {
            long time = m_LimitTime - StaticManager.CurrentTime;
            if (time < 0)
            {
                time = 0;
                m_StatusObject.SetActive(false);
            }
            else
            {
                m_LabelTime.text = TimeUtil.Time2String(time, TimeUtil.TIME_TYPE.HHMMSS);
            }
        }
    }

    private void OnDestroy()
    {
        m_StatusObject = null;
        m_LabelTime = null;
    }

    public static GameObject Create(long limit_tm, Transform root)
    {
        GameObject go = SystemFunction.Instantiate("Assets/Resources/Prefabs/Sim/btn_11_passive_event.prefab", root);
        go.GetComponent<PassiveEventIcon>().Set(limit_tm);
        return go;
    }

    public void Set(long limit_tm)
    {
        m_LimitTime = limit_tm;

        if (m_LimitTime > StaticManager.CurrentTime)
        {
            m_StatusObject.SetActive(true);
        }
        else
        {
            m_StatusObject.SetActive(false);
        }
    }
}
