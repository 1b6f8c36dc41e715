/*
 * Encrypts and decrypts by XOR-ing each byte with the UTF-8 bytes of a key, repeating the key
 * along the data. Because XOR undoes itself, the byte-array Encrypt and Decrypt perform the same
 * in-place operation. The string versions add UTF-8 encoding and Base64 around that step, and the
 * Lua-named methods forward to them. The key must be non-empty, since the modulo by its length
 * throws DivideByZeroException otherwise.
 */
using System;
using System.Text;
using SLua;

/// <summary>
/// 自定义脚本加密
/// </summary>
[CustomLuaClass]
public class CustomCryptograph
{
    /// <summary>
    /// 字符串解密
    /// </summary>
    /// <param name="s">被解密的字符串</param>
    /// <returns></returns>
    public static string Decrypt(string s, string key)
    {
        // The input must be valid Base64 produced by Encrypt(string, string); otherwise
        // FromBase64String throws FormatException.
        byte[] orgStrb = System.Convert.FromBase64String(s);
        Decrypt(orgStrb, key);
        return System.Text.Encoding.UTF8.GetString(orgStrb);
    }

    /// <summary>
    /// 字节数组解密
    /// </summary>
    /// <param name="orgStrb"></param>
    public static void Decrypt(byte[] orgStrb, string key)
    {
        //将key字符串转换为字符byte[]数组
        System.Text.Encoding encodingKey = System.Text.Encoding.UTF8;
        byte[] encKey = encodingKey.GetBytes(key);

        for (int i = 0; i < orgStrb.Length; i++)
        {
            // Key byte index cycles: with key "ab" the bytes at 0, 1, 2 are XOR-ed with 0x61,
            // 0x62, 0x61.
            orgStrb[i] ^= encKey[i % encKey.Length];
        }
    }

    /// <summary>
    /// 加密，传入需要加密的字节数组
    /// </summary>
    /// <param name="bs"></param>
    public static void Encrypt(byte[] bs, string key)
    {
        //将key字符串转换为字符byte[]数组
        System.Text.Encoding encodingKey = System.Text.Encoding.UTF8;
        byte[] encKey = encodingKey.GetBytes(key);

        for (int i = 0; i < bs.Length; i++)
        {
            bs[i] ^= encKey[i % encKey.Length];
        }
    }

    /// <summary>
    /// 字符串加密
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static string Encrypt(string s, string key)
    {
        byte[] bs = System.Text.Encoding.UTF8.GetBytes(s);
        Encrypt(bs, key);
        // Base64 keeps the XOR result, which may not be valid UTF-8, safe to carry as text.
        return Convert.ToBase64String(bs);
    }

    public static string EncryptLua(string s, string key)
    {
        return Encrypt(s, key);
    }

    public static string DecryptLua(string s, string key)
    {
        return Decrypt(s, key);
    }
}
