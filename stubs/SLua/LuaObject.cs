// Stand-in for SLua's LuaObject and LuaDelegation (the binding helpers the Lua_*.cs wrappers call), over KeraLua.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;
using LuaInterface;
using UnityEngine;

namespace SLua
{
    public class LuaObject
    {
        // Objects handed to Lua: handle -> object, object -> handle, and how many live userdata carry each handle.
        static Dictionary<int, object> objs = new Dictionary<int, object>();
        static Dictionary<object, int> handles = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        static Dictionary<int, int> counts = new Dictionary<int, int>();
        static int nextHandle, desc;
        static List<KeraLua.LuaFunction> keep = new List<KeraLua.LuaFunction>();
        static KeraLua.LuaFunction gcFn = gc;
        internal static int helpers, cache;

        internal static void reset(Lua L, int h, int c)
        {
            objs.Clear(); handles.Clear(); counts.Clear(); helpers = h; cache = c;
            getTypeTable(L.Handle, "System.Object");
            createTypeMetatable(L.Handle, null, typeof(object));
        }

        internal static Lua S(IntPtr l) { return Lua.FromIntPtr(l); }

        internal static void pushCS(Lua L, LuaCSFunction f)
        {
            var kf = new KeraLua.LuaFunction(f);
            keep.Add(kf);
            L.PushCFunction(kf);
        }

        // Calls helper `fn` of the bootstrap chunk (state.lua); its arguments are pushed by `args`. Errors come back as exceptions.
        internal static void helper(Lua L, string fn, Action args, int nres)
        {
            int top = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, helpers);
            L.PushString(fn);
            L.RawGet(-2);
            L.Remove(-2);
            args();
            if (L.PCall(L.GetTop() - top - 1, nres, 0) != LuaStatus.OK)
            {
                string msg = L.ToString(-1, false);
                L.SetTop(top);
                throw new Exception(msg);
            }
        }

        static int gc(IntPtr l)
        {
            int h = Marshal.ReadInt32(S(l).ToUserData(1));
            if (--counts[h] == 0)
            {
                handles.Remove(objs[h]); objs.Remove(h); counts.Remove(h);
            }
            return 0;
        }

        public static void getTypeTable(IntPtr l, string name)
        {
            var L = S(l);
            helper(L, "newtype", () => L.PushString(name), 1);
            desc = L.GetTop();
        }

        public static void addMember(IntPtr l, LuaCSFunction f)
        {
            var L = S(l);
            string name = f.Method.Name;
            bool isStatic = name.EndsWith("_s");
            helper(L, "add", () => { L.PushCopy(desc); L.PushString(isStatic ? name.Substring(0, name.Length - 2) : name); L.PushBoolean(isStatic); pushCS(L, f); }, 0);
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool isInstance)
        {
            var L = S(l);
            helper(L, "prop", () =>
            {
                L.PushCopy(desc); L.PushString(name); L.PushBoolean(!isInstance);
                if (get == null) L.PushNil(); else pushCS(L, get);
                if (set == null) L.PushNil(); else pushCS(L, set);
            }, 0);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            var L = S(l);
            helper(L, "finish", () =>
            {
                L.PushCopy(desc);
                if (con == null) L.PushNil(); else pushCS(L, con);
                L.PushString(self.FullName);
                if (parent == null) L.PushNil(); else L.PushString(parent.FullName);
                L.PushCFunction(gcFn);
            }, 0);
            L.SetTop(desc - 1);
        }

        public static int error(IntPtr l, Exception e)
        {
            var L = S(l);
            L.PushBoolean(false);
            L.PushString(e.Message);
            return 2;
        }

        public static void pushEnum(IntPtr l, int e) { S(l).PushInteger(e); }

        public static void pushValue(IntPtr l, object o) { push(S(l), o); }

        static void fields(Lua L, params object[] kv)
        {
            L.CreateTable(0, kv.Length / 2);
            for (int i = 0; i < kv.Length; i += 2)
            {
                L.PushNumber((float)kv[i + 1]);
                L.SetField(-2, (string)kv[i]);
            }
        }

