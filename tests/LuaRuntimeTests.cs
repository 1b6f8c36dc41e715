using System;
using LuaInterface;
using SLua;
using Xunit;

[Collection("Engine")]
public class LuaRuntimeTests
{
    public class Base { public int total; public int Add(int d) { return total += d; } }
    public class Thing : Base { public string name; public static int count; }

    // A binding written the way src/Lua_*.cs are: `true` then the results, or `false` and the message through error.
    public class Lua_Base : LuaObject
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int Add(IntPtr l)
        {
            try
            {
                Base self = (Base)checkSelf(l);
                int a1;
                checkType(l, 2, out a1);
                pushValue(l, true);
                pushValue(l, self.Add(a1));
                return 2;
            }
            catch (Exception e) { return error(l, e); }
        }
        static public void reg(IntPtr l)
        {
            getTypeTable(l, "T.Base");
            addMember(l, Add);
            createTypeMetatable(l, null, typeof(Base));
        }
    }

    public class Lua_Thing : LuaObject
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int constructor(IntPtr l)
        {
            try { pushValue(l, true); pushValue(l, new Thing()); return 2; }
            catch (Exception e) { return error(l, e); }
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int Each_s(IntPtr l)
        {
            try
            {
                Action<int> f;
                LuaDelegation.checkDelegate(l, 1, out f);
                f(7);
                pushValue(l, true);
                return 1;
            }
            catch (Exception e) { return error(l, e); }
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int get_name(IntPtr l)
        {
            try { Thing self = (Thing)checkSelf(l); pushValue(l, true); pushValue(l, self.name); return 2; }
            catch (Exception e) { return error(l, e); }
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int set_name(IntPtr l)
        {
            try { Thing self = (Thing)checkSelf(l); string v; checkType(l, 2, out v); self.name = v; pushValue(l, true); return 1; }
            catch (Exception e) { return error(l, e); }
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int get_count(IntPtr l)
        {
            try { pushValue(l, true); pushValue(l, Thing.count); return 2; }
            catch (Exception e) { return error(l, e); }
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int set_count(IntPtr l)
        {
            try { int v; checkType(l, 2, out v); Thing.count = v; pushValue(l, true); return 1; }
            catch (Exception e) { return error(l, e); }
        }
        static public void reg(IntPtr l)
        {
            getTypeTable(l, "T.Thing");
            addMember(l, Each_s);
            addMember(l, "name", get_name, set_name, true);
            addMember(l, "count", get_count, set_count, false);
            createTypeMetatable(l, constructor, typeof(Thing), typeof(Base));
        }
    }

    static LuaState NewState()
    {
        LuaState s = new LuaState();
        Lua_Thing.reg(s.L);
        Lua_Base.reg(s.L);
        Lua_LuaJson.reg(s.L);
        return s;
    }

    [Fact]
    public void BoundMembersCallAlongTheParentChainAndErrorsStayInLua()
    {
        LuaState s = NewState();
        Thing thing = new Thing();
        s["thing"] = thing;
        object back = s.doString(@"
            local t = T.Thing()
            assert(t:Add(2) == 2 and t:Add(3) == 5)
            t.name = 'z'
            assert(t.name == 'z')
            T.Thing.count = 4
            local got
            T.Thing.Each(function(n) got = n end)
            assert(got == 7)
            local ok, err = pcall(t.Add, t, 'x')
            assert(not ok and err:find('Int32 expected'), err)
            assert(t:Add(1) == 6)
            thing:Add(9)
            return thing");
        Assert.Same(thing, back);
        Assert.Equal(9, thing.total);
        Assert.Equal(4, Thing.count);
        Assert.Contains("boom", Assert.Throws<Exception>(() => s.doString("error('boom')")).Message);
    }

    [Fact]
    public void LuaJsonDecodesEncodesAndReportsBadJson()
    {
        LuaState s = NewState();
        Assert.Equal(true, s.doString(@"
            local t = LuaJson.decode('{""a"":[1,2],""b"":""x""}')
            assert(t.a[1] == 1 and t.a[2] == 2 and #t.a == 2 and t.b == 'x')
            local back = LuaJson.decode(LuaJson.encode({n = {1, 2.5, {c = true}}, s = '中'}))
            assert(back.n[2] == 2.5 and back.n[3].c == true and back.s == '中')
            local ok, err = pcall(LuaJson.decode, '{bad')
            assert(not ok and type(err) == 'string')
            return true"));
    }
}
