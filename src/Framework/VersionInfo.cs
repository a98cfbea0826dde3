/*
 * Holds the version string stored, as DES-encrypted XML, in version.xml.
 */
namespace Telnolia.AutoUpgrade.Framework
{
    /// <summary>
    /// 本地已安装的版本信息(version.xml)
    /// </summary>
    public class VersionInfo
    {
        public string Version { get; set; }
    }
}
