using Com.Pelrerio.Gist.iPlugin;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Com.Pelrerio.Gist.iPlugin, the design-time view as far as it runs under Mono:
    /// ControlDesignerHelper searches the running object table (the stand-in in stubs/) for
    /// Visual Studio. iPluginCtrlDesigner itself
    /// can't be created here: the constructor of Mono's System.Web.UI.Design.ControlDesigner throws
    /// NotImplementedException.
    /// </summary>
    public class DesignerTests
    {
        [Fact]
        public void WithNoVisualStudioRunningTheHelperHasNoProjectProperties()
        {
            ControlDesignerHelper helper = new ControlDesignerHelper();
            Assert.Equal("", helper.ProjectProperties("FullPath"));
            helper.init();
            Assert.Equal("", helper.AllProjectProperties);
        }
    }
}
