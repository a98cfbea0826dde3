namespace Telnolia.AutoUpgrade.Framework
{
    /// <summary>
    /// 服务器上的更新信息
    /// </summary>
    public class UpdateInfo
    {
        public string UpdateUrl { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// 去掉点的版本号数字
        /// </summary>
        public int Ver { get; set; }

        /// <summary>
        /// 安装包下载地址
        /// </summary>
        public string Url { get; set; }

        public string Md5 { get; set; }
    }
}
