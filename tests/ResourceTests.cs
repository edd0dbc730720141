/*
 * Tests for the resource layer, which loads assets from asset bundles synchronously or
 * asynchronously, reads raw files as bytes or as bundles, and resolves file locations across
 * persistent storage, streaming assets and a CDN. The tests also cover the icon loader, which is
 * fed by bundles built in the test itself, and the raw image component, which loads textures by
 * path. Each test writes the files it needs under the streaming or persistent folders before it
 * calls the code under test. GameHost.Frames advances the game loop until a predicate holds, or
 * for a set number of frames.
 */
using System.Collections.Generic;
using System.IO;
using UnityEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResourceTests
{
    readonly ResourceManager resources;

    public ResourceTests()
    {
        GameHost.Boot();
        resources = ResourceManager.Instance;
    }

    [Fact]
    public void AssetsLoadFromBundlesWithTheirDependencies()
    {
        // The shop item bundle depends on the coin icon bundle alone, so loading the prefab must
        // bring that dependency in too; the 8-pixel texture width checked next comes through it.
        Assert.Equal(new[] { "ui/icons/coin_png.assetbundle" }, resources.manifest.GetAllDependencies("ui/shop/shopitem_prefab.assetbundle"));
        var item = (GameObject)resources.LoadAssetSync("UI/Shop/ShopItem.prefab");
        Assert.Equal(8, item.GetComponent<Image>().sprite.texture.width);
        // The extension is optional: the same path without ".prefab" returns the very same loaded
        // object.
        Assert.Same(item, resources.LoadAssetSync("UI/Shop/ShopItem"));

        var results = new List<object[]>();
        // The callback receives the loaded asset together with the caller's param, and the loader
        // is returned at once, before the load has finished.
        var loader = resources.LoadAssetAsync("Holder/coin", (asset, param) => results.Add(new[] { asset, param }), "param");
        Assert.True(GameHost.Frames(() => results.Count == 1));
        Assert.Equal(4, ((SpriteHolder)results[0][0]).sprite.texture.height);
        Assert.Equal("param", results[0][1]);
        // Asking again for an asset that is already loaded gives a loader whose asset is set
        // straight away, and a null callback is accepted.
        var cached = (AssetAsyncLoader)resources.LoadAssetAsync("Holder/coin", null, null);
        Assert.Same(results[0][0], cached.asset);
        // One frame later that loader has been reset, with AssetName null, so a caller must not
        // keep a loader past the frame in which it completes.
        GameHost.Frames(1);
        Assert.Null(cached.AssetName);
        // A missing asset still calls back, with a null asset and the param passed through
        // unchanged (7).
        resources.LoadAssetAsync("UI/Missing/Missing.prefab", (asset, param) => results.Add(new[] { asset, param }), 7);
        Assert.True(GameHost.Frames(() => results.Count == 2));
        Assert.Null(results[1][0]);
        Assert.Equal(7, results[1][1]);

        var bundleLoader = resources.LoadAssetBundleAsync("ui/emote/emote_prefab.assetbundle");
        // Get hands out a pooled loader, and a Sequence no higher than the earlier loaders' shows
        // it is a recycled one.
        var reused = AssetAsyncLoader.Get();
        Assert.True(reused.Sequence <= System.Math.Max(((AssetAsyncLoader)loader).Sequence, cached.Sequence));
        // Init binds the loader to an asset name and a running bundle load. Once the bundle is
        // done, progress reads 1, but isDone turns true only after the loader's own Update has
        // run.
        reused.Init("UI/Emote/Emote.prefab", bundleLoader, null, null);
        Assert.True(GameHost.Frames(() => bundleLoader.isDone));
        Assert.False(reused.isDone);
        Assert.Equal(1f, reused.progress);
        reused.Update();
        Assert.True(reused.isDone);
        Assert.Equal(1f, reused.progress);
        Assert.Equal("Emote", reused.asset.name);

        // This loader wraps an asset already in hand, so it reports done, with progress 1, from
        // the start.
        var editor = new EditorAssetAsyncLoader(item);
        Assert.True(editor.isDone);
        Assert.Equal(1f, editor.progress);
        Assert.Same(item, editor.asset);
    }

    [Fact]
    public void FilesLoadAsBytesOrBundles()
    {
        // The raw file is placed under streaming assets, where "Raw/notes.txt" is resolved below.
        string raw = Path.Combine(Application.streamingAssetsPath, "Raw", "notes.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(raw));
        File.WriteAllText(raw, "plain file");
        ResourceWebRequester got = null;
        // The callback gets the same requester the call returns, and its bytes hold the file
        // contents.
        var request = resources.LoadFileAsync("Raw/notes.txt", (r, p) => got = r);
        Assert.True(GameHost.Frames(() => got != null));
        Assert.Same(request, got);
        Assert.Equal("plain file", System.Text.Encoding.UTF8.GetString(got.bytes));
        // LoadBytes reads synchronously, and a file that does not exist yields null rather than an
        // exception.
        Assert.Equal("plain file", System.Text.Encoding.UTF8.GetString(resources.LoadBytes("Raw/notes.txt")));
        Assert.Null(resources.LoadBytes("Raw/none.txt"));

        // Passing true as the fourth argument loads the file as an asset bundle. Assets inside it
        // are addressed by their full project path under Assets/Arts/BundleResources, and Dispose
        // releases the requester afterwards.
        var bundle = resources.LoadFileAsync("Cameras/ToastItem.prefab", null, null, true);
        Assert.True(GameHost.Frames(() => bundle.isDone));
        Assert.NotNull(bundle.assetbundle.LoadAsset("Assets/Arts/BundleResources/Cameras/ToastItem.prefab"));
        bundle.Dispose();
    }

    [Fact]
    public void PathsPreferPersistentThenPackageThenCdn()
    {
        Assert.Equal("Android", ResourceUtil.GetPlatformName());
        // A bundle name is derived from the path: strip "Assets/Arts/BundleResources/", lowercase,
        // drop spaces, turn '.' into '_' and append ".assetbundle". So "UI/My Icon.png" becomes
        // "ui/myicon_png.assetbundle", while an empty path gives null.
        Assert.Equal("ui/myicon_png.assetbundle", ResourceUtil.AssetBundlePathToAssetBundleName("Assets/Arts/BundleResources/UI/My Icon.png"));
        Assert.Null(ResourceUtil.AssetBundlePathToAssetBundleName(""));

        string name = "Raw/where.txt";
        // Only URLs are built from this address; nothing is fetched from it.
        GameConfig.cdn = "http://127.0.0.1:9";
        // With false the name is used as given. The default maps it to a bundle name first, so
        // "UI/None.png" becomes "ui/none_png.assetbundle".
        Assert.Equal("http://127.0.0.1:9/Raw/where.txt", ResourceUtil.GetFileUrl(name, false));
        Assert.Equal("http://127.0.0.1:9/ui/none_png.assetbundle", ResourceUtil.GetFileUrl("UI/None.png"));
        Assert.False(ResourceUtil.Exists(name, false));
        string package = Path.Combine(Application.streamingAssetsPath, name);
        Directory.CreateDirectory(Path.GetDirectoryName(package));
        File.WriteAllText(package, "package");
        // Once the file exists in streaming assets, the URL is that plain path, with no scheme.
        Assert.Equal(package, ResourceUtil.GetFileUrl(name, false));
        Assert.True(ResourceUtil.Exists(name, false, ResourceLocation.StreamingAssets));
        Assert.False(ResourceUtil.Exists(name, false, ResourceLocation.Persistent));
        string persistent = Path.Combine(Application.persistentDataPath, name);
        Directory.CreateDirectory(Path.GetDirectoryName(persistent));
        File.WriteAllText(persistent, "persistent");
        Assert.Equal("file://" + persistent, ResourceUtil.GetFileUrl(name, false));
        Assert.True(ResourceUtil.Exists(name, false, ResourceLocation.Persistent));
        // Bundles in persistent storage sit under a "Bundles" folder, named by the same
        // path-to-bundle mapping.
        Assert.Equal(Path.Combine(Application.persistentDataPath, "Bundles", "ui/x_png.assetbundle"), ResourceUtil.GetPersistentDataPath("UI/x.png"));
    }

    [Fact]
    public void IconGroupsLoadSpritesByGroupAndName()
    {
        // Two Android bundles are built, one per icon group, and copied to the streaming layout
        // Bundles/ui/icon/<group>/<group>.assetbundle that the loader reads.
        string build = Path.Combine(GameHost.Work, "icons", "Bundles");
        BuildPipeline.BuildAssetBundles(build, new[]
        {
            new AssetBundleBuild { assetBundleName = "ui/icon/hero/hero.assetbundle", assetNames = new[] { "Assets/Arts/Textures/UI/Icon/Hero/a.png" } },
            new AssetBundleBuild { assetBundleName = "ui/icon/item/item.assetbundle", assetNames = new[] { "Assets/Arts/Textures/UI/Icon/Item/b.png" } },
        }, BuildAssetBundleOptions.None, BuildTarget.Android);
        foreach (var group in new[] { "hero", "item" })
        {
            string target = Path.Combine(Application.streamingAssetsPath, "Bundles", "ui", "icon", group, group + ".assetbundle");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(Path.Combine(build, "ui", "icon", group, group + ".assetbundle"), target, true);
        }
        string config = Path.Combine(Application.streamingAssetsPath, "Raw", "Configs", "icon_loader.dat");
        Directory.CreateDirectory(Path.GetDirectoryName(config));
        // The config lists one group per CRLF-separated line; the group names are capitalised
        // here, while the bundle folders are lowercase.
        File.WriteAllText(config, "Hero\r\nItem");

        // CheckInit is an enumerator polled until it ends, which happens only after the Init
        // coroutine, run on the resource manager, has loaded the groups.
        var check = IconLoader.CheckInit();
        resources.StartCoroutine(IconLoader.Init());
        Assert.True(GameHost.Frames(() => !check.MoveNext()));
        // Keys take the form "Group/name". Repeat loads return the cached sprite, and an unknown
        // name or an unknown group gives null.
        var sprite = IconLoader.Load("Hero/a");
        Assert.Equal(16, sprite.texture.width);
        Assert.Same(sprite, IconLoader.Load("Hero/a"));
        Assert.Equal(4, IconLoader.Load("Item/b").texture.width);
        Assert.Null(IconLoader.Load("Item/none"));
        Assert.Null(IconLoader.Load("Pet/c"));

        var image = new GameObject("holder").AddComponent<Image>();
        // LoadHolder fills the image's sprite in a later frame, not during the call.
        IconLoader.LoadHolder(image, "coin");
        Assert.True(GameHost.Frames(() => image.sprite != null));
        Assert.Equal(8, image.sprite.texture.width);
        IconLoader.Destory();
        Assert.Null(IconLoader.Load("Hero/b"));
        Object.Destroy(image.gameObject);
    }

    [Fact]
    public void RawImagesLoadTheirTextureFromAPath()
    {
        string file = Path.Combine(Application.streamingAssetsPath, "Raw", "Images", "pic.png");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        var source = new Texture2D(6, 3);
        File.WriteAllBytes(file, source.EncodeToPNG());

        var empty = new Texture2D(1, 1);
        var image = new GameObject("raw").AddComponent<UIRawImage>();
        // The texture the image starts with is the fallback that clearing the path or disposing
        // restores.
        image.texture = empty;
        // An empty path leaves the current texture in place.
        image.imagePath = "";
        Assert.Same(empty, image.texture);
        image.imagePath = "Raw/Images/pic.png";
        // Loading by path is asynchronous, so the texture changes only after some frames.
        Assert.True(GameHost.Frames(() => image.texture != empty));
        Assert.Equal(6, image.texture.width);
        var loaded = image.texture;
        // Clearing the path puts back the texture the image had before any load.
        image.imagePath = "";
        Assert.Same(empty, image.texture);
        image.imagePath = "Raw/Images/pic.png";
        Assert.True(GameHost.Frames(() => image.texture != empty));
        File.WriteAllBytes(Path.Combine(Path.GetDirectoryName(file), "wide.png"), new Texture2D(9, 3).EncodeToPNG());
        loaded = image.texture;
        // Switching to another path destroys the previously loaded texture one frame later.
        // Unity's == reports a destroyed object as null, which Assert.Null would not detect.
        image.imagePath = "Raw/Images/wide.png";
        Assert.True(GameHost.Frames(() => image.texture.width == 9));
        GameHost.Frames(1);
        Assert.True(loaded == null);
        loaded = image.texture;
        // Dispose restores the original texture and destroys the loaded one; a second Dispose
        // leaves the original alive.
        image.Dispose();
        Assert.Same(empty, image.texture);
        GameHost.Frames(1);
        Assert.True(loaded == null);
        image.Dispose();
        Assert.True(empty != null);

        // An image from this prefab loads synchronously, so its height is readable right after the
        // path is set.
        var prefab = (GameObject)resources.LoadAssetSync("UI/Raw/RawSync.prefab");
        var sync = Object.Instantiate(prefab).GetComponent<UIRawImage>();
        sync.imagePath = "Raw/Images/pic.png";
        Assert.Equal(3, sync.texture.height);
        Object.Destroy(image.gameObject);
        Object.Destroy(sync.gameObject);
    }
}
