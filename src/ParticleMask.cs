/*
 * Clips a particle system to the nearest parent RectMask2D by writing the mask's world-space
 * rectangle into the particle renderer's material. The rectangle is written again whenever a
 * parent ScrollRect scrolls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using XLua;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[RequireComponent(typeof(ParticleSystem))]
public class ParticleMask : MonoBehaviour
{
    public RectMask2D mask;
    public Material mt;

    // Use this for initialization
    void Start()
    {
        mt = GetComponent<ParticleSystem>().GetComponent<Renderer>().material;
        mask = GetComponentInParent<RectMask2D>();

        // Without a parent RectMask2D nothing is clipped and no scroll listener is added.
        if (mask == null)
            return;
        //监听scrollrect的事件，添加到回调中刷新裁剪参数  
        ScrollRect scrollRect = GetComponentInParent<ScrollRect>();
        if (scrollRect != null)
        {
            scrollRect.onValueChanged.AddListener(e => {
                setClip();
            });
        }
        setClip();
    }


    private void setClip()
    {
        if (mask == null)
            return;
        Vector3[] corners = new Vector3[4];
        mask.GetComponent<RectTransform>().GetWorldCorners(corners);
        // Corner 0 is bottom-left and corner 2 is top-right, packed as (minX, minY, maxX, maxY) in
        // world space.
        Vector4 clip = new Vector4(corners[0].x, corners[0].y, corners[2].x, corners[2].y);

        try
        {
            mt.SetVector("_ClipRect", clip);
            mt.SetFloat("_UseClipRect", 1);
        }
        catch(System.Exception)
        {
        }
    }

}
