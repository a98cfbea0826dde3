/*
 * Turns text into Base64 DES ciphertext and back for version.xml. Each call builds its own DES
 * object from one fixed key, so the helpers share no state between calls.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Telnolia.AutoPack.Lib
{
    /// <summary>
    /// version.xml 的 DES 加解密
    /// </summary>
    public static class Encrypt
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("TnAutoPk");

        public static string DesEncrypt(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Create().CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }

        public static string DesDecrypt(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(Create().CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }

        private static DES Create()
        {
            DES des = DES.Create();
            des.Key = Key;
            // The key bytes double as the IV, so DesDecrypt reverses only output made with this
            // same setup; mode and padding stay at the DES defaults (CBC, PKCS7).
            des.IV = Key;
            return des;
        }
    }
}
