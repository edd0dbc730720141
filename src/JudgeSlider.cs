/*
 * Detects a single swipe: a press inside targetRect and outside excludeRect starts tracking, and
 * the release compares positions along one axis. When the move exceeds OFFSET pixels, the callback
 * receives 2 for right or up and 1 for left or down; shorter moves report nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class JudgeSlider : MonoBehaviour
{
    private Vector3 lastPos = Vector3.zero;
    private Vector3 currPos = Vector3.zero;
    private static float OFFSET = 10f;
    private int sliderType = 1;  //1.水平方向以X位置为基准  2.垂直方向已Y位置为基准
    private RectTransform targetRect;
    private RectTransform excludeRect;
    System.Action<int> sliderCallback;

    public void SetSliderCallback(RectTransform targetRect, System.Action<int> callback, int sliderType = 1, RectTransform excludeRect = null)
    {
        this.targetRect = targetRect;
        sliderCallback = callback;
        this.sliderType = sliderType;
        this.excludeRect = excludeRect;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A null targetRect accepts a press anywhere, and a null excludeRect excludes nothing;
            // both hit tests use the UI manager's camera.
            if (targetRect != null && !RectTransformUtility.RectangleContainsScreenPoint(targetRect, Input.mousePosition, Singleton<UIManager>.Instance.camera))
            {
                lastPos = Vector3.zero;
                return;
            }
            else if (excludeRect != null && RectTransformUtility.RectangleContainsScreenPoint(excludeRect, Input.mousePosition, Singleton<UIManager>.Instance.camera))
            {
                lastPos = Vector3.zero;
                return;
            }
            lastPos = Input.mousePosition;
        }

        // Vector3.zero means no press is being tracked, so a release without an accepted press is
        // ignored.
        if (lastPos == Vector3.zero)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            currPos = Input.mousePosition;
            if (sliderType == 1)
            {
                // Example: a press at x=100 and a release at x=115 move +15 > 10 and report 2; a
                // release at x=95 moves -5 and reports nothing.
                if (currPos.x - lastPos.x > OFFSET)
                {
                    if (sliderCallback != null)
                    {
                        sliderCallback(2);
                    }
                }
                else if (lastPos.x - currPos.x > OFFSET)
                {
                    if (sliderCallback != null)
                    {
                        sliderCallback(1);
                    }
                }
            }
            else if (sliderType == 2)
            {
                if (currPos.y - lastPos.y > OFFSET)
                {
                    if (sliderCallback != null)
                    {
                        sliderCallback(2);
                    }
                }
                else if (lastPos.y - currPos.y > OFFSET)
                {
                    if (sliderCallback != null)
                    {
                        sliderCallback(1);
                    }
                }
            }
            // Tracking ends on every release, including when sliderType is neither 1 nor 2 and no
            // direction is checked.
            lastPos = Vector3.zero;
        }
    }

}