        internal static void push(Lua L, object o)
        {
            switch (o)
            {
                case null: L.PushNil(); break;
                case UnityEngine.Object u when u == null: L.PushNil(); break;
                case bool b: L.PushBoolean(b); break;
                case string s: L.PushString(s); break;
                case float or double or decimal: L.PushNumber(Convert.ToDouble(o)); break;
                case Enum: L.PushInteger(Convert.ToInt64(o)); break;
                case IConvertible when o.GetType().IsPrimitive: L.PushInteger(Convert.ToInt64(o)); break;
                case LuaTable t: L.RawGetInteger(LuaRegistry.Index, t.r); break;
                case LuaFunction f: L.RawGetInteger(LuaRegistry.Index, f.r); break;
                case Vector2 v: fields(L, "x", v.x, "y", v.y); break;
                case Vector3 v: fields(L, "x", v.x, "y", v.y, "z", v.z); break;
                case Vector4 v: fields(L, "x", v.x, "y", v.y, "z", v.z, "w", v.w); break;
                case Quaternion v: fields(L, "x", v.x, "y", v.y, "z", v.z, "w", v.w); break;
                case Color v: fields(L, "r", v.r, "g", v.g, "b", v.b, "a", v.a); break;
                case Rect v: fields(L, "x", v.x, "y", v.y, "width", v.width, "height", v.height); break;
                case Array a:
                    L.CreateTable(a.Length, 0);
                    for (int i = 0; i < a.Length; i++)
                    {
                        push(L, a.GetValue(i));
                        L.RawSetInteger(-2, i + 1);
                    }
                    break;
                default: pushObject(L, o); break;
            }
        }

