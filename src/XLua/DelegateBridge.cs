/*
 * Lets C# delegates call one Lua function held by a registry reference, under luaEnv.luaEnvLock
 * and through lua_pcall with an error handler pushed just below the function. Three calling styles
 * share that stack shape. The generic Action and Func overloads push their arguments with
 * PushByType. The fixed-signature __Gen_Delegate_Imp methods push each parameter with a
 * type-specific call. A manual session API is driven by the caller as InvokeSessionStart, InParam
 * or InParams, Invoke, OutParam, then InvokeSessionEnd or InvokeSessionEndWithResult. Each style
 * records the stack height before pushing and returns to it afterwards, and GetDelegateByType
 * binds a requested delegate type to a generated method.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using XLua;

namespace XLua
{

    /// <summary>
    /// Each instance wraps one Lua function reference. The generated methods act as the targets of
    /// delegates built by GetDelegateByType, and the two session fields let a single instance run
    /// nested manual calls.
    /// </summary>
    public class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Assembly-wide table of bridges, created as an empty array, so no slot can be indexed
        /// until other code assigns a larger array.
        /// </summary>
        internal static DelegateBridge[] DelegateBridgeList = new DelegateBridge[0];

        /// <summary>
        /// Starts false, but the static constructor sets it to true. Because the class declares an
        /// explicit static constructor, any access to this field runs that constructor first, so a
        /// read sees true unless code assigns the field afterwards.
        /// </summary>
        public static bool Gen_Flag = false;

        /// <summary>
        /// Lua stack height recorded by the current manual session. The error handler sits at
        /// _oldTop + 1 and the function at _oldTop + 2, and after Invoke the first result takes the
        /// function's slot.
        /// </summary>
        int _oldTop;
        /// <summary>
        /// Holds the _oldTop of each enclosing session, so that a nested session on the same
        /// instance restores the outer height when it ends. InvokeSessionStart pushes one entry,
        /// and each path that closes a session pops exactly one.
        /// </summary>
        Stack<int> _stack = new Stack<int>();

        /// <summary>
        /// No work beyond the base constructor. The session fields start at height 0 with an empty
        /// stack.
        /// </summary>
        public DelegateBridge(int reference, LuaEnv luaenv)
            : base(reference, luaenv)
        {

        }

        /// <summary>
        /// Runs once, before the first use of the type, and its only effect is to raise Gen_Flag.
        /// </summary>
        static DelegateBridge()
        {
            Gen_Flag = true;
        }

        /// <summary>
        /// Runs the call that the generated methods prepared with pcall_prepare. errFunc is the
        /// handler's stack index, so errFunc - 1 is the height before the handler was pushed, the
        /// same value the Action overloads pass as oldTop. Example: a height of 10 before
        /// preparation puts the handler at 11, and 10 is handed on when the call fails. On failure
        /// the caller's own lua_settop is not reached.
        /// </summary>
        public void PCall(IntPtr L, int nArgs, int nResults, int errFunc)
        {
            var err = LuaDLL.Lua.lua_pcall(L, nArgs, nResults, errFunc);
            if (err != 0)
            {
                luaEnv.ThrowExceptionFromError(errFunc - 1);
            }
        }

         /// <summary>
         /// Opens a manual call and holds luaEnv.luaEnvLock until the session closes. Each session
         /// therefore needs exactly one closing path: InvokeSessionEnd, InvokeSessionEndWithResult,
         /// or a failing InParam, InParams, OutParam or Invoke, each of which exits the monitor.
         /// Monitor.Enter is reentrant for the thread that owns the lock, so a nested session on
         /// the same thread does not block.
         /// </summary>
         public void InvokeSessionStart() 
        {
            System.Threading.Monitor.Enter(luaEnv.luaEnvLock);
            IntPtr L = luaEnv.L;
            
            // The enclosing session's height is saved before _oldTop is overwritten. With no
            // enclosing session, the saved value is the initial 0.
            _stack.Push(_oldTop);
            // Example: a height of 5 here puts the error handler at 6 and the function at 7,
            // positions that Invoke and the result readers compute from _oldTop.
            _oldTop = LuaDLL.Lua.lua_gettop(L);
            // The handler has to go in before the function, because Invoke passes _oldTop + 1 as
            // the message-handler index.
            LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
            LuaDLL.Lua.lua_getref(L, luaReference);
        }
        
        
        /// <summary>
        /// Derives the argument count from the current height, so every push made by InParam or
        /// InParams since the session started is counted. Example: with _oldTop 5, handler at 6,
        /// function at 7 and two arguments at 8 and 9, the count is 9 - 5 - 2 = 2. On success the
        /// session stays open, with the results starting at _oldTop + 2 for OutParam and the ending
        /// calls.
        /// </summary>
        public void Invoke(int nRet)
        {
            var err = LuaDLL.Lua.lua_pcall(luaEnv.L, LuaDLL.Lua.lua_gettop(luaEnv.L) - _oldTop - 2, nRet, _oldTop + 1);
            if (err != 0)
            {
                // Captured before the pop below replaces _oldTop, so the error path cuts back to
                // this session's own starting height and not to the enclosing one.
                int _errFunc = _oldTop;
                // On failure the session is closed here, with the throw. A later
                // InvokeSessionEnd from the caller would pop the enclosing session's height, or
                // throw on an empty stack, and would exit a lock this session no longer holds.
                _oldTop = _stack.Pop();
                // The lock is released only after the error value has been read and the stack cut.
                try
                {
                    luaEnv.ThrowExceptionFromError(_errFunc);
                }
                finally
                {
                    System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
                }
            }

            
        }
        
       
        /// <summary>
        /// Undoes InvokeSessionStart in reverse. It cuts the stack to the session's height, which
        /// drops the handler, function, leftover arguments and results; it then restores the
        /// enclosing height and releases the lock. Called with the stack empty, Pop throws
        /// InvalidOperationException.
        /// </summary>
        public void InvokeSessionEnd() 
        {
            LuaDLL.Lua.lua_settop(luaEnv.L, _oldTop);
            _oldTop = _stack.Pop();
            System.Threading.Monitor.Exit(luaEnv.luaEnvLock);
        }
        
        /// <summary>
        /// Reads the first result, which sits in the slot the function occupied, converts it to
        /// TResult, and closes the session whether or not the conversion succeeds.
        /// </summary>
        public TResult InvokeSessionEndWithResult<TResult>()
        {
            // A height below _oldTop + 2 means there is no result slot. For example, after
            // Invoke(0) only the handler remains, at _oldTop + 1. The session is closed before
            // throwing, so the lock is not held past the exception.
            if (LuaDLL.Lua.lua_gettop(luaEnv.L) < _oldTop + 2)
            {
                InvokeSessionEnd();
                throw new InvalidOperationException("no result!");
            }
            
            try
            {
                TResult ret;
                // The conversion reads the value in place, and the InvokeSessionEnd in the finally
                // block then cuts it away, so the read has to come first.
                luaEnv.translator.Get(luaEnv.L, _oldTop + 2, out ret);
                return ret;
            }
            finally
            {
                InvokeSessionEnd();
            }
        }

        /// <summary>
        /// Pushes one argument for the open session. A failed push closes the session, so after
        /// catching that exception the caller must not end the session again. Any arguments already
        /// pushed are discarded by the cut to _oldTop.
        /// </summary>
        public void InParam<T>(T p)
        {
            try
            {
                luaEnv.translator.PushByType(luaEnv.L, p);
            }
            catch(Exception e)
            {
                InvokeSessionEnd();
                throw e;
            }
        }

        /// <summary>
        /// Pushes the elements in index order as separate Lua arguments, and Invoke counts each
        /// one. A null array fails on ps.Length inside the try and, like any push failure, closes
        /// the session. Elements pushed before a failure are discarded with it.
        /// </summary>
        public void InParams<T>(T[] ps)
        {
            try
            {
                for (int i = 0; i < ps.Length; i++)
                {
                    luaEnv.translator.PushByType(luaEnv.L, ps[i]);
                }
            }
            catch(Exception e)
            {
                InvokeSessionEnd();
                throw e;
            }
        }

        /// <summary>
        /// pos 0 is the first result, the slot InvokeSessionEndWithResult also reads, and pos n is
        /// result n + 1. Unlike the ending calls, success leaves the session open, so the caller
        /// still has to end it; failure closes it.
        /// </summary>
        public void OutParam<TResult>(int pos, out TResult ret)
        {
            // Example: _oldTop 5 with three results at 7, 8 and 9 gives height 9. pos 2 needs 9
            // and passes; pos 3 needs 10, so the session is closed and "no result in 3" is thrown.
            if (LuaDLL.Lua.lua_gettop(luaEnv.L) < _oldTop + 2 + pos)
            {
                InvokeSessionEnd();
                throw new InvalidOperationException("no result in " + pos);
            }

            try
            {
                luaEnv.translator.Get(luaEnv.L, _oldTop + 2 + pos, out ret);
            }
            catch (Exception e)
            { 
                InvokeSessionEnd();
                throw e;
            }
        }
        
         /// <summary>
         /// Self-contained call with no arguments and no results. The lock statement releases
         /// luaEnvLock on every exit, including the exception raised through
         /// ThrowExceptionFromError.
         /// </summary>
         public void Action()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                // Recorded before anything is pushed, so both the success path and the failure
                // path can return to it.
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                // The returned index is the handler's position, oldTop + 1. lua_pcall takes it as
                // the message handler, and the function is pushed directly above it.
                var errorFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                
                // Zero results are requested, so on success only the handler remains above oldTop,
                // and the settop below removes it.
                var err = LuaDLL.Lua.lua_pcall(L, 0, 0, errorFunc);
                if (err != 0)
                {
                    // The lua_settop after this block is not reached on failure. oldTop is passed
                    // on so that the stack can return to its height before the call.
                    luaEnv.ThrowExceptionFromError(oldTop);
                }

                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// Same shape as the parameterless Action, with p1 pushed by PushByType for T1. Example:
        /// oldTop 4 puts the handler at 5, the function at 6 and p1 at 7 before the call.
        /// </summary>
        public void Action<T1>(T1 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushByType(L, p1);
                
                // nArgs 1 counts only p1. The function below it is consumed by the call, leaving
                // the handler alone above oldTop.
                int err = LuaDLL.Lua.lua_pcall(L, 1, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }

                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// Arguments are pushed left to right, so p1 becomes the Lua function's first parameter.
        /// The count passed to lua_pcall has to equal the number of pushes, here 2.
        /// </summary>
        public void Action<T1,T2>(T1 p1,T2 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushByType(L, p1);
translator.PushByType(L, p2);
                
                int err = LuaDLL.Lua.lua_pcall(L, 2, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }

                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// Three pushes and nArgs 3. With oldTop 4, the handler is at 5, the function at 6 and the
        /// arguments at 7 to 9 before the call; afterwards only position 5 is left.
        /// </summary>
        public void Action<T1,T2,T3>(T1 p1,T2 p2,T3 p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushByType(L, p1);
translator.PushByType(L, p2);
translator.PushByType(L, p3);
                
                int err = LuaDLL.Lua.lua_pcall(L, 3, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }

                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// Four arguments occupy oldTop + 3 through oldTop + 6 before the call. On success only the
        /// handler is left, and settop removes it.
        /// </summary>
        public void Action<T1,T2,T3,T4>(T1 p1,T2 p2,T3 p3,T4 p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushByType(L, p1);
translator.PushByType(L, p2);
translator.PushByType(L, p3);
translator.PushByType(L, p4);
                
                int err = LuaDLL.Lua.lua_pcall(L, 4, 0, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }

                LuaDLL.Lua.lua_settop(L, oldTop);
            }
        }
        /// <summary>
        /// Requests exactly one result, which lua_pcall places where the function was, at the top,
        /// so index -1 names it. A Lua function that returns nothing still yields one nil there,
        /// and one that returns several keeps only the first.
        /// </summary>
        public TResult Func<TResult>()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                
                int err = LuaDLL.Lua.lua_pcall(L, 0, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }
                
                // The finally block restores oldTop after a successful read and after a failed
                // conversion. The pcall error path above lies outside this try and passes oldTop
                // to ThrowExceptionFromError instead.
                try
                {
                    TResult ret;
                    translator.Get(L, -1, out ret);
                    return ret;
                }
                catch(Exception e)
                {
                    throw e;
                }
                finally
                {
                    LuaDLL.Lua.lua_settop(L, oldTop);
                }
            }
        }
        /// <summary>
        /// Example: oldTop 3 puts the handler at 4, the function at 5 and p1 at 6. After the call
        /// the single result is at 5, which -1 reads, and settop(3) removes both it and the
        /// handler.
        /// </summary>
        public TResult Func<T1,TResult>(T1 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushByType(L, p1);
                
                int err = LuaDLL.Lua.lua_pcall(L, 1, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }
                
                try
                {
                    TResult ret;
                    translator.Get(L, -1, out ret);
                    return ret;
                }
                catch(Exception e)
                {
                    throw e;
                }
                finally
                {
                    LuaDLL.Lua.lua_settop(L, oldTop);
                }
            }
        }
        /// <summary>
        /// nArgs 2 and nResults 1: the function and its two arguments are replaced by one value, so
        /// the height after a successful call is oldTop + 2.
        /// </summary>
        public TResult Func<T1,T2,TResult>(T1 p1,T2 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushByType(L, p1);
translator.PushByType(L, p2);
                
                int err = LuaDLL.Lua.lua_pcall(L, 2, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }
                
                try
                {
                    TResult ret;
                    translator.Get(L, -1, out ret);
                    return ret;
                }
                catch(Exception e)
                {
                    throw e;
                }
                finally
                {
                    LuaDLL.Lua.lua_settop(L, oldTop);
                }
            }
        }
        /// <summary>
        /// Same shape with three arguments. A conversion failure in translator.Get still reaches
        /// the finally block and leaves the stack at oldTop.
        /// </summary>
        public TResult Func<T1,T2,T3,TResult>(T1 p1,T2 p2,T3 p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushByType(L, p1);
translator.PushByType(L, p2);
translator.PushByType(L, p3);
                
                int err = LuaDLL.Lua.lua_pcall(L, 3, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }
                
                try
                {
                    TResult ret;
                    translator.Get(L, -1, out ret);
                    return ret;
                }
                catch(Exception e)
                {
                    throw e;
                }
                finally
                {
                    LuaDLL.Lua.lua_settop(L, oldTop);
                }
            }
        }
        /// <summary>
        /// Pushes p1 through p4 in order. A Lua function declared with fewer parameters ignores the
        /// extras, and one declared with more sees nil for the rest.
        /// </summary>
        public TResult Func<T1,T2,T3,T4,TResult>(T1 p1,T2 p2,T3 p3,T4 p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.L;
                ObjectTranslator translator = luaEnv.translator;
                int oldTop = LuaDLL.Lua.lua_gettop(L);

                int errFunc = LuaDLL.Lua.load_error_func(L, luaEnv.errorFuncRef);
                LuaDLL.Lua.lua_getref(L, luaReference);
                translator.PushByType(L, p1);
translator.PushByType(L, p2);
translator.PushByType(L, p3);
translator.PushByType(L, p4);
                
                int err = LuaDLL.Lua.lua_pcall(L, 4, 1, errFunc);
                if (err != 0)
                {
                    luaEnv.ThrowExceptionFromError(oldTop);
                }
                
                try
                {
                    TResult ret;
                    translator.Get(L, -1, out ret);
                    return ret;
                }
                catch(Exception e)
                {
                    throw e;
                }
                finally
                {
                    LuaDLL.Lua.lua_settop(L, oldTop);
                }
            }
        }
        /// <summary>
        /// Pattern shared by every generated method. pcall_prepare pushes the handler and the
        /// function and returns the handler's index errorFunc; the arguments follow, PCall runs the
        /// call, the results occupy errorFunc + 1 onward, and settop(errorFunc - 1) restores the
        /// height from before preparation. Example: height 10 gives errorFunc 11 and the function
        /// at 12, and after a one-result call the value is at 12. This method takes and returns
        /// nothing.
        /// </summary>
        public void __Gen_Delegate_Imp0()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
			    PCall(L, 0, 0, errorFunc);
                // After a zero-result call only the handler remains, and cutting to errorFunc - 1
                // removes it as well.
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The bool is pushed as a Lua boolean, giving one argument and no results. Bound to both
        /// Action&lt;bool&gt; and UnityAction&lt;bool&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp1(bool p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushboolean(L, p0);
			    PCall(L, 1, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Argument order follows the parameter order: with errorFunc 11, the boolean is at 13 and
        /// the string at 14, so nArgs is 2.
        /// </summary>
        public void __Gen_Delegate_Imp2(bool p0, string p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushboolean(L, p0);
LuaDLL.Lua.lua_pushstring(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// A boolean and two strings give nArgs 3. Both strings go through lua_pushstring, so the
        /// Lua side receives them as strings in the declared order.
        /// </summary>
        public void __Gen_Delegate_Imp3(bool p0, string p1, string p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushboolean(L, p0);
LuaDLL.Lua.lua_pushstring(L, p1);
LuaDLL.Lua.lua_pushstring(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// An integer and then two strings. The 3 passed to PCall has to match these three pushes,
        /// or lua_pcall would take the function from the wrong slot.
        /// </summary>
        public void __Gen_Delegate_Imp4(int p0, string p1, string p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
LuaDLL.Lua.lua_pushstring(L, p1);
LuaDLL.Lua.lua_pushstring(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// A single string argument. Both Action&lt;string&gt; and UnityAction&lt;string&gt;
        /// resolve to this method.
        /// </summary>
        public void __Gen_Delegate_Imp5(string p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
			    PCall(L, 1, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// A string and then an integer. RichText.StringCallback also maps here, so both delegate
        /// types send the same two Lua arguments.
        /// </summary>
        public void __Gen_Delegate_Imp6(string p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Two strings at errorFunc + 2 and errorFunc + 3, with no results requested, so only the
        /// handler is left for settop to remove.
        /// </summary>
        public void __Gen_Delegate_Imp7(string p0, string p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
LuaDLL.Lua.lua_pushstring(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// A string followed by two booleans, giving nArgs 3. The booleans arrive in the Lua
        /// function as its second and third parameters.
        /// </summary>
        public void __Gen_Delegate_Imp8(string p0, bool p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Two booleans, nArgs 2, no result. settop(errorFunc - 1) drops the handler left behind by
        /// the zero-result call.
        /// </summary>
        public void __Gen_Delegate_Imp9(bool p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushboolean(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The float goes through lua_pushnumber as the only argument. Bound to Action&lt;float&gt;
        /// and UnityAction&lt;float&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp10(float p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushnumber(L, p0);
			    PCall(L, 1, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The int goes through xlua_pushinteger as the only argument. Bound to Action&lt;int&gt;
        /// and UnityAction&lt;int&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp11(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
			    PCall(L, 1, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The integer is pushed directly and the RectTransform through translator.Push. With
        /// errorFunc 11, they sit at 13 and 14.
        /// </summary>
        public void __Gen_Delegate_Imp12(int p0, UnityEngine.RectTransform p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.xlua_pushinteger(L, p0);
translator.Push(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The double is pushed with lua_pushnumber. This is the only method here with a single
        /// double argument, and it is bound to Action&lt;double&gt;.
        /// </summary>
        public void __Gen_Delegate_Imp13(double p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushnumber(L, p0);
			    PCall(L, 1, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// In this class, object-typed parameters go through translator.PushAny, while parameters
        /// of a declared class type go through translator.Push.
        /// </summary>
        public void __Gen_Delegate_Imp14(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Two PushAny arguments and nArgs 2. Example: errorFunc 11 puts them at 13 and 14, and
        /// after the call only 11 remains.
        /// </summary>
        public void __Gen_Delegate_Imp15(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Three PushAny arguments, nArgs 3, zero results, so the call leaves the stack at
        /// errorFunc until the settop below.
        /// </summary>
        public void __Gen_Delegate_Imp16(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The ResourceWebRequester is pushed with Push for its declared type, and the second
        /// parameter with PushAny because it is typed object.
        /// </summary>
        public void __Gen_Delegate_Imp17(ResourceWebRequester p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// A single LuaTable argument pushed through translator.Push. This is the first of the
        /// LuaTable-leading shapes bound to Action types.
        /// </summary>
        public void __Gen_Delegate_Imp18(XLua.LuaTable p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
			    PCall(L, 1, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// LuaTable first, then a boolean. nArgs 2 covers both pushes.
        /// </summary>
        public void __Gen_Delegate_Imp19(XLua.LuaTable p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// LuaTable and then a float pushed with lua_pushnumber, giving two arguments and no
        /// result.
        /// </summary>
        public void __Gen_Delegate_Imp20(XLua.LuaTable p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
LuaDLL.Lua.lua_pushnumber(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// LuaTable and then a string, at errorFunc + 2 and errorFunc + 3 respectively.
        /// </summary>
        public void __Gen_Delegate_Imp21(XLua.LuaTable p0, string p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
LuaDLL.Lua.lua_pushstring(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// LuaTable through Push and the object through PushAny, two arguments in all.
        /// </summary>
        public void __Gen_Delegate_Imp22(XLua.LuaTable p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// LuaTable plus two PushAny values, nArgs 3. The Lua function receives the table as its
        /// first parameter.
        /// </summary>
        public void __Gen_Delegate_Imp23(XLua.LuaTable p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// LuaTable plus three PushAny values. nArgs 4 matches the four pushes.
        /// </summary>
        public void __Gen_Delegate_Imp24(XLua.LuaTable p0, object p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
translator.PushAny(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// LuaTable and Collision, both pushed through translator.Push, giving two arguments and no
        /// result.
        /// </summary>
        public void __Gen_Delegate_Imp25(XLua.LuaTable p0, UnityEngine.Collision p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.Push(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// LuaTable and Collider through Push. The shape matches the Collision variant above, with
        /// a different second parameter type.
        /// </summary>
        public void __Gen_Delegate_Imp26(XLua.LuaTable p0, UnityEngine.Collider p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.Push(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Transform through Push, then an integer. nArgs 2, no result.
        /// </summary>
        public void __Gen_Delegate_Imp27(UnityEngine.Transform p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// GameObject through Push, then an integer, giving the same stack layout as the Transform
        /// variant above.
        /// </summary>
        public void __Gen_Delegate_Imp28(UnityEngine.GameObject p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The boolean is pushed directly and the RequestState through translator.Push, giving two
        /// arguments.
        /// </summary>
        public void __Gen_Delegate_Imp29(bool p0, HttpUtil.RequestState p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_pushboolean(L, p0);
translator.Push(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// A single RectTransform through Push, nArgs 1, no result.
        /// </summary>
        public void __Gen_Delegate_Imp30(UnityEngine.RectTransform p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
			    PCall(L, 1, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// First method with a result. PCall requests one result, which lands at errorFunc + 1 in
        /// the function's former slot; GetObject converts it for LuaTable, and the cast applies to
        /// what GetObject returns.
        /// </summary>
        public XLua.LuaTable __Gen_Delegate_Imp31(string p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_pushstring(L, p0);
			    PCall(L, 1, 1, errorFunc);
                // The value is read here, before the settop below removes it from the stack.
                XLua.LuaTable __gen_ret = (XLua.LuaTable)translator.GetObject(L, errorFunc + 1, typeof(XLua.LuaTable));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Transform in, one LuaTable out, read from errorFunc + 1 just as in the string variant
        /// above.
        /// </summary>
        public XLua.LuaTable __Gen_Delegate_Imp32(UnityEngine.Transform p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
			    PCall(L, 1, 1, errorFunc);
                XLua.LuaTable __gen_ret = (XLua.LuaTable)translator.GetObject(L, errorFunc + 1, typeof(XLua.LuaTable));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// No arguments. The single result is read with xlua_tointeger and returned as an int.
        /// </summary>
        public int __Gen_Delegate_Imp33()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
			    PCall(L, 0, 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// The result goes through lua_toboolean, which treats nil and false as false and every
        /// other value as true, so a function that returns nothing reads as false.
        /// </summary>
        public bool __Gen_Delegate_Imp34(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
			    PCall(L, 1, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Integer in, integer out. Example: errorFunc 11 puts the argument at 13 and, after the
        /// call, the result at 12.
        /// </summary>
        public int __Gen_Delegate_Imp35(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
			    PCall(L, 1, 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Integer in; the single result is read with lua_tostring from errorFunc + 1.
        /// </summary>
        public string __Gen_Delegate_Imp36(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
			    PCall(L, 1, 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// The Vector2 result is read with translator.Get into an out local, which is how this
        /// class reads struct results (Vector2, Hash128, Rect, RaycastHit).
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp37(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.xlua_pushinteger(L, p0);
			    PCall(L, 1, 1, errorFunc);
                UnityEngine.Vector2 __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// LuaTable and string in, string out. The result is read before the stack is cut back to
        /// errorFunc - 1.
        /// </summary>
        public string __Gen_Delegate_Imp38(XLua.LuaTable p0, string p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
LuaDLL.Lua.lua_pushstring(L, p1);
			    PCall(L, 2, 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// LuaTable and integer in; the integer result is read from errorFunc + 1 with
        /// xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp39(XLua.LuaTable p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
			    PCall(L, 2, 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// LuaTable in, with the result fetched through GetObject as typeof(object), so no narrower
        /// conversion is requested.
        /// </summary>
        public object __Gen_Delegate_Imp40(XLua.LuaTable p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
			    PCall(L, 1, 1, errorFunc);
                object __gen_ret = translator.GetObject(L, errorFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// LuaTable and one object in, one object out. nArgs 2, nResults 1.
        /// </summary>
        public object __Gen_Delegate_Imp41(XLua.LuaTable p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                object __gen_ret = translator.GetObject(L, errorFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// LuaTable and two objects in. nArgs 3, and the single result is read as object.
        /// </summary>
        public object __Gen_Delegate_Imp42(XLua.LuaTable p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
			    PCall(L, 3, 1, errorFunc);
                object __gen_ret = translator.GetObject(L, errorFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// LuaTable and three objects in, the largest LuaTable-leading shape. nArgs 4, with the
        /// result at errorFunc + 1.
        /// </summary>
        public object __Gen_Delegate_Imp43(XLua.LuaTable p0, object p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
translator.PushAny(L, p3);
			    PCall(L, 4, 1, errorFunc);
                object __gen_ret = translator.GetObject(L, errorFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two doubles in, one double out through lua_tonumber. Example: errorFunc 11 puts the
        /// arguments at 13 and 14 and the result at 12.
        /// </summary>
        public double __Gen_Delegate_Imp44(double p0, double p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushnumber(L, p0);
LuaDLL.Lua.lua_pushnumber(L, p1);
			    PCall(L, 2, 1, errorFunc);
                double __gen_ret = LuaDLL.Lua.lua_tonumber(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// No arguments, boolean result through lua_toboolean, so a nil return reads as false.
        /// </summary>
        public bool __Gen_Delegate_Imp45()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
			    PCall(L, 0, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// lua_tonumber returns a double, which the cast narrows to float. For example, 0.1 comes
        /// back as the nearest float rather than the same double.
        /// </summary>
        public float __Gen_Delegate_Imp46()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
			    PCall(L, 0, 1, errorFunc);
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// No arguments. The result is fetched as object through GetObject.
        /// </summary>
        public object __Gen_Delegate_Imp47()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
			    PCall(L, 0, 1, errorFunc);
                object __gen_ret = translator.GetObject(L, errorFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One PushAny argument, one object result read from errorFunc + 1.
        /// </summary>
        public object __Gen_Delegate_Imp48(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                object __gen_ret = translator.GetObject(L, errorFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two PushAny arguments, one object result. nArgs 2, nResults 1.
        /// </summary>
        public object __Gen_Delegate_Imp49(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                object __gen_ret = translator.GetObject(L, errorFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Three PushAny arguments, one object result, bound to Func&lt;object, object, object,
        /// object&gt;.
        /// </summary>
        public object __Gen_Delegate_Imp50(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
			    PCall(L, 3, 1, errorFunc);
                object __gen_ret = translator.GetObject(L, errorFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// String in, boolean out through lua_toboolean.
        /// </summary>
        public bool __Gen_Delegate_Imp51(string p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
			    PCall(L, 1, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// String in, integer out through xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp52(string p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
			    PCall(L, 1, 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// String and float in, boolean out. nArgs 2.
        /// </summary>
        public bool __Gen_Delegate_Imp53(string p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
LuaDLL.Lua.lua_pushnumber(L, p1);
			    PCall(L, 2, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in through PushAny, boolean out.
        /// </summary>
        public bool __Gen_Delegate_Imp54(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two strings in, boolean out, with the result at errorFunc + 1.
        /// </summary>
        public bool __Gen_Delegate_Imp55(string p0, string p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
LuaDLL.Lua.lua_pushstring(L, p1);
			    PCall(L, 2, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Boolean pushed directly and the UnityEngine.Object through Push; the boolean result
        /// comes from errorFunc + 1.
        /// </summary>
        public bool __Gen_Delegate_Imp56(bool p0, UnityEngine.Object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.lua_pushboolean(L, p0);
translator.Push(L, p1);
			    PCall(L, 2, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Bound to InputField.OnValidateInput. The char parameter is pushed through
        /// xlua_pushinteger as its numeric code, and the integer result is cast back to char, so a
        /// Lua return of 65 yields 'A'.
        /// </summary>
        public char __Gen_Delegate_Imp57(string p0, int p1, char p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
			    PCall(L, 3, 1, errorFunc);
                char __gen_ret = (char)LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Bound to TimeManager.CallBack. Each array element becomes a separate Lua argument, so a
        /// three-element array arrives as three parameters and a null array as none.
        /// </summary>
        public void __Gen_Delegate_Imp58(object[] p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                if (p0 != null) for (int __gen_i = 0; __gen_i < p0.Length; __gen_i++)
{
    translator.PushAny(L, p0[__gen_i]);
}
			    // The count repeats the null test so that it matches the pushes above: 0 for null,
			    // otherwise Length.
			    PCall(L, (p0 == null ? 0 : p0.Length), 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Bound to NetManager.LuaParser. The byte array goes through the lua_pushstring overload
        /// that accepts bytes, so it becomes one Lua argument between the two integers; nArgs is 4.
        /// </summary>
        public void __Gen_Delegate_Imp59(string p0, int p1, byte[] p2, int p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
LuaDLL.Lua.lua_pushstring(L, p2);
LuaDLL.Lua.xlua_pushinteger(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Bound to RaycastPassButton.RaycastCallBack. The list, the event data and the
        /// EventFunction delegate are each pushed as a single translator value, so the list is not
        /// spread into separate arguments.
        /// </summary>
        public void __Gen_Delegate_Imp60(System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult> p0, UnityEngine.EventSystems.PointerEventData p1, UnityEngine.EventSystems.ExecuteEvents.EventFunction<UnityEngine.EventSystems.IPointerClickHandler> p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
translator.Push(L, p1);
translator.Push(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Bound to UIButtonEventListener. The button is pushed through Push as the only argument.
        /// </summary>
        public void __Gen_Delegate_Imp61(UIButton p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
			    PCall(L, 1, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// No arguments. The result is converted with GetObject for AndroidJavaClass and then cast.
        /// </summary>
        public UnityEngine.AndroidJavaClass __Gen_Delegate_Imp62()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
			    PCall(L, 0, 1, errorFunc);
                UnityEngine.AndroidJavaClass __gen_ret = (UnityEngine.AndroidJavaClass)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.AndroidJavaClass));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, string out through lua_tostring.
        /// </summary>
        public string __Gen_Delegate_Imp63(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in. The result is read with lua_tobytes, which returns a byte array rather
        /// than a string.
        /// </summary>
        public byte[] __Gen_Delegate_Imp64(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// No arguments, string result read from errorFunc + 1.
        /// </summary>
        public string __Gen_Delegate_Imp65()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                
			    PCall(L, 0, 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, Component out via GetObject and a cast.
        /// </summary>
        public UnityEngine.Component __Gen_Delegate_Imp66(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                UnityEngine.Component __gen_ret = (UnityEngine.Component)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Component));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in; the result is converted for the Transform[] array type and cast.
        /// </summary>
        public UnityEngine.Transform[] __Gen_Delegate_Imp67(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                UnityEngine.Transform[] __gen_ret = (UnityEngine.Transform[])translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Transform[]));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One fixed argument, then the array's strings spread as separate arguments.
        /// </summary>
        public void __Gen_Delegate_Imp68(object p0, string[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
if (p1 != null) for (int __gen_i = 0; __gen_i < p1.Length; __gen_i++)
{
    LuaDLL.Lua.lua_pushstring(L, p1[__gen_i]);
}
			    // 1 + length: for example, two strings give 3 arguments, and a null array gives 1.
			    PCall(L, 1 + (p1 == null ? 0 : p1.Length), 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Vector3 is pushed with the dedicated PushUnityEngineVector3 helper, and the Vector2
        /// result is read back with translator.Get.
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp69(UnityEngine.Vector3 p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector3(L, p0);
			    PCall(L, 1, 1, errorFunc);
                UnityEngine.Vector2 __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// The integer result is cast to byte, which in an unchecked context keeps the low 8 bits.
        /// For example, 300 becomes 44.
        /// </summary>
        public byte __Gen_Delegate_Imp70(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                byte __gen_ret = (byte)LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, integer out through xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp71(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in; the result is read with lua_toint64, so the full 64-bit range is
        /// requested instead of an int.
        /// </summary>
        public long __Gen_Delegate_Imp72(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                long __gen_ret = LuaDLL.Lua.lua_toint64(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in; the double from lua_tonumber is narrowed to float by the cast.
        /// </summary>
        public float __Gen_Delegate_Imp73(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two Vector3 values pushed with the dedicated helper, giving a boolean result.
        /// </summary>
        public bool __Gen_Delegate_Imp74(UnityEngine.Vector3 p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineVector3(L, p0);
translator.PushUnityEngineVector3(L, p1);
			    PCall(L, 2, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Five arguments: three PushAny values, an integer, and a final PushAny, with nArgs 5.
        /// </summary>
        public void __Gen_Delegate_Imp75(object p0, object p1, object p2, int p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
LuaDLL.Lua.xlua_pushinteger(L, p3);
translator.PushAny(L, p4);
			    PCall(L, 5, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// One object in, Sprite out through GetObject and a cast.
        /// </summary>
        public UnityEngine.Sprite __Gen_Delegate_Imp76(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                UnityEngine.Sprite __gen_ret = (UnityEngine.Sprite)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Sprite));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// A fixed first argument followed by the spread array elements, so PCall receives 1 +
        /// length. For example, a four-element array gives 5.
        /// </summary>
        public void __Gen_Delegate_Imp77(object p0, object[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
if (p1 != null) for (int __gen_i = 0; __gen_i < p1.Length; __gen_i++)
{
    translator.PushAny(L, p1[__gen_i]);
}
			    PCall(L, 1 + (p1 == null ? 0 : p1.Length), 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The Lua result is converted into a LogCallback delegate with GetDelegate, instead of
        /// going through GetObject and a cast.
        /// </summary>
        public UnityEngine.Application.LogCallback __Gen_Delegate_Imp78(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                UnityEngine.Application.LogCallback __gen_ret = translator.GetDelegate<UnityEngine.Application.LogCallback>(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects, then the Log.LogLevel value pushed by its own PushLogLogLevel helper,
        /// giving nArgs 3.
        /// </summary>
        public void __Gen_Delegate_Imp79(object p0, object p1, Log.LogLevel p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushLogLogLevel(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// An object, an integer and a boolean, in declared order, giving nArgs 3.
        /// </summary>
        public void __Gen_Delegate_Imp80(object p0, int p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Integer in; the result is converted to StackFrame through GetObject.
        /// </summary>
        public System.Diagnostics.StackFrame __Gen_Delegate_Imp81(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.xlua_pushinteger(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.Diagnostics.StackFrame __gen_ret = (System.Diagnostics.StackFrame)translator.GetObject(L, errorFunc + 1, typeof(System.Diagnostics.StackFrame));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects, a Log.LogLevel through its helper, then a boolean, giving nArgs 4.
        /// </summary>
        public void __Gen_Delegate_Imp82(object p0, object p1, Log.LogLevel p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushLogLogLevel(L, p2);
LuaDLL.Lua.lua_pushboolean(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object, boolean, object, giving nArgs 3. Direct and translator pushes are interleaved to
        /// keep parameter order.
        /// </summary>
        public void __Gen_Delegate_Imp83(object p0, bool p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
translator.PushAny(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The ref string goes in as the only argument, and two results are requested. The first,
        /// at errorFunc + 1, is the byte[] return; the second, at errorFunc + 2, replaces p0. Both
        /// are read before settop discards them.
        /// </summary>
        public byte[] __Gen_Delegate_Imp84(ref string p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushstring(L, p0);
			    PCall(L, 1, 2, errorFunc);
                p0 = LuaDLL.Lua.lua_tostring(L, errorFunc + 2);
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects, a boolean, a float and an integer, giving nArgs 5 and no result.
        /// </summary>
        public void __Gen_Delegate_Imp85(object p0, object p1, bool p2, float p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
LuaDLL.Lua.lua_pushnumber(L, p3);
LuaDLL.Lua.xlua_pushinteger(L, p4);
			    PCall(L, 5, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object and integer, nArgs 2.
        /// </summary>
        public void __Gen_Delegate_Imp86(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object and boolean, nArgs 2.
        /// </summary>
        public void __Gen_Delegate_Imp87(object p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Two objects and a boolean, nArgs 3.
        /// </summary>
        public void __Gen_Delegate_Imp88(object p0, object p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object and float, nArgs 2.
        /// </summary>
        public void __Gen_Delegate_Imp89(object p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushnumber(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object, float and integer, nArgs 3.
        /// </summary>
        public void __Gen_Delegate_Imp90(object p0, float p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushnumber(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object and integer in; the boolean result comes from lua_toboolean at errorFunc + 1.
        /// </summary>
        public bool __Gen_Delegate_Imp91(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
			    PCall(L, 2, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Seven arguments pushed in order p0 to p6. The single Transform result is converted
        /// through GetObject.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp92(object p0, object p1, object p2, float p3, object p4, int p5, object p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
LuaDLL.Lua.lua_pushnumber(L, p3);
translator.PushAny(L, p4);
LuaDLL.Lua.xlua_pushinteger(L, p5);
translator.PushAny(L, p6);
			    PCall(L, 7, 1, errorFunc);
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Transform));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Eight arguments. The Vector3 and Quaternion go through their dedicated push helpers, and
        /// the Transform result is read at errorFunc + 1.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp93(object p0, object p1, UnityEngine.Vector3 p2, UnityEngine.Quaternion p3, float p4, object p5, int p6, object p7)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushUnityEngineVector3(L, p2);
translator.PushUnityEngineQuaternion(L, p3);
LuaDLL.Lua.lua_pushnumber(L, p4);
translator.PushAny(L, p5);
LuaDLL.Lua.xlua_pushinteger(L, p6);
translator.PushAny(L, p7);
			    PCall(L, 8, 1, errorFunc);
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Transform));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Nine arguments, with nArgs 9 matching the nine pushes. The Vector3 and Quaternion again
        /// use their own helpers.
        /// </summary>
        public UnityEngine.Transform __Gen_Delegate_Imp94(object p0, object p1, object p2, UnityEngine.Vector3 p3, UnityEngine.Quaternion p4, float p5, object p6, int p7, object p8)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
translator.PushUnityEngineVector3(L, p3);
translator.PushUnityEngineQuaternion(L, p4);
LuaDLL.Lua.lua_pushnumber(L, p5);
translator.PushAny(L, p6);
LuaDLL.Lua.xlua_pushinteger(L, p7);
translator.PushAny(L, p8);
			    PCall(L, 9, 1, errorFunc);
                UnityEngine.Transform __gen_ret = (UnityEngine.Transform)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Transform));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Same seven leading parameters as the Transform-returning variants, but no result is
        /// requested.
        /// </summary>
        public void __Gen_Delegate_Imp95(object p0, object p1, object p2, UnityEngine.Vector3 p3, UnityEngine.Quaternion p4, float p5, object p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
translator.PushUnityEngineVector3(L, p3);
translator.PushUnityEngineQuaternion(L, p4);
LuaDLL.Lua.lua_pushnumber(L, p5);
translator.PushAny(L, p6);
			    PCall(L, 7, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object, Vector3, float, boolean and object, giving nArgs 5.
        /// </summary>
        public void __Gen_Delegate_Imp96(object p0, UnityEngine.Vector3 p1, float p2, bool p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushUnityEngineVector3(L, p1);
LuaDLL.Lua.lua_pushnumber(L, p2);
LuaDLL.Lua.lua_pushboolean(L, p3);
translator.PushAny(L, p4);
			    PCall(L, 5, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// One object in; the result is converted for IEnumerator and cast.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp97(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Four PushAny arguments, nArgs 4, no result.
        /// </summary>
        public void __Gen_Delegate_Imp98(object p0, object p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
translator.PushAny(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Two objects in, boolean out.
        /// </summary>
        public bool __Gen_Delegate_Imp99(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Three objects in, GameObject out via GetObject.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp100(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
			    PCall(L, 3, 1, errorFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.GameObject));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, GameObject out.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp101(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.GameObject));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// No arguments; the result is converted for AssetAsyncLoader.
        /// </summary>
        public AssetAsyncLoader __Gen_Delegate_Imp102()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
			    PCall(L, 0, 1, errorFunc);
                AssetAsyncLoader __gen_ret = (AssetAsyncLoader)translator.GetObject(L, errorFunc + 1, typeof(AssetAsyncLoader));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Five PushAny arguments, nArgs 5, no result.
        /// </summary>
        public void __Gen_Delegate_Imp103(object p0, object p1, object p2, object p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
translator.PushAny(L, p3);
translator.PushAny(L, p4);
			    PCall(L, 5, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// No arguments; the result is converted for AssetBundleAsyncLoader.
        /// </summary>
        public AssetBundleAsyncLoader __Gen_Delegate_Imp104()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
			    PCall(L, 0, 1, errorFunc);
                AssetBundleAsyncLoader __gen_ret = (AssetBundleAsyncLoader)translator.GetObject(L, errorFunc + 1, typeof(AssetBundleAsyncLoader));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// No arguments; the result is converted for ResourceWebRequester.
        /// </summary>
        public ResourceWebRequester __Gen_Delegate_Imp105()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
			    PCall(L, 0, 1, errorFunc);
                ResourceWebRequester __gen_ret = (ResourceWebRequester)translator.GetObject(L, errorFunc + 1, typeof(ResourceWebRequester));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Seven arguments, with the ResourceLocation pushed last by its dedicated helper.
        /// </summary>
        public void __Gen_Delegate_Imp106(object p0, object p1, bool p2, object p3, object p4, bool p5, ResourceLocation p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
translator.PushAny(L, p3);
translator.PushAny(L, p4);
LuaDLL.Lua.lua_pushboolean(L, p5);
translator.PushResourceLocation(L, p6);
			    PCall(L, 7, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// One object in, AssetBundle out via GetObject.
        /// </summary>
        public UnityEngine.AssetBundle __Gen_Delegate_Imp107(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                UnityEngine.AssetBundle __gen_ret = (UnityEngine.AssetBundle)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.AssetBundle));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, Texture2D out via GetObject.
        /// </summary>
        public UnityEngine.Texture2D __Gen_Delegate_Imp108(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                UnityEngine.Texture2D __gen_ret = (UnityEngine.Texture2D)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Texture2D));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Three results are requested. The bool return is the first, at errorFunc + 1, and the out
        /// strings p2 and p3 are the second and third, at errorFunc + 2 and errorFunc + 3. If the
        /// Lua function returns only the boolean, both outs are read from nil-padded slots.
        /// </summary>
        public bool __Gen_Delegate_Imp109(object p0, object p1, out string p2, out string p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 3, errorFunc);
                p2 = LuaDLL.Lua.lua_tostring(L, errorFunc + 2);
p3 = LuaDLL.Lua.lua_tostring(L, errorFunc + 3);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in; the result is converted for List&lt;string&gt;.
        /// </summary>
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp110(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<string>));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, string out through lua_tostring.
        /// </summary>
        public string __Gen_Delegate_Imp111(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, AssetBundleManifest out.
        /// </summary>
        public UnityEngine.AssetBundleManifest __Gen_Delegate_Imp112(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                UnityEngine.AssetBundleManifest __gen_ret = (UnityEngine.AssetBundleManifest)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.AssetBundleManifest));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in. The Hash128 struct result is read with translator.Get.
        /// </summary>
        public UnityEngine.Hash128 __Gen_Delegate_Imp113(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                UnityEngine.Hash128 __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in; the result is converted for string[].
        /// </summary>
        public string[] __Gen_Delegate_Imp114(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                string[] __gen_ret = (string[])translator.GetObject(L, errorFunc + 1, typeof(string[]));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, string[] out.
        /// </summary>
        public string[] __Gen_Delegate_Imp115(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                string[] __gen_ret = (string[])translator.GetObject(L, errorFunc + 1, typeof(string[]));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// No arguments, IEnumerator out.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp116()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
			    PCall(L, 0, 1, errorFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, AssetBundle out.
        /// </summary>
        public UnityEngine.AssetBundle __Gen_Delegate_Imp117(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                UnityEngine.AssetBundle __gen_ret = (UnityEngine.AssetBundle)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.AssetBundle));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, UnityEngine.Object out.
        /// </summary>
        public UnityEngine.Object __Gen_Delegate_Imp118(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                UnityEngine.Object __gen_ret = (UnityEngine.Object)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, ResourceWebRequester out.
        /// </summary>
        public ResourceWebRequester __Gen_Delegate_Imp119(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                ResourceWebRequester __gen_ret = (ResourceWebRequester)translator.GetObject(L, errorFunc + 1, typeof(ResourceWebRequester));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, integer out through xlua_tointeger.
        /// </summary>
        public int __Gen_Delegate_Imp120(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects and three booleans, giving nArgs 5 and a boolean result.
        /// </summary>
        public bool __Gen_Delegate_Imp121(object p0, object p1, bool p2, bool p3, bool p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
LuaDLL.Lua.lua_pushboolean(L, p3);
LuaDLL.Lua.lua_pushboolean(L, p4);
			    PCall(L, 5, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object and two booleans in, integer out.
        /// </summary>
        public int __Gen_Delegate_Imp122(object p0, bool p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
			    PCall(L, 3, 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Four objects, a boolean, and a ResourceLocation through its helper, giving nArgs 6 and
        /// one result.
        /// </summary>
        public ResourceWebRequester __Gen_Delegate_Imp123(object p0, object p1, object p2, object p3, bool p4, ResourceLocation p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
translator.PushAny(L, p3);
LuaDLL.Lua.lua_pushboolean(L, p4);
translator.PushResourceLocation(L, p5);
			    PCall(L, 6, 1, errorFunc);
                ResourceWebRequester __gen_ret = (ResourceWebRequester)translator.GetObject(L, errorFunc + 1, typeof(ResourceWebRequester));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects and a ResourceLocation in; the result is read with lua_tobytes.
        /// </summary>
        public byte[] __Gen_Delegate_Imp124(object p0, object p1, ResourceLocation p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushResourceLocation(L, p2);
			    PCall(L, 3, 1, errorFunc);
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Same arguments as the byte[] variant above, but the result is read as a string.
        /// </summary>
        public string __Gen_Delegate_Imp125(object p0, object p1, ResourceLocation p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushResourceLocation(L, p2);
			    PCall(L, 3, 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects, a ResourceLocation and a boolean, giving nArgs 4 and a UnityEngine.Object
        /// result.
        /// </summary>
        public UnityEngine.Object __Gen_Delegate_Imp126(object p0, object p1, ResourceLocation p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushResourceLocation(L, p2);
LuaDLL.Lua.lua_pushboolean(L, p3);
			    PCall(L, 4, 1, errorFunc);
                UnityEngine.Object __gen_ret = (UnityEngine.Object)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Object));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Four objects in, BaseAssetAsyncLoader out.
        /// </summary>
        public BaseAssetAsyncLoader __Gen_Delegate_Imp127(object p0, object p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
translator.PushAny(L, p3);
			    PCall(L, 4, 1, errorFunc);
                BaseAssetAsyncLoader __gen_ret = (BaseAssetAsyncLoader)translator.GetObject(L, errorFunc + 1, typeof(BaseAssetAsyncLoader));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, BaseAssetBundleAsyncLoader out.
        /// </summary>
        public BaseAssetBundleAsyncLoader __Gen_Delegate_Imp128(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                BaseAssetBundleAsyncLoader __gen_ret = (BaseAssetBundleAsyncLoader)translator.GetObject(L, errorFunc + 1, typeof(BaseAssetBundleAsyncLoader));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in; the result is read with xlua_touint for the uint return type.
        /// </summary>
        public uint __Gen_Delegate_Imp129(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                uint __gen_ret = LuaDLL.Lua.xlua_touint(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object and a uint pushed with xlua_pushuint, nArgs 2.
        /// </summary>
        public void __Gen_Delegate_Imp130(object p0, uint p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushuint(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Five fixed arguments, then the array's elements spread after them.
        /// </summary>
        public int __Gen_Delegate_Imp131(object p0, object p1, float p2, object p3, int p4, object[] p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushnumber(L, p2);
translator.PushAny(L, p3);
LuaDLL.Lua.xlua_pushinteger(L, p4);
if (p5 != null) for (int __gen_i = 0; __gen_i < p5.Length; __gen_i++)
{
    translator.PushAny(L, p5[__gen_i]);
}
			    // 5 + length: for example, two extra elements give 7 arguments, and a null array
			    // gives 5.
			    PCall(L, 5 + (p5 == null ? 0 : p5.Length), 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, TimerObject out.
        /// </summary>
        public TimerObject __Gen_Delegate_Imp132(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                TimerObject __gen_ret = (TimerObject)translator.GetObject(L, errorFunc + 1, typeof(TimerObject));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object and integer in, TimerObject out.
        /// </summary>
        public TimerObject __Gen_Delegate_Imp133(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
			    PCall(L, 2, 1, errorFunc);
                TimerObject __gen_ret = (TimerObject)translator.GetObject(L, errorFunc + 1, typeof(TimerObject));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Four fixed arguments, then the array spread. PCall receives 4 + length, for example 4 +
        /// 3 = 7.
        /// </summary>
        public int __Gen_Delegate_Imp134(object p0, object p1, float p2, object p3, object[] p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushnumber(L, p2);
translator.PushAny(L, p3);
if (p4 != null) for (int __gen_i = 0; __gen_i < p4.Length; __gen_i++)
{
    translator.PushAny(L, p4[__gen_i]);
}
			    PCall(L, 4 + (p4 == null ? 0 : p4.Length), 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two fixed arguments plus the spread array, so a null array gives 2 arguments. The result
        /// is converted for Coroutine.
        /// </summary>
        public UnityEngine.Coroutine __Gen_Delegate_Imp135(object p0, object p1, object[] p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
if (p2 != null) for (int __gen_i = 0; __gen_i < p2.Length; __gen_i++)
{
    translator.PushAny(L, p2[__gen_i]);
}
			    PCall(L, 2 + (p2 == null ? 0 : p2.Length), 1, errorFunc);
                UnityEngine.Coroutine __gen_ret = (UnityEngine.Coroutine)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Coroutine));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Same argument layout as the Coroutine variant above, with the result converted for
        /// IEnumerator instead.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp136(object p0, object p1, object[] p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
if (p2 != null) for (int __gen_i = 0; __gen_i < p2.Length; __gen_i++)
{
    translator.PushAny(L, p2[__gen_i]);
}
			    PCall(L, 2 + (p2 == null ? 0 : p2.Length), 1, errorFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Three objects in, boolean out.
        /// </summary>
        public bool __Gen_Delegate_Imp137(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
			    PCall(L, 3, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// The Lua result is turned into a TimeManager.CallBack delegate with GetDelegate.
        /// </summary>
        public TimeManager.CallBack __Gen_Delegate_Imp138(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                TimeManager.CallBack __gen_ret = translator.GetDelegate<TimeManager.CallBack>(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Eight arguments: two objects, four integers, two objects. nArgs 8, no result.
        /// </summary>
        public void __Gen_Delegate_Imp139(object p0, object p1, int p2, int p3, int p4, int p5, object p6, object p7)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
LuaDLL.Lua.xlua_pushinteger(L, p3);
LuaDLL.Lua.xlua_pushinteger(L, p4);
LuaDLL.Lua.xlua_pushinteger(L, p5);
translator.PushAny(L, p6);
translator.PushAny(L, p7);
			    PCall(L, 8, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Two objects, an integer and a float, giving nArgs 4.
        /// </summary>
        public void __Gen_Delegate_Imp140(object p0, object p1, int p2, float p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
LuaDLL.Lua.lua_pushnumber(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Three objects in, UIPanel out.
        /// </summary>
        public UIPanel __Gen_Delegate_Imp141(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
			    PCall(L, 3, 1, errorFunc);
                UIPanel __gen_ret = (UIPanel)translator.GetObject(L, errorFunc + 1, typeof(UIPanel));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in, UIPanel out.
        /// </summary>
        public UIPanel __Gen_Delegate_Imp142(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                UIPanel __gen_ret = (UIPanel)translator.GetObject(L, errorFunc + 1, typeof(UIPanel));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects and an integer, nArgs 3.
        /// </summary>
        public void __Gen_Delegate_Imp143(object p0, object p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Two objects and a boolean in, boolean out.
        /// </summary>
        public bool __Gen_Delegate_Imp144(object p0, object p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
			    PCall(L, 3, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object, object, integer, object, giving nArgs 4.
        /// </summary>
        public void __Gen_Delegate_Imp145(object p0, object p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
translator.PushAny(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// The IntPtr goes in as light userdata, which carries only the address value.
        /// </summary>
        public void __Gen_Delegate_Imp146(object p0, System.IntPtr p1, int p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushlightuserdata(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
translator.PushAny(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Integer and two booleans in; the result is converted for StreamBuffer.
        /// </summary>
        public StreamBuffer __Gen_Delegate_Imp147(int p0, bool p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                LuaDLL.Lua.xlua_pushinteger(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
			    PCall(L, 3, 1, errorFunc);
                StreamBuffer __gen_ret = (StreamBuffer)translator.GetObject(L, errorFunc + 1, typeof(StreamBuffer));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object and two integers in; the result is read with lua_tobytes.
        /// </summary>
        public byte[] __Gen_Delegate_Imp148(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
			    PCall(L, 3, 1, errorFunc);
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Integer in; the result is read as bytes with lua_tobytes.
        /// </summary>
        public byte[] __Gen_Delegate_Imp149(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.xlua_pushinteger(L, p0);
			    PCall(L, 1, 1, errorFunc);
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object and two booleans, nArgs 3, no result.
        /// </summary>
        public void __Gen_Delegate_Imp150(object p0, bool p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// One object in, MemoryStream out.
        /// </summary>
        public System.IO.MemoryStream __Gen_Delegate_Imp151(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.IO.MemoryStream __gen_ret = (System.IO.MemoryStream)translator.GetObject(L, errorFunc + 1, typeof(System.IO.MemoryStream));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, BinaryReader out.
        /// </summary>
        public System.IO.BinaryReader __Gen_Delegate_Imp152(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.IO.BinaryReader __gen_ret = (System.IO.BinaryReader)translator.GetObject(L, errorFunc + 1, typeof(System.IO.BinaryReader));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, BinaryWriter out.
        /// </summary>
        public System.IO.BinaryWriter __Gen_Delegate_Imp153(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.IO.BinaryWriter __gen_ret = (System.IO.BinaryWriter)translator.GetObject(L, errorFunc + 1, typeof(System.IO.BinaryWriter));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects and three integers, nArgs 5.
        /// </summary>
        public void __Gen_Delegate_Imp154(object p0, object p1, int p2, int p3, int p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
LuaDLL.Lua.xlua_pushinteger(L, p3);
LuaDLL.Lua.xlua_pushinteger(L, p4);
			    PCall(L, 5, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object and integer in, integer out.
        /// </summary>
        public int __Gen_Delegate_Imp155(object p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
			    PCall(L, 2, 1, errorFunc);
                int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// The long goes through lua_pushint64, so it is not narrowed to int on the way in.
        /// </summary>
        public void __Gen_Delegate_Imp156(object p0, long p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushint64(L, p1);
			    PCall(L, 2, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object, integer and two booleans, nArgs 4.
        /// </summary>
        public void __Gen_Delegate_Imp157(object p0, int p1, bool p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
LuaDLL.Lua.lua_pushboolean(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Two objects in, IEnumerator out.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp158(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, List&lt;string&gt; out.
        /// </summary>
        public System.Collections.Generic.List<string> __Gen_Delegate_Imp159(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.Collections.Generic.List<string> __gen_ret = (System.Collections.Generic.List<string>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<string>));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// The ref list is pushed as the third argument, and the single result replaces it. A Lua
        /// function that returns nothing therefore sets p2 from a nil slot.
        /// </summary>
        public void __Gen_Delegate_Imp160(object p0, object p1, ref System.Collections.Generic.List<string> p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.Push(L, p2);
			    PCall(L, 3, 1, errorFunc);
                p2 = (System.Collections.Generic.List<string>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.List<string>));
LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Object, integer and two objects, giving nArgs 4.
        /// </summary>
        public void __Gen_Delegate_Imp161(object p0, int p1, object p2, object p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
translator.PushAny(L, p2);
translator.PushAny(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Two objects, then the UIButtonEvent through its dedicated helper.
        /// </summary>
        public void __Gen_Delegate_Imp162(object p0, object p1, UIButtonEvent p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushUIButtonEvent(L, p2);
			    PCall(L, 3, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// One object in, Tweener out.
        /// </summary>
        public DG.Tweening.Tweener __Gen_Delegate_Imp163(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                DG.Tweening.Tweener __gen_ret = (DG.Tweening.Tweener)translator.GetObject(L, errorFunc + 1, typeof(DG.Tweening.Tweener));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, LuaTable out.
        /// </summary>
        public XLua.LuaTable __Gen_Delegate_Imp164(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                XLua.LuaTable __gen_ret = (XLua.LuaTable)translator.GetObject(L, errorFunc + 1, typeof(XLua.LuaTable));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// A uint pushed with xlua_pushuint; the result is read as bytes.
        /// </summary>
        public byte[] __Gen_Delegate_Imp165(uint p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.xlua_pushuint(L, p0);
			    PCall(L, 1, 1, errorFunc);
                byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object and two integers in, string out.
        /// </summary>
        public string __Gen_Delegate_Imp166(object p0, int p1, int p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.xlua_pushinteger(L, p1);
LuaDLL.Lua.xlua_pushinteger(L, p2);
			    PCall(L, 3, 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// The Ray goes through its own helper, and two results are requested: the boolean return
        /// at errorFunc + 1, and the RaycastHit out parameter at errorFunc + 2, read with
        /// translator.Get.
        /// </summary>
        public bool __Gen_Delegate_Imp167(UnityEngine.Ray p0, out UnityEngine.RaycastHit p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushUnityEngineRay(L, p0);
			    PCall(L, 1, 2, errorFunc);
                    translator.Get(L, errorFunc + 2, out p1);
bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object and Vector3 in; the Vector2 result is read with translator.Get.
        /// </summary>
        public UnityEngine.Vector2 __Gen_Delegate_Imp168(object p0, UnityEngine.Vector3 p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushUnityEngineVector3(L, p1);
			    PCall(L, 2, 1, errorFunc);
                UnityEngine.Vector2 __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, Vector3[] out.
        /// </summary>
        public UnityEngine.Vector3[] __Gen_Delegate_Imp169(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                UnityEngine.Vector3[] __gen_ret = (UnityEngine.Vector3[])translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.Vector3[]));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Three floats in. The double result is narrowed to float by the cast.
        /// </summary>
        public float __Gen_Delegate_Imp170(float p0, float p1, float p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                LuaDLL.Lua.lua_pushnumber(L, p0);
LuaDLL.Lua.lua_pushnumber(L, p1);
LuaDLL.Lua.lua_pushnumber(L, p2);
			    PCall(L, 3, 1, errorFunc);
                float __gen_ret = (float)LuaDLL.Lua.lua_tonumber(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Three objects in, IEnumerator out.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp171(object p0, object p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
			    PCall(L, 3, 1, errorFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Three objects, and the SslPolicyErrors value through translator.Push, giving a boolean
        /// result.
        /// </summary>
        public bool __Gen_Delegate_Imp172(object p0, object p1, object p2, System.Net.Security.SslPolicyErrors p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
translator.Push(L, p3);
			    PCall(L, 4, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Three objects and a boolean, nArgs 4.
        /// </summary>
        public void __Gen_Delegate_Imp173(object p0, object p1, object p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
LuaDLL.Lua.lua_pushboolean(L, p3);
			    PCall(L, 4, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// One object in, HttpWebRequest out.
        /// </summary>
        public System.Net.HttpWebRequest __Gen_Delegate_Imp174(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.Net.HttpWebRequest __gen_ret = (System.Net.HttpWebRequest)translator.GetObject(L, errorFunc + 1, typeof(System.Net.HttpWebRequest));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, HttpWebResponse out.
        /// </summary>
        public System.Net.HttpWebResponse __Gen_Delegate_Imp175(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.Net.HttpWebResponse __gen_ret = (System.Net.HttpWebResponse)translator.GetObject(L, errorFunc + 1, typeof(System.Net.HttpWebResponse));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, Stream out.
        /// </summary>
        public System.IO.Stream __Gen_Delegate_Imp176(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.IO.Stream __gen_ret = (System.IO.Stream)translator.GetObject(L, errorFunc + 1, typeof(System.IO.Stream));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object in, FileStream out.
        /// </summary>
        public System.IO.FileStream __Gen_Delegate_Imp177(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
			    PCall(L, 1, 1, errorFunc);
                System.IO.FileStream __gen_ret = (System.IO.FileStream)translator.GetObject(L, errorFunc + 1, typeof(System.IO.FileStream));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Only the spread strings are passed, so a null array makes a call with no arguments. The
        /// result is read as a string.
        /// </summary>
        public string __Gen_Delegate_Imp178(string[] p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                if (p0 != null) for (int __gen_i = 0; __gen_i < p0.Length; __gen_i++)
{
    LuaDLL.Lua.lua_pushstring(L, p0[__gen_i]);
}
			    PCall(L, (p0 == null ? 0 : p0.Length), 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects and a boolean in, string[] out.
        /// </summary>
        public string[] __Gen_Delegate_Imp179(object p0, object p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
			    PCall(L, 3, 1, errorFunc);
                string[] __gen_ret = (string[])translator.GetObject(L, errorFunc + 1, typeof(string[]));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects, Vector3, Quaternion and an object, giving nArgs 5 and a GameObject result.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp180(object p0, object p1, UnityEngine.Vector3 p2, UnityEngine.Quaternion p3, object p4)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushUnityEngineVector3(L, p2);
translator.PushUnityEngineQuaternion(L, p3);
translator.PushAny(L, p4);
			    PCall(L, 5, 1, errorFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errorFunc + 1, typeof(UnityEngine.GameObject));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Nine arguments mixing objects, a boolean and integers, in declared order.
        /// </summary>
        public void __Gen_Delegate_Imp181(object p0, object p1, bool p2, object p3, int p4, int p5, int p6, object p7, object p8)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
translator.PushAny(L, p3);
LuaDLL.Lua.xlua_pushinteger(L, p4);
LuaDLL.Lua.xlua_pushinteger(L, p5);
LuaDLL.Lua.xlua_pushinteger(L, p6);
translator.PushAny(L, p7);
translator.PushAny(L, p8);
			    PCall(L, 9, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }
        /// <summary>
        /// Ten arguments, the most of any method here. nArgs 10 has to equal the ten pushes.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp182(object p0, object p1, bool p2, object p3, int p4, int p5, int p6, int p7, object p8, object p9)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
translator.PushAny(L, p3);
LuaDLL.Lua.xlua_pushinteger(L, p4);
LuaDLL.Lua.xlua_pushinteger(L, p5);
LuaDLL.Lua.xlua_pushinteger(L, p6);
LuaDLL.Lua.xlua_pushinteger(L, p7);
translator.PushAny(L, p8);
translator.PushAny(L, p9);
			    PCall(L, 10, 1, errorFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Seven arguments in, IEnumerator out.
        /// </summary>
        public System.Collections.IEnumerator __Gen_Delegate_Imp183(object p0, object p1, bool p2, object p3, int p4, int p5, object p6)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
translator.PushAny(L, p3);
LuaDLL.Lua.xlua_pushinteger(L, p4);
LuaDLL.Lua.xlua_pushinteger(L, p5);
translator.PushAny(L, p6);
			    PCall(L, 7, 1, errorFunc);
                System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.IEnumerator));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// The Touch value goes through translator.Push, with a boolean result.
        /// </summary>
        public bool __Gen_Delegate_Imp184(UnityEngine.Touch p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.Push(L, p0);
			    PCall(L, 1, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object and two booleans in, string out.
        /// </summary>
        public string __Gen_Delegate_Imp185(object p0, bool p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
LuaDLL.Lua.lua_pushboolean(L, p2);
			    PCall(L, 3, 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object, boolean and ResourceLocation in, boolean out.
        /// </summary>
        public bool __Gen_Delegate_Imp186(object p0, bool p1, ResourceLocation p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
translator.PushResourceLocation(L, p2);
			    PCall(L, 3, 1, errorFunc);
                bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Object, boolean, ResourceLocation and boolean in, string out.
        /// </summary>
        public string __Gen_Delegate_Imp187(object p0, bool p1, ResourceLocation p2, bool p3)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
LuaDLL.Lua.lua_pushboolean(L, p1);
translator.PushResourceLocation(L, p2);
LuaDLL.Lua.lua_pushboolean(L, p3);
			    PCall(L, 4, 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// No arguments. The Rect struct result is read with translator.Get.
        /// </summary>
        public UnityEngine.Rect __Gen_Delegate_Imp188()
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
			    PCall(L, 0, 1, errorFunc);
                UnityEngine.Rect __gen_ret;translator.Get(L, errorFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One fixed argument plus the spread strings. PCall receives 1 + length, and the result is
        /// read as a string.
        /// </summary>
        public string __Gen_Delegate_Imp189(object p0, string[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
if (p1 != null) for (int __gen_i = 0; __gen_i < p1.Length; __gen_i++)
{
    LuaDLL.Lua.lua_pushstring(L, p1[__gen_i]);
}
			    PCall(L, 1 + (p1 == null ? 0 : p1.Length), 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Only the spread elements are passed; a null array gives 0 arguments. The result is read
        /// as a string.
        /// </summary>
        public string __Gen_Delegate_Imp190(object[] p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                if (p0 != null) for (int __gen_i = 0; __gen_i < p0.Length; __gen_i++)
{
    translator.PushAny(L, p0[__gen_i]);
}
			    PCall(L, (p0 == null ? 0 : p0.Length), 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Two objects in; the result is converted for Dictionary&lt;string, string&gt;.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> __Gen_Delegate_Imp191(object p0, object p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
			    PCall(L, 2, 1, errorFunc);
                System.Collections.Generic.Dictionary<string, string> __gen_ret = (System.Collections.Generic.Dictionary<string, string>)translator.GetObject(L, errorFunc + 1, typeof(System.Collections.Generic.Dictionary<string, string>));
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// One object plus the spread array, giving 1 + length arguments and a string result.
        /// </summary>
        public string __Gen_Delegate_Imp192(object p0, object[] p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
if (p1 != null) for (int __gen_i = 0; __gen_i < p1.Length; __gen_i++)
{
    translator.PushAny(L, p1[__gen_i]);
}
			    PCall(L, 1 + (p1 == null ? 0 : p1.Length), 1, errorFunc);
                string __gen_ret = LuaDLL.Lua.lua_tostring(L, errorFunc + 1);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return __gen_ret;
            }

			
        }
        /// <summary>
        /// Three objects, two integers and a boolean, nArgs 6, no result.
        /// </summary>
        public void __Gen_Delegate_Imp193(object p0, object p1, object p2, int p3, int p4, bool p5)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                int errorFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
translator.PushAny(L, p1);
translator.PushAny(L, p2);
LuaDLL.Lua.xlua_pushinteger(L, p3);
LuaDLL.Lua.xlua_pushinteger(L, p4);
LuaDLL.Lua.lua_pushboolean(L, p5);
			    PCall(L, 6, 0, errorFunc);
                LuaDLL.Lua.lua_settop(L, errorFunc - 1); 
			    return ;
            }

			
        }

        /// <summary>
        /// Compares the requested Type against a fixed list in order and returns the first match as
        /// a new delegate bound to this instance's generated method, so invoking the delegate calls
        /// this bridge's Lua function. Several delegate types share one method when their parameter
        /// and return types line up. Any type not listed yields null.
        /// </summary>
        public override Delegate GetDelegateByType(Type type)
        {
            if (type == typeof(System.Action)) {
                
                // System.Action, UnityAction and TweenCallback all wrap the same parameterless
                // method.
                return new System.Action(__Gen_Delegate_Imp0);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction)) {
                
                return new UnityEngine.Events.UnityAction(__Gen_Delegate_Imp0);
            }
            
            if (type == typeof(DG.Tweening.TweenCallback)) {
                
                return new DG.Tweening.TweenCallback(__Gen_Delegate_Imp0);
            }
            
            // bool, string, float and int shapes each appear twice, once as an Action type and
            // once as a UnityAction type, with both pointing to the same method.
            if (type == typeof(System.Action<bool>)) {
                
                return new System.Action<bool>(__Gen_Delegate_Imp1);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<bool>)) {
                
                return new UnityEngine.Events.UnityAction<bool>(__Gen_Delegate_Imp1);
            }
            
            if (type == typeof(System.Action<bool, string>)) {
                
                return new System.Action<bool, string>(__Gen_Delegate_Imp2);
            }
            
            if (type == typeof(System.Action<bool, string, string>)) {
                
                return new System.Action<bool, string, string>(__Gen_Delegate_Imp3);
            }
            
            if (type == typeof(System.Action<int, string, string>)) {
                
                return new System.Action<int, string, string>(__Gen_Delegate_Imp4);
            }
            
            if (type == typeof(System.Action<string>)) {
                
                return new System.Action<string>(__Gen_Delegate_Imp5);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<string>)) {
                
                return new UnityEngine.Events.UnityAction<string>(__Gen_Delegate_Imp5);
            }
            
            if (type == typeof(System.Action<string, int>)) {
                
                return new System.Action<string, int>(__Gen_Delegate_Imp6);
            }
            
            // RichText.StringCallback reuses the target of Action<string, int>.
            if (type == typeof(RichText.StringCallback)) {
                
                return new RichText.StringCallback(__Gen_Delegate_Imp6);
            }
            
            if (type == typeof(System.Action<string, string>)) {
                
                return new System.Action<string, string>(__Gen_Delegate_Imp7);
            }
            
            if (type == typeof(System.Action<string, bool, bool>)) {
                
                return new System.Action<string, bool, bool>(__Gen_Delegate_Imp8);
            }
            
            if (type == typeof(System.Action<bool, bool>)) {
                
                return new System.Action<bool, bool>(__Gen_Delegate_Imp9);
            }
            
            if (type == typeof(System.Action<float>)) {
                
                return new System.Action<float>(__Gen_Delegate_Imp10);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<float>)) {
                
                return new UnityEngine.Events.UnityAction<float>(__Gen_Delegate_Imp10);
            }
            
            if (type == typeof(System.Action<int>)) {
                
                return new System.Action<int>(__Gen_Delegate_Imp11);
            }
            
            if (type == typeof(UnityEngine.Events.UnityAction<int>)) {
                
                return new UnityEngine.Events.UnityAction<int>(__Gen_Delegate_Imp11);
            }
            
            if (type == typeof(System.Action<int, UnityEngine.RectTransform>)) {
                
                return new System.Action<int, UnityEngine.RectTransform>(__Gen_Delegate_Imp12);
            }
            
            if (type == typeof(System.Action<double>)) {
                
                return new System.Action<double>(__Gen_Delegate_Imp13);
            }
            
            // The match uses Type equality, so only this exact Action<object> is found here. A
            // different delegate type with the same shape needs its own entry.
            if (type == typeof(System.Action<object>)) {
                
                return new System.Action<object>(__Gen_Delegate_Imp14);
            }
            
            if (type == typeof(System.Action<object, object>)) {
                
                return new System.Action<object, object>(__Gen_Delegate_Imp15);
            }
            
            if (type == typeof(System.Action<object, object, object>)) {
                
                return new System.Action<object, object, object>(__Gen_Delegate_Imp16);
            }
            
            if (type == typeof(System.Action<ResourceWebRequester, object>)) {
                
                return new System.Action<ResourceWebRequester, object>(__Gen_Delegate_Imp17);
            }
            
            if (type == typeof(System.Action<XLua.LuaTable>)) {
                
                return new System.Action<XLua.LuaTable>(__Gen_Delegate_Imp18);
            }
            
            if (type == typeof(System.Action<XLua.LuaTable, bool>)) {
                
                return new System.Action<XLua.LuaTable, bool>(__Gen_Delegate_Imp19);
            }
            
            if (type == typeof(System.Action<XLua.LuaTable, float>)) {
                
                return new System.Action<XLua.LuaTable, float>(__Gen_Delegate_Imp20);
            }
            
            if (type == typeof(System.Action<XLua.LuaTable, string>)) {
                
                return new System.Action<XLua.LuaTable, string>(__Gen_Delegate_Imp21);
            }
            
            if (type == typeof(System.Action<XLua.LuaTable, object>)) {
                
                return new System.Action<XLua.LuaTable, object>(__Gen_Delegate_Imp22);
            }
            
            if (type == typeof(System.Action<XLua.LuaTable, object, object>)) {
                
                return new System.Action<XLua.LuaTable, object, object>(__Gen_Delegate_Imp23);
            }
            
            if (type == typeof(System.Action<XLua.LuaTable, object, object, object>)) {
                
                return new System.Action<XLua.LuaTable, object, object, object>(__Gen_Delegate_Imp24);
            }
            
            if (type == typeof(System.Action<XLua.LuaTable, UnityEngine.Collision>)) {
                
                return new System.Action<XLua.LuaTable, UnityEngine.Collision>(__Gen_Delegate_Imp25);
            }
            
            if (type == typeof(System.Action<XLua.LuaTable, UnityEngine.Collider>)) {
                
                return new System.Action<XLua.LuaTable, UnityEngine.Collider>(__Gen_Delegate_Imp26);
            }
            
            if (type == typeof(System.Action<UnityEngine.Transform, int>)) {
                
                return new System.Action<UnityEngine.Transform, int>(__Gen_Delegate_Imp27);
            }
            
            if (type == typeof(System.Action<UnityEngine.GameObject, int>)) {
                
                return new System.Action<UnityEngine.GameObject, int>(__Gen_Delegate_Imp28);
            }
            
            if (type == typeof(System.Action<bool, HttpUtil.RequestState>)) {
                
                return new System.Action<bool, HttpUtil.RequestState>(__Gen_Delegate_Imp29);
            }
            
            if (type == typeof(System.Action<UnityEngine.RectTransform>)) {
                
                return new System.Action<UnityEngine.RectTransform>(__Gen_Delegate_Imp30);
            }
            
            // The Func entries start here. The last generic argument of each is the return type
            // that the bound method reads from errorFunc + 1.
            if (type == typeof(System.Func<string, XLua.LuaTable>)) {
                
                return new System.Func<string, XLua.LuaTable>(__Gen_Delegate_Imp31);
            }
            
            if (type == typeof(System.Func<UnityEngine.Transform, XLua.LuaTable>)) {
                
                return new System.Func<UnityEngine.Transform, XLua.LuaTable>(__Gen_Delegate_Imp32);
            }
            
            if (type == typeof(System.Func<int>)) {
                
                return new System.Func<int>(__Gen_Delegate_Imp33);
            }
            
            if (type == typeof(System.Func<int, bool>)) {
                
                return new System.Func<int, bool>(__Gen_Delegate_Imp34);
            }
            
            if (type == typeof(System.Func<int, int>)) {
                
                return new System.Func<int, int>(__Gen_Delegate_Imp35);
            }
            
            if (type == typeof(System.Func<int, string>)) {
                
                return new System.Func<int, string>(__Gen_Delegate_Imp36);
            }
            
            if (type == typeof(System.Func<int, UnityEngine.Vector2>)) {
                
                return new System.Func<int, UnityEngine.Vector2>(__Gen_Delegate_Imp37);
            }
            
            if (type == typeof(System.Func<XLua.LuaTable, string, string>)) {
                
                return new System.Func<XLua.LuaTable, string, string>(__Gen_Delegate_Imp38);
            }
            
            if (type == typeof(System.Func<XLua.LuaTable, int, int>)) {
                
                return new System.Func<XLua.LuaTable, int, int>(__Gen_Delegate_Imp39);
            }
            
            if (type == typeof(System.Func<XLua.LuaTable, object>)) {
                
                return new System.Func<XLua.LuaTable, object>(__Gen_Delegate_Imp40);
            }
            
            if (type == typeof(System.Func<XLua.LuaTable, object, object>)) {
                
                return new System.Func<XLua.LuaTable, object, object>(__Gen_Delegate_Imp41);
            }
            
            if (type == typeof(System.Func<XLua.LuaTable, object, object, object>)) {
                
                return new System.Func<XLua.LuaTable, object, object, object>(__Gen_Delegate_Imp42);
            }
            
            if (type == typeof(System.Func<XLua.LuaTable, object, object, object, object>)) {
                
                return new System.Func<XLua.LuaTable, object, object, object, object>(__Gen_Delegate_Imp43);
            }
            
            if (type == typeof(System.Func<double, double, double>)) {
                
                return new System.Func<double, double, double>(__Gen_Delegate_Imp44);
            }
            
            if (type == typeof(System.Func<bool>)) {
                
                return new System.Func<bool>(__Gen_Delegate_Imp45);
            }
            
            if (type == typeof(System.Func<float>)) {
                
                return new System.Func<float>(__Gen_Delegate_Imp46);
            }
            
            if (type == typeof(System.Func<object>)) {
                
                return new System.Func<object>(__Gen_Delegate_Imp47);
            }
            
            if (type == typeof(System.Func<object, object>)) {
                
                return new System.Func<object, object>(__Gen_Delegate_Imp48);
            }
            
            if (type == typeof(System.Func<object, object, object>)) {
                
                return new System.Func<object, object, object>(__Gen_Delegate_Imp49);
            }
            
            if (type == typeof(System.Func<object, object, object, object>)) {
                
                return new System.Func<object, object, object, object>(__Gen_Delegate_Imp50);
            }
            
            if (type == typeof(System.Func<string, bool>)) {
                
                return new System.Func<string, bool>(__Gen_Delegate_Imp51);
            }
            
            if (type == typeof(System.Func<string, int>)) {
                
                return new System.Func<string, int>(__Gen_Delegate_Imp52);
            }
            
            if (type == typeof(System.Func<string, float, bool>)) {
                
                return new System.Func<string, float, bool>(__Gen_Delegate_Imp53);
            }
            
            if (type == typeof(System.Func<object, bool>)) {
                
                return new System.Func<object, bool>(__Gen_Delegate_Imp54);
            }
            
            if (type == typeof(System.Func<string, string, bool>)) {
                
                return new System.Func<string, string, bool>(__Gen_Delegate_Imp55);
            }
            
            if (type == typeof(System.Func<bool, UnityEngine.Object, bool>)) {
                
                return new System.Func<bool, UnityEngine.Object, bool>(__Gen_Delegate_Imp56);
            }
            
            // OnValidateInput binds to the method that converts char to and from Lua integers.
            if (type == typeof(UnityEngine.UI.InputField.OnValidateInput)) {
                
                return new UnityEngine.UI.InputField.OnValidateInput(__Gen_Delegate_Imp57);
            }
            
            // TimeManager.CallBack takes an object array, which its method spreads into separate
            // Lua arguments.
            if (type == typeof(TimeManager.CallBack)) {
                
                return new TimeManager.CallBack(__Gen_Delegate_Imp58);
            }
            
            if (type == typeof(NetManager.LuaParser)) {
                
                return new NetManager.LuaParser(__Gen_Delegate_Imp59);
            }
            
            if (type == typeof(RaycastPassButton.RaycastCallBack)) {
                
                return new RaycastPassButton.RaycastCallBack(__Gen_Delegate_Imp60);
            }
            
            // UIButtonEventListener is the last mapped type; every type after this falls through
            // to null.
            if (type == typeof(UIButtonEventListener)) {
                
                return new UIButtonEventListener(__Gen_Delegate_Imp61);
            }
            // Reached for any type not listed above, including ones that differ from a listed type
            // only in a parameter type.
            return null;
        }
    }

}
