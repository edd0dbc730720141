/*
 * Tests ToastManager: shown toasts are placed under ToastParent with the newest at index 0, stack
 * upward as new ones arrive, fade or time out, leave the static toastList when done and are
 * deactivated for reuse by the next Show.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToastTests
{
    [Fact]
    public void ToastsStackFadeOrTimeOutAndReturnToThePool()
    {
        GameHost.Boot();
        var toasts = Singleton<ToastManager>.Instance;
        var parent = Singleton<UIManager>.Instance.root.Find("ToastParent");
        // toastList is static, so it is cleared to make the indexes below count only this test's
        // toasts.
        ToastManager.toastList.Clear();

        toasts.Show("hello", 1, 0.5f);
        var first = ToastManager.toastList[0];
        Assert.Same(parent, first.transform.parent);
        Assert.True(first.gameObject.activeSelf);
        // The background is sized to 70 × 34 for this text.
        Assert.Equal(new Vector2(70, 34), first.image.rectTransform.sizeDelta);
        GameHost.Lua("CS.ToastManager.Instance:Show('second toast', 2, 1.0)");
        var second = ToastManager.toastList[0];
        Assert.NotSame(first, second);
        Assert.Equal(new[] { second, first }, ToastManager.toastList);
        GameHost.Frames(12, 0.02f);
        // After 12 frames of 0.02 s, each toast has risen by slots of 34 + 2: the newest one slot
        // (36) and the older one two slots (72).
        Assert.Equal(2 * (34 + 2), first.transform.localPosition.y, 1);
        Assert.Equal(36, second.transform.localPosition.y, 1);

        // After another 0.4 s the first toast has faded to alpha 0 and been removed and
        // deactivated, while the second is still opaque.
        GameHost.Frames(20, 0.02f);
        Assert.Equal(0f, first.image.color.a, 2);
        Assert.Equal(new[] { second }, ToastManager.toastList);
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(1f, second.image.color.a);
        Assert.True(GameHost.Frames(() => ToastManager.toastList.Count == 0));
        Assert.False(second.gameObject.activeSelf);

        // A new Show takes a deactivated toast back from the pool and resets its alpha to 1.
        toasts.Show("reused", 2, 0.1f);
        Assert.True(ToastManager.toastList[0] == first || ToastManager.toastList[0] == second);
        Assert.Equal(1f, ToastManager.toastList[0].image.color.a);
    }
}
