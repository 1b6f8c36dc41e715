/*
 * Stores named Hashtables as encrypted JSON files, one .dat file per key under
 * persistentDataPath/mini_sql/v1/. Each loaded table is cached by path, so every GetTable for a
 * key returns the same instance. SaveTable finds the file through the table's __path entry, so
 * only tables obtained from GetTable can be saved.
 */
using SLua;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class MiniSQL : MonoBehaviour
{
    static string version = "v1";
    static string password = "MiniSQL";
    static Dictionary<string, Hashtable> map = new Dictionary<string, Hashtable>();
    private static string _rootPath = null;
    public static string rootPath
    {
        get
        {
            if(_rootPath == null)
            {
                _rootPath = Application.persistentDataPath + "/mini_sql/" + version + "/";
                LuaHelper.CheckDirectory(_rootPath, false);
            }
            return _rootPath;
        }
    }
    private static string GetTablePath(string key)
    {
        return rootPath + key + ".dat";
    }
    public static Hashtable GetTable(string key)
    {
        var path = GetTablePath(key);
        Hashtable table = null;
        if (map.ContainsKey(path))
        {
            return map[path];
        }
        if (File.Exists(path))
        {
            try
            {
                // A file that fails to decrypt or parse is ignored and the key starts again as an
                // empty table.
                table = (Hashtable)MiniJSON.jsonDecode(CustomCryptograph.Decrypt(File.ReadAllText(path), MiniSQL.password));
            }
            catch (Exception)
            {
            }
        }
        if (table == null)
        {
            table = new Hashtable();
        }
        // __path is stored in the table itself, so it is also written into the saved JSON; key
        // "save" gives rootPath + "save.dat".
        table["__path"] = path;
        map.Add(path, table);
        return table;
    }
    public static void SaveTable(Hashtable table)
    {
        var path = (string)table["__path"];
        try
        {
            File.WriteAllText(path, CustomCryptograph.Encrypt(MiniJsonExtensions.toJson(table), MiniSQL.password));
        }
        catch (Exception ex)
        {
            Debug.LogError(ex);
        }
    }
    public void DeleteTable(string key)
    {
        var path = GetTablePath(key);
        // Removing the cached entry first means the next GetTable reloads or recreates the table
        // even if deletion fails.
        map.Remove(path);
        try {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        } catch (Exception ex) {
            Debug.LogError(ex);
        }
    }
}
