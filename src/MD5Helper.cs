/*
 * Hashes the UTF-8 bytes of a string with MD5 and returns the digest as 32 lowercase hex
 * characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Data;

namespace ZalteVex.Zenvarel
{
    public class MD5Helper
    {
        public static string md5(string s)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] t = Encoding.UTF8.GetBytes(s);
            t = md5.ComputeHash(t);
            md5.Clear();
            string ret = "";
            for (int i = 0; i < t.Length; i++)
            {
                // Hex output has no leading zero, so padding turns 0x0A from "a" into "0a".
                ret += Convert.ToString(t[i], 16).PadLeft(2, '0');
            }
            return ret.PadLeft(32, '0');
        }
    }
}
