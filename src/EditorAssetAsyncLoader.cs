/*
 * Wraps an object that is already loaded, so it always reports done with full progress, and its
 * Update does nothing.
 */
using System;
using UnityEngine;
using XLua;

[Hotfix]
[LuaCallCSharp(GenFlag.No)]
public class EditorAssetAsyncLoader : BaseAssetAsyncLoader
{
    public EditorAssetAsyncLoader(UnityEngine.Object obj)
    {
        asset = obj;
    }

    public override void Update()
    {
    }

    public override bool IsDone()
    {
        return true;
    }

    public override float Progress()
    {
        return 1;
    }
}
