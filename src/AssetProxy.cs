/*
 * Links every component waiting on the same asset into a doubly linked list whose head is stored
 * in Info.proxy. Insert pushes a proxy at the head and Remove unlinks it. OnDestroy calls Remove,
 * so a destroyed component leaves the list and AssetManager.Purge can free an asset nobody holds.
 * Complete walks from a proxy down the next links, calling each dlgt.
 */
using System;
using UnityEngine;

/// <summary>アセットの参照を受け取る代理</summary>
public class AssetProxy : MonoBehaviour
{
    /// <summary>アセットの種類</summary>
    public enum Type
    {
        None = 0,
        AssetBundle = 1,
        Resource = 2,
    }

    /// <summary>アセットの情報</summary>
    public class Info
    {
        public UnityEngine.Object obj;
        public AssetProxy proxy;
        public Type type;
    }

    private Info _info;
    private AssetProxy prev;
    private AssetProxy next;

    /// <summary>登録先の情報</summary>
    public Info info
    {
        get
        {
            return _info;
        }
        private set
        {
            _info = value;
        }
    }

    /// <summary>読み込み完了時の処理</summary>
    public Action<UnityEngine.Object, AssetProxy> dlgt
    {
        get;
        set;
    }

    void OnDestroy()
    {
        Remove();
    }

    /// <summary>読み込み完了を通知</summary>
    public void Complete(UnityEngine.Object obj)
    {
        // A null object skips the callback but is still passed down the list.
        if (obj != null && dlgt != null)
        {
            dlgt(obj, this);
        }
        if (next != null)
        {
            next.Complete(obj);
        }
    }

    /// <summary>情報の先頭に登録</summary>
    public void Insert(Info root)
    {
        // Unlinking first means a proxy moved to another Info leaves its old list.
        Remove();
        if (root.proxy != null)
        {
            next = root.proxy;
            if (next != null)
            {
                next.prev = this;
            }
        }
        root.proxy = this;
        info = root;
    }

    /// <summary>登録を解除</summary>
    void Remove()
    {
        if (prev != null)
        {
            prev.next = next;
        }
        else if (info != null)
        {
            info.proxy = next;
            info = null;
        }
        if (next != null)
        {
            next.prev = prev;
        }
        prev = null;
        next = null;
    }
}
