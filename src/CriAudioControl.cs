using UnityEngine;

public class CriAudioControl : MonoBehaviour
{
    void Awake()
    {
        CriAtomWrapper.SetCurrentVolume();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {

    }

    /// <summary>
    /// Options are reapplied on resume because BGM mute also depends on whether other audio is
    /// playing.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            CriAtomWrapper.SetCurrentVolume();
        }
    }
}
