/*
 * Converts between JSON text and Lua tables. decode parses with System.Text.Json and walks the
 * element tree recursively into LuaTables on the main Lua state. encode first turns a table into
 * nested Hashtables and ArrayLists, then serializes those.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using SLua;
/// <summary>
/// JSON to Lua tables and back, for the Lua scripts (bound by Lua_LuaJson).
/// </summary>
public class LuaJson
{
    static JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static string UnEscape(string s)
    {
        return Regex.Unescape(s);
    }

    public static LuaTable decode(string json)
    {
        using (JsonDocument doc = JsonDocument.Parse(json))
        {
            // The root must be an object or an array: a string, number or boolean root fails this
            // cast.
            return (LuaTable)ToLua(doc.RootElement);
        }
    }

    static object ToLua(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                LuaTable t = new LuaTable(LuaState.main);
                foreach (JsonProperty p in e.EnumerateObject())
                    t[p.Name] = ToLua(p.Value);
                return t;
            case JsonValueKind.Array:
                LuaTable a = new LuaTable(LuaState.main);
                int i = 0;
                foreach (JsonElement x in e.EnumerateArray())
                    a[++i] = ToLua(x);
                return a;
            case JsonValueKind.String: return e.GetString();
            // Whole numbers that fit a long stay integers, so 3 gives 3, while 3.5 or 1e30 give a
            // double.
            case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }

    public static string encode(LuaTable t)
    {
        return JsonSerializer.Serialize(ParseTable(t), options);
    }

    /// <summary>
    /// A table whose keys are 1..n becomes an ArrayList, any other a Hashtable with string keys.
    /// </summary>
    public static object ParseTable(LuaTable t)
    {
        // {10, 20, 30} has length 3 and three pairs, so it becomes [10,20,30]. {10, 20, x = 1} has
        // three pairs but length 2, so it stays an object with keys "1", "2" and "x". An empty
        // table gives {}.
        int n = t.length();
        int count = 0;
        Hashtable h = new Hashtable();
        foreach (var kv in t)
        {
            count++;
            h[Convert.ToString(kv.Key, CultureInfo.InvariantCulture)] = ParseValue(kv.Value);
        }
        if (n == 0 || count != n)
            return h;
        ArrayList list = new ArrayList();
        for (int i = 1; i <= n; i++)
            list.Add(h[i.ToString()]);
        return list;
    }

    public static object ParseValue(object v)
    {
        LuaTable t = v as LuaTable;
        return t != null ? ParseTable(t) : v;
    }
}
