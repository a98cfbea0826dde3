/*
 * Looks in the registry for installed .NET Framework versions, and downloads and silently runs
 * runtime installers. Downloads are saved in PackHelper.Path under the given file name, and the
 * install methods run the file of that name from the same folder, so a download with the same name
 * has to come first. Failures are written to the console and returned as false rather than thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Win32;

namespace Telnolia.AutoPack.Lib
{
    /// <summary>
    /// .NET Framework 与 VC++ 运行库的检测、下载和安装
    /// </summary>
    public static class FrameworkHelper
    {
        private const string NdpKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";

        /// <summary>
        /// 是否安装了指定版本的.NET Framework，如 "4.0" 对应 NDP\v4.0
        /// </summary>
        public static bool GetDotNetVersion(string version)
        {
            using (RegistryKey ndp = Registry.LocalMachine.OpenSubKey(NdpKey))
            {
                // Matches by prefix on the NDP sub-key names, so "2.0" finds v2.0.50727; a missing
                // NDP key gives false.
                return ndp != null && ndp.GetSubKeyNames().Any(name => name.StartsWith("v" + version));
            }
        }

        /// <summary>
        /// 已安装的4.x版本号(NDP\v4\Full 的 Release)是否不低于指定值，379893 为 4.5.2
        /// </summary>
        public static bool GetDotNetVersion(int release)
        {
            using (RegistryKey full = Registry.LocalMachine.OpenSubKey(NdpKey + @"\v4\Full"))
            {
                // False when the Full key or the Release value is missing, or the value is not an
                // int; for example, Release 379892 against 379893 is false.
                return full?.GetValue("Release") is int installed && installed >= release;
            }
        }

        public static bool DownloadFramework(string url, string fileName)
        {
            try
            {
                using (WebClient web = new WebClient())
                {
                    web.DownloadFile(url, Path.Combine(PackHelper.Path, fileName));
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }

        public static bool DownloadVC(string url, string fileName)
        {
            // VC++ packages go through the same download path.
            return DownloadFramework(url, fileName);
        }

        public static bool InstallFramework(string fileName)
        {
            return RunSetup(fileName, "/q /norestart");
        }

        public static bool InstallVC(string fileName)
        {
            return RunSetup(fileName, "/install /quiet /norestart");
        }

        /// <summary>
        /// 静默运行已下载的安装包并等待结束，3010 表示成功但需重启
        /// </summary>
        private static bool RunSetup(string fileName, string arguments)
        {
            try
            {
                using (Process process = Process.Start(Path.Combine(PackHelper.Path, fileName), arguments))
                {
                    process.WaitForExit();
                    // A missing file makes Process.Start throw, so the result is false; any exit
                    // code other than these two is a failure.
                    return process.ExitCode == 0 || process.ExitCode == 3010;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return false;
            }
        }
    }
}
