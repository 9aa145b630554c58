/*
 * Caches loaded assets per path in a static table and gives each caller's AssetProxy the object
 * once it is ready. Load puts the proxy at the head of the path's Info list, then LoadAsync either
 * reads the asset from Resources at once or, for asset-bundle paths, loads or downloads the bundle
 * and later calls LoadComplete or LoadError. Info.type acts as the request state: None means
 * nothing is loaded or pending, so the next Load asks again. Purge frees objects whose Info has no
 * proxy left, Release frees all of them, and table entries themselves are kept.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AssetManager
{
    /// <summary>
    /// Keyed by asset path, with one Info per path; an entry is created on first Load and never
    /// removed, so a purged path reuses its entry.
    /// </summary>
    static Dictionary<string, AssetProxy.Info> bank = new Dictionary<string, AssetProxy.Info>();

    /// <summary>アセット削除の方針</summary>
    public static Func<bool> PurgePolicy
    {
        set;
        get;
    }

    /// <summary>アセットの読み込み</summary>
    public static AssetProxy Load(string path, AssetProxy proxy)
    {
        return Load(path, proxy, false);
    }

    /// <summary>アセットの読み込み</summary>
    public static AssetProxy Load(string path, AssetProxy proxy, bool dialog)
    {
        return Load(path, proxy, dialog, false);
    }

    /// <summary>アセットの読み込み</summary>
    public static AssetProxy Load(string path, AssetProxy proxy, bool dialog, bool retry)
    {
        AssetProxy.Info info;
        if (!bank.TryGetValue(path, out info))
        {
            info = new AssetProxy.Info();
            bank.Add(path, info);
        }
        // Insert makes proxy the head of info's list, so info.proxy below is this caller's proxy.
        proxy.Insert(info);
        LoadAsync(info, path, dialog, retry);
        // If the asset is already cached or was just read synchronously by LoadAsync, the head's
        // callback runs now and null is returned; a non-null return means the result comes later
        // through Complete.
        if (info.obj != null)
        {
            if (info.proxy.dlgt != null)
            {
                info.proxy.dlgt(info.obj, info.proxy);
            }
            return null;
        }
        if (PurgePolicy != null && PurgePolicy())
        {
            Purge();
        }
        return proxy;
    }

    /// <summary>アセットの削除</summary>
    public static void Purge()
    {
        Purge(false);
    }

    /// <summary>アセットの解放</summary>
    public static void Release()
    {
        // Unlike Purge, this frees every loaded object even while proxies still reference it.
        Purge(true);
    }

    /// <summary>アセットの読み込みが完了</summary>
    static void LoadComplete(string path)
    {
        // Runs once the bundle is ready. The bundle is unloaded without its objects, so the loaded
        // obj stays valid; an asset that does not load takes the error path, so a later Load tries
        // again.
        UnityEngine.Object obj = ResourceLoader.Load(path);
        if (obj != null)
        {
            AssetProxy.Info info;
            if (bank.TryGetValue(path, out info))
            {
                info.obj = obj;
                if (info.proxy != null)
                {
                    info.proxy.Complete(obj);
                }
            }
            AssetBundleData.Unload(path, false);
        }
        else
        {
            LoadError(path);
        }
    }

    /// <summary>アセットの読み込み 失敗</summary>
    static void LoadError(string path)
    {
        AssetProxy.Info info;
        if (bank.TryGetValue(path, out info))
        {
            // Resetting to None lets the next Load for this path request the asset again.
            info.type = AssetProxy.Type.None;
        }
    }

    /// <summary>アセットの読み込み 要求</summary>
    static void LoadAsync(AssetProxy.Info info, string path, bool dialog, bool retry)
    {
        // AssetBundle or Resource means a request is pending or done, so a second Load only joins
        // the proxy list.
        if (info.type != AssetProxy.Type.None)
        {
            return;
        }
        if (ResourceLoader.IsAssetBundle(path))
        {
            // Set even when no download data was found, so a path missing from the bundle list is
            // not tried again until it is purged; set first, so that a load that ends at once in
            // its error path leaves it None.
            info.type = AssetProxy.Type.AssetBundle;
            DownloadData data = ABD.GetDataFullPath(path);
            if (data != null)
            {
                System.Action<DownloadData> completion = delegate(DownloadData _data)
                {
                    if (_data.IsReadyToUse)
                    {
                        LoadComplete(path);
                    }
                    else
                    {
                        LoadError(path);
                    }
                };
                // There are three cases: a bundle already usable loads now, one present locally is
                // queued on the loader, and one that needs a download is queued on the downloader;
                // both queued routes report back through completion.
                if (data.IsReadyToUse)
                {
                    LoadComplete(path);
                }
                else if (data.Exists)
                {
                    AssetBundleLoad.Instance.AddLoad(path, completion);
                    AssetBundleLoad.Instance.LoadStart();
                }
                else if (data.NeedDownload)
                {
                    AssetBundleDownload.Instance.AddDownload(data, true, completion);
                    AssetBundleDownload.Instance.DownloadStart((Exception exception) =>
                    {
                        if (exception != null)
                        {
                            // A FILEIO error code counts as fatal, so the error dialog appears
                            // even when dialog is false; LoadError then runs from the dialog's
                            // callback.
                            bool fatal = false;
                            AssetBundleDownloadException abde = exception as AssetBundleDownloadException;
                            if (abde != null && abde.errorCode == AssetBundleDownloadException.ERRORCODE.FILEIO)
                            {
                                fatal = true;
                            }
                            if (dialog || fatal)
                            {
                                NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.ASSETMGR_DL, exception, () =>
                                {
                                    LoadError(path);
                                });
                            }
                            else
                            {
                                LoadError(path);
                            }
                        }
                    }, false, false, retry);
                }
            }
        }
        else
        {
            // Non-bundle paths load synchronously; type stays None on failure, so a later Load
            // tries again.
            info.obj = ResourceLoader.Load(path);
            if (info.obj != null)
            {
                info.type = AssetProxy.Type.Resource;
            }
        }
    }

    /// <summary>アセットの削除の実体</summary>
    static void Purge(bool force)
    {
        foreach (KeyValuePair<string, AssetProxy.Info> kv in bank)
        {
            Purge(kv, force);
        }
    }

    /// <summary>アセットの削除の実体</summary>
    static void Purge(KeyValuePair<string, AssetProxy.Info> kv, bool force = false)
    {
        // Paths with nothing loaded are left alone, including those with a request still pending.
        if (kv.Value.obj == null)
        {
            return;
        }
        if (force || kv.Value.proxy == null)
        {
            switch (kv.Value.type)
            {
                case AssetProxy.Type.AssetBundle:
                    // Bundle assets are destroyed with allowDestroyingAssets set to true, while
                    // Resources assets are unloaded instead.
                    UnityEngine.Object.DestroyImmediate(kv.Value.obj, true);
                    break;
                case AssetProxy.Type.Resource:
                    Resources.UnloadAsset(kv.Value.obj);
                    break;
            }
            kv.Value.obj = null;
            kv.Value.type = AssetProxy.Type.None;
            AssetBundleData.Unload(kv.Key, false);
        }
    }
}
