/*
 * A borderless installer control: on load it fetches an update descriptor on a background thread,
 * and the install button checks the chosen folder, builds the install paths, then starts a worker
 * thread that installs missing runtimes before it downloads the package. The package zip is
 * fetched asynchronously with WebClient; the completion handler checks the optional MD5, unzips to
 * a temp folder, copies the files into the install folder, writes the new version to the encrypted
 * version.xml and shows the completion panel. Static fields (paths, local and server versions,
 * isContinue) carry state between the UI thread, the worker threads and the download callbacks, so
 * the paths must be set before Install runs. The radio buttons switch the executable, the default
 * folder and the descriptor URL, then fetch the descriptor again. The remaining handlers drag the
 * window by its background image, keep the window region rounded and handle the close and start
 * buttons.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Telnolia.AutoPack.Lib;
using Telnolia.AutoUpgrade.Framework;
using Microsoft.Win32;


namespace Telnolia.AutoPack
{
    public partial class UCInterface : UserControl
    {
        /// <summary>
        /// Set by the constructor to the most recently built instance.
        /// </summary>
        public static UCInterface Instance;

        /// <summary>
        /// Gates the launch step in DownloadFiles. It becomes true when the server version is not
        /// newer than the local one, or after a downloaded package has been processed. It is never
        /// reset to false.
        /// </summary>
        static bool isContinue = false;
        /// <summary>
        /// Cached local version. Once loaded from version.xml it is not read again, even if a later
        /// install points at another folder.
        /// </summary>
        static VersionInfo localVersion = null;
        /// <summary>
        /// Written by the descriptor-fetch threads and read by DownloadFiles and the
        /// download-completed handler. Whichever fetch assigns it last provides the version that
        /// gets installed.
        /// </summary>
        static UpdateInfo serverVersion = null;
        //文件生成路径
        static string app = PackHelper.Path;
        /// <summary>
        /// Install-dependent paths. They stay empty until btnInstall_Click derives them from the
        /// chosen folder.
        /// </summary>
        static string localFile = "";
        static string zip_temp = "";
        static string unzip_temp = "";
        static string executeFile = "";

        /// <summary>
        /// 安装包启动的可执行程序名称
        /// </summary>
        public string executeName = "lordadex.exe";

        /// <summary>
        /// 框架程序的下载地址
        /// </summary>
        public string FrameWorkDownloadUrl = "https://download.microsoft.com/download/E/2/1/E21644B5-2DF2-47C2-91BD-63C560427900/NDP452-KB2901907-x86-x64-AllOS-ENU.exe";
        /// <summary>
        /// Download location for the VC++ runtime setup. Install uses it only when labName contains
        /// the client text it checks for.
        /// </summary>
        public string VC2013DownloadUrl = "http://static.example/setup/vcredist_x86.exe";
        /// <summary>
        /// 框架安装包名称
        /// </summary>
        public string exeName = "NDP452-KB2901907-x86-x64-AllOS-ENU.exe";

        /// <summary>
        /// Default text for the completion panel. Failures in the download-completed handler
        /// replace it.
        /// </summary>
        public string FinishTips = "安装完成";

        /// <summary>
        /// 默认文件安装路径
        /// </summary>
        public string InitialPath = "C:\\Program Files (x86)\\lordadex";

        /// <summary>
        /// 窗体背景图
        /// </summary>
        public Image BackgroundPicture = Properties.Resources.back;

        /// <summary>
        /// The descriptor fetched on load. Both radio handlers overwrite it.
        /// </summary>
        public string defaultUpdateXmlUrl = "http://api.example/autoupdate/lordadex/Update.xml";

        /// <summary>
        /// Host form. It is moved by the drag handlers, and its Resize event decides whether the
        /// rounded region applies.
        /// </summary>
        private Form _form;

        /// <summary>
        /// Set to true by GetUpdateInfo once a non-empty descriptor arrives, and reset by the radio
        /// handlers. btnInstall_Click refuses to install while it is false.
        /// </summary>
        private bool UpdateInfoFlag = false;

        /// <summary>
        /// Builds the designer layout and attaches to the host form. Any exception is only shown in
        /// a message box, so a half-built control can still be returned.
        /// </summary>
        public UCInterface(Form form)
        {
            try
            {
                // Assigned before InitializeComponent, so Instance is set even if layout
                // construction throws.
                Instance = this;
                InitializeComponent();
                //把labVersion挂在picturebox控件上
                labVersion.Parent = picBack;
                // With picBack as the parent, Transparent lets the background picture show through
                // the label instead of the panel colour.
                labVersion.BackColor = Color.Transparent;

                _form = form;
                // Resize drives Form_Resize, which adds or removes the rounded corner region.
                _form.Resize += Form_Resize;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                MessageBox.Show("******************" + e.ToString());
            }
        }

        /// <summary>
        /// Shows the message with this control as the owner, so the box stays in front of the
        /// installer.
        /// </summary>
        public void ShowMessage(string str)
        {
            MessageBox.Show(this, str);
        }


        /// <summary>
        /// Replaces the path text only when the user confirms with OK; a cancelled dialog leaves
        /// the text unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                fbd.Description = "请选择文件路径";
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    txtPath.Text = fbd.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("选择文件夹错误：" + ex.ToString());
            }
        }

        /// <summary>
        /// Full path of the executable that btnStart opens, set during install to the install
        /// folder plus executeName.
        /// </summary>
        private string StartApp = "";
        //安装程序
        private void btnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in this order: agreement accepted, then a non-empty path with
                // descriptor loaded. A non-empty path without a descriptor gets the network
                // message. An empty path with a loaded descriptor does nothing at all.
                if (ckbAccept.Checked)
                {
                    if (txtPath.Text != "" && UpdateInfoFlag)
                    {
                        // Runs before path validation, so the registry change happens even if the
                        // path is then rejected.
                        DisableFipsPolicy();
                        //验证输入的文件保存路径是否合法
                        Regex reg = new Regex(@"^([a-zA-Z]:\\)?[^\/\:\*\?\""\<\>\|\,]*$");
                        if (!reg.Match(txtPath.Text).Success)
                        {
                            MessageBox.Show("非法的文件保存路径，请重新选择或输入！");
                            return;
                        }
                        else
                        {
                            //获取指定的文件保存路径，并跟去文件名创建路径
                            string folder = txtPath.Text + "/" + executeName.Replace(".exe", "") + "/";
                            if (!Directory.Exists(folder))
                            {
                                try
                                {
                                    // Directory creation failures, such as no write permission or
                                    // an invalid name, are reported with the same invalid-path
                                    // message.
                                    Directory.CreateDirectory(folder);
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("非法的文件保存路径，请重新选择或输入！");
                                    return;
                                }
                            }
                            // Every derived path below depends on app. They must all be set before
                            // Install, because the worker thread and the download callbacks read
                            // them from static fields.
                            app = folder;

                            StartApp = Path.Combine(app, executeName);

                            localFile = Path.Combine(app, "version.xml");
                            zip_temp = Path.Combine(app, "update_temp.zip");
                            unzip_temp = Path.Combine(app, "update_temp");
                            // Unlike StartApp, this path is based on Utils.CurrentPath rather than
                            // the install folder. DownloadFiles checks and launches this file.
                            executeFile = Path.Combine(Utils.CurrentPath, executeName);

                            panelInstall.Visible = false;
                            panelPassbar.Visible = true;

                            // Returns right away; the work runs on a background thread.
                            Install();
                        }
                    }
                    else if (!UpdateInfoFlag)
                    {
                        MessageBox.Show(this, "版本信息未获取完成，请检查网络状态");
                    }
                }
                else
                {
                    MessageBox.Show(this, "请阅读并同意用户协议！");
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// Sets the FIPS algorithm policy "Enabled" value to 0 under both the current control set
        /// and ControlSet001, only where the value exists and is not already 0. Opening the keys
        /// for writing needs access to HKEY_LOCAL_MACHINE. An exception shows its message and skips
        /// the rest, including the second key, and the install then carries on.
        /// </summary>
        public static void DisableFipsPolicy()
        {

            try
            {
                // The true argument opens the key writable; without write access OpenSubKey throws
                // and control jumps to the catch.
                RegistryKey regBoot = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Lsa\FipsAlgorithmPolicy", true);
                if (regBoot != null)
                {
                    if (IsRegeditKeyExist(regBoot, "Enabled"))
                    {
                        // Checking that the value exists first keeps GetValue from returning null
                        // here before ToString is called.
                        if (regBoot.GetValue("Enabled").ToString() != "0")
                        {
                            regBoot.SetValue("Enabled", 0);
                        }
                    }
                }
                regBoot?.Close();

                RegistryKey regBoot02 = Registry.LocalMachine.OpenSubKey(@"SYSTEM\ControlSet001\Control\Lsa\FipsAlgorithmPolicy", true);
                if (regBoot02 != null)
                {
                    if (IsRegeditKeyExist(regBoot02, "Enabled"))
                    {
                        if (regBoot02.GetValue("Enabled").ToString() != "0")
                        {
                            regBoot02.SetValue("Enabled", 0);
                        }
                    }
                }
                regBoot02?.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Linear scan of the value names under the key. The == test is ordinal and case-sensitive,
        /// so "enabled" would not match "Enabled".
        /// </summary>
        static bool IsRegeditKeyExist(RegistryKey RegBoot, string RegKeyName)
        {
            foreach (string key in RegBoot.GetValueNames())
            {
                if (key == RegKeyName)
                {
                    return true;//注册表存在.返回真
                }
            }
            return false;
        }

        /// <summary>
        /// 判断一个注册表项是否存在可自动判断RegKeyName是否存在多级子注册表
        /// </summary>
        /// <param name="RegBoot">根注册表地址</param>
        /// <param name="ItemName">子级注册表名称 mulu1\mulu2\mulu3\\Refno</param>
        /// <returns></returns>
        static bool IsRegeditItemExist(RegistryKey RegBoot, string ItemName)
        {
            //判断ItemName中是否有斜线要拆分
            if (ItemName.IndexOf(@"\") > -1)
            {
                // Peels off one path segment per call. For "a\b\c" it opens "a" and recurses with
                // "b\c", then opens "b" and recurses with "c". There it looks for a value named
                // "c" under key "b", so the last segment is treated as a value name, not a subkey.
                string[] newstr = ItemName.Split(new char[] { '\\' });

                RegistryKey newbm = RegBoot.OpenSubKey(newstr[0]);
                string newItemName = "";
                for (int i = 1; i < newstr.Length; i++)
                {
                    newItemName += newstr[i];
                    if (i != newstr.Length - 1)
                    {
                        newItemName += @"\";
                    }
                }

                return IsRegeditItemExist(newbm, newItemName);
            }
            else
            {
                foreach (string key in RegBoot.GetValueNames())
                {
                    if (key == ItemName)
                    {
                        return true;//注册表存在.返回真
                    }
                }
                return false;
            }

        }

        #region 运行库检测
        /// <summary>
        /// 查询指定产品的安装状态
        /// </summary>
        /// <param name="product">产品代码</param>
        /// <returns>已安装返回5</returns>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        static extern int MsiQueryProductStateW(string product);

        /// <summary>
        /// 判断是否为环境存在
        /// </summary>
        /// <returns></returns>
        public static bool CheckMsi()
        {
            // vc++2013
            string product = "{13A4EE12-23EA-3371-91EE-EFB36DDFFF3E}";
            // The product code is the VC++ 2013 runtime (see the comment above). A result of 5 is
            // Windows Installer's INSTALLSTATE_DEFAULT, meaning installed; every other state
            // counts as missing.
            var state = MsiQueryProductStateW(product);
            // 已安装的状态为5
            return state == 5;
        }
        #endregion

        /// <summary>
        /// Starts the fake progress timer, then runs the runtime checks and the file download on a
        /// background thread so the UI stays responsive. Worker-thread UI updates go through
        /// Invoke.
        /// </summary>
        private void Install()
        {
            // The timer raises pbRate in 500 ms steps while the runtimes are handled. It is
            // stopped only on the framework paths; on the direct path it keeps running, and
            // download progress overwrites its value.
            timer1.Enabled = true;

            Thread thread = new Thread(() =>
            {
                try
                {
                    // The VC++ runtime is needed only for the client whose name text matches here.
                    // A failed download skips the install silently and the steps below continue.
                    if (labName.Text.Contains("下单客户端") && !CheckMsi())
                    {
                        Invoke(new Action(() => labMessage.Text = "进度显示：检测到没有支持程序运行的环境依赖，开始安装运行环境"));
                        Console.WriteLine("未安装VC++2013，开始安装");
                        if (FrameworkHelper.DownloadVC(VC2013DownloadUrl, "vcredist_x86.exe"))
                        {
                            FrameworkHelper.InstallVC("vcredist_x86.exe");
                            Console.WriteLine("VC++2013安装完成");
                        }
                    }

                    // First tier: with no 4.0 framework at all, the framework package is
                    // downloaded and installed. DownloadFiles runs only if the re-check afterwards
                    // finds the framework.
                    if (!FrameworkHelper.GetDotNetVersion("4.0"))
                    {
                        Invoke(new Action(() => labMessage.Text = "进度显示：检测到没有支持程序运行的环境依赖，开始安装运行环境"));
                        Thread.Sleep(200);
                        Invoke(new Action(() => labMessage.Text = "进度显示：开始下载运行环境"));
                        Console.WriteLine("开始下载Framework" + FrameWorkDownloadUrl + "  " + exeName);
                        bool downloaded = FrameworkHelper.DownloadFramework(FrameWorkDownloadUrl, exeName);
                        Console.WriteLine(downloaded.ToString());

                        if (downloaded)
                        {
                            Invoke(new Action(() => labMessage.Text = "进度显示：运行环境下载完成开始安装"));
                            bool installed = FrameworkHelper.InstallFramework(exeName);
                            if (installed)
                            {
                                Invoke(new Action(() => labMessage.Text = "进度显示：运行环境安装中......"));
                                // If the installer reports success but the re-check still fails,
                                // the thread ends without downloading files and without stopping
                                // timer1.
                                if (FrameworkHelper.GetDotNetVersion("4.0"))
                                {
                                    Invoke(new Action(() => pbRate.Value = pbRate.Maximum));
                                    Invoke(new Action(() => labMessage.Text = "进度显示：运行环境安装完成"));

                                    // The timer is stopped before the bar is reset so the next
                                    // tick does not push it up again, and download progress starts
                                    // from the minimum.
                                    Invoke(new Action(() => timer1.Enabled = false));
                                    Invoke(new Action(() => pbRate.Value = pbRate.Minimum));
                                    DownloadFiles();
                                }
                            }
                            else
                            {

                                Invoke(new Action(() => labMessage.Text = "进度显示：安装失败"));
                            }
                        }
                        else
                        {
                            Invoke(new Action(() => labMessage.Text = "下载失败,请检查网络状态"));

                            Invoke(new Action(() => timer1.Enabled = false));
                            Invoke(new Action(() => pbRate.Value = pbRate.Maximum));
                        }
                    }
                    else if (!labName.Text.Contains("初 妆 助 手") && !FrameworkHelper.GetDotNetVersion(379893))
                    {
                        Invoke(new Action(() => labMessage.Text = "进度显示：检测到没有支持程序运行的环境依赖，开始安装运行环境"));
                        Thread.Sleep(200);
                        Invoke(new Action(() => labMessage.Text = "进度显示：开始下载运行环境"));
                        Console.WriteLine("开始下载Framework" + FrameWorkDownloadUrl + "  " + exeName);
                        bool downloaded = FrameworkHelper.DownloadFramework(FrameWorkDownloadUrl, exeName);
                        Console.WriteLine(downloaded.ToString());

                        if (downloaded)
                        {
                            Invoke(new Action(() => labMessage.Text = "进度显示：运行环境下载完成开始安装"));
                            bool installed = FrameworkHelper.InstallFramework(exeName);
                            if (installed)
                            {
                                Invoke(new Action(() => labMessage.Text = "进度显示：运行环境安装中......"));
                                if (FrameworkHelper.GetDotNetVersion(379893))
                                {
                                    Invoke(new Action(() => pbRate.Value = pbRate.Maximum));
                                    Invoke(new Action(() => labMessage.Text = "进度显示：运行环境安装完成"));

                                    Invoke(new Action(() => timer1.Enabled = false));
                                    Invoke(new Action(() => pbRate.Value = pbRate.Minimum));
                                    DownloadFiles();
                                }
                            }
                            else
                            {
                                Invoke(new Action(() => labMessage.Text = "进度显示：安装失败"));
                            }
                        }
                        else
                        {
                            Invoke(new Action(() => labMessage.Text = "下载失败,请检查网络状态"));

                            Invoke(new Action(() => timer1.Enabled = false));
                            Invoke(new Action(() => pbRate.Value = pbRate.Maximum));
                        }
                    }
                    else
                    {
                        // Runtimes are already fine: reset the bar and go straight to the download
                        // step. The timer stays enabled.
                        Invoke(new Action(() => pbRate.Value = pbRate.Minimum));
                        DownloadFiles();
                    }
                }
                catch (Exception ex)
                {
                    // Shown from the worker thread, so the box is not owned by the installer
                    // window.
                    MessageBox.Show(ex.ToString());
                }
            });
            // A background thread does not keep the process alive, so Application.Exit is not
            // blocked by a running install.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs on the Install worker thread. It ensures version.xml exists, loads the local
        /// version, and compares it with the server version. If the server version is newer it
        /// starts an async download whose completion handler finishes the work; otherwise it
        /// launches the executable straight away.
        /// </summary>
        public void DownloadFiles()
        {
            try
            {
                bool appMissing = false;
                // Captured before anything is downloaded. It decides whether the launch passes "
                // noupdate": only an executable that existed beforehand gets that argument.
                if (!File.Exists(executeFile)) //判断客户端程序是否存在
                    appMissing = true;
                if (!File.Exists(localFile))
                {
                    //当本地没有任何文件时.默认为0.0.0.0
                    localVersion = new VersionInfo();
                    localVersion.Version = "0.0.0.0";
                    File.WriteAllText(localFile, Encrypt.DesEncrypt(XmlHelper.Serializer<VersionInfo>(localVersion)));
                }

                if (localVersion == null)
                    localVersion = XmlHelper.Deserialize<VersionInfo>(Encrypt.DesDecrypt(File.ReadAllText(localFile)));

                //获取最新的更新文件替换老的更新文件
                if (serverVersion != null && localVersion != null)
                {
                    if (new Version(serverVersion.Version) > new Version(localVersion.Version))
                    {
                        Invoke(new Action(() => labMessage.Text = "进度显示：开始下载文件"));
                        WebClient client = new WebClient();
                        // Handlers are attached before DownloadFileAsync starts so no progress or
                        // completion event is missed. The completion handler runs after this
                        // method has returned.
                        client.DownloadFileCompleted += Client_DownloadFileCompleted;
                        client.DownloadProgressChanged += Client_DownloadProgressChanged;
                        //下载服务器上的更新程序压缩包
                        client.DownloadFileAsync(new Uri(serverVersion.Url), zip_temp);
                    }
                    else
                        isContinue = true;
                }

                // When a download has just started, isContinue is still false on first use, so
                // nothing is launched here; the completion handler takes over. The handler sets
                // isContinue but does not call this method again.
                if (isContinue)
                {
                    if (File.Exists(executeFile))
                    {
                        string arguments = "";
                        if (appMissing == false)
                        {
                            arguments = " noupdate";
                        }
                        // Launch failures in bringing the window forward are ignored.
                        // MainWindowHandle may not be ready this early after start, so the switch
                        // can have no effect.
                        var process = Process.Start(executeFile, arguments);
                        try
                        {
                            SwitchToThisWindow(process.MainWindowHandle, true);
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        MessageBox.Show("缺少关键文件，程序无法启动");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载文件错误：" + ex.ToString());
            }

        }

        /// <summary>
        /// Fetches the descriptor with up to five attempts while the response is empty, then pulls
        /// fields out with regular expressions. It always returns an UpdateInfo instance, even
        /// after an error, with only the fields parsed before the error filled in.
        /// </summary>
        public UpdateInfo GetUpdateInfo(string url)
        {
            UpdateInfo uinfo = new UpdateInfo();
            try
            {
                WebClient web = new WebClient();
                web.Encoding = Encoding.UTF8;

                int tries = 0;
                string xml = "";
                do
                {
                    tries++;
                    // A network error throws out of the loop at once; only empty responses are
                    // retried.
                    xml = web.DownloadString(url);
                } while (string.IsNullOrEmpty(xml) && tries < 5);

                if (!string.IsNullOrEmpty(xml))
                {
                    // Set before parsing, so a descriptor whose version fails to parse still
                    // enables the install button.
                    UpdateInfoFlag = true;
                    // Two descriptor layouts are recognised: one containing "item" with lowercase
                    // tags and an MD5 checksum element, and a PascalCase layout that carries its
                    // own UpdateUrl.
                    if (xml.Contains("item"))
                    {
                        uinfo.UpdateUrl = url;
                        uinfo.Version = Regex.Match(xml, @"<version>(.+?)</version>").Groups[1].Value;
                        uinfo.Ver = int.Parse(uinfo.Version.Replace(".", ""));
                        uinfo.Url = Regex.Match(xml, @"<url>(.+?)</url>").Groups[1].Value;
                        uinfo.Md5 = Regex.Match(xml, @"<checksum algorithm=""MD5"">(.+?)</checksum>").Groups[1].Value;

                    }
                    else
                    {
                        uinfo.UpdateUrl = Regex.Match(xml, @"<UpdateUrl>(.+?)</UpdateUrl>").Groups[1].Value;
                        uinfo.Version = Regex.Match(xml, @"<Version>(.+?)</Version>").Groups[1].Value;
                        uinfo.Url = Regex.Match(xml, @"<Url>(.+?)</Url>").Groups[1].Value;
                        uinfo.Ver = int.Parse(uinfo.Version.Replace(".", ""));
                        uinfo.Md5 = Regex.Match(xml, @"<Md5>(.+?)</Md5>").Groups[1].Value;
                    }
                }
                else
                {
                    UpdateInfoFlag = false;
                    MessageBox.Show(this, xml);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return uinfo;
        }

        #region 客户端下载事件
        /// <summary>
        /// Raised by WebClient for the async download. Invoke moves the updates to the UI thread.
        /// The percentage 0–100 fits the bar's default range.
        /// </summary>
        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            Invoke(new Action(() =>
            {
                pbRate.Value = e.ProgressPercentage;
                labMessage.Text = "进度显示：开始下载文件";
                labRate.Text = string.Format("{0}%", e.ProgressPercentage);
            }));
        }

        /// <summary>
        /// Finishes the package install after the async download. It rethrows any download error,
        /// verifies the MD5 when the descriptor gave one, unzips, copies into app and stores the
        /// new version. Temp files are always removed and the completion panel always shown, with
        /// tips describing the outcome.
        /// </summary>
        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            string tips = FinishTips;
            #region MyRegion
            try
            {
                if (e.Error != null)
                    throw e.Error;
                Invoke(new Action(() => labMessage.Text = "进度显示：软件下载安装完成"));
                Invoke(new Action(() => labRate.Text = ""));
                // If no zip exists and there was no error, nothing is installed and tips keep the
                // FinishTips text.
                if (File.Exists(zip_temp))
                {
                    // Without a checksum the package is installed unverified. A failure here is
                    // reported inside this block, and isContinue is still set afterwards.
                    if (string.IsNullOrEmpty(serverVersion.Md5))
                    {
                        try
                        {
                            ZipHelper.UnZip(zip_temp, unzip_temp);
                            //解压下载的zip文件到unzip_temp目录，并且拷贝指定文件到安装路径
                            CopyDirectory(unzip_temp, app);

                            // The version is saved only after the copy succeeds, so an interrupted
                            // copy leaves the old version in version.xml and the next run
                            // downloads again.
                            localVersion.Version = serverVersion.Version;

                            File.WriteAllText(localFile, Encrypt.DesEncrypt(XmlHelper.Serializer<VersionInfo>(localVersion)));
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("网络环境异常，请稍后重试");
                            tips = "更新升级失败,请稍后重试";
                        }
                        isContinue = true;
                    }
                    else
                    {
                        // Hash strings are compared case-insensitively, so "ABC1…" and "abc1…"
                        // match.
                        string md5 = Utils.GetMD5HashFromFile(zip_temp);
                        if (string.Equals(md5, serverVersion.Md5, StringComparison.OrdinalIgnoreCase))
                        {
                            ZipHelper.UnZip(zip_temp, unzip_temp);
                            //解压下载的zip文件到unzip_temp目录，并且拷贝指定文件到安装路径
                            CopyDirectory(unzip_temp, app);

                            localVersion.Version = serverVersion.Version;

                            File.WriteAllText(localFile, Encrypt.DesEncrypt(XmlHelper.Serializer<VersionInfo>(localVersion)));
                            isContinue = true;
                        }
                        else
                        {
                            tips = "下载的更新文件不一致,请稍后尝试更新";
                            // This throw goes to the outer catch, which replaces the mismatch text
                            // in tips with the generic failure text.
                            throw new Exception("下载的更新文件不一致,请稍后再尝试更新升级");
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("更新升级失败:\r\n\t" + e1.Message);
                tips = "更新升级失败,请稍后重试";
            }
            finally
            {
                //如果下载文件存在就删除文件
                DeleteTemp();
                // ShowComplete touches controls, so it is marshalled to the UI thread with the
                // final tips text.
                Invoke(new Action<string>(ShowComplete), tips);
            }
            #endregion
        }

        /// <summary>
        /// Swaps the progress panel for the completion panel. It must run on the UI thread.
        /// </summary>
        public void ShowComplete(string str)
        {
            panelPassbar.Visible = false;
            panelComplete.Visible = true;
            labInfo.Text = str;
        }

        /// <summary>
        /// Removes the temp folder, the downloaded zip, and app + "_". Because app ends with "/",
        /// that last entry is an item named "_" inside the install folder, for example
        /// "C:\Apps/tool/_". Each removal is tried separately and failures are ignored.
        /// </summary>
        private static void DeleteTemp()
        {
            string[] deleteFiles = { unzip_temp, zip_temp, app + "_" };
            foreach (string file in deleteFiles)
            {
                try
                {
                    if (Directory.Exists(file))
                        Directory.Delete(file, true);
                    else if (File.Exists(file))
                        File.Delete(file);
                }
                catch { }
            }
        }

        /// <summary>
        /// 递归复制文件夹及文件
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="destPath"></param>
        public static void CopyDirectory(string srcPath, string destPath)
        {
            // The destination root must already exist; only subfolders are created here. Existing
            // files with the same name are overwritten.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(srcPath);
                FileSystemInfo[] fileinfo = dir.GetFileSystemInfos();  //获取目录下（不包含子目录）的文件和子目录
                foreach (FileSystemInfo i in fileinfo)
                {
                    if (i is DirectoryInfo)     //判断是否文件夹
                    {
                        if (!Directory.Exists(destPath + "\\" + i.Name))
                        {
                            Directory.CreateDirectory(destPath + "\\" + i.Name);   //目标目录下不存在此文件夹即创建子文件夹
                        }
                        CopyDirectory(i.FullName, destPath + "\\" + i.Name);    //递归调用复制子文件夹
                    }
                    else
                    {
                        File.Copy(i.FullName, destPath + "\\" + i.Name, true);      //不是文件夹即复制文件，true表示可以覆盖同名文件
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack, so the caller's catch decides the message
                // shown.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Throws if the value would pass Maximum; timer1_Tick checks this before calling.
        /// </summary>
        public void AddProgress()
        {
            pbRate.Value++;
        }

        /// <summary>
        /// Ticks every 500 ms on the UI thread. With the bar's default maximum of 100, a bar
        /// starting at 0 fills after about 50 s and then stays full.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (pbRate.Value + 1 > pbRate.Maximum)
                {
                    return;
                }
                else//进度条设置
                {
                    AddProgress();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Opens the installed program only while the button still shows its designer caption, then
        /// exits the installer in every case that does not throw.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnStart.Text == "立即打开")
                {
                    Process.Start(StartApp);
                }
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// The rounded region fits only the normal window. Clearing it when the window is maximised
        /// or minimised gives back the full rectangle.
        /// </summary>
        private void Form_Resize(object sender, EventArgs e)
        {
            if (_form.WindowState == FormWindowState.Normal)
            {
                SetWindowRegion();
            }
            else
            {
                this.Region = null;
            }
        }

        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        public static extern bool SetForegroundWindow(IntPtr hWnd); //获得窗体焦点

        /// <summary>
        /// Used by DownloadFiles to bring the launched program's window forward.
        /// </summary>
        [DllImport("user32.dll")]

        public static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);

        /// <summary>
        /// Clips the control to a rounded rectangle of its current size, so it must be recalculated
        /// after each resize.
        /// </summary>
        public void SetWindowRegion()
        {
            try
            {
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                // Passing 10 as radius makes each corner arc a 10×10 box, so the visible corner
                // radius is 5 pixels.
                GraphicsPath formPath = GetRoundedRectPath(rect, 10);
                this.Region = new Region(formPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("绘制窗体错误：" + ex.ToString());
            }
        }

        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // For a 720×450 control the four arc boxes start at (0,0), (710,0), (710,440) and
            // (0,440). Each one sweeps 90 degrees, clockwise from the top-left corner, and
            // CloseFigure draws the straight edges between them.
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();

            // 左上角
            path.AddArc(arcRect, 180, 90);

            // 右上角
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);

            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Shows the default folder and starts the first descriptor fetch. The designer checks
        /// rbExecute before attaching its CheckedChanged handler, so this load-time fetch uses the
        /// initial URL rather than the executor URL.
        /// </summary>
        private void UCInterface_Load(object sender, EventArgs e)
        {
            // This static setting turns off the cross-thread check for every control in the
            // process; the worker threads rely on it when they touch UI or show message boxes.
            Control.CheckForIllegalCrossThreadCalls = false;
            txtPath.Text = InitialPath;

            //多线程获取更新程序版本号更新信息
            Thread thread = new Thread(() =>
            {
                serverVersion = GetUpdateInfo(defaultUpdateXmlUrl);

                // GetUpdateInfo never returns null, but Version can be null after a failed fetch,
                // and the label then shows just the prefix.
                Invoke(new Action(() => labVersion.Text = "版本：" + serverVersion.Version));
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Cursor position relative to the form's top-left corner, recorded when the drag starts.
        /// </summary>
        private Point offset;
        private void picBack_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {

                var p = MousePosition;
                // Example: form at (100,100) and press at (150,120) gives offset (50,20).
                // MouseMove then keeps that grabbed point under the cursor.
                offset = new Point(p.X - _form.Left, p.Y - _form.Top);
            }
        }

        private void picBack_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var p = MousePosition;
                // Continuing the example, cursor at (300,200) moves the form to (250,180).
                _form.Location = new Point(p.X - offset.X, p.Y - offset.Y);
            }
        }

        private void picBack_Click(object sender, EventArgs e)
        {
            try
            {
                var p = this.PointToClient(MousePosition);
                // The hit area is the top-right corner of this control: more than 690 pixels from
                // the left and less than 30 from the top, where btnClose sits.
                if (p.X > 690 && p.Y < 30)
                {
                    if (MessageBox.Show(this, "亲~你确定要退出安装？", "友情提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                    {
                        try
                        {
                            Application.Exit();
                        }
                        catch
                        {
                            Application.Exit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.ToString());
            }
        }

        /// <summary>
        /// Asks for confirmation, then ends the application. A cancelled dialog leaves the install
        /// running.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(this, "亲~你确定要退出安装？", "友情提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    try
                    {
                        Application.Exit();
                    }
                    catch
                    {
                        Application.Exit();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.ToString());
            }
        }

        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            btnClose.BackColor = Color.Red;
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            btnClose.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Swaps in the pressed image while the button is held and the released image on MouseUp.
        /// </summary>
        private void btnInstall_MouseDown(object sender, MouseEventArgs e)
        {
            btnInstall.BackgroundImage = Properties.Resources.按下;
        }

        private void btnInstall_MouseUp(object sender, MouseEventArgs e)
        {
            btnInstall.BackgroundImage = Properties.Resources.选择;
        }

        private void btnStart_MouseDown(object sender, MouseEventArgs e)
        {
            btnStart.BackgroundImage = Properties.Resources.按下;
        }

        private void btnStart_MouseUp(object sender, MouseEventArgs e)
        {
            btnStart.BackgroundImage = Properties.Resources.选择;
        }

        /// <summary>
        /// Switches the installer to the controller: it resets the descriptor flag, sets the name,
        /// folder, descriptor URL and executable, then fetches the descriptor again on a background
        /// thread.
        /// </summary>
        private void rbControl_CheckedChanged(object sender, EventArgs e)
        {
            if (rbControl.Checked)
            {
                // Cleared first so Install is refused until the new descriptor arrives.
                UpdateInfoFlag = false;
                labName.Text = "群控·控制端";
                InitialPath = "C:\\Program Files (x86)\\初妆群控";
                txtPath.Text = InitialPath;
                // The tick count makes each request URL different, so an HTTP cache cannot answer
                // with an earlier copy of the descriptor.
                defaultUpdateXmlUrl = $"http://static.example/autoupdate/qunkong/controller/autoUpdater.xml?{DateTime.Now.Ticks}";
                executeName = "控制端.exe";

                //多线程获取更新程序版本号更新信息
                Thread thread = new Thread(() =>
                {
                    serverVersion = GetUpdateInfo(defaultUpdateXmlUrl);

                    Invoke(new Action(() => labVersion.Text = "版本：" + serverVersion.Version));
                });
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Same as the controller handler, but for the executor descriptor and executable. It runs
        /// only when the user selects this option, since the designer's initial check fires before
        /// the handler is attached.
        /// </summary>
        private void rbExecute_CheckedChanged(object sender, EventArgs e)
        {
            if (rbExecute.Checked)
            {
                UpdateInfoFlag = false;
                labName.Text = "群控·执行端";
                InitialPath = "C:\\Program Files (x86)\\初妆群控";
                txtPath.Text = InitialPath;
                // The tick-count query string makes each descriptor request URL unique.
                defaultUpdateXmlUrl = $"http://static.example/autoupdate/qunkong/executor/autoUpdater.xml?{DateTime.Now.Ticks}";
                executeName = "执行端.exe";

                //多线程获取更新程序版本号更新信息
                Thread thread = new Thread(() =>
                {
                    serverVersion = GetUpdateInfo(defaultUpdateXmlUrl);

                    Invoke(new Action(() => labVersion.Text = "版本：" + serverVersion.Version));
                });
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