        // An object goes to Lua as a userdata holding its handle; the same object gives the same userdata while Lua holds it.
        static void pushObject(Lua L, object o)
        {
            if (!handles.TryGetValue(o, out int h))
            {
                h = ++nextHandle; handles[o] = h; objs[h] = o; counts[h] = 0;
            }
            L.RawGetInteger(LuaRegistry.Index, cache);
            if (L.RawGetInteger(-1, h) == LuaType.UserData)
            {
                L.Remove(-2);
                return;
            }
            L.Pop(1);
            counts[h]++;
            Marshal.WriteInt32(L.NewUserData(4), h);
            L.RawGetInteger(LuaRegistry.Index, helpers);
            L.PushString("types");
            L.RawGet(-2);
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                L.PushString(t.FullName);
                if (L.RawGet(-2) == LuaType.Table) break;
                L.Pop(1);
            }
            L.PushString("mt");
            L.RawGet(-2);
            L.SetMetaTable(-5);
            L.Pop(3);
            L.PushCopy(-1);
            L.RawSetInteger(-3, h);
            L.Remove(-2);
        }

        static float num(Lua L, int i, string k)
        {
            L.PushString(k);
            L.RawGet(i);
            float f = (float)L.ToNumber(-1);
            L.Pop(1);
            return f;
        }

        internal static object toObject(Lua L, int i)
        {
            switch (L.Type(i))
            {
                case LuaType.Boolean: return L.ToBoolean(i);
                case LuaType.Number: return L.IsInteger(i) ? L.ToInteger(i) : L.ToNumber(i);
                case LuaType.String: return L.ToString(i, false);
                case LuaType.Table: return new LuaTable(L, i);
                case LuaType.Function: return LuaFunction.get(L, i);
                case LuaType.UserData: return userdata(L, i);
                default: return null;
            }
        }

        static object userdata(Lua L, int i)
        {
            objs.TryGetValue(Marshal.ReadInt32(L.ToUserData(i)), out object o);
            return o;
        }

        // Reads the Lua value at i as a `t`, or throws with a message naming what was expected.
        internal static object read(Lua L, int i, Type t)
        {
            i = L.AbsIndex(i);
            var lt = L.Type(i);
            if (t == typeof(object)) return toObject(L, i);
            if (lt == LuaType.Nil && !t.IsValueType) return null;
            if (t == typeof(string) && (lt == LuaType.String || lt == LuaType.Number)) return L.ToString(i, false);
            if (t == typeof(bool) && lt == LuaType.Boolean) return L.ToBoolean(i);
            if (lt == LuaType.Number && (t.IsEnum || t.IsPrimitive))
            {
                double d = L.ToNumber(i);
                long v = L.IsInteger(i) ? L.ToInteger(i) : (long)d;
                if (t.IsEnum) return Enum.ToObject(t, v);
                if (t == typeof(float)) return (float)d;
                if (t == typeof(double)) return d;
                if (t == typeof(int)) return unchecked((int)v);
                if (t == typeof(short)) return unchecked((short)v);
                return Convert.ChangeType(v, t);
            }
            if (lt == LuaType.Table)
            {
                if (t == typeof(LuaTable)) return new LuaTable(L, i);
                if (t == typeof(Vector2)) return new Vector2(num(L, i, "x"), num(L, i, "y"));
                if (t == typeof(Vector3)) return new Vector3(num(L, i, "x"), num(L, i, "y"), num(L, i, "z"));
                if (t == typeof(Vector4)) return new Vector4(num(L, i, "x"), num(L, i, "y"), num(L, i, "z"), num(L, i, "w"));
                if (t == typeof(Quaternion)) return new Quaternion(num(L, i, "x"), num(L, i, "y"), num(L, i, "z"), num(L, i, "w"));
                if (t == typeof(Color)) return new Color(num(L, i, "r"), num(L, i, "g"), num(L, i, "b"), num(L, i, "a"));
                if (t == typeof(Rect)) return new Rect(num(L, i, "x"), num(L, i, "y"), num(L, i, "width"), num(L, i, "height"));
                if (t.IsArray)
                {
                    var a = Array.CreateInstance(t.GetElementType(), (int)L.RawLen(i));
                    for (int k = 0; k < a.Length; k++)
                    {
                        L.RawGetInteger(i, k + 1);
                        a.SetValue(read(L, -1, t.GetElementType()), k);
                        L.Pop(1);
                    }
                    return a;
                }
            }
            if (lt == LuaType.Function && t == typeof(LuaFunction)) return LuaFunction.get(L, i);
            if (lt == LuaType.Function && typeof(Delegate).IsAssignableFrom(t)) return LuaFunction.get(L, i).toDelegate(t);
            if (lt == LuaType.UserData)
            {
                object o = userdata(L, i);
                if (t.IsInstanceOfType(o)) return o;
            }
            throw new Exception(string.Format("argument {0}: {1} expected, got {2}", i, t.Name, L.TypeName(lt)));
        }

        public static object checkSelf(IntPtr l)
        {
            var L = S(l);
            object o = L.Type(1) == LuaType.UserData ? userdata(L, 1) : null;
            if (o == null) throw new Exception("self: an object expected, got " + L.TypeName(L.Type(1)));
            return o;
        }

        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            v = (T)read(S(l), p, typeof(T));
            return true;
        }

        public static bool checkEnum<T>(IntPtr l, int p, out T v)
        {
            return checkType(l, p, out v);
        }

        public static bool checkArray<T>(IntPtr l, int p, out T[] v)
        {
            return checkType(l, p, out v);
        }

        public static bool checkParams<T>(IntPtr l, int p, out T[] v)
        {
            var L = S(l);
            v = new T[Math.Max(0, L.GetTop() - p + 1)];
            for (int k = 0; k < v.Length; k++) v[k] = (T)read(L, p + k, typeof(T));
            return true;
        }

        public static bool matchType(IntPtr l, int argc, int from, params Type[] types)
        {
            if (argc - from + 1 != types.Length) return false;
            for (int k = 0; k < types.Length; k++)
            {
                try { read(S(l), from + k, types[k]); }
                catch (Exception) { return false; }
            }
            return true;
        }
    }

    public class LuaDelegation : LuaObject
    {
        // A Lua function at p assigns (op 0); a table {"+=", f} or {"-=", f} adds (1) or removes (2).
        public static int checkDelegate<T>(IntPtr l, int p, out T ua) where T : class
        {
            var L = S(l);
            if (L.Type(p) != LuaType.Table)
            {
                checkType(l, p, out ua);
                return 0;
            }
            L.RawGetInteger(p, 1);
            int op = L.ToString(-1, false) == "+=" ? 1 : 2;
            L.RawGetInteger(p, 2);
            ua = (T)read(L, -1, typeof(T));
            L.Pop(2);
            return op;
        }
    }
}
