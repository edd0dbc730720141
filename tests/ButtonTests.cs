/*
 * Drives UIButton and UIHoldButton with pointer events dispatched by ExecuteEvents instead of real
 * input. Button builds a bare object with named children, and the components switch those children
 * on and off to show their styles. Send wraps each event in PointerEventData whose pointerEnter is
 * the target itself unless another object is given. Frames pumped through GameHost let the press
 * tweens and hold timers advance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ButtonTests
{
    public ButtonTests() { GameHost.Boot(); }

    static GameObject Button(params string[] children)
    {
        var go = new GameObject("Button");
        foreach (var child in children) new GameObject(child).transform.SetParent(go.transform);
        return go;
    }

    static void Send<T>(GameObject go, ExecuteEvents.EventFunction<T> handler, GameObject over = null) where T : IEventSystemHandler
    {
        // Passing another object as pointerEnter makes a pointer-up count as released away from
        // the button.
        ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current) { pointerEnter = over ?? go }, handler);
    }

    [Fact]
    public void ListenersPerEventPressTweenClickSoundAndStyles()
    {
        var go = Button("Normal", "Selected", "Disable", "RedDot");
        var button = go.AddComponent<UIButton>();
        var events = new List<string>();
        UIButtonEventListener click = b => events.Add("click");
        button.AddEventListener(click);
        // The second add of the same listener is ignored: the final list holds a single "click".
        button.AddEventListener(click);
        button.AddEventListener(b => events.Add("down"), UIButtonEvent.DOWN);
        button.AddEventListener(b => events.Add("up"), UIButtonEvent.UP);
        button.AddEventListener(b => events.Add("exit"), UIButtonEvent.EXIT);
        UIButton.clickAudios.Clear();
        UIButton.clickAudios.Add("click");

        Send(go, ExecuteEvents.pointerEnterHandler);
        Send(go, ExecuteEvents.pointerDownHandler);
        // Fifteen frames of 0.02 seconds give the press tween 0.3 seconds, after which the scale
        // reads 0.9 to two decimals.
        GameHost.Frames(15, 0.02f);
        Assert.Equal(0.9f, go.transform.localScale.x, 2);
        Send(go, ExecuteEvents.pointerUpHandler);
        Send(go, ExecuteEvents.pointerClickHandler);
        // With clickAudios holding only "click", a click starts that clip on one of the audio
        // sources.
        Assert.Contains(AudioManager.Instance.gameObject.GetComponents<AudioSource>(), s => s.clip != null && s.clip.name == "click" && s.isPlaying);
        GameHost.Frames(15, 0.02f);
        Assert.Equal(1f, go.transform.localScale.x, 2);
        // Releasing over another object adds no second "up", so the recorded order stays down, up,
        // click, exit.
        Send(go, ExecuteEvents.pointerUpHandler, new GameObject("elsewhere"));
        Send(go, ExecuteEvents.pointerExitHandler);
        Assert.Equal(new[] { "down", "up", "click", "exit" }, events);

        Assert.False(button.redDot);
        Assert.False(go.transform.Find("RedDot").gameObject.activeSelf);
        button.redDot = true;
        Assert.True(go.transform.Find("RedDot").gameObject.activeSelf);
        button.selected = true;
        Assert.True(go.transform.Find("Selected").gameObject.activeSelf);
        Assert.False(go.transform.Find("Normal").gameObject.activeSelf);
        // Setting disabled to false brings back the Normal child and hides Selected even though
        // selected was just set.
        button.disabled = false;
        Assert.True(go.transform.Find("Normal").gameObject.activeSelf);
        Assert.False(go.transform.Find("Selected").gameObject.activeSelf);

        // One remove clears the listener despite the two adds, so the next click records nothing.
        button.RemoveEventListener(click);
        Send(go, ExecuteEvents.pointerClickHandler);
        Assert.Equal(4, events.Count);
        Object.Destroy(go);
        GameHost.Frames(1);
        // Events sent to a destroyed button reach no listener.
        Send(go, ExecuteEvents.pointerDownHandler);
        Assert.Equal(4, events.Count);
    }

    [Fact]
    public void NoTweenWithTweenTypeZeroAndResetDropsListeners()
    {
        var go = Button();
        var button = go.AddComponent<UIButton>();
        // With tweenType 0 the press leaves the scale at exactly 1.
        button.tweenType = 0;
        int clicks = 0;
        button.AddEventListener(b => clicks++);
        Send(go, ExecuteEvents.pointerDownHandler);
        GameHost.Frames(15, 0.02f);
        Assert.Equal(1f, go.transform.localScale.x);
        // Reset drops the registered listeners, so a later click counts nothing.
        button.Reset();
        Send(go, ExecuteEvents.pointerClickHandler);
        Assert.Equal(0, clicks);
        Object.Destroy(go);
    }

    [Fact]
    public void HoldRepeatsAfterHalfASecondUntilReleaseOrExit()
    {
        var go = Button();
        var hold = go.AddComponent<UIHoldButton>();
        int held = 0;
        UIButtonEventListener onHold = b => held++;
        hold.AddEventListener(onHold);
        hold.AddEventListener(onHold);
        Send(go, ExecuteEvents.pointerDownHandler);
        // Five frames of 0.1 seconds reach the half-second mark with no hold call; the next three
        // frames give one call each.
        GameHost.Frames(5, 0.1f);
        Assert.Equal(0, held);
        GameHost.Frames(3, 0.1f);
        // Three calls rather than six show the duplicate add counted once.
        Assert.Equal(3, held);
        Send(go, ExecuteEvents.pointerUpHandler);
        GameHost.Frames(3, 0.1f);
        Assert.Equal(3, held);
        Send(go, ExecuteEvents.pointerDownHandler);
        // Seven frames after a new press give two more calls, at frames six and seven; the exit
        // then stops repetition just as release did, for a total of 5.
        GameHost.Frames(7, 0.1f);
        Send(go, ExecuteEvents.pointerExitHandler);
        GameHost.Frames(3, 0.1f);
        Assert.Equal(5, held);
        Object.Destroy(go);
    }
}
