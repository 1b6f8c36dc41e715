/*
 * Static helpers exposed to Lua: a non-negative 32-bit hash of a string's characters, and a
 * lowercase hex MD5 digest of its UTF-8 bytes.
 */
using System.Text;
using System.Security.Cryptography;
using SLua;

[CustomLuaClass]
public static class GUtility
{
    public static int HashString(string str)
    {
        uint hash = 2166136261u;
        for (int i = 0; i < str.Length; i++)
        {
            hash ^= (uint)str[i];
            hash *= 16777619u;
        }

        // The mask clears the sign bit so the result is never negative, e.g. 0x80000005 becomes 5.
        return (int)hash & int.MaxValue;
    }

    public static string Md5Sum(string input)
    {
        //创建MD5对象
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        //将字符串转换为字节数组
        byte[] bytes = Encoding.UTF8.GetBytes(input);
        //得到加密后的字节数组
        byte[] hashBytes = md5.ComputeHash(bytes);
        //转换成字符串并返回
        StringBuilder sBuilder = new StringBuilder();
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // "x2" writes two lowercase hex digits per byte, so the 16-byte digest becomes 32
            // characters.
            sBuilder.Append(hashBytes[i].ToString("x2"));
        }
        return sBuilder.ToString();
    }
}
