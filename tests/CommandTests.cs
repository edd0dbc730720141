/*
 * Checks the static Command bridge between C# and Lua, plus its engine helpers. Lua run through
 * GameHost.Lua registers listeners and data, and results come back through Lua return values and
 * Command getters. Further tests cover substrings, RectTransform geometry, raycasts, per-frame
 * smoothing and asynchronous scene loading with a callback.
 */
using UnityEngine;
using Xunit;

public class CommandTests
{
    public CommandTests() { GameHost.Boot(); }

    [Fact]
    public void BridgeReachesEventsServerVarsAndDataCenter()
    {
        GameHost.Lua(@"require('Manager/EventManager').Instance:AddListener('TEST_EVENT', function(arg) testReceived = arg end)
                       require('Core/DataCenter').Instance.player = { info = { name = 'hero' } }");
        Command.EventDispatch("TEST_EVENT", "payload");
        // The dispatched argument reaches the Lua listener, which keeps it in a global read back
        // here.
        Assert.Equal("payload", GameHost.Lua("return testReceived")[0]);

        Command.SetServerVarField("userID", "u-1");
        Assert.Equal("u-1", Command.GetServerVarField<string>("userID"));
        // The value set from C# is the one stored in the Lua ServerVar table.
        Assert.Equal("u-1", GameHost.Lua("return require('Defines/ServerVar').userID")[0]);
        // An unset bool field reads as false.
        Assert.False(Command.GetServerVarField<bool>("useSdk"));
        Assert.Equal("hero", Command.GetCenterField<string>("player.info.name"));
        // A dotted path with a missing middle table gives null rather than throwing.
        Assert.Null(Command.GetCenterField<string>("player.missing.name"));

        Command.SetBuglyUserId("u-1");
        Assert.Equal("u-1", BuglyAgent.UserId);
    }

    [Fact]
    public void GeometryHelpersFollowTheUiCamera()
    {
        Assert.Equal("bcd", Command.Substring("abcdef", 1, 3));
        // Null input returns an empty string whatever the range.
        Assert.Equal(string.Empty, Command.Substring(null, 5, 5));

        var node = new GameObject("node").AddComponent<RectTransform>();
        node.position = new Vector3(100, 50, 0);
        node.sizeDelta = new Vector2(100, 40);
        // The node is centred at (100,50) with size 100x40. World point (130,70) is therefore
        // (30,20) from the centre, and the corners lie at centre ± half size: (50,30) and
        // (150,70).
        Assert.Equal(new Vector2(30, 20), Command.WorldToNodePos(node, new Vector3(130, 70, 0)));
        var corners = Command.GetWorldCorners(node);
        Assert.Equal(new Vector3(50, 30, 0), corners[0]);
        Assert.Equal(new Vector3(150, 70, 0), corners[2]);

        var box = new GameObject("box").AddComponent<BoxCollider>();
        box.transform.position = new Vector3(0, 0, 10);
        box.transform.localScale = new Vector3(2, 2, 2);
        RaycastHit hit;
        Assert.True(Command.Raycast(new Ray(Vector3.zero, new Vector3(0, 0, 1)), out hit));
        Assert.Same(box, hit.collider);
        // The box has size 2 and its centre at z=10, so its near face is at z=9 and the hit lies 9
        // units along the ray.
        Assert.Equal(9f, hit.distance, 3);
        // A ray at x=5 misses the box, which spans x from -1 to 1.
        Assert.False(Command.Raycast(new Ray(new Vector3(5, 0, 0), new Vector3(0, 0, 1)), out hit));

        float value = 0;
        for (int i = 0; i < 50; i++)
        {
            // One frame is stepped before each SmoothDamp call so it sees fresh frame time; after
            // 50 steps the value lies between 9.5 and 10.
            GameHost.Frames(1);
            value = Command.SmoothDamp(value, 10, 0.2f);
        }
        Assert.InRange(value, 9.5f, 10f);
        Object.Destroy(node.gameObject);
        Object.Destroy(box.gameObject);
    }

    [Fact]
    public void LoadSceneAsyncCallsBackAfterTheLoad()
    {
        var temporary = new GameObject("scene object");
        bool loaded = false;
        Command.Instance.LoadSceneAsync("Main", () => loaded = true);
        // The callback does not run synchronously. Once the Main load finishes, the temporary
        // object is gone and the UICamera and toast pool exist.
        Assert.False(loaded);
        Assert.True(GameHost.Frames(() => loaded));
        Assert.True(temporary == null);
        Assert.NotNull(GameObject.Find("UICamera"));
        Assert.True(ObjectPoolManager.Instance.IsExistPool(ToastManager.TOAST_POOL));
    }
}
