/*
 * Tests PanelDownloader against a LocalServer acting as the CDN. Cdn builds one panel's prefab
 * bundle from tests/data/remote into the server's subpackage/Bundles/Android folder and points
 * GameConfig.cdn at the server. GhostPanel is never built, so its request gets a 404. Requests run
 * one at a time in the order they were made. A panel opens with its data once its bundle is stored
 * locally.
 */
using System.IO;
using UnityEditor;
using UnityEngine;
using Xunit;

public class PanelDownloadTests
{
    /// <summary>A CDN on this machine serving the named panel of tests/data/remote; GhostPanel is missing there.</summary>
    static LocalServer Cdn(string panel)
    {
        GameHost.Boot();
        var cdn = new LocalServer();
        BuildPipeline.assetRoots.Add(Path.Combine(GameHost.Root, "tests", "data", "remote"));
        // The bundle is named after the panel in lowercase, as folder/name plus
        // "_prefab.assetbundle", which is the path the downloader requests.
        BuildPipeline.BuildAssetBundles(Path.Combine(cdn.Folder, "subpackage", "Bundles", "Android"), new[]
        {
            new AssetBundleBuild { assetBundleName = "ui/" + panel.ToLower() + "/" + panel.ToLower() + "_prefab.assetbundle",
                assetNames = new[] { "Assets/Arts/BundleResources/UI/" + panel + "/" + panel + ".prefab" } },
        }, BuildAssetBundleOptions.None, BuildTarget.Android);
        GameConfig.cdn = cdn.Url;
        return cdn;
    }

    [Fact]
    public void MissingPanelsDownloadOneAtATimeAndOpen()
    {
        using (var cdn = Cdn("RemotePanel"))
        {
            Assert.False(ResourceUtil.Exists("UI/RemotePanel/RemotePanel.prefab"));

            // Both GhostPanel calls return true. The request count of 2 checked below shows that
            // the repeat with "swallowed" data starts no second download.
            Assert.True(PanelDownloader.StartDownloadAndOpenPanel("GhostPanel", null));
            Assert.True(PanelDownloader.StartDownloadAndOpenPanel("GhostPanel", "swallowed"));
            Assert.True(PanelDownloader.StartDownloadAndOpenPanel("RemotePanel", "remote data"));
            Assert.True(GameHost.Frames(() => Singleton<UIManager>.Instance.GetPanel("RemotePanel") != null));

            Assert.Equal("remote data", Panels.Field("RemotePanel", "data"));
            Assert.True(ResourceUtil.Exists("UI/RemotePanel/RemotePanel.prefab", true, ResourceLocation.Persistent));
            Assert.Null(Singleton<UIManager>.Instance.GetPanel("GhostPanel"));
            // There are exactly two requests: GhostPanel first, and it fails, then RemotePanel.
            // This confirms the queue order.
            Assert.Equal(2, cdn.Requests.Count);
            Assert.StartsWith("/subpackage/Bundles/Android/ui/ghostpanel/ghostpanel_prefab.assetbundle", cdn.Requests[0].path);

            // Once the bundle exists in persistent storage, a further request returns false.
            Assert.False(PanelDownloader.StartDownloadAndOpenPanel("RemotePanel", null));
        }
    }

    [Fact]
    public void CancellingTheRunningPanelStartsTheQueuedOne()
    {
        using (Cdn("TotemPanel"))
        {
            Assert.True(PanelDownloader.StartDownloadAndOpenPanel("GhostPanel", null));
            Assert.True(PanelDownloader.StartDownloadAndOpenPanel("TotemPanel", "totem data"));
            // Cancelling the running GhostPanel download lets the queued TotemPanel start, and it
            // then opens with its data.
            PanelDownloader.CancelDownloadPanel();
            Assert.True(GameHost.Frames(() => Singleton<UIManager>.Instance.GetPanel("TotemPanel") != null));
            Assert.Equal("totem data", Panels.Field("TotemPanel", "data"));
        }
    }
}
