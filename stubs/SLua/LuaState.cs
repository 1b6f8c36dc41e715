// Stand-in for SLua's LuaState, LuaFunction, LuaTable and LuaInterface.LuaDLL: one Lua 5.4 VM run by KeraLua.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using KeraLua;
using LuaInterface;

namespace SLua
{
    public class LuaState
    {
        public static LuaState main;
        public Lua lua;
        public IntPtr L { get { return lua.Handle; } }
        static LuaCSFunction loadFn = load;
        static Func<string, byte[]> loader;
        internal static ConcurrentQueue<KeyValuePair<Lua, int>> dead = new ConcurrentQueue<KeyValuePair<Lua, int>>();

        // Bound members are wrapped so a wrapper's `false, message` raises the Lua error here, on the Lua side.
        const string Boot = @"
-- Lua 5.1's module and package.seeall, which SLua's VM had: the calling chunk's globals go to the module's table.
function package.seeall(m) setmetatable(m, {__index = _G}) end
function module(name, ...)
  local m = package.loaded[name] or _G[name] or {}
  package.loaded[name], _G[name], m._NAME, m._M = m, m, name, m
  for _, opt in ipairs({...}) do opt(m) end
  local f, i = debug.getinfo(2, 'f').func, 1
  while debug.getupvalue(f, i) and debug.getupvalue(f, i) ~= '_ENV' do i = i + 1 end
  debug.setupvalue(f, i, m)
end
local types, cache = {}, setmetatable({}, {__mode = 'v'})
local function wrap(f)
  return function(...)
    local ok, r = f(...)
    if not ok then error(r, 2) end
    return r
  end
end
local function find(d, f, k)
  while d do
    local v = d[f][k]
    if v ~= nil then return v end
    d = types[d.parent]
  end
end
local H = {types = types, cache = cache}
function H.newtype(name) return {name = name, m = {}, sm = {}, g = {}, s = {}, sg = {}, ss = {}} end
function H.add(d, name, static, f) (static and d.sm or d.m)[name] = wrap(f) end
function H.prop(d, name, static, get, set)
  if get then (static and d.sg or d.g)[name] = wrap(get) end
  if set then (static and d.ss or d.s)[name] = wrap(set) end
end
function H.finish(d, ctor, key, parent, gc)
  d.parent, types[key] = parent, d
  d.mt = {__name = key, __gc = gc, __tostring = function() return key end,
    __index = function(o, k)
      local f = find(d, 'm', k) if f then return f end
      f = find(d, 'g', k) if f then return f(o) end
    end,
    __newindex = function(o, k, v)
      local f = find(d, 's', k)
      if not f then error('cannot set ' .. key .. '.' .. tostring(k), 2) end
      f(o, v)
    end}
  local cls = setmetatable({}, {__call = ctor and wrap(ctor),
    __index = function(t, k)
      local f = find(d, 'sm', k) or find(d, 'm', k) if f then return f end
      f = find(d, 'sg', k) if f then return f(t) end
    end,
    __newindex = function(t, k, v)
      local f = find(d, 'ss', k)
      if f then f(t, v) else rawset(t, k, v) end
    end})
  local t = _G
  for p in d.name:gmatch('([^%.]+)%.') do
    if rawget(t, p) == nil then rawset(t, p, {}) end
    t = rawget(t, p)
  end
  rawset(t, d.name:match('[^%.]+$'), cls)
end
function H.searcher(find)
  find = wrap(find)
  table.insert(package.searchers, 2, function(name)
    local src = find(name)
    if not src then return '\n\tno file ' .. name .. '.bytes along the loaded paths' end
    return assert(load(src, '@' .. name .. '.bytes')), name
  end)
end
return H";

        public LuaState()
        {
            if (main != null) main.lua.Dispose();
            lua = new Lua(true);
            lua.Encoding = Encoding.UTF8;
            main = this;
            // Boot's module differs from Lua 5.1's: it sets no _PACKAGE, stores a dotted name such
            // as a.b flat as _G['a.b'] rather than in nested tables, and swaps the calling chunk's
            // _ENV upvalue where 5.1 changed its environment with setfenv.
            if (lua.LoadString(Boot, "slua") != LuaStatus.OK || lua.PCall(0, 1, 0) != LuaStatus.OK) throw new Exception(lua.ToString(-1, false));
            lua.GetField(-1, "cache");
            int c = lua.Ref(LuaRegistry.Index);
            LuaFunction.cache.Clear();
            LuaObject.reset(lua, lua.Ref(LuaRegistry.Index), c);
        }

        // Runs a chunk; gives its first result. A Lua error comes back as an exception with Lua's message.
        public object doString(string chunk, string name = "chunk")
        {
            int top = lua.GetTop();
            if (lua.LoadString(chunk, name) != LuaStatus.OK || lua.PCall(0, 1, 0) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new Exception(msg);
            }
            object o = LuaObject.toObject(lua, -1);
            lua.SetTop(top);
            return o;
        }

        public object this[string name]
        {
            get
            {
                lua.PushGlobalTable(); lua.PushString(name); lua.RawGet(-2);
                object o = LuaObject.toObject(lua, -1);
                lua.Pop(2);
                return o;
            }
            set
            {
                lua.PushGlobalTable(); lua.PushString(name); LuaObject.push(lua, value); lua.RawSet(-3);
                lua.Pop(1);
            }
        }

        public void setObject(string name, object o) { this[name] = o; }

