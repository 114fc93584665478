/*
 * Runs the two installer programs under mono as child processes and compares their whole printed
 * output: first with no argument, then without the setup key and then with it under HKLM. The
 * second test expects the key to be absent. The third test creates the key and removes it again in
 * finally, so a later test in the same run sees the machine as before.
 */
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class InstallerTests
    {
        /// <summary>
        /// The full path is created under HKLM by the third test. The installers' messages change
        /// with its presence, and the test name says that any edition's key would do.
        /// </summary>
        const string SetupKey = @"Software\Microsoft\VisualStudio\7.1\Setup\Visual Studio .NET Professional 2003 - English";

        [Fact]
        public void ControlInstallerWithoutArgumentPrintsUsage()
        {
            // The expected output includes the trailing newline, because Equal compares the whole
            // captured stream.
            Assert.Equal("Specify the path of the Control Assembly as a parameter to this executable\n", Mono.Run("ControlInstaller.exe", ""));
        }

        [Fact]
        public void WithoutVisualStudioSetupKeyBothSaySo()
        {
            Assert.Equal("Visual Studio .NET 2003 is not installed : Unable to install SELLAZA Gist Controls\n", Mono.Run("ControlInstaller.exe", "Com.Pelrerio.Gist.iPlugin.dll"));
            Assert.Equal("Visual Studio .NET 2003 is not installed : Unable to UnInstall SELLAZA Gist Controls\n", Mono.Run("ControlUnInstall.exe", ""));
        }

        [Fact]
        public void WithTheSetupKeyOfAnyEditionButNoComActivationBothReportTheirException()
        {
            Registry.LocalMachine.CreateSubKey(SetupKey).Close();
            try
            {
                Assert.Equal("An Exception occured : Unable to install SELLAZA Gist Controls Unmanaged activation is not supported\n", Mono.Run("ControlInstaller.exe", "Com.Pelrerio.Gist.iPlugin.dll"));
                Assert.Equal("An Exception occured : Unable to UnInstall SELLAZA Gist Controls Unmanaged activation is not supported\n", Mono.Run("ControlUnInstall.exe", ""));
            }
            finally
            {
                // The delete starts at the VisualStudio level rather than at SetupKey, so the
                // parent keys that CreateSubKey made go too. It runs even when an assertion above
                // fails.
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft\VisualStudio");
            }
        }
    }
}
