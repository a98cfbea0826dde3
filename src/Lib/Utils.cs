/*
 * Gives the installer's own folder and a file's MD5 digest as hex text.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Telnolia.AutoPack.Lib
{
    public static class Utils
    {
        /// <summary>
        /// 安装程序自身所在目录
        /// </summary>
        public static string CurrentPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// 文件的MD5(十六进制小写)
        /// </summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            using (FileStream file = File.OpenRead(fileName))
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter gives dash-separated byte pairs such as "AB-01"; removing the
                // dashes and lowercasing leaves 32 hex characters.
                return BitConverter.ToString(md5.ComputeHash(file)).Replace("-", "").ToLower();
            }
        }
    }
}
