/*
 * Gives C# code cached access to values, arrays and functions held in Lua tables, read from the
 * global environment or from module tables loaded through LuaFunction.require. Three static
 * dictionaries are shared by every method, and nothing is ever removed from them, so a cached
 * entry outlives later changes on the Lua side unless a getter is called with forceNew. Keys are
 * built by plain concatenation: filepath "ui/Shop" with path "items" gives "ui/Shopitems".
 */
using System.Collections.Generic;
using XLua;

/// <summary>
/// 外部调用 Lua 工具类
/// </summary>
public class Lua {
    /// <summary>
    /// Get&lt;T&gt; and GetArray&lt;T&gt; cast a stored object straight back to T or T[], so each
    /// key must always be read with the same T, or the cast throws InvalidCastException.
    /// </summary>
    private static Dictionary<string, object> PROPERTY_CACHE = new Dictionary<string, object>();
    /// <summary>
    /// Keyed by filepath for module tables, and by filepath+path for the sub-tables that GetArray
    /// fetches.
    /// </summary>
    private static Dictionary<string, LuaTable> TABLE_CACHE = new Dictionary<string, LuaTable>();
    /// <summary>
    /// Holds delegates of different types under filepath+funcName. The type is fixed by the method
    /// and argument count of the first call, and all four Call methods share this key space. A
    /// function must keep being called through the same method with the same number of arguments,
    /// or the cast on the cached path throws.
    /// </summary>
    private static Dictionary<string, object> FUNC_CACHE = new Dictionary<string, object>();

    /// <summary>
    /// 通过路径,获取 Lua 表里的数据
    /// </summary>
    public static T Get<T>(string path, bool forceNew = false) {
        // With no Lua environment this returns default(T), such as 0 for int or null for a class
        // type, and caches nothing.
        if(Global.luaEnv == null) {
            return default(T);
        }

        // forceNew reads the current value and neither reads nor updates the cache, so an older
        // cached entry for this path stays as it was.
        if(forceNew) {
            return Global.luaEnv.Global.GetInPath<T>(path);
        }

        if(!PROPERTY_CACHE.ContainsKey(path)) {
            T prop = Global.luaEnv.Global.GetInPath<T>(path);
            // Only a reference or nullable T can equal null here. A missing value is then not
            // cached and is looked up again on the next call, while for a value type such as int
            // the result, even 0, is always cached.
            if(prop == null) {
                return default(T);
            }
            PROPERTY_CACHE.Add(path, prop);
        }

        return (T)PROPERTY_CACHE[path];
    }

    /// <summary>
    /// 通过路径,Lua 文件,获取 Lua 表里的数据
    /// </summary>
    public static T Get<T>(string filepath, string path, bool forceNew = false) {
        // The module table is loaded once per filepath and reused by every later call, forceNew
        // included. A missing module is logged and returns default(T) without being cached, so it
        // is required again next time.
        if(!TABLE_CACHE.ContainsKey(filepath)) {
            LuaTable table = LuaFunction.require(filepath);
            if(table == null) {
                Log.Error("Not Found : " + filepath);
                return default(T);
            }
            TABLE_CACHE.Add(filepath, table);
        }

        if(forceNew) {
            return TABLE_CACHE[filepath].GetInPath<T>(path);
        }

        // GetArray builds the same key, so a path read here and through GetArray lands on one
        // PROPERTY_CACHE entry.
        string key = filepath + path;
        if(!PROPERTY_CACHE.ContainsKey(key)) {
            T prop = TABLE_CACHE[filepath].GetInPath<T>(path);
            if(prop == null) {
                return default(T);
            }
            PROPERTY_CACHE.Add(key, prop);
        }
        return (T)PROPERTY_CACHE[key];
    }

    /// <summary>
    /// 通过路径,Lua 文件,获取 Lua 表里的数组
    /// </summary>
    public static T[] GetArray<T>(string filepath, string path, bool forceNew = false) {
        string key = filepath + path;
        // The sub-table is fetched only once and is stored under the same key that later holds the
        // converted array; a missing module or sub-table returns null and caches nothing.
        if(!TABLE_CACHE.ContainsKey(key)) {
            if(!TABLE_CACHE.ContainsKey(filepath)) {
                LuaTable table = LuaFunction.require(filepath);
                if(table == null) {
                    Log.Error("Not Found : " + filepath);
                    return null;
                }
                TABLE_CACHE.Add(filepath, table);
            }

            LuaTable t = TABLE_CACHE[filepath].GetInPath<LuaTable>(path);
            if(t == null) {
                return null;
            }
            TABLE_CACHE.Add(key, t);
        }

        LuaTable prop = TABLE_CACHE[key];
        // forceNew rebuilds the array from the cached sub-table, so element changes made in Lua
        // show up, but the new array is not stored.
        if(forceNew) {
            // Lua arrays start at 1, so Lua index i goes to slot i - 1. For {10, 20, 30}, Length
            // is 3 and the loop fills props[2] = 30, props[1] = 20, props[0] = 10; an empty table
            // gives a zero-length array.
            T[] props = new T[prop.Length];
            for(int i = props.Length; i >= 1; i--) {
                props[i - 1] = prop.Get<int, T>(i);
            }
            return props;
        }

        // The converted array, even an empty one, is cached and the same instance is returned on
        // every later call, so a caller that changes its elements changes what all other callers
        // see.
        if(!PROPERTY_CACHE.ContainsKey(key)) {
            T[] props = new T[prop.Length];
            for(int i = props.Length; i >= 1; i--) {
                props[i - 1] = prop.Get<int, T>(i);
            }
            PROPERTY_CACHE.Add(key, props);
        }

        return (T[])PROPERTY_CACHE[key];
    }

