/*
 * Forwards a UI event two ways: each Relay* method first invokes its typed C# callback if one is
 * set, then sends the configured method name to scriptOfMethod through SendMessage with the same
 * argument. Relay sends null as the argument. Both paths run when both are configured, and
 * DontRequireReceiver keeps a missing receiver method from raising an error.
 */
using UnityEngine;
using System;

public class RelayMessage : MonoBehaviour
{
    public Action onRelay;
    public Action<int> onRelayWithInt;
    public Action<float> onRelayWithFloat;
    public Action<GameObject> onRelayWithObject;

    [SerializeField]
    GameObject scriptOfMethod;
    public GameObject ScriptOfMethod
    {
        get { return scriptOfMethod; }
        set { scriptOfMethod = value; }
    }

    [SerializeField]
    string method;
    public string Method
    {
        get { return method; }
        set { method = value; }
    }

    public void Relay()
    {
        if (onRelay != null)
        {
            onRelay();
        }
        RelayWithParam(null);
    }

    public void RelayWithInt(int param)
    {
        if (onRelayWithInt != null)
        {
            onRelayWithInt(param);
        }
        RelayWithParam(param);
    }

    public void RelayWithFloat(float param)
    {
        if (onRelayWithFloat != null)
        {
            onRelayWithFloat(param);
        }
        RelayWithParam(param);
    }

    public void RelayWithObject(GameObject param)
    {
        if (onRelayWithObject != null)
        {
            onRelayWithObject(param);
        }
        RelayWithParam(param);
    }

    private void RelayWithParam(System.Object param)
    {
        // Nothing is sent unless both a target object and a non-empty method name are set.
        if ((scriptOfMethod != null) && (!(string.IsNullOrEmpty(method))))
        {
            scriptOfMethod.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
        }
    }

}
