// Stand-in for xLua's ObjectTranslator, ObjectTranslatorPool and Utils: C# objects as userdata with one metatable per type,
// the nine generated wraps' tables, and reflection for every other type and member.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XLua
{
    using XLua.LuaDLL;
    using Lua = XLua.LuaDLL.Lua;

    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        public void Add(IntPtr L, ObjectTranslator translator) { lock (translators) translators[L] = translator; }

        /// <summary>The translator of L's Lua state; a coroutine's thread maps to its main thread.</summary>
        public ObjectTranslator Find(IntPtr L)
        {
            lock (translators)
            {
                if (translators.TryGetValue(L, out var t)) return t;
                translators.TryGetValue(Lua.lua_mainthread(L), out t);
                return t;
            }
        }
    }

    public partial class ObjectTranslator
    {
        readonly LuaEnv luaEnv;
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> reverse = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        internal readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        internal readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, Action<IntPtr>> delayWraps = new Dictionary<Type, Action<IntPtr>>();
        readonly Dictionary<string, int> methodRefs = new Dictionary<string, int>();
        readonly Dictionary<(int, Type), Delegate> delegates = new Dictionary<(int, Type), Delegate>();
        readonly Dictionary<int, DelegateBridge> bridges = new Dictionary<int, DelegateBridge>();
        readonly Dictionary<string, Type> typeNames = new Dictionary<string, Type>();
        internal readonly lua_CSFunction gcFunction, toStringFunction, eqFunction;

        /// <summary>Written by the code generator beside the wraps: registers each wrap's loader.</summary>
        partial void RegisterWraps();

        public ObjectTranslator(LuaEnv luaenv, IntPtr L)
        {
            luaEnv = luaenv;
            gcFunction = Collect;
            toStringFunction = ToStringMeta;
            eqFunction = EqualsMeta;
            RegisterWraps();
        }

        public void DelayWrapLoader(Type type, Action<IntPtr> loader) { delayWraps[type] = loader; }

        #region push
        public void Push(IntPtr L, object o) { PushAny(L, o); }
        public void PushByType<T>(IntPtr L, T v) { PushAny(L, v); }

        public void PushAny(IntPtr L, object o)
        {
            switch (o)
            {
                case null: Lua.lua_pushnil(L); break;
                case bool b: Lua.lua_pushboolean(L, b); break;
                case string s: Lua.lua_pushstring(L, s); break;
                case byte[] bytes: Lua.lua_pushstring(L, bytes); break;
                case LuaBase lb: lb.Push(L); break;
                // Enums reach Lua as plain integers in this stub, whereas xLua pushes them as
                // userdata of their enum type. So here an enum from C# compares equal to a Lua
                // number, and in xLua it does not.
                case Enum e: Lua.lua_pushinteger(L, Convert.ToInt64(e)); break;
                case IntPtr p: Lua.lua_pushlightuserdata(L, p); break;
                case Delegate d when d.Target is LuaBase bridge: bridge.Push(L); break;
                case float _: case double _: case decimal _: Lua.lua_pushnumber(L, Convert.ToDouble(o)); break;
                case sbyte _: case byte _: case short _: case ushort _: case int _: case uint _: case long _: case char _:
                    Lua.lua_pushinteger(L, Convert.ToInt64(o)); break;
                case ulong u: Lua.lua_pushinteger(L, (long)u); break;
                default: PushObject(L, o); break;
            }
        }

        void PushObject(IntPtr L, object o)
        {
            bool cacheable = !o.GetType().IsValueType;
            if (cacheable && reverse.TryGetValue(o, out int cached))
            {
                Lua.lua_getfield(L, Lua.LUA_REGISTRYINDEX, "xlua_cache");
                Lua.lua_rawgeti(L, -1, cached);
                Lua.lua_remove(L, -2);
                if (Lua.lua_type(L, -1) == LuaTypes.LUA_TUSERDATA) return;
                Lua.lua_pop(L, 1);
            }
            // a collected userdata keeps its slot until its finalizer runs, so a new one takes a new slot
            int index = freeSlots.Count > 0 ? freeSlots.Pop() : objects.Count;
            if (index == objects.Count) objects.Add(o); else objects[index] = o;
            if (cacheable) reverse[o] = index;
            Marshal.WriteInt32(Lua.lua_newuserdatauv(L, (UIntPtr)4, 0), index);
            PushTypeMeta(L, o.GetType());
            Lua.lua_setmetatable(L, -2);
            if (!cacheable) return;
            Lua.lua_getfield(L, Lua.LUA_REGISTRYINDEX, "xlua_cache");
            Lua.lua_pushvalue(L, -2);
            Lua.lua_rawseti(L, -2, index);
            Lua.lua_pop(L, 1);
        }

        int Collect(IntPtr L)
        {
            int index = Marshal.ReadInt32(Lua.lua_touserdata(L, 1));
            object o = objects[index];
            if (o != null && reverse.TryGetValue(o, out int i) && i == index) reverse.Remove(o);
            objects[index] = null;
            freeSlots.Push(index);
            return 0;
        }

        int ToStringMeta(IntPtr L)
        {
            // This stub gives only the object's ToString(), or "null" when the value is not one of
            // its objects, whereas xLua's __tostring appends ": " and the object's hash code.
            Lua.lua_pushstring(L, FastGetCSObj(L, 1)?.ToString() ?? "null");
            return 1;
        }

        int EqualsMeta(IntPtr L)
        {
            Lua.lua_pushboolean(L, Equals(FastGetCSObj(L, 1), FastGetCSObj(L, 2)));
            return 1;
        }

        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 v) { PushAny(L, v); }
        public void PushUnityEngineQuaternion(IntPtr L, UnityEngine.Quaternion v) { PushAny(L, v); }
        public void PushUnityEngineRay(IntPtr L, UnityEngine.Ray v) { PushAny(L, v); }
        #endregion

        #region types
        void PushTypeMeta(IntPtr L, Type type)
        {
            if (!metaRefs.ContainsKey(type)) Register(L, type);
            Lua.lua_getref(L, metaRefs[type]);
        }

        internal void PushClass(IntPtr L, Type type)
        {
            if (!classRefs.ContainsKey(type)) Register(L, type);
            Lua.lua_getref(L, classRefs[type]);
        }

        void Register(IntPtr L, Type type)
        {
            if (delayWraps.TryGetValue(type, out var loader)) { loader(L); return; }
            Utils.BeginObjectRegister(type, L, this, 0, 0, 0, 0);
            Utils.EndObjectRegister(type, L, this, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, null, 0, 0, 0);
            Utils.EndClassRegister(type, L, this);
        }

        /// <summary>CS.a.b.C: the class table of the type with that full name, or nil.</summary>
        internal int FindType(IntPtr L)
        {
            try
            {
                string name = Lua.lua_tostring(L, 1);
                if (!typeNames.TryGetValue(name, out var type))
                {
                    type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
                    typeNames[name] = type;
                }
                if (type == null) Lua.lua_pushnil(L); else PushClass(L, type);
                return 1;
            }
            catch (Exception e) { return Lua.luaL_error(L, "c# exception:" + e); }
        }
        #endregion

        #region get
        public object FastGetCSObj(IntPtr L, int index)
        {
            if (Lua.lua_type(L, index) != LuaTypes.LUA_TUSERDATA || Lua.lua_getmetatable(L, index) == 0) return null;
            Lua.lua_getfield(L, -1, "__xluatype");
            bool ours = Lua.lua_toboolean(L, -1);
            Lua.lua_pop(L, 2);
            return ours ? objects[Marshal.ReadInt32(Lua.lua_touserdata(L, index))] : null;
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public T[] GetParams<T>(IntPtr L, int index)
        {
            int top = Lua.lua_gettop(L);
            var result = new T[Math.Max(0, top - index + 1)];
            for (int i = index; i <= top; i++) Get(L, i, out result[i - index]);
            return result;
        }

        public bool Assignable<T>(IntPtr L, int index) { return Assignable(L, index, typeof(T)); }

        public bool Assignable(IntPtr L, int index, Type t)
        {
            if (t == typeof(object)) return true;
            var u = Nullable.GetUnderlyingType(t);
            switch (Lua.lua_type(L, index))
            {
                case LuaTypes.LUA_TNONE:
                case LuaTypes.LUA_TNIL: return !t.IsValueType || u != null;
                case LuaTypes.LUA_TNUMBER: return IsNumeric(u ?? t) || (u ?? t).IsEnum;
                case LuaTypes.LUA_TBOOLEAN: return (u ?? t) == typeof(bool);
                case LuaTypes.LUA_TSTRING: return t == typeof(string) || t == typeof(byte[]);
                case LuaTypes.LUA_TTABLE: return t.IsAssignableFrom(typeof(LuaTable)) || t.IsArray || IsGeneric(t, typeof(List<>)) || IsGeneric(t, typeof(Dictionary<,>));
                case LuaTypes.LUA_TFUNCTION: return typeof(Delegate).IsAssignableFrom(t) || t.IsAssignableFrom(typeof(DelegateBridge));
                case LuaTypes.LUA_TUSERDATA: return t.IsInstanceOfType(FastGetCSObj(L, index));
                case LuaTypes.LUA_TLIGHTUSERDATA: return t == typeof(IntPtr);
                default: return false;
            }
        }

        static bool IsNumeric(Type t)
        {
            return t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr) || t == typeof(decimal);
        }

        static bool IsGeneric(Type t, Type definition) { return t.IsGenericType && t.GetGenericTypeDefinition() == definition; }

        public object GetObject(IntPtr L, int index, Type t)
        {
            if (index < 0 && index > Lua.LUA_REGISTRYINDEX) index = Lua.lua_gettop(L) + index + 1;
            var u = Nullable.GetUnderlyingType(t) ?? t;
            switch (Lua.lua_type(L, index))
            {
                case LuaTypes.LUA_TBOOLEAN:
                    bool b = Lua.lua_toboolean(L, index);
                    return u == typeof(string) ? (object)b.ToString() : b;
                case LuaTypes.LUA_TNUMBER:
                    object n = Lua.lua_isinteger(L, index) != 0 ? (object)Lua.lua_toint64(L, index) : Lua.lua_tonumber(L, index);
                    if (u == typeof(object)) return n;
                    if (u == typeof(string)) return Lua.lua_tostring(L, index);
                    if (n is double d && IsNumeric(u) && u != typeof(float) && u != typeof(double) && u != typeof(decimal)) n = (long)d;
                    return u.IsEnum ? Enum.ToObject(u, Convert.ToInt64(n)) : Convert.ChangeType(n, u, CultureInfo.InvariantCulture);
                case LuaTypes.LUA_TSTRING:
                    return u == typeof(byte[]) ? (object)Lua.lua_tobytes(L, index) : Lua.lua_tostring(L, index);
                case LuaTypes.LUA_TTABLE: return TableTo(L, index, t);
                case LuaTypes.LUA_TFUNCTION:
                    return typeof(Delegate).IsAssignableFrom(t) ? GetDelegate(L, index, t) : Bridge(GetRef(L, index));
                case LuaTypes.LUA_TUSERDATA:
                    object o = FastGetCSObj(L, index);
                    if (o == null || u.IsInstanceOfType(o)) return o;
                    return o is IConvertible && typeof(IConvertible).IsAssignableFrom(u) ? Convert.ChangeType(o, u, CultureInfo.InvariantCulture) : o;
                case LuaTypes.LUA_TLIGHTUSERDATA: return Lua.lua_touserdata(L, index);
                default: return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
            }
        }

        object TableTo(IntPtr L, int index, Type t)
        {
            if (t.IsAssignableFrom(typeof(LuaTable))) return new LuaTable(GetRef(L, index), luaEnv);
            int n = Lua.lua_rawlen(L, index);
            if (t.IsArray || IsGeneric(t, typeof(List<>)))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var list = t.IsArray ? (IList)Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(t);
                for (int i = 1; i <= n; i++)
                {
                    Lua.lua_rawgeti(L, index, i);
                    object v = GetObject(L, -1, et);
                    Lua.lua_pop(L, 1);
                    if (t.IsArray) list[i - 1] = v; else list.Add(v);
                }
                return list;
            }
            if (IsGeneric(t, typeof(Dictionary<,>)))
            {
                var kv = t.GetGenericArguments();
                var dict = (IDictionary)Activator.CreateInstance(t);
                Lua.lua_pushnil(L);
                while (Lua.lua_next(L, index) != 0)
                {
                    dict[GetObject(L, -2, kv[0])] = GetObject(L, -1, kv[1]);
                    Lua.lua_pop(L, 1);
                }
                return dict;
            }
            throw new InvalidCastException("a Lua table can not be converted to " + t);
        }

        /// <summary>One registry reference per Lua function or table, so the same value gives the same reference.</summary>
        int GetRef(IntPtr L, int index)
        {
            Lua.lua_getfield(L, Lua.LUA_REGISTRYINDEX, "xlua_funcrefs");
            Lua.lua_pushvalue(L, index);
            Lua.lua_rawget(L, -2);
            if (Lua.lua_type(L, -1) == LuaTypes.LUA_TNUMBER)
            {
                int r = (int)Lua.lua_toint64(L, -1);
                Lua.lua_pop(L, 2);
                return r;
            }
            Lua.lua_pop(L, 1);
            Lua.lua_pushvalue(L, index);
            int reference = Lua.luaL_ref(L, Lua.LUA_REGISTRYINDEX);
            Lua.lua_pushvalue(L, index);
            Lua.lua_pushinteger(L, reference);
            Lua.lua_rawset(L, -3);
            Lua.lua_pop(L, 1);
            return reference;
        }

        DelegateBridge Bridge(int reference)
        {
            if (!bridges.TryGetValue(reference, out var bridge)) bridges[reference] = bridge = new DelegateBridge(reference, luaEnv);
            return bridge;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class { return (T)(object)GetDelegate(L, index, typeof(T)); }

        /// <summary>A Lua function as a delegate of type t: the generated bridge method, else DelegateBridge's generic Action/Func.</summary>
        public Delegate GetDelegate(IntPtr L, int index, Type t)
        {
            var lt = Lua.lua_type(L, index);
            if (lt == LuaTypes.LUA_TUSERDATA) return FastGetCSObj(L, index) as Delegate;
            if (lt != LuaTypes.LUA_TFUNCTION) return null;
            int reference = GetRef(L, index);
            if (delegates.TryGetValue((reference, t), out var d)) return d;
            var bridge = Bridge(reference);
            d = bridge.GetDelegateByType(t);
            if (d == null)
            {
                var invoke = t.GetMethod("Invoke");
                var ps = invoke.GetParameters().Select(p => p.ParameterType).ToArray();
                bool isVoid = invoke.ReturnType == typeof(void);
                var gargs = isVoid ? ps : ps.Concat(new[] { invoke.ReturnType }).ToArray();
                var mi = typeof(DelegateBridge).GetMethods().FirstOrDefault(m => m.Name == (isVoid ? "Action" : "Func")
                    && m.GetGenericArguments().Length == gargs.Length && m.GetParameters().Length == ps.Length);
                if (mi == null || ps.Any(p => p.IsByRef)) throw new InvalidCastException("This type must add to CSharpCallLua: " + t);
                d = Delegate.CreateDelegate(t, bridge, mi.IsGenericMethodDefinition ? mi.MakeGenericMethod(gargs) : mi);
            }
            delegates[(reference, t)] = d;
            return d;
        }
        #endregion

        #region reflection
        const BindingFlags InstanceFlags = BindingFlags.Instance | BindingFlags.Public;
        const BindingFlags StaticFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy;

        internal lua_CSFunction Indexer(Type type, bool isStatic)
        {
            return L =>
            {
                try
                {
                    object target = isStatic ? null : FastGetCSObj(L, 1);
                    if (!isStatic && target is IList list && Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                    {
                        PushAny(L, list[Lua.xlua_tointeger(L, 2)]);
                        return 1;
                    }
                    string key = Lua.lua_tostring(L, 2);
                    var flags = isStatic ? StaticFlags : InstanceFlags;
                    string cacheKey = type.FullName + (isStatic ? "::" : ".") + key;
                    if (methodRefs.TryGetValue(cacheKey, out int r)) { Lua.lua_getref(L, r); return 1; }
                    var methods = type.GetMethods(flags).Where(m => m.Name == key && !m.ContainsGenericParameters).Cast<MethodBase>().ToList();
                    if (!isStatic && methods.Count == 0) methods.AddRange(ExtensionMethods(type, key));
                    if (methods.Count > 0)
                    {
                        Lua.lua_pushstdcallcfunction(L, Caller(methods.ToArray(), isStatic ? 1 : 2, !isStatic));
                        Lua.lua_pushvalue(L, -1);
                        methodRefs[cacheKey] = Lua.luaL_ref(L, Lua.LUA_REGISTRYINDEX);
                        return 1;
                    }
                    var prop = type.GetProperties(flags).FirstOrDefault(p => p.Name == key && p.GetIndexParameters().Length == 0);
                    var field = type.GetField(key, flags);
                    var nested = isStatic ? type.GetNestedType(key) : null;
                    if (prop != null && prop.CanRead) PushAny(L, prop.GetValue(target));
                    else if (field != null) PushAny(L, field.GetValue(target));
                    else if (nested != null) PushClass(L, nested);
                    else Lua.lua_pushnil(L);
                    return 1;
                }
                catch (Exception e) { return Lua.luaL_error(L, "c# exception:" + (e.InnerException ?? e)); }
            };
        }

        internal lua_CSFunction NewIndexer(Type type, bool isStatic)
        {
            return L =>
            {
                try
                {
                    object target = isStatic ? null : FastGetCSObj(L, 1);
                    string key = Lua.lua_tostring(L, 2);
                    var flags = isStatic ? StaticFlags : InstanceFlags;
                    var prop = type.GetProperties(flags).FirstOrDefault(p => p.Name == key && p.GetIndexParameters().Length == 0);
                    var field = type.GetField(key, flags);
                    if (prop != null && prop.CanWrite) prop.SetValue(target, GetObject(L, 3, prop.PropertyType));
                    else if (field != null) field.SetValue(target, GetObject(L, 3, field.FieldType));
                    else return Lua.luaL_error(L, "can not set " + key + " on " + type);
                    return 0;
                }
                catch (Exception e) { return Lua.luaL_error(L, "c# exception:" + (e.InnerException ?? e)); }
            };
        }

        static IEnumerable<MethodBase> ExtensionMethods(Type type, string name)
        {
            return typeof(ObjectTranslator).Assembly.GetTypes()
                .Where(t => t.IsSealed && t.IsAbstract && t.IsDefined(typeof(ExtensionAttribute), false))
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public))
                .Where(m => m.Name == name && !m.ContainsGenericParameters && m.IsDefined(typeof(ExtensionAttribute), false)
                    && m.GetParameters()[0].ParameterType.IsAssignableFrom(type));
        }

        internal lua_CSFunction Constructor(Type type)
        {
            var ctors = type.GetConstructors().Cast<MethodBase>().ToArray();
            return L =>
            {
                if (type.IsValueType && Lua.lua_gettop(L) == 1) { PushAny(L, Activator.CreateInstance(type)); return 1; }
                return Caller(ctors, 2, false)(L);
            };
        }

        /// <summary>Calls the first overload whose parameters the Lua arguments from `first` on fit; out and ref values follow the result.</summary>
        lua_CSFunction Caller(MethodBase[] methods, int first, bool hasSelf)
        {
            return L =>
            {
                try
                {
                    int top = Lua.lua_gettop(L);
                    object self = hasSelf ? FastGetCSObj(L, 1) : null;
                    foreach (var m in methods.OrderBy(m => Math.Abs(m.GetParameters().Length - (top - first + 1))))
                    {
                        bool ext = hasSelf && m.IsStatic;
                        var ps = m.GetParameters();
                        if (ext && (ps.Length == 0 || !ps[0].ParameterType.IsInstanceOfType(self))) continue;
                        if (!MatchArgs(L, ps.Skip(ext ? 1 : 0).ToArray(), first, top, out object[] args)) continue;
                        if (ext) args = new[] { self }.Concat(args).ToArray();
                        object result = m is ConstructorInfo ci ? ci.Invoke(args) : m.Invoke(m.IsStatic ? null : self, args);
                        int n = 0;
                        if (m is ConstructorInfo || ((MethodInfo)m).ReturnType != typeof(void)) { PushAny(L, result); n++; }
                        for (int i = 0; i < ps.Length; i++)
                            if (ps[i].ParameterType.IsByRef) { PushAny(L, args[i]); n++; }
                        return n;
                    }
                    return Lua.luaL_error(L, "invalid arguments to " + methods[0].DeclaringType.Name + "." + methods[0].Name);
                }
                catch (TargetInvocationException e) { return Lua.luaL_error(L, "c# exception:" + e.InnerException); }
                catch (Exception e) { return Lua.luaL_error(L, "c# exception:" + e); }
            };
        }

        bool MatchArgs(IntPtr L, ParameterInfo[] ps, int first, int top, out object[] args)
        {
            args = new object[ps.Length];
            int li = first;
            for (int i = 0; i < ps.Length; i++)
            {
                var p = ps[i];
                Type pt = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                if (p.IsOut) { args[i] = pt.IsValueType ? Activator.CreateInstance(pt) : null; continue; }
                if (p.IsDefined(typeof(ParamArrayAttribute), false))
                {
                    var et = pt.GetElementType();
                    var arr = Array.CreateInstance(et, Math.Max(0, top - li + 1));
                    for (int k = 0; li <= top; k++, li++)
                    {
                        if (!Assignable(L, li, et)) return false;
                        arr.SetValue(GetObject(L, li, et), k);
                    }
                    args[i] = arr;
                    continue;
                }
                if (li > top)
                {
                    if (!p.IsOptional) return false;
                    args[i] = p.DefaultValue;
                    continue;
                }
                if (!Assignable(L, li, pt)) return false;
                args[i] = GetObject(L, li++, pt);
            }
            return li > top;
        }
        #endregion
    }

    public static class Utils
    {
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -4;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        /// <summary>Pushes the type's metatable, method, getter and setter tables.</summary>
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id = -1)
        {
            Lua.lua_createtable(L, 0, meta_count + 5);
            Lua.lua_createtable(L, 0, method_count);
            Lua.lua_createtable(L, 0, getter_count);
            Lua.lua_createtable(L, 0, setter_count);
        }

        /// <summary>Finishes the metatable: members from the tables first, reflection for the rest.</summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            Lua.lua_getfield(L, Lua.LUA_REGISTRYINDEX, "xlua_objindex");
            Lua.lua_pushvalue(L, -4);
            Lua.lua_pushvalue(L, -4);
            Lua.lua_pushstdcallcfunction(L, csIndexer ?? translator.Indexer(type, false));
            Lua.lua_pcall(L, 3, 1, 0);
            Lua.lua_setfield(L, -5, "__index");
            Lua.lua_getfield(L, Lua.LUA_REGISTRYINDEX, "xlua_objnewindex");
            Lua.lua_pushvalue(L, -2);
            Lua.lua_pushstdcallcfunction(L, csNewIndexer ?? translator.NewIndexer(type, false));
            Lua.lua_pcall(L, 2, 1, 0);
            Lua.lua_setfield(L, -5, "__newindex");
            Lua.lua_pushstdcallcfunction(L, translator.gcFunction);
            Lua.lua_setfield(L, -5, "__gc");
            Lua.lua_pushstdcallcfunction(L, translator.toStringFunction);
            Lua.lua_setfield(L, -5, "__tostring");
            Lua.lua_pushstdcallcfunction(L, translator.eqFunction);
            Lua.lua_setfield(L, -5, "__eq");
            Lua.lua_pushboolean(L, true);
            Lua.lua_setfield(L, -5, "__xluatype");
            Lua.lua_pop(L, 3);
            translator.metaRefs[type] = Lua.luaL_ref(L, Lua.LUA_REGISTRYINDEX);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            Lua.lua_pushstring(L, name);
            Lua.lua_pushstdcallcfunction(L, func);
            Lua.lua_rawset(L, idx - 2);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            Lua.lua_pushstring(L, name);
            translator.PushAny(L, obj);
            Lua.lua_rawset(L, idx - 2);
        }

        /// <summary>Pushes the class table, its metatable (called as the constructor), and the static getter and setter tables.</summary>
        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            Lua.lua_createtable(L, 0, class_field_count);
            Lua.lua_createtable(L, 0, 4);
            Lua.lua_createtable(L, 0, static_getter_count);
            Lua.lua_createtable(L, 0, static_setter_count);
            Lua.lua_pushstdcallcfunction(L, creator ?? ObjectTranslatorPool.Instance.Find(L).Constructor(type));
            Lua.lua_setfield(L, -4, "__call");
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            Lua.lua_getfield(L, Lua.LUA_REGISTRYINDEX, "xlua_clsindex");
            Lua.lua_pushvalue(L, -3);
            Lua.lua_pushstdcallcfunction(L, translator.Indexer(type, true));
            Lua.lua_pcall(L, 2, 1, 0);
            Lua.lua_setfield(L, -4, "__index");
            Lua.lua_getfield(L, Lua.LUA_REGISTRYINDEX, "xlua_clsnewindex");
            Lua.lua_pushvalue(L, -2);
            Lua.lua_pushstdcallcfunction(L, translator.NewIndexer(type, true));
            Lua.lua_pcall(L, 2, 1, 0);
            Lua.lua_setfield(L, -4, "__newindex");
            translator.PushAny(L, type);
            Lua.lua_setfield(L, -4, "__type");
            Lua.lua_pop(L, 2);
            Lua.lua_setmetatable(L, -2);
            translator.classRefs[type] = Lua.luaL_ref(L, Lua.LUA_REGISTRYINDEX);
        }
    }
}
