using System;
using UnityEngine;
using XLua;
[Hotfix(XLua.HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag.No)]
public class PanelRules
{
	/// <summary>
	/// 检查打开规则
	/// </summary>
	static Func<string, bool> lua_IsOpen;
	/// <summary>
	/// 是否允许相互关闭规则
	/// </summary>
	static Func<string, int> lua_GetOrder;
	/// <summary>
	/// 检查销毁规则
	/// </summary>
	static Func<string, bool> lua_CanDestroy;
	/// <summary>
	/// 互斥处理
	/// </summary>
	static Action<string, int> lua_MutexPanel;
	
	/// <summary>
	/// 显示规则
	/// </summary>
	static LuaTable lua_panelRule;
	/// <summary>
	/// 是否已初始化
	/// </summary>
	static bool isInit = false;

	/// <summary>
	/// The four Lua functions are cached once; after Dispose the rules read as not initialised
	/// until the next Init.
	/// </summary>
	public static void Init()
	{
		lua_panelRule = LuaFunction.require("Defines/PanelRules");

		lua_IsOpen = lua_panelRule.Get<Func<string, bool>>("IsOpen");

		lua_GetOrder = lua_panelRule.Get<Func<string, int>>("GetOrder");

		lua_CanDestroy = lua_panelRule.Get<Func<string, bool>>("CanDestroy");

		lua_MutexPanel = lua_panelRule.Get<Action<string, int>>("MutexPanel");
		
		isInit = true;
	}


	/// <summary>
	/// 检查是否允许强制打开，与是否已经打开状态
	/// 规则命中，只能关闭其他面板，已经打开的面板再次打开也不会影响
	/// 返回true表示允许显示
	/// </summary>
	public static bool IsOpen(string panelName)
	{
		// Before Init every panel may open, may be destroyed, gets order -1 and triggers no mutex
		// handling.
		if (false == isInit)
		{
			return true;
		}
		return lua_IsOpen(panelName);
	}

	/// <summary>
	/// 是否允许相互关闭
	/// 1为关闭，0不关闭
	/// </summary>
	public static int GetOrder(string panelName)
	{
		if (false == isInit)
		{
			// -1 lies outside the documented 0 and 1 values, so callers can tell "rules not
			// loaded" apart from a real answer.
			return -1;
		}

		return lua_GetOrder(panelName);
	}

	/// <summary>
	/// 检查是否允许销毁
	/// 返回true表示允许
	/// </summary>
	public static bool CanDestroy(string panelName)
	{
		if (false == isInit)
		{
			return true;
		}
		return lua_CanDestroy(panelName);
	}

	/// <summary>
	/// 处理面板的互斥行为
	/// 当type为1时，手动触发互斥
	/// 当type为2时，触发互斥规则后逆向触发互斥
	/// </summary>
	public static void MutexPanel(string panelName, int type)
	{
		if (false == isInit)
		{
			return;
		}
		lua_MutexPanel(panelName, type);
	}

	public static void Dispose()
	{
		isInit = false;
		lua_IsOpen = null;
		lua_GetOrder = null;
		lua_panelRule  = null;
		lua_CanDestroy  = null;
		lua_MutexPanel = null;
	}
}
