/*
 * Extracts a zip into a folder; ExtractToDirectory throws if an extracted file already exists
 * there.
 */
using System.IO.Compression;

namespace Telnolia.AutoPack.Lib
{
    public static class ZipHelper
    {
        /// <summary>
        /// 解压zip文件到指定目录
        /// </summary>
        public static void UnZip(string zipFile, string folder)
        {
            ZipFile.ExtractToDirectory(zipFile, folder);
        }
    }
}
