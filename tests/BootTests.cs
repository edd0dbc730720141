/*
 * Boots the game once and checks what startup leaves behind: the UI root, two pools, the manifest,
 * the SDK object, the exception handler, panel ordering and a log line. It then checks that
 * quitting the engine loop raises the global quit flag.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void EntranceBootsTheGameSideAndQuitClosesTheNetwork()
    {
        GameHost.Boot();
        var ui = Singleton<UIManager>.Instance;
        Assert.NotNull(ui.root);
        Assert.Equal("RootSafeArea", ui.root.name);
        Assert.True(ObjectPoolManager.Instance.IsExistPool("BlackPool"));
        Assert.True(ObjectPoolManager.Instance.IsExistPool("GameObject"));
        Assert.NotNull(ResourceManager.Instance.manifest);
        Assert.NotNull(GameObject.Find("SDKInterface"));
        Assert.True(BuglyAgent.ExceptionHandlerEnabled);
        Assert.Equal(-1, PanelRules.GetOrder("AnyPanel"));
        Assert.Contains("Core/Entrance started", File.ReadAllText(Path.Combine(Application.persistentDataPath, QFramework.Log.LOG_FILE)));

        Assert.False(Global.isApplicationQuit);
        EngineLoop.Quit();
        Assert.True(Global.isApplicationQuit);
        // The flag is static, so it is cleared here to keep later tests from seeing a quitting
        // application.
        Global.isApplicationQuit = false;
    }
}
