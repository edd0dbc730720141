/*
 * Extension helpers used from C# and Lua: get-or-add component lookup, bulk activation of direct
 * children with name exclusions, and string-to-number parsing that maps null or empty to zero. It
 * also has approximate Vector3 comparisons, query-string parsing into a dictionary, and adding
 * dropdown options from an array. The child activation helpers test names with the local Contains
 * rather than LINQ.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public static class Extensions
{
    /// <summary>
    /// Unity's overloaded null check treats a destroyed component as missing, so a fresh one is
    /// added in that case; the same pattern repeats in the other three overloads.
    /// </summary>
    public static T GetOrAddComponent<T>(this Transform child) where T : Component
    {
        T result = child.GetComponent<T>();
        if (result == null)
        {
            result = child.gameObject.AddComponent<T>();
        }
        return result;
    }

    public static T GetOrAddComponent<T>(this GameObject child) where T : Component
    {
        T result = child.GetComponent<T>();
        if (result == null)
        {
            result = child.gameObject.AddComponent<T>();
        }
        return result;
    }

    public static Component GetOrAddComponent(this Transform child,Type type)
    {
        Component result = child.GetComponent(type);
        if (result == null)
        {
            result = child.gameObject.AddComponent(type);
        }
        return result;
    }

    public static Component GetOrAddComponent(this GameObject child,Type type)
    {
        Component result = child.GetComponent(type);
        if (result == null)
        {
            result = child.gameObject.AddComponent(type);
        }
        return result;
    }

    /// <summary>
    /// Copies only direct children, in sibling order, into a new array, so destroying or
    /// reparenting them while looping over the result doesn't disturb the loop.
    /// </summary>
    public static Transform[] GetChilds(this Transform parent)
    {
        List<Transform> list = new List<Transform>();
        foreach(Transform ts in parent)
        {
            list.Add(ts);
        }
        return list.ToArray();
    }

    /// <summary>
    /// 将自身节点下的所有子节点失活
    /// </summary>
    public static void UnActiveAllChild(this Transform parent, params string[] ignoreNames)
    {
        // With no ignore names, params yields an empty array and every direct child is
        // deactivated; grandchildren keep their own active flag.
        foreach(Transform child in parent)
        {
            if (ignoreNames.Contains(child.name))
            {
                continue;
            }
            child.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 将自身节点下的所有子节点激活
    /// </summary>
    public static void ActiveAllChild(this Transform parent, params string[] ignoreNames)
    {
        foreach (Transform child in parent)
        {
            if (ignoreNames.Contains(child.name))
            {
                continue;
            }
            child.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 判断当前数组是否包含指定值
    /// </summary>
    public static bool Contains<TSource>(this IEnumerable<TSource> source, TSource value)
    {
        foreach (var item in source)
        {
            // object.Equals handles null on either side, so a null item matches a null value
            // without throwing.
            if (object.Equals(item, value))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 取Vector3的x、y坐标转为Vector2
    /// </summary>
    public static Vector2 ToVector2(this Vector3 vec)
    {
        return new Vector2(vec.x, vec.y);
    }

    /// <summary>
    /// 转byte
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static byte ToByte(this string val)
    {
        if (string.IsNullOrEmpty(val))
        {
            return 0;
        }
        // Non-empty input goes straight to Convert, which throws on malformed or out-of-range
        // text, e.g. "300" overflows a byte; the conversions parse with the current culture.
        return Convert.ToByte(val);
    }

    /// <summary>
    /// 转int32
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static int ToInt32(this string val)
    {
        if (string.IsNullOrEmpty(val))
        {
            return 0;
        }
        return Convert.ToInt32(val);
    }
    /// <summary>
    /// 转int64
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static long ToInt64(this string val)
    {
        if (string.IsNullOrEmpty(val))
        {
            return 0;
        }
        return Convert.ToInt64(val);
    }

    /// <summary>
    /// 转float
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static float ToFloat(this string val)
    {
        if (string.IsNullOrEmpty(val))
        {
            return 0f;
        }
        return Convert.ToSingle(val);
    }

    /// <summary>
    /// c#的float精度比lua高一位，相等检测要放到一个低一位的公差里面做
    /// </summary>
    /// <param name="val1"></param>
    /// <param name="val2"></param>
    public static bool RealEqual(this Vector3 val1, Vector3 val2)
    {
        // Each axis is checked separately against 1e-7, or one millionth of the value above 0.1, which
        // stays above float rounding; one axis beyond that makes the vectors unequal.
        if (Mathf.Abs(val1.x - val2.x) > Mathf.Max(0.0000001f, Mathf.Abs(val1.x) * 0.000001f))
        {
            // Example: val1.x = 1000 gives a tolerance of 0.001, so val2.x = 1000.0005 passes; the
            // tolerance is scaled by val1 alone, so swapping the arguments can change the answer.
            return false;
        }
        if (Mathf.Abs(val1.y - val2.y) > Mathf.Max(0.0000001f, Mathf.Abs(val1.y) * 0.000001f))
        {
            return false;
        }
        if (Mathf.Abs(val1.z - val2.z) > Mathf.Max(0.0000001f, Mathf.Abs(val1.z) * 0.000001f))
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// 很接近了
    /// </summary>
    /// <param name="val1"></param>
    /// <param name="val2"></param>
    public static bool VeryClose(this Vector3 val1, Vector3 val2)
    {
        // The distance must be strictly under one world unit; (0,0,0) and (0.6,0.8,0) are exactly
        // 1 apart and so return false.
        if (Vector3.Distance(val1, val2) < 1.0f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// "k=v&k2=v2" 转字典; a pair without "=" maps its key to an empty value.
    /// </summary>
    public static Dictionary<string, string> StringToDict(this string str)
    {
        var dict = new Dictionary<string, string>();
        // Example: "a=1&&b&c=x=y" gives a→"1", b→"", c→"x=y"; the empty segment is skipped, only
        // the first '=' splits, and a repeated key keeps its last value. A null string throws.
        foreach (var pair in str.Split('&'))
        {
            if (pair.Length == 0)
            {
                continue;
            }
            int index = pair.IndexOf('=');
            dict[index < 0 ? pair : pair.Substring(0, index)] = index < 0 ? string.Empty : pair.Substring(index + 1);
        }
        return dict;
    }

    public static void DropDownAddOptions(this Dropdown dropdown, string[] options)
    {
        dropdown.AddOptions(new List<string>(options));
    }
}
