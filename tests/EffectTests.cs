/*
 * Covers EffectManager playback. PlayEffect returns a root transform at once and loads the effect
 * prefab under it asynchronously, reporting load and finish through callbacks. The constructor
 * puts a panel with a Canvas at sorting order 200 under the UI root, so the tests can check which
 * layer and sorting the loaded effects take. GameHost frames are pumped to wait out loading and
 * durations.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
    readonly EffectManager effects;
    readonly Transform panel;

    public EffectTests()
    {
        GameHost.Boot();
        effects = EffectManager.Instance;
        panel = new GameObject("EffectPanel").transform;
        panel.gameObject.AddComponent<Canvas>().sortingOrder = 200;
        panel.SetParent(Singleton<UIManager>.Instance.root);
    }

    [Fact]
    public void EffectsLoadUnderAPooledRootPlayAndRecycleWithTheirCallback()
    {
        bool done = false, loaded = false;
        var root = effects.PlayEffect("Effects/UI/Spark", panel, 0.2f, () => done = true, 1, () => loaded = true);
        // The root exists before loading finishes: it is named ROOT_NAME, parented to the panel
        // and given a RectTransform.
        Assert.Equal(EffectManager.ROOT_NAME, root.name);
        Assert.Same(panel, root.parent);
        Assert.NotNull(root.GetComponent<RectTransform>());
        Assert.True(GameHost.Frames(() => loaded));
        var spark = root.Find("Spark");
        // The loaded object and its nested child get layer 8 and sorting order 201, one above the
        // panel's 200, on both the renderer and the nested Canvas.
        Assert.Equal(8, spark.gameObject.layer);
        Assert.Equal(8, spark.Find("Trail").gameObject.layer);
        Assert.Equal(201, spark.GetComponent<Renderer>().sortingOrder);
        Assert.Equal(201, spark.Find("Trail").GetComponent<Canvas>().sortingOrder);
        // The Animator, the Animation and the ParticleSystem are all started.
        Assert.True(spark.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("spark_idle"));
        Assert.True(spark.Find("Trail").GetComponent<Animation>().IsPlaying("trail"));
        Assert.True(spark.Find("Trail").GetComponent<ParticleSystem>().isPlaying);

        Assert.True(GameHost.Frames(() => done));
        // One frame after the done callback the root is inactive, off the panel and without its
        // loaded child.
        GameHost.Frames(1);
        Assert.False(root.gameObject.activeSelf);
        Assert.NotSame(panel, root.parent);
        Assert.True(spark == null);
        Object.Destroy(panel.gameObject);
    }

    [Fact]
    public void LoopingEffectsStayUntilStoppedAndPositionsApply()
    {
        bool done = false, loaded = false;
        var root = effects.PlayEffect("Effects/UI2/Glow", new Vector3(5, 6, 0), Quaternion.Euler(0, 0, 90), -1f, () => done = true, 1, () => loaded = true);
        Assert.True(GameHost.Frames(() => loaded));
        Assert.Equal(new Vector3(5, 6, 0), root.Find("Glow").position);
        Assert.Equal(Quaternion.Euler(0, 0, 90), root.Find("Glow").rotation);
        // A duration of -1 keeps the effect running: after 2 seconds of frames done is still
        // false.
        GameHost.Frames(20, 0.1f);
        Assert.False(done);
        Assert.True(root.gameObject.activeSelf);
        // StopEffect deactivates the root at once and does not call the done callback.
        effects.StopEffect(root);
        Assert.False(root.gameObject.activeSelf);
        Assert.False(done);

        var spark = Object.Instantiate((GameObject)ResourceManager.Instance.LoadAssetSync("Effects/UI/Spark.prefab"));
        // PlayAllAnimation also starts animations on an instance made outside the manager.
        effects.PlayAllAnimation(spark.transform);
        Assert.True(spark.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("spark_idle"));
        Object.Destroy(spark);
        Object.Destroy(panel.gameObject);
    }

    [Fact]
    public void ARootDestroyedOrStoppedWhileLoadingGetsNothing()
    {
        bool loaded = false;
        var root = effects.PlayEffect("Effects/Smoke", panel, 0.1f, null, 1, () => loaded = true);
        // Destroying the root before loading completes must leave the load callback uncalled.
        Object.DestroyImmediate(root.gameObject);
        var stopped = effects.PlayEffect("Effects/Smoke", panel, 0.1f, null, 1, () => loaded = true);
        effects.StopEffect(stopped);
        // The stopped root leaves the panel, and 30 further frames bring no load callback and no
        // children under it.
        Assert.True(GameHost.Frames(() => stopped.parent != panel));
        GameHost.Frames(30);
        Assert.False(loaded);
        Assert.Equal(0, stopped.childCount);
        Object.Destroy(panel.gameObject);
    }
}
