/*
 * Covers ObjectUtil helpers on live GameObjects. These are cloning with a parent and name, full
 * paths, reparenting, recursive layers and deferred destruction. They also include list items
 * created in batches across frames, renderer sorting orders relative to the nearest panel Canvas,
 * and pointer raycasts against the UI. Each test destroys the objects it made, because the scene
 * is shared by every test.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class ObjectUtilTests
{
    public ObjectUtilTests() { GameHost.Boot(); }

    [Fact]
    public void ClonesParentingLayersPathsAndChildren()
    {
        var parent = new GameObject("Parent").transform;
        var source = new GameObject("Source");
        new GameObject("Child").transform.SetParent(source.transform);
        var clone = ObjectUtil.CreateGameObject(source, parent);
        Assert.Equal("Source", clone.name);
        Assert.Same(parent, clone.transform.parent);
        // An explicit name overrides the clone's name. Without one, the clone takes the source's
        // name unchanged.
        Assert.Equal("Named", ObjectUtil.CreateGameObject(source, parent, "Named").name);
        // The path joins names from the root down: Parent/Source/Child.
        Assert.Equal("Parent/Source/Child", ObjectUtil.GetFullPath(clone.transform.Find("Child")));

        source.transform.position = new Vector3(4, 4, 4);
        ObjectUtil.SetParent(source, parent);
        // SetParent zeroes the local position even though the world position was (4, 4, 4).
        Assert.Equal(Vector3.zero, source.transform.localPosition);
        ObjectUtil.SetLayer(clone, 5);
        // SetLayer reaches the child too, so the layer is applied recursively.
        Assert.Equal(5, clone.transform.Find("Child").gameObject.layer);

        // Children are detached at once, so childCount is 0. They are destroyed only once a frame
        // runs, so IsDestroy turns true after Frames(1).
        ObjectUtil.DestroyGameObjectChildren(parent.gameObject);
        Assert.Equal(0, parent.childCount);
        Assert.False(ObjectUtil.IsDestroy(clone));
        GameHost.Frames(1);
        Assert.True(ObjectUtil.IsDestroy(clone));
        Object.Destroy(parent.gameObject);
    }

    [Fact]
    public void ItemGroupsAreCreatedInBatchesPerFrameAndStop()
    {
        var parent = new GameObject("List").transform;
        var source = new GameObject("Item").transform;
        var created = new List<int>();
        bool finished = false;
        // Indices 0 to 9 are created in batches of 4: four during the call, eight after one frame,
        // then the last two followed by the finish callback. With false, the created items are
        // left inactive.
        ObjectUtil.CreateItemGroup(source, parent, false, "item_{0}", 0, 9, 4, () => finished = true, created.Add);
        Assert.Equal(4, created.Count);
        GameHost.Frames(1);
        Assert.Equal(8, created.Count);
        Assert.True(GameHost.Frames(() => finished));
        Assert.Equal(10, parent.childCount);
        Assert.Equal("item_9", parent.GetChild(9).name);
        Assert.False(parent.GetChild(0).gameObject.activeSelf);

        created.Clear();
        finished = false;
        ObjectUtil.CreateItemGroup(source, parent, true, "more_{0}", 0, 9, 4, () => finished = true, created.Add);
        // Stopping right after the first batch made during the call halts the group. Only 4 items
        // exist after five frames, and finish never runs.
        ObjectUtil.StopItemGroup(source, true);
        GameHost.Frames(5);
        Assert.Equal(4, created.Count);
        Assert.False(finished);
        ObjectUtil.StopItemGroup(source, false);
        Object.Destroy(parent.gameObject);
    }

    [Fact]
    public void RendererOrdersFollowTheNearestPanelCanvas()
    {
        var panel = new GameObject("ShopPanel");
        panel.AddComponent<Canvas>().sortingOrder = 100;
        var effect = new GameObject("Effect");
        effect.transform.SetParent(panel.transform);
        var renderer = effect.AddComponent<Renderer>();
        renderer.sortingOrder = 3;
        var group = effect.AddComponent<SortingGroup>();

        // Orders are offset from the nearest parent Canvas at 100. The renderer gets its own 3
        // plus 100 plus 1, which is 104. The SortingGroup gets 100 plus 1, which is 101.
        ObjectUtil.SetRendererLayer2(effect.transform, 1);
        Assert.Equal(104, renderer.sortingOrder);
        Assert.Equal(101, group.sortingOrder);
        // A second call still gives 104, so the renderer's own order is not added twice.
        ObjectUtil.SetRendererLayer2(effect.transform, 1);
        Assert.Equal(104, renderer.sortingOrder);
        Assert.Equal(101, group.sortingOrder);
        // SetRendererLayer uses the Canvas order plus the offset, without the renderer's own
        // order: 100 + 2 = 102.
        ObjectUtil.SetRendererLayer(effect.transform, 2);
        Assert.Equal(102, renderer.sortingOrder);

        // With no Canvas above it and the default offset, the renderer's order stays at 0.
        var loose = new GameObject("Loose").AddComponent<Renderer>();
        ObjectUtil.SetRendererLayer(loose.transform);
        Assert.Equal(0, loose.sortingOrder);
        Object.Destroy(panel);
        Object.Destroy(loose.gameObject);
    }

    [Fact]
    public void PointerChecksRaycastTheUi()
    {
        var target = new GameObject("Target").AddComponent<Image>();
        target.transform.SetParent(Singleton<UIManager>.Instance.root);
        // A 100x100 image sits at (2000, 2000) under the UI root. The mouse at (2020, 2010) falls
        // inside it, and (-500, -500) falls outside.
        target.rectTransform.position = new Vector3(2000, 2000, 0);
        target.rectTransform.sizeDelta = new Vector2(100, 100);
        Input.mousePosition = new Vector3(2020, 2010, 0);
        Assert.True(ObjectUtil.IsPointerOverGameObject());
        // The Touch overload must also report a hit for finger 0 at the same mouse position.
        Assert.True(ObjectUtil.IsPointerOverGameObject(new Touch { fingerId = 0 }));
        Input.mousePosition = new Vector3(-500, -500, 0);
        Assert.False(ObjectUtil.IsPointerOverGameObject());
        Object.Destroy(target.gameObject);
    }
}
