/*
 * Provides a Unity singleton of static helpers for string, physics, UI-coordinate and smoothing
 * work, plus an instance method that loads a scene and then runs a callback. Its Lua bridges for
 * events, server variables and the data center each load their module on first use. They cache the
 * resulting tables in static fields, so later calls reuse the same tables.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag.No)]
public class Command : SingletonMono<Command>
{
    // Command 类里大都是往 Lua 层传数据的方法，都是静态方法，较为特殊，注入需要特殊处理，因此还是直接硬编码在 Command.cs 里 
    public Command()
    {
    }

    /// <summary>
    /// Null or empty input returns an empty string instead of throwing, but an out-of-range
    /// startIndex or length on other input still throws from String.Substring.
    /// </summary>
    public static string Substring(string str, int startIndex, int length)
    {
        if (string.IsNullOrEmpty(str))
        {
            return string.Empty;
        }

        return str.Substring(startIndex, length);
    }

    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        return Physics.Raycast(ray, out hit);
    }

    /// <summary>
    /// Projects the world point to screen space through the UI manager's camera, then maps that
    /// screen point into parentNode's local rectangle space.
    /// </summary>
    public static Vector2 WorldToNodePos(RectTransform parentNode, Vector3 worldPos)
    {
        Vector2 localPos = Vector2.zero;

        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentNode, Singleton<UIManager>.Instance.camera.WorldToScreenPoint(worldPos),
            Singleton<UIManager>.Instance.camera, out localPos);

        return localPos;
    }

    public static Vector3[] GetWorldCorners(RectTransform target)
    {
        // Unity fills the four slots in the order bottom-left, top-left, top-right, bottom-right.
        var corners = new Vector3[4];
        target.GetWorldCorners(corners);

        return corners;
    }

    /// <summary>
    /// One velocity value is shared by every SmoothDamp caller, so two values smoothed during the
    /// same frames feed into each other's velocity.
    /// </summary>
    private static float yVelocity = 0;

    public static float SmoothDamp(float fromValue, float toValue, float time)
    {
        return Mathf.SmoothDamp(fromValue, toValue, ref yVelocity, time);
    }

    public void LoadSceneAsync(string sceneName, System.Action callback)
    {
        StartCoroutine(WaitLoadScene(sceneName, callback));
    }

    private IEnumerator WaitLoadScene(string sceneName, System.Action callback)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
        // Checks once per frame, so the callback runs only after the scene has finished loading.
        while (!operation.isDone)
            yield return null;

        callback();
    }

    static LuaTable EventManager;
    static LuaTable eventInstance;
    static Action<LuaTable, object, object> dispatch;
    public static void EventDispatch(string eventType, object arg = null)
    {
        // Only EventManager is tested, so the first call caches all three fields together.
        if (EventManager == null)
        {
            EventManager = LuaFunction.require("Manager/EventManager");
            eventInstance = EventManager.Get<LuaTable>("Instance");

            dispatch = eventInstance.Get<Action<LuaTable, object, object>>("Dispatch");
        }

        // The instance table goes first as the Lua self argument of Dispatch.
        dispatch(eventInstance, eventType, arg);
    }

    static LuaTable ServerVar;
    public static T GetServerVarField<T>(string fieldName)
    {
        if (ServerVar == null)
        {
            ServerVar = LuaFunction.require("Defines/ServerVar");
        }

        return ServerVar.Get<T>(fieldName);
    }

    public static void SetServerVarField<T>(string fieldName, T value)
    {
        if (ServerVar == null)
        {
            ServerVar = LuaFunction.require("Defines/ServerVar");
        }

        ServerVar.Set<string, T>(fieldName, value);
    }

    static LuaTable DataCenter;
    static LuaTable centerInstance;
    public static T GetCenterField<T>(string fieldPath)
    {
        if (DataCenter == null)
        {
            DataCenter = LuaFunction.require("Core/DataCenter");
            centerInstance = DataCenter.Get<LuaTable>("Instance");
        }

        // fieldPath may be dotted, so "player.level" reads Instance.player.level.
        return centerInstance.GetInPath<T>(fieldPath);
    }

    public static void SetBuglyUserId(string userID)
    {
        BuglyAgent.SetUserId(userID);
    }
}
