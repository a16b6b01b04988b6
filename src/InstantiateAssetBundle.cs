using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// A class that wraps instantiating and getting the progress for recieving an asset from an assetbundle
/// </summary>
public class InstantiateAssetBundle
{
    const int 		VERSION_NUMBER 	= 8;
    const string	UNITY_EXTENSION = ".unity3d";
    const string 	BACKUP_URL 		= "www.bundlehost.example/games/";
    const string	PRODUCT_NAME 	= "DrunkParking";

    readonly BCAdvanced 				_get;
    readonly Action<GameObject> 		_functionOnGet;

    WWW _www;

    /// <summary>
    /// creates an instance of the instantiater class from an assetbundle name
    /// </summary>
    /// <param name="getLocally">should the file look on the disc </param>
    public InstantiateAssetBundle(string assetName, Action<GameObject> functionOnGet, Action onFail, bool getLocally = true)
    {
        _functionOnGet 				= functionOnGet;
        BCManager.Begin(ref _get, CR_Get(assetName, getLocally), null, null, onFail, "??");
    }

    //================================*  Functions *===========================\\

    /// <summary>
    /// Loads the asset using a download or a from disc device and the instantietes a gameObject
    /// that is has an attatched asset from the assetbundle
    /// </summary>
    /// <param name="assetName">name of an assetbundle</param>
    IEnumerator CR_Get(string assetName, bool getLocally)
    {
        // The name gets ".unity3d" if it's missing, then the product prefix. For example,
        // "Asset_Vehicles" becomes "DrunkParkingAsset_Vehicles.unity3d".
        if (!assetName.Contains(UNITY_EXTENSION))
            assetName += UNITY_EXTENSION;

        assetName = PRODUCT_NAME + assetName;

        string url = Application.dataPath;
        url += "/" + assetName;
        // The local data folder is tried first. On error the backup host is tried with the same
        // file name.
        yield return _get.Bcmb.StartCoroutine(CR_WWW(url, null, CR_GetBackUp(assetName)));
    }

    IEnumerator CR_GetBackUp(string assetName)
    {
        // No fallback is given here, so a second failure throws.
        yield return _get.Bcmb.StartCoroutine(CR_WWW(BACKUP_URL + assetName));
    }

    IEnumerator CR_WWW(string url, IEnumerator onSucceed = null, IEnumerator onFail = null)
    {
        Debug.Log("Fetching Asset Bundle: " + url);
        // The cache is keyed on VERSION_NUMBER, so raising it forces a fresh download.
        _www = WWW.LoadFromCacheOrDownload(url, VERSION_NUMBER); //Will fail if there isnt enough disk space
        yield return _www;

        if (_www.error != null)
        {
            if (onFail != null)
            {
                Debug.Log("Asset Bundle not found!");
                yield return _get.Bcmb.StartCoroutine(onFail);
                yield break;
            }
            throw new Exception(_www.error);
        }

        AssetBundle 		bundle 	= _www.assetBundle;
        AssetBundleRequest 	request = bundle.LoadAsync(bundle.mainAsset.name, typeof (GameObject));
        yield return request;
        // The callback runs before onSucceed is started.
        _functionOnGet(request.asset as GameObject);

        if (onSucceed != null)
            yield return _get.Bcmb.StartCoroutine(onSucceed);
    }

    //================================*  Properties *===========================\\

    /// <summary>
    /// Gets the progress of a current asset being loaded
    /// </summary>
    public float Progress
    {
        get { return _www != null && !_www.isDone ? _www.progress : 100f; }
    }
}
