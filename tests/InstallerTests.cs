using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class InstallerTests
    {
        const string SetupKey = @"Software\Microsoft\VisualStudio\7.1\Setup\Visual Studio .NET Enterprise Architect 2003 - English";

        [Fact]
        public void ControlInstallerWithoutArgumentPrintsUsage()
        {
            Assert.Equal("Specify the path of the Control Assembly as a parameter to this executable\n", Mono.Run("ControlInstaller.exe", ""));
        }

        [Fact]
        public void WithoutVisualStudioSetupKeyBothEndSilently()
        {
            Assert.Equal("", Mono.Run("ControlInstaller.exe", "Com.Pelrerio.Gist.iPlugin.dll"));
            Assert.Equal("", Mono.Run("ControlUnInstall.exe", ""));
        }

        [Fact]
        public void WithSetupKeyButNoComActivationBothReportTheirException()
        {
            Registry.LocalMachine.CreateSubKey(SetupKey).Close();
            try
            {
                Assert.Equal("An Exception occured : Unable to install SELLAZA Gist Controls \n", Mono.Run("ControlInstaller.exe", "Com.Pelrerio.Gist.iPlugin.dll"));
                Assert.Equal("An Exception occured : Unable to UnInstall SELLAZA Gist Controls \n", Mono.Run("ControlUnInstall.exe", ""));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKey(SetupKey);
            }
        }
    }
}
