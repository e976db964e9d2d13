/*
 * Maps platform strings to one Unity object each within a named entry, and lookups return null for
 * platforms never added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

[Serializable]
public class AssetBundleEntry
{
    public void Add(UnityEngine.Object obj, string platform)
    {
        // The entry takes the name of the first object added, and later objects leave it
        // unchanged.
        if (name == string.Empty)
            name = obj.name;

        // Adding a platform again overwrites its asset rather than creating a second pair.
        var pair = platformToAsset.FirstOrDefault(x => x.platform == platform);
        if (pair == null)
        {
            pair = new PlatformAssetPair();
            platformToAsset.Add(pair);
        }

        pair.platform = platform;
        pair.asset = obj;
    }

    public UnityEngine.Object GetAssetForPlatform(string platform)
    {
        // A null list is replaced with an empty one, so the lookup returns null instead of
        // throwing.
        if (platformToAsset == null)
            platformToAsset = new List<PlatformAssetPair>();

        var pair = platformToAsset.FirstOrDefault(x => x.platform == platform);
        return pair == null ? null : pair.asset;
    }

    public string name = string.Empty;
    public List<PlatformAssetPair> platformToAsset = new List<PlatformAssetPair>();
}

[Serializable]
public class PlatformAssetPair
{
    public string platform;
    public UnityEngine.Object asset;
}
