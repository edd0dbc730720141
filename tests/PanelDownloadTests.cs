using System.IO;
using UnityEditor;
using UnityEngine;
using Xunit;

public class PanelDownloadTests
{
    [Fact]
    public void MissingPanelsDownloadOneAtATimeAndOpen()
    {
        GameHost.Boot();
        using (var cdn = new LocalServer())
        {
            BuildPipeline.assetRoots.Add(Path.Combine(GameHost.Root, "tests", "data", "remote"));
            BuildPipeline.BuildAssetBundles(Path.Combine(cdn.Folder, "subpackage", "Bundles", "Android"), new[]
            {
                new AssetBundleBuild { assetBundleName = "ui/remotepanel/remotepanel_prefab.assetbundle",
                    assetNames = new[] { "Assets/Arts/BundleResources/UI/RemotePanel/RemotePanel.prefab" } },
            }, BuildAssetBundleOptions.None, BuildTarget.Android);
            GameConfig.cdn = cdn.Url;
            Assert.False(ResourceUtil.Exists("UI/RemotePanel/RemotePanel.prefab"));

            Assert.True(PanelDownloader.StartDownloadAndOpenPanel("GhostPanel", null));
            Assert.True(PanelDownloader.StartDownloadAndOpenPanel("GhostPanel", "swallowed"));
            Assert.True(PanelDownloader.StartDownloadAndOpenPanel("RemotePanel", "remote data"));
            Assert.True(GameHost.Frames(() => Singleton<UIManager>.Instance.GetPanel("RemotePanel") != null));

            Assert.Equal("remote data", Panels.Field("RemotePanel", "data"));
            Assert.True(ResourceUtil.Exists("UI/RemotePanel/RemotePanel.prefab", true, ResourceLocation.Persistent));
            Assert.Null(Singleton<UIManager>.Instance.GetPanel("GhostPanel"));
            Assert.Equal(2, cdn.Requests.Count);
            Assert.StartsWith("/subpackage/Bundles/Android/ui/ghostpanel/ghostpanel_prefab.assetbundle", cdn.Requests[0].path);

            Assert.False(PanelDownloader.StartDownloadAndOpenPanel("RemotePanel", null));
        }
    }
}
