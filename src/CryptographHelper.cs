using System.Security.Cryptography;
using System.Text;

public static class CryptographHelper
{
    /// <summary>
    /// Lower-case hex MD5, the form AppConfig's md5 lists hold.
    /// </summary>
    public static string Md5Bytes(byte[] bytes)
    {
        var hashBytes = MD5.HashData(bytes);
        var sBuilder = new StringBuilder();
        for (int i = 0; i < hashBytes.Length; i++)
        {
            sBuilder.Append(hashBytes[i].ToString("x2"));
        }
        return sBuilder.ToString();
    }
}
