using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Small helpers shared by the loader (load.cs) and the network core (core.cs).
/// </summary>
public class GameTool
{
    /// <summary>
    /// Lower-case hex MD5 of the string's UTF-8 bytes, e.g. "abc" gives
    /// "900150983cd24fb0d6963f7d28e17f72". Used for the password sent at log-on.
    /// </summary>
    public static string Md5Sum(string strToEncrypt)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(strToEncrypt);
        byte[] hashBytes;
        using (MD5 md5 = MD5.Create())
        {
            hashBytes = md5.ComputeHash(bytes);
        }
        StringBuilder hashString = new StringBuilder(hashBytes.Length * 2);
        for (int i = 0; i < hashBytes.Length; i++)
        {
            hashString.Append(hashBytes[i].ToString("x2"));
        }
        return hashString.ToString();
    }
}
