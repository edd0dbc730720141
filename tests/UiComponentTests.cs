/*
 * Tests for UI components: emote materials and their voice-click speed-up, swipe direction
 * detection, particle clipping to a RectMask2D and scroll drag forwarding, clicks passed through
 * an overlay to what lies beneath it, and the on-screen FPS counter. The Ui helper builds
 * RectTransform objects under the UI root at screen positions far from one another so they do not
 * overlap.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiComponentTests
{
    public UiComponentTests() { GameHost.Boot(); }

    static T Ui<T>(string name, Vector2 position, Vector2 size, Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        var rect = go.AddComponent<RectTransform>();
        rect.SetParent(parent ?? Singleton<UIManager>.Instance.root);
        rect.position = position;
        rect.sizeDelta = size;
        return go.AddComponent<T>();
    }

    [Fact]
    public void EmotesGetTheirOwnMaterialAndSpeedUpOnAVoiceClick()
    {
        var prefab = (GameObject)ResourceManager.Instance.LoadAssetSync("UI/Emote/Emote.prefab");
        var emote = Object.Instantiate(prefab);
        var face = emote.transform.Find("Face").GetComponent<AnimEmoteMat>();
        // Each emote image gets its own material copy, so changing _Speed leaves the shared
        // original at 0.
        Assert.NotSame(face.OriginalMat, face.image.material);
        Assert.Equal(1f, face.image.material.GetFloat("_Speed"));
        Assert.Equal(0f, face.OriginalMat.GetFloat("_Speed"));

        var voice = emote.transform.Find("Voice").GetComponent<AssetIdentify>();
        // Only the voice-data name speeds the face up to 3; "other" changes nothing.
        voice.OnPointerClick(null, "other");
        voice.OnPointerClick(null, "voiceData_x_1");
        Assert.Equal(3f, face.image.material.GetFloat("_Speed"));
        GameHost.Frames(30, 0.02f);
        // A second click during the fast period extends it: 1.2 s after the first click the speed
        // is still 3, and it returns to 1 later.
        voice.OnPointerClick(null, "voiceData_x_1");
        GameHost.Frames(30, 0.02f);
        Assert.Equal(3f, face.image.material.GetFloat("_Speed"));
        Assert.True(GameHost.Frames(() => face.image.material.GetFloat("_Speed") == 1f));
        Object.Destroy(emote);
    }

    [Fact]
    public void SwipesReportTheirDirection()
    {
        var target = Ui<Image>("Swipe", new Vector2(3000, 3000), new Vector2(400, 400));
        var exclude = Ui<Image>("Exclude", new Vector2(3150, 3150), new Vector2(50, 50));
        var slider = target.gameObject.AddComponent<JudgeSlider>();
        var swipes = new List<int>();
        slider.SetSliderCallback(target.rectTransform, swipes.Add, 1, exclude.rectTransform);

        // Presses at the start point, runs a frame, then releases at the end X on the same Y and
        // runs another frame.
        void Swipe(float fromX, float fromY, float toX)
        {
            Input.mousePosition = new Vector3(fromX, fromY, 0);
            Input.PressMouseButton(0);
            GameHost.Frames(1);
            Input.mousePosition = new Vector3(toX, fromY, 0);
            Input.ReleaseMouseButton(0);
            GameHost.Frames(1);
        }
        // A 50 px move right reports 2 and a move left reports 1. A 5 px move, a press outside the
        // target and a press starting inside the excluded rect report nothing.
        Swipe(3000, 3000, 3050);
        Swipe(3000, 3000, 2950);
        Swipe(3000, 3000, 3005);
        Swipe(100, 100, 300);
        Swipe(3150, 3150, 3000);
        Assert.Equal(new[] { 2, 1 }, swipes);
        Object.Destroy(target.gameObject);
        Object.Destroy(exclude.gameObject);
    }

    [Fact]
    public void ParticlesClipToTheirMaskAndFollowTheScroll()
    {
        var scroll = Ui<ScrollRect>("Scroll", new Vector2(500, 500), new Vector2(200, 100));
        scroll.gameObject.AddComponent<RectMask2D>();
        // The scroll's content is its own rect, so a drag moves the masked area itself.
        scroll.content = scroll.GetComponent<RectTransform>();
        var particle = new GameObject("Particle");
        particle.transform.SetParent(scroll.transform);
        particle.AddComponent<Renderer>();
        var mask = particle.AddComponent<ParticleMask>();
        // Adding ParticleMask brings a ParticleSystem along with it.
        Assert.NotNull(particle.GetComponent<ParticleSystem>());
        GameHost.Frames(1);
        // The clip rect is the mask's corners: centre (500, 500) and size 200 × 100 give x
        // 400..600 and y 450..550. ToString compares the rounded values.
        Assert.Equal(new Vector4(400, 450, 600, 550).ToString(), mask.mt.GetVector("_ClipRect").ToString());
        Assert.Equal(1f, mask.mt.GetFloat("_UseClipRect"));

        var forward = particle.AddComponent<ScrollRectEvent>();
        var calls = new List<string>();
        // Drag events on the particle are forwarded to the scroll and to the begin, drag and end
        // callbacks, in that order.
        forward.SetCallback(scroll, () => calls.Add("begin"), () => calls.Add("drag"), () => calls.Add("end"));
        var data = new PointerEventData(EventSystem.current) { delta = new Vector2(0, 30) };
        ExecuteEvents.Execute(particle, data, ExecuteEvents.beginDragHandler);
        ExecuteEvents.Execute(particle, data, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(particle, data, ExecuteEvents.endDragHandler);
        Assert.Equal(new[] { "begin", "drag", "end" }, calls);
        // After a drag with delta (0, 30), the clip rect has followed 30 units up.
        Assert.Equal(new Vector4(400, 480, 600, 580).ToString(), mask.mt.GetVector("_ClipRect").ToString());
        Object.Destroy(scroll.gameObject);
    }

    [Fact]
    public void ClicksPassThroughToWhatLiesBelow()
    {
        var below = Ui<Image>("Below", new Vector2(4000, 4000), new Vector2(100, 100));
        var button = below.gameObject.AddComponent<UIButton>();
        int clicks = 0;
        button.AddEventListener(b => clicks++);
        var overlay = Ui<Image>("Overlay", new Vector2(4000, 4000), new Vector2(300, 300));
        var pass = overlay.gameObject.AddComponent<RaycastPassButton>();
        var seen = new List<string>();
        // The callback receives the raycast hits under the pointer, topmost first, along with the
        // event data and handler. Skipping the overlay itself keeps the click from being sent back
        // to it.
        pass.SetCallback((results, data, function) =>
        {
            foreach (var r in results)
            {
                seen.Add(r.gameObject.name);
                if (r.gameObject != overlay.gameObject) pass.EventExecute(r.gameObject, data, function);
            }
        });
        ExecuteEvents.Execute(overlay.gameObject, new PointerEventData(EventSystem.current) { position = new Vector2(4010, 4010) }, ExecuteEvents.pointerClickHandler);
        Assert.Equal(new[] { "Overlay", "Below" }, seen);
        Assert.Equal(1, clicks);
        Object.Destroy(below.gameObject);
        Object.Destroy(overlay.gameObject);
    }

    [Fact]
    public void ScreenConsoleShowsTheAverageFrameRate()
    {
        // Record activates the FPS text under the UI root.
        ScreenConsole.Record();
        var fps = Singleton<UIManager>.Instance.root.Find("FPS");
        Assert.True(fps.gameObject.activeSelf);
        GameHost.Frames(1, 0.02f);
        // After the first frame there is no average yet, so it shows 0.0. Frames of 0.02 s then
        // average to 50 FPS, so the text starts with "FPS:5".
        Assert.Equal("FPS:0.0", fps.GetComponent<Text>().text);
        GameHost.Frames(55, 0.02f);
        Assert.StartsWith("FPS:5", fps.GetComponent<Text>().text);
    }
}
