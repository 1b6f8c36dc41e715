// Stand-in for the MiniJSON source file (Hashtable / ArrayList / double / string / bool / null), handing JSON on to System.Text.Json.
using System;
using System.Collections;
using System.Text.Encodings.Web;
using System.Text.Json;

public class MiniJSON
{
    /// <summary>
    /// Relaxed escaping writes non-ASCII text as is, where MiniJSON writes each character outside
    /// printable ASCII as a backslash-u escape.
    /// </summary>
    static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    // The value the JSON text holds, or null when the text is not JSON.
    public static object jsonDecode(string json)
    {
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                return Convert(doc.RootElement);
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    public static string jsonEncode(object json)
    {
        return JsonSerializer.Serialize(json, options);
    }

    static object Convert(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                Hashtable table = new Hashtable();
                foreach (JsonProperty p in e.EnumerateObject())
                    table[p.Name] = Convert(p.Value);
                return table;
            case JsonValueKind.Array:
                ArrayList list = new ArrayList();
                foreach (JsonElement item in e.EnumerateArray())
                    list.Add(Convert(item));
                return list;
            case JsonValueKind.Number: return e.GetDouble();
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }
}

public static class MiniJsonExtensions
{
    public static string toJson(this Hashtable obj)
    {
        return MiniJSON.jsonEncode(obj);
    }
}