    /// <summary>
    /// 通过方法名,Lua 文件,调用 Lua 函数
    /// </summary>
    public static void Call(string filepath, string funcName, params object[] args) {
        // The module table goes to the Lua function as its first argument, ahead of the boxed
        // args, matching a function that takes the table as self.
        LuaTable table = null;
        string key = filepath + funcName;
        if(FUNC_CACHE.ContainsKey(key)) {
            object func = FUNC_CACHE[key];

            // No ContainsKey check is needed, because a delegate is only added to FUNC_CACHE after
            // its module table was added to TABLE_CACHE.
            table = TABLE_CACHE[filepath];

            // Only zero to three arguments are handled; with more, nothing is called or logged.
            if(args.Length == 0) {
                ((System.Action<LuaTable>)func)(table);
            } else if(args.Length == 1) {
                ((System.Action<LuaTable, object>)func)(table, args[0]);
            } else if(args.Length == 2) {
                ((System.Action<LuaTable, object, object>)func)(table, args[0], args[1]);
            } else if(args.Length == 3) {
                ((System.Action<LuaTable, object, object, object>)func)(table, args[0], args[1], args[2]);
            }
        } else {
            if(!TABLE_CACHE.ContainsKey(filepath)) {
                table = LuaFunction.require(filepath);
                if(table == null) {
                    Log.Error("Not Found : " + filepath);
                    return;
                }
                TABLE_CACHE.Add(filepath, table);
            }
            table = TABLE_CACHE[filepath];

            // With more than three arguments, no branch matches: the module stays cached, but no
            // function is looked up, cached or called.
            if(args.Length == 0) {
                // When funcName yields no delegate, the miss is logged and nothing is cached, so
                // the lookup repeats on the next call.
                System.Action<LuaTable> func = table.Get<System.Action<LuaTable>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return;
                }
                // The delegate is cached before it runs, so it stays cached even if the Lua
                // function throws.
                FUNC_CACHE.Add(key, func);
                func(table);
            } else if(args.Length == 1) {
                System.Action<LuaTable, object> func = table.Get<System.Action<LuaTable, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return;
                }
                FUNC_CACHE.Add(key, func);
                func(table, args[0]);
            } else if(args.Length == 2) {
                System.Action<LuaTable, object, object> func = table.Get<System.Action<LuaTable, object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return;
                }
                FUNC_CACHE.Add(key, func);
                func(table, args[0], args[1]);
            } else if(args.Length == 3) {
                System.Action<LuaTable, object, object, object> func = table.Get<System.Action<LuaTable, object, object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return;
                }
                FUNC_CACHE.Add(key, func);
                func(table, args[0], args[1], args[2]);
            }
        }
    }

    /// <summary>
    /// 通过方法名,Lua 文件,调用 Lua 函数
    /// </summary>
    public static object Call2(string filepath, string funcName, params object[] args) {
        LuaTable table = null;
        string key = filepath + funcName;
        // Same caching as Call, but the delegate is a Func whose return value comes back as
        // object. A missing module, a missing function and more than three arguments all give
        // null, so null alone does not tell a failure from a nil result.
        if(FUNC_CACHE.ContainsKey(key)) {
            object obj = FUNC_CACHE[key];

            table = TABLE_CACHE[filepath];

            if(args.Length == 0) {
                return ((System.Func<LuaTable, object>)obj)(table);
            } else if(args.Length == 1) {
                return ((System.Func<LuaTable, object, object>)obj)(table, args[0]);
            } else if(args.Length == 2) {
                return ((System.Func<LuaTable, object, object, object>)obj)(table, args[0], args[1]);
            } else if(args.Length == 3) {
                return ((System.Func<LuaTable, object, object, object, object>)obj)(table, args[0], args[1], args[2]);
            }
        } else {
            if(!TABLE_CACHE.ContainsKey(filepath)) {
                table = LuaFunction.require(filepath);
                if(table == null) {
                    Log.Error("Not Found : " + filepath);
                    return null;
                }
                TABLE_CACHE.Add(filepath, table);
            }
            table = TABLE_CACHE[filepath];

            if(args.Length == 0) {
                var func = table.Get<System.Func<LuaTable, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return null;
                }
                FUNC_CACHE.Add(key, func);
                return func(table);
            } else if(args.Length == 1) {
                var func = table.Get<System.Func<LuaTable, object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return null;
                }
                FUNC_CACHE.Add(key, func);
                return func(table, args[0]);
            } else if(args.Length == 2) {
                var func = table.Get<System.Func<LuaTable, object, object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return null;
                }
                FUNC_CACHE.Add(key, func);
                return func(table, args[0], args[1]);
            } else if(args.Length == 3) {
                var func = table.Get<System.Func<LuaTable, object, object, object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return null;
                }
                FUNC_CACHE.Add(key, func);
                return func(table, args[0], args[1], args[2]);
            }
        }

        return null;
    }

    /// <summary>
    /// 通过方法名,Lua 文件,调用静态 Lua 函数
    /// </summary>
    public static void CallStatic(string filepath, string funcName, params object[] args) {
        // Like Call, but the module table is not passed, so the Lua function receives only args.
        string key = filepath + funcName;
        if(FUNC_CACHE.ContainsKey(key)) {
            object func = FUNC_CACHE[key];

            if(args.Length == 0) {
                ((System.Action)func)();
            } else if(args.Length == 1) {
                ((System.Action<object>)func)(args[0]);
            } else if(args.Length == 2) {
                ((System.Action<object, object>)func)(args[0], args[1]);
            } else if(args.Length == 3) {
                ((System.Action<object, object, object>)func)(args[0], args[1], args[2]);
            }
        } else {
            LuaTable table = null;
            if(!TABLE_CACHE.ContainsKey(filepath)) {
                table = LuaFunction.require(filepath);
                if(table == null) {
                    Log.Error("Not Found : " + filepath);
                    return;
                }
                TABLE_CACHE.Add(filepath, table);
            }
            table = TABLE_CACHE[filepath];

            if(args.Length == 0) {
                var func = table.Get<System.Action>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return;
                }
                FUNC_CACHE.Add(key, func);
                func();
            } else if(args.Length == 1) {
                var func = table.Get<System.Action<object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return;
                }
                FUNC_CACHE.Add(key, func);
                func(args[0]);
            } else if(args.Length == 2) {
                var func = table.Get<System.Action<object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return;
                }
                FUNC_CACHE.Add(key, func);
                func(args[0], args[1]);
            } else if(args.Length == 3) {
                var func = table.Get<System.Action<object, object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return;
                }
                FUNC_CACHE.Add(key, func);
                func(args[0], args[1], args[2]);
            }
        }
    }

    /// <summary>
    /// 通过方法名,Lua 文件,调用静态 Lua 函数
    /// </summary>
    public static object CallStatic2(string filepath, string funcName, params object[] args) {
        // Returns the Lua function's result as object, as Call2 does, but passes only args, as
        // CallStatic does; it yields null on a missing module or function or with more than three
        // arguments.
        string key = filepath + funcName;
        if(FUNC_CACHE.ContainsKey(key)) {
            object func = FUNC_CACHE[key];

            if(args.Length == 0) {
                return ((System.Func<object>)func)();
            } else if(args.Length == 1) {
                return ((System.Func<object, object>)func)(args[0]);
            } else if(args.Length == 2) {
                return ((System.Func<object, object, object>)func)(args[0], args[1]);
            } else if(args.Length == 3) {
                return ((System.Func<object, object, object, object>)func)(args[0], args[1], args[2]);
            }
        } else {
            LuaTable table = null;
            if(!TABLE_CACHE.ContainsKey(filepath)) {
                table = LuaFunction.require(filepath);
                if(table == null) {
                    Log.Error("Not Found : " + filepath);
                    return null;
                }
                TABLE_CACHE.Add(filepath, table);
            }
            table = TABLE_CACHE[filepath];

            if(args.Length == 0) {
                var func = table.Get<System.Func<object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return null;
                }
                FUNC_CACHE.Add(key, func);
                return func();
            } else if(args.Length == 1) {
                var func = table.Get<System.Func<object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return null;
                }
                FUNC_CACHE.Add(key, func);
                return func(args[0]);
            } else if(args.Length == 2) {
                var func = table.Get<System.Func<object, object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return null;
                }
                FUNC_CACHE.Add(key, func);
                return func(args[0], args[1]);
            } else if(args.Length == 3) {
                var func = table.Get<System.Func<object, object, object, object>>(funcName);
                if(func == null) {
                    Log.Error("Not Found : " + filepath + " - " + funcName);
                    return null;
                }
                FUNC_CACHE.Add(key, func);
                return func(args[0], args[1], args[2]);
            }
        }

        return null;
    }
}