        public LuaFunction getFunction(string name) { return this[name] as LuaFunction; }

        // `require` looks modules up through `find` (module name -> Lua source, or null) before Lua's own searchers.
        public void addLoader(Func<string, byte[]> find)
        {
            loader = find;
            LuaObject.helper(lua, "searcher", () => LuaObject.pushCS(lua, loadFn), 0);
        }

        static int load(IntPtr l)
        {
            var L = LuaObject.S(l);
            try
            {
                byte[] b = loader(L.ToString(1, false));
                L.PushBoolean(true);
                if (b == null) L.PushNil(); else L.PushBuffer(b);
                return 2;
            }
            catch (Exception e)
            {
                return LuaObject.error(l, e);
            }
        }

        // A registry reference; released on the Lua thread once the C# side is collected.
        internal static int reference(Lua L, int i)
        {
            while (dead.TryDequeue(out var d)) if (d.Key == main.lua) L.Unref(LuaRegistry.Index, d.Value);
            L.PushCopy(i);
            return L.Ref(LuaRegistry.Index);
        }
    }

    public class LuaFunction
    {
        internal static Dictionary<IntPtr, LuaFunction> cache = new Dictionary<IntPtr, LuaFunction>();
        internal int r;

        // One LuaFunction per Lua function, so delegates made from it compare equal (for -=).
        internal static LuaFunction get(Lua L, int i)
        {
            IntPtr p = L.ToPointer(i);
            if (!cache.TryGetValue(p, out LuaFunction f)) cache[p] = f = new LuaFunction { r = LuaState.reference(L, i) };
            return f;
        }

        // Calls the function; gives its first result. A Lua error comes back as an exception.
        public object call(params object[] args)
        {
            return invoke(typeof(object), args);
        }

        object invoke(Type result, params object[] args)
        {
            var L = LuaState.main.lua;
            int top = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, r);
            foreach (object a in args) LuaObject.push(L, a);
            if (L.PCall(args.Length, 1, 0) != LuaStatus.OK)
            {
                string msg = L.ToString(-1, false);
                L.SetTop(top);
                throw new Exception(msg);
            }
            try { return LuaObject.read(L, -1, result); }
            finally { L.SetTop(top); }
        }

        internal Delegate toDelegate(Type t)
        {
            var inv = t.GetMethod("Invoke");
            var ps = new List<Type>();
            foreach (var p in inv.GetParameters()) ps.Add(p.ParameterType);
            bool isVoid = inv.ReturnType == typeof(void);
            if (!isVoid) ps.Add(inv.ReturnType);
            var m = typeof(LuaFunction).GetMethod((isVoid ? "A" : "F") + inv.GetParameters().Length, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return Delegate.CreateDelegate(t, this, ps.Count > 0 ? m.MakeGenericMethod(ps.ToArray()) : m);
        }

        void A0() { call(); }
        void A1<T1>(T1 a) { call(a); }
        void A2<T1, T2>(T1 a, T2 b) { call(a, b); }
        void A3<T1, T2, T3>(T1 a, T2 b, T3 c) { call(a, b, c); }
        R F0<R>() { return (R)invoke(typeof(R)); }
        R F1<T1, R>(T1 a) { return (R)invoke(typeof(R), a); }
    }

    public class LuaTable : IEnumerable<KeyValuePair<object, object>>
    {
        internal int r;
        Lua owner = LuaState.main.lua;
        static Lua L { get { return LuaState.main.lua; } }

        public LuaTable(LuaState s)
        {
            s.lua.NewTable();
            r = LuaState.reference(s.lua, -1);
            s.lua.Pop(1);
        }

        internal LuaTable(Lua l, int i) { r = LuaState.reference(l, i); }

        ~LuaTable() { LuaState.dead.Enqueue(new KeyValuePair<Lua, int>(owner, r)); }

        public object this[string key] { get { return get(() => L.PushString(key)); } set { set(() => L.PushString(key), value); } }
        public object this[int key] { get { return get(() => L.PushInteger(key)); } set { set(() => L.PushInteger(key), value); } }

        object get(Action key)
        {
            L.RawGetInteger(LuaRegistry.Index, r); key(); L.RawGet(-2);
            object o = LuaObject.toObject(L, -1);
            L.Pop(2);
            return o;
        }

        void set(Action key, object v)
        {
            L.RawGetInteger(LuaRegistry.Index, r); key(); LuaObject.push(L, v); L.RawSet(-3);
            L.Pop(1);
        }

        public int length()
        {
            L.RawGetInteger(LuaRegistry.Index, r);
            int n = (int)L.RawLen(-1);
            L.Pop(1);
            return n;
        }

        public IEnumerator<KeyValuePair<object, object>> GetEnumerator()
        {
            var list = new List<KeyValuePair<object, object>>();
            L.RawGetInteger(LuaRegistry.Index, r);
            L.PushNil();
            while (L.Next(-2))
            {
                list.Add(new KeyValuePair<object, object>(LuaObject.toObject(L, -2), LuaObject.toObject(L, -1)));
                L.Pop(1);
            }
            L.Pop(1);
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);

    /// <summary>
    /// Only lua_gettop and lua_pushstring exist here, and each goes through KeraLua, whereas SLua's
    /// LuaDLL binds the native Lua C API directly.
    /// </summary>
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr l) { return SLua.LuaObject.S(l).GetTop(); }
        public static void lua_pushstring(IntPtr l, string s) { SLua.LuaObject.S(l).PushString(s); }
    }
}
