using UnityEngine;
using UnityEngine.UI;
using XLua;

[Hotfix]
[LuaCallCSharp]
public class UIRawImage : RawImage
{
    /// 透明图片
    private static Texture transparentTex;
    [SerializeField]
    private string _imagePath;
    [SerializeField]
    private bool _syncLoad;

    /// 最后一次刷图片的路径（避免重复刷）
    private string _lastPath;

    public string imagePath
    {
        get
        {
            return _imagePath;
        }
        set
        {
            if (_imagePath != value)
            {
                _imagePath = value;
                RefreshTexture();
            }
        }
    }

    /// <summary>
    /// 强制刷新图片
    /// </summary>
    public void RefreshTexture()
    {
        // The first texture seen is kept as the shared empty image for every UIRawImage; it is
        // static, so whichever instance refreshes first supplies it.
        if (transparentTex == null)
        {
            transparentTex = this.texture;
        }

        if (string.IsNullOrEmpty(_imagePath))
        {
            _lastPath = null;
            this.texture = transparentTex;
            return;
        }

        // Loads only when the path changed since the last load; Dispose and an empty path clear
        // _lastPath so the same path can load again.
        if (_lastPath != _imagePath)
        {
            _lastPath = _imagePath;
            if (!_syncLoad)
                SingletonMono<ResourceManager>.Instance.LoadFileAsync(_imagePath, OnExternalImageLoaded);
            else
            {
                var bytes = SingletonMono<ResourceManager>.Instance.LoadBytes(_imagePath);
                CreateAndSetTextures(bytes);
            }
        }
    }

    /// <summary>
    /// 异步加载下来切图完成后回调
    /// </summary>
    /// <param name="loader"></param>
    private void OnExternalImageLoaded(ResourceWebRequester loader,object param)
    {
        CreateAndSetTextures(loader.bytes);
        loader.Dispose();
    }

    private void CreateAndSetTextures(byte[] bytes)
    {
        // LoadImage replaces the 0x0 size and format with the decoded image.
        Texture2D originalTex = new Texture2D(0, 0, TextureFormat.ASTC_RGBA_4x4, false, true);
        originalTex.LoadImage(bytes);
        originalTex.Apply();

        // The texture made for the previous path is released; the shared empty texture stays.
        if (texture && texture != transparentTex)
        {
            Destroy(texture);
        }
        texture = originalTex;
    }

    /// <summary>
    /// 释放
    /// </summary>
    public void Dispose()
    {
        _lastPath = null;
        // Only textures made here are destroyed; the shared empty texture must survive.
        if (texture && texture != transparentTex)
        {
            Destroy(texture);
            texture = transparentTex;
        }
    }
}
