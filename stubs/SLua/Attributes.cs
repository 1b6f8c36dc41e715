// Stand-in for SLua's attributes (the Lua binding generator is not rebuilt): markers only.
using System;

namespace SLua
{
    public class CustomLuaClassAttribute : Attribute { }
    public class DoNotToLuaAttribute : Attribute { }
}

namespace LuaInterface
{
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }
}
