/*
 * Drives the installer end to end. Each test builds a PackForm, reaches its interface through
 * UCInterface.Instance and through private fields by reflection, clicks Install, and polls the UI
 * until it settles. All HTTP goes to TestServer, set as the default proxy, which serves an
 * Update.xml, two product feeds and a zip built in memory. Dispose undoes registry changes through
 * the SOFTWARE snapshot and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Telnolia.AutoPack.Lib;
using Telnolia.AutoUpgrade.Framework;
using Xunit;

namespace Telnolia.AutoPack.Tests
{
    /// <summary>
    /// The installer's jobs through UCInterface in its PackForm, with a loopback server as the web proxy.
    /// The install folder is typed with backslashes, as MONO_IOMAP=all maps them.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// Key under which TestServer finds the package: host and path without the scheme. Package
        /// is the full URL listed in Update.xml.
        /// </summary>
        const string PackageKey = "api.example/autoupdate/lordadex/lordadex_1.0.2.zip";
        const string Package = "http://" + PackageKey;

        readonly TestServer server = new TestServer();
        readonly RegistrySnapshot software = new RegistrySnapshot("SOFTWARE");
        readonly string folder = Path.Combine(Path.GetTempPath(), "autopack-" + Guid.NewGuid().ToString("N"));
        PackForm form;

        public InstallerTests()
        {
            // WebClient and WebRequest calls now send their requests to the loopback server, which
            // reads the absolute URL from the request line.
            WebRequest.DefaultWebProxy = new WebProxy(server.Address);
            // Md5 is empty by default; the good-install test and the checksum case replace this
            // entry.
            server.Files["api.example/autoupdate/lordadex/Update.xml"] = Update("");
            server.Files["static.example/autoupdate/qunkong/controller/autoUpdater.xml"] = Item("2.1.0");
            server.Files["static.example/autoupdate/qunkong/executor/autoUpdater.xml"] = Item("3.0.1");
            server.Files[PackageKey] = Zip();
            // 运行环境已安装
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4.0").Close();
        }

        public void Dispose()
        {
            form?.Dispose();
            server.Dispose();
            software.Dispose();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void VersionIsFetchedInBothXmlForms()
        {
            UCInterface uc = new UCInterface(new Form());

            UpdateInfo info = uc.GetUpdateInfo(uc.defaultUpdateXmlUrl);
            // Update.xml has no Ver element, so 102 has to come from "1.0.2" with its dots
            // removed.
            Assert.Equal(("http://api.example/autoupdate/lordadex/Update.xml", "1.0.2", 102, Package),
                (info.UpdateUrl, info.Version, info.Ver, info.Url));

            uc.defaultUpdateXmlUrl = "http://static.example/autoupdate/qunkong/controller/autoUpdater.xml?1";
            // This is the lowercase item feed. Its query stays in UpdateUrl even though TestServer
            // ignores it, checksum fills Md5, and Ver becomes 210 from 2.1.0.
            info = uc.GetUpdateInfo(uc.defaultUpdateXmlUrl);
            Assert.Equal((uc.defaultUpdateXmlUrl, "2.1.0", 210, "http://static.example/pkg/2.1.0.zip", "md5-2.1.0"),
                (info.UpdateUrl, info.Version, info.Ver, info.Url, info.Md5));
        }

        [Fact]
        public void ProductSwitchSetsNameFolderProgramAndFetchesItsVersion()
        {
            UCInterface uc = Open();

            // Name, folder, program and feed URL are expected right after the radio change; only
            // the version label is polled.
            uc.rbControl.Checked = true;
            Assert.Equal(("群控·控制端", @"C:\Program Files (x86)\初妆群控", "控制端.exe"), (uc.labName.Text, uc.txtPath.Text, uc.executeName));
            Assert.StartsWith("http://static.example/autoupdate/qunkong/controller/autoUpdater.xml?", uc.defaultUpdateXmlUrl);
            WaitFor(() => uc.labVersion.Text == "版本：2.1.0");

            uc.rbExecute.Checked = true;
            Assert.Equal(("群控·执行端", @"C:\Program Files (x86)\初妆群控", "执行端.exe"), (uc.labName.Text, uc.txtPath.Text, uc.executeName));
            Assert.StartsWith("http://static.example/autoupdate/qunkong/executor/autoUpdater.xml?", uc.defaultUpdateXmlUrl);
            WaitFor(() => uc.labVersion.Text == "版本：3.0.1");
        }

        [Fact]
        public void InstallDownloadsUnpacksAndRecordsTheVersion()
        {
            // The real package hash, uppercase with no dashes, whereas GetMD5HashFromFile returns
            // lowercase.
            server.Files["api.example/autoupdate/lordadex/Update.xml"] = Update(BitConverter.ToString(MD5.Create().ComputeHash(server.Files[PackageKey])).Replace("-", ""));
            UCInterface uc = Open();
            // 界面只能在界面线程上改
            Control.CheckForIllegalCrossThreadCalls = true;

            Install(uc);
            WaitFor(() => Field<Panel>(uc, "panelComplete").Visible);

            // The installer is expected to add a lordadex folder under the typed path.
            string installed = Path.Combine(folder, "lordadex");
            Assert.Equal("安装完成", Field<Label>(uc, "labInfo").Text);
            Assert.Equal("program", File.ReadAllText(Path.Combine(installed, "lordadex.exe")));
            Assert.Equal("data", File.ReadAllText(Path.Combine(installed, "sub", "readme.txt")));
            // version.xml is read by reversing the writer's steps: DES-decrypt the text, then
            // deserialize VersionInfo.
            Assert.Equal("1.0.2", XmlHelper.Deserialize<VersionInfo>(Encrypt.DesDecrypt(File.ReadAllText(Path.Combine(installed, "version.xml")))).Version);
            Assert.False(File.Exists(Path.Combine(installed, "update_temp.zip")));
            Assert.False(Directory.Exists(Path.Combine(installed, "update_temp")));
        }

        [Fact]
        public void InstallStopsWhenTheDownloadFailsOrTheChecksumDiffers()
        {
            byte[] zip = server.Files[PackageKey];
            server.Files.Remove(PackageKey);
            Fails();

            server.Files[PackageKey] = zip;
            // The package now downloads, but its hash cannot match this Md5.
            server.Files["api.example/autoupdate/lordadex/Update.xml"] = Update("0123456789abcdef0123456789abcdef");
            Fails();
        }

        void Fails()
        {
            UCInterface uc = Open();
            Install(uc);
            // 更新升级失败 的提示框
            Form box = null;
            // Any open form other than the installer's own counts as the failure box; box is
            // assigned inside the lambda so it can be closed afterwards.
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form)) != null);
            box.Invoke(new Action(box.Close));
            WaitFor(() => Field<Panel>(uc, "panelComplete").Visible);

            Assert.Equal("更新升级失败,请稍后重试", Field<Label>(uc, "labInfo").Text);
            Assert.False(File.Exists(Path.Combine(folder, "lordadex", "lordadex.exe")));
            // Disposed here because the second Open replaces form, and the next box search would
            // otherwise find this old PackForm.
            form.Dispose();
        }

        [Fact]
        public void InstallDownloadsOnlyANewerVersion()
        {
            string installed = Path.Combine(folder, "lordadex");
            Directory.CreateDirectory(installed);
            // Same version as the 1.0.2 in Update.xml, written the way the installer stores it.
            File.WriteAllText(Path.Combine(installed, "version.xml"), Encrypt.DesEncrypt(XmlHelper.Serializer(new VersionInfo { Version = "1.0.2" })));
            // 安装程序旁的客户端程序
            string program = Path.Combine(Utils.CurrentPath, "lordadex.exe");
            // A shell script under the client's name writes its arguments to lordadex.exe.args,
            // which shows what the installer passed.
            File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > \"$0.args\"\n");
            // Made executable so Process.Start can run it, which needs a Unix host.
            Process.Start("chmod", "+x " + program).WaitForExit();
            try
            {
                UCInterface uc = Open();
                Install(uc);
                WaitFor(() => File.Exists(program + ".args"));

                // An equal version means the client is started with noupdate and the package is
                // never requested.
                Assert.Equal("noupdate", File.ReadAllText(program + ".args").Trim());
                Assert.DoesNotContain(PackageKey, server.Requests);
                form.Dispose();

                // 0.1.10 早于 1.0.2
                File.WriteAllText(Path.Combine(installed, "version.xml"), Encrypt.DesEncrypt(XmlHelper.Serializer(new VersionInfo { Version = "0.1.10" })));
                uc = Open();
                Install(uc);
                WaitFor(() => Field<Panel>(uc, "panelComplete").Visible);
                // Dot-stripped numbers would rank 0.1.10 (110) above 1.0.2 (102). The download is
                // required anyway, so the versions must be compared part by part.
                Assert.Contains(PackageKey, server.Requests);
            }
            finally
            {
                // The script sits in the shared base folder, so it is removed even when an
                // assertion fails.
                File.Delete(program);
                File.Delete(program + ".args");
            }
        }

        /// <summary>
        /// Resets the private statics that outlive a form, shows a new PackForm, and waits until
        /// the default product's 1.0.2 from Update.xml is displayed.
        /// </summary>
        UCInterface Open()
        {
            // 每个安装程序进程只安装一次
            typeof(UCInterface).GetField("isContinue", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            // Cleared too, so no version from an earlier test carries over.
            typeof(UCInterface).GetField("localVersion", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            form = new PackForm();
            form.Show();
            UCInterface uc = UCInterface.Instance;
            WaitFor(() => uc.labVersion.Text == "版本：1.0.2");
            return uc;
        }

        void Install(UCInterface uc)
        {
            // Slashes become backslashes; for example, /tmp/autopack-x becomes \tmp\autopack-x.
            uc.txtPath.Text = folder.Replace('/', '\\');
            Field<Button>(uc, "btnInstall").PerformClick();
        }

        /// <summary>
        /// Polls with DoEvents so the form's messages and Invoke calls run on this thread, and
        /// fails after 30 seconds.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Reads a private instance field by name; with a wrong name GetField returns null and the
        /// call throws.
        /// </summary>
        static T Field<T>(UCInterface uc, string name)
        {
            return (T)typeof(UCInterface).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc);
        }

        static byte[] Update(string md5)
        {
            return Encoding.UTF8.GetBytes("<UpdateInfo><UpdateUrl>http://api.example/autoupdate/lordadex/Update.xml</UpdateUrl>"
                + "<Version>1.0.2</Version><Url>" + Package + "</Url><Md5>" + md5 + "</Md5></UpdateInfo>");
        }

        /// <summary>
        /// Builds the item feed for a version, with url and checksum derived from it; for example,
        /// 2.1.0 gives md5-2.1.0.
        /// </summary>
        static byte[] Item(string version)
        {
            return Encoding.UTF8.GetBytes("<item><version>" + version + "</version><url>http://static.example/pkg/" + version + ".zip</url>"
                + "<checksum algorithm=\"MD5\">md5-" + version + "</checksum></item>");
        }

        static byte[] Zip()
        {
            using (MemoryStream memory = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(memory, ZipArchiveMode.Create))
                {
                    // One entry at the root and one in a sub-folder, so extraction has to create
                    // directories.
                    Write(zip, "lordadex.exe", "program");
                    Write(zip, "sub/readme.txt", "data");
                }
                // ToArray runs after the archive is disposed, which writes the zip's central
                // directory; read earlier, the bytes would be incomplete.
                return memory.ToArray();
            }
        }

        static void Write(ZipArchive zip, string name, string text)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
            {
                writer.Write(text);
            }
        }
    }
}
