/*
 * Shows a frames-per-second readout: Record turns on the UI root's "FPS" child and attaches this
 * component, whose Update writes the average rate to the first Text found under that child.
 */
using XLua;
using UnityEngine;

[Hotfix]
[LuaCallCSharp]
public class ScreenConsole : MonoBehaviour
{
    private UnityEngine.UI.Text simpleTxt;

    private int fpsFrames = 0;
    private float fpsTimePassed = 0.0f;
    private float fps = 0;

    public static void Record()
    {
        Transform fpsTrans = Singleton<UIManager>.Instance.root.Find("FPS");
        fpsTrans.gameObject.SetActive(true);
        fpsTrans.GetOrAddComponent<ScreenConsole>();
    }

    void Start()
    {
        simpleTxt = transform.GetComponentInChildren<UnityEngine.UI.Text>();

    }

    void Update()
    {
        ++fpsFrames;
        fpsTimePassed += Time.deltaTime;
        // For example, 62 frames over 1.02 s gives 60.8, shown as "FPS:60.8"; the value holds
        // until the next window, so the first second shows 0.0.
        if (fpsTimePassed > 1.0f)
        {
            fps = fpsFrames / fpsTimePassed;
            fpsFrames = 0;
            fpsTimePassed = 0.0f;
        }

        simpleTxt.text = "FPS:" + fps.ToString("F1");
    }
}
