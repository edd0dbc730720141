/*
 * Sizes a toast's background to its text, then removes it by fading image and text over stayTime
 * or after a TimeManager delay. Both paths end in ClearItem, which unregisters the toast from
 * ToastManager and returns the object to the pool. Move stacks toasts vertically by slot index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class ToastItem : MonoBehaviour
{
    [SerializeField] public Image image;
    [SerializeField] public RichText richTxt;

    static Color imageColor = new Color(0.2f, 0.2f, 0.2f, 1);

    /// <summary>
    /// Shared scratch vector; Vector2 is a struct, so assigning it to sizeDelta copies it.
    /// </summary>
    static Vector2 size = Vector2.zero;

    /// <summary>
    /// 初始化Toast
    /// </summary>
    /// <param name="content">Toast内容</param>
    /// <param name="style">Toast样式</param>
    /// <param name="stayTime">Toast停留时间</param>
    public void InitToast(string content, int style, float stayTime)
    {
        //显示内容设置
        richTxt.text = content;
        //调整文本框和背景框大小
        size.x = richTxt.preferredWidth + 10;
        size.y = richTxt.preferredHeight + 10;
        // Adds 10 units of padding, e.g. text 100x20 gives a 110x30 background.
        image.rectTransform.sizeDelta = size;
        // Restores alpha because Fade leaves pooled items at zero.
        image.color = imageColor;
        richTxt.color = Color.white;
        // Any other style starts no removal.
        if (style == 1)
        {
            //渐隐
            Fade(stayTime);
        }
        else if (style == 2)
        {
            //停留后删除
            SingletonMono<TimeManager>.Instance.AddDelay("Toast", stayTime, new TimeManager.CallBack(ClearItemCallback), 1, new object[0]);
        }
    }

    /// <summary>
    /// 渐变
    /// </summary>
    /// <param name="stayTime">渐隐时长</param>
    private void Fade(float stayTime)
    {
        //创建tweener
        image.DOFade(0, stayTime).OnComplete(ClearItem);
        //创建tweener
        richTxt.DOFade(0, stayTime);
    }

    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="speed">移动时长</param>
    /// <param name="targetPos">目标位置</param>
    public void Move(float speed,int targetPos)
    {
        // Slot n sits at n times (height + 2), e.g. height 30, slot 3 gives y 96.
        transform.DOLocalMoveY(targetPos * (image.rectTransform.sizeDelta.y + 2), speed);
    }

    /// <summary>
    /// 回调
    /// </summary>
    private void ClearItemCallback(params object[] args)
    {
        ClearItem();
    }

    /// <summary>
    /// 删除结束的Toast
    /// </summary>
    private void ClearItem()
    {
        Singleton<ToastManager>.Instance.ClearItem(this);
        SingletonMono<ObjectPoolManager>.Instance.Push(ToastManager.TOAST_POOL, gameObject);
    }
}
