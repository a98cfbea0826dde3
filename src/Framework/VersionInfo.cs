namespace Telnolia.AutoUpgrade.Framework
{
    /// <summary>
    /// 本地已安装的版本信息(version.xml)
    /// </summary>
    public class VersionInfo
    {
        public string Version { get; set; }

        /// <summary>
        /// 去掉点的版本号数字，与 UpdateInfo.Ver 算法相同
        /// </summary>
        public int Ver
        {
            get { return int.Parse(Version.Replace(".", "")); }
        }
    }
}
