/*
 * Checks the registry-driven runtime probes and the FIPS switch against SOFTWARE and SYSTEM, which
 * are restored after each test. The assembly-wide attribute turns off parallel runs, because these
 * tests and InstallerTests change the same registry and static state.
 */
using System;
using Microsoft.Win32;
using Telnolia.AutoPack.Lib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telnolia.AutoPack.Tests
{
    public class RuntimeCheckTests : IDisposable
    {
        const string Ndp = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
        /// <summary>
        /// The FIPS setting as kept under the current and the first numbered control set; both are
        /// set, and both must be cleared.
        /// </summary>
        static readonly string[] FipsKeys =
        {
            @"SYSTEM\CurrentControlSet\Control\Lsa\FipsAlgorithmPolicy",
            @"SYSTEM\ControlSet001\Control\Lsa\FipsAlgorithmPolicy",
        };

        readonly RegistrySnapshot software = new RegistrySnapshot("SOFTWARE");
        readonly RegistrySnapshot system = new RegistrySnapshot("SYSTEM");

        public RuntimeCheckTests()
        {
            // Starts with no NDP key at all, so each test adds only the versions it checks.
            Registry.LocalMachine.DeleteSubKeyTree(Ndp, false);
        }

        public void Dispose()
        {
            software.Dispose();
            system.Dispose();
        }

        [Fact]
        public void DotNetVersionIsInstalledWhenItsNdpKeyIs()
        {
            Assert.False(FrameworkHelper.GetDotNetVersion("4.0"));

            Registry.LocalMachine.CreateSubKey(Ndp + @"\v4.0").Close();
            Registry.LocalMachine.CreateSubKey(Ndp + @"\v2.0.50727").Close();

            Assert.True(FrameworkHelper.GetDotNetVersion("4.0"));
            // "2.0" passes by prefix match against v2.0.50727, while "3.5" matches nothing.
            Assert.True(FrameworkHelper.GetDotNetVersion("2.0"));
            Assert.False(FrameworkHelper.GetDotNetVersion("3.5"));
        }

        [Fact]
        public void DotNetReleaseMustReachTheOneAsked()
        {
            Assert.False(FrameworkHelper.GetDotNetVersion(379893));

            using (RegistryKey full = Registry.LocalMachine.CreateSubKey(Ndp + @"\v4\Full"))
            {
                // One below the asked release fails and an equal value passes, because the check
                // is >=.
                full.SetValue("Release", 379892);
                Assert.False(FrameworkHelper.GetDotNetVersion(379893));

                full.SetValue("Release", 379893);
                Assert.True(FrameworkHelper.GetDotNetVersion(379893));
            }
        }

        [Fact]
        public void DisableFipsPolicyTurnsItOff()
        {
            foreach (string path in FipsKeys)
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
                    key.SetValue("Enabled", 1);

            UCInterface.DisableFipsPolicy();

            foreach (string path in FipsKeys)
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
                    Assert.Equal(0, key.GetValue("Enabled"));
        }
    }
}
