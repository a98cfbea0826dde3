/*
 * Shared, writable folder where downloads are saved; it starts as the temp folder.
 */
namespace Telnolia.AutoPack.Lib
{
    public static class PackHelper
    {
        /// <summary>
        /// 选定安装位置之前的默认文件生成路径
        /// </summary>
        public static string Path = System.IO.Path.GetTempPath();
    }
}
