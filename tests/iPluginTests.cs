/*
 * Tests the iPluginCtrl web control and its design-time support inside the test process.
 * PlaceOnPage builds a page with three text boxes and the control, so rendering and the editor
 * dialogs find sibling controls. The converter tests go through TypeDescriptor, as a property grid
 * would. The editor tests open modal dialogs on an STA thread through Ui and drive them with
 * Select, Items and Click. The last test places the control in a container whose sites report
 * design mode, so the page control list comes from that container.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Com.Pelrerio.Gist.iPlugin;
using iPlProperties;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Com.Pelrerio.Gist.iPlugin: the iPluginCtrl web control, iPluginInfo, and the two properties
    /// with their converters, editors and dialogs.
    /// </summary>
    public class iPluginTests
    {
        /// <summary>
        /// The boxes and the control share one HtmlForm, so the control's siblings are exactly the
        /// three boxes. Each test sets properties on the returned control before it renders.
        /// </summary>
        static iPluginCtrl PlaceOnPage()
        {
            Page page = new Page();
            HtmlForm form = new HtmlForm();
            page.Controls.Add(form);
            foreach (string id in new[] { "txtName", "txtAddress", "txtTaluka" })
                form.Controls.Add(new System.Web.UI.WebControls.TextBox { ID = id });
            iPluginCtrl ctrl = new iPluginCtrl { ID = "IPluginCtrl2" };
            form.Controls.Add(ctrl);
            return ctrl;
        }

        [Fact]
        public void ConfiguredControlRendersItsObjectsAndScript()
        {
            iPluginCtrl ctrl = PlaceOnPage();
            // Both values are prefixes: the rendered codeBase and LPK path are these plus a file
            // name, e.g. "./IE/" + "iPlugin.lpk".
            ctrl.CABPATH = "./IE/CAB/";
            ctrl.LPKPATH = "./IE/";
            // txtAddress is left out, and the last assertion checks that no handler for it is
            // rendered.
            ctrl.ControlsToEnable = new[] { "txtName", "txtTaluka" };
            // The property is set first and then overridden by the two setters. Keyboard and
            // language come from the setters, while NumLock from the string survives, as the
            // rendered ScriptKey shows.
            ctrl.iPlugin = (iPluginProp)TypeDescriptor.GetConverter(typeof(iPluginProp)).ConvertFrom("Gujarati,Phonetic,NumLock");
            ctrl.SetIPluginKeyboard("inscript");
            ctrl.SetIPluginLanguage("Tamil");
            // Setting the language also sets FONT, here to the Tamil font.
            Assert.Equal("TMBW-TTValluvar", ctrl.FONT);

            StringWriter html = new StringWriter();
            ctrl.RenderControl(new HtmlTextWriter(html));
            string s = html.ToString();
            Assert.Contains("<PARAM NAME=\"LPKPath\" VALUE=\"./IE/iPlugin.lpk\">", s);
            Assert.Contains("<OBJECT id=\"IPluginCtrl2\" codeBase=\"./IE/CAB/iPlugin.Cab\"", s);
            // The CAB and class id follow the language set last, Tamil, not the Gujarati from the
            // property string.
            Assert.Contains("codeBase=\"./IE/CAB/TMData.Cab\" height=\"0\" width=\"0\" classid=\"CLSID:BD05D496-E9F0-4776-9180-419E90715E57\"", s);
            Assert.Contains("IPluginCtrl2.Script = 'Tamil';", s);
            Assert.Contains("IPluginCtrl2.KeyBoard = 'INSCRIPT';", s);
            Assert.Contains("IPluginCtrl2.ScriptKey = 'NUMLOCK';", s);
            Assert.Contains("IPluginCtrl2.Init();", s);
            // Each box in the list gets an onfocus handler that enables the control and an onblur
            // handler that disables it.
            Assert.Contains("document.getElementById('txtName').onfocus = function() { IPluginCtrl2.Enabled = true; };", s);
            Assert.Contains("document.getElementById('txtTaluka').onblur = function() { IPluginCtrl2.Enabled = false; };", s);
            Assert.DoesNotContain("txtAddress", s);
        }

        [Fact]
        public void UnknownKeyboardOrLanguageNameRaisesiPlginCtrlException()
        {
            iPluginCtrl ctrl = new iPluginCtrl();
            // An unknown keyboard name, an unsupported language and a null name all throw the
            // control's own exception type, not ArgumentException.
            Assert.Throws<iPlginCtrlException>(() => ctrl.SetIPluginKeyboard("Dvorak"));
            Assert.Throws<iPlginCtrlException>(() => ctrl.SetIPluginLanguage("Urdu"));
            Assert.Throws<iPlginCtrlException>(() => ctrl.SetIPluginLanguage(null));
            Assert.Equal("ASSAMESE", ctrl.GetIPluginLanguage());
        }

        [Fact]
        public void iPluginInfoLookUps()
        {
            iPluginInfo info = new iPluginInfo();
            // The second argument picks the kind of search value: 0 a language name, 1 a CAB file
            // name. Matching ignores case, as "gujarati" and "gjbidata.CAB" show.
            Assert.Equal("3B76DED5-B79F-4E79-AD6A-DC658A3CEEEC", info.getFontInstallerCLSID("gujarati", 0));
            Assert.Equal("F311A9E1-BC8C-4537-B685-7E228C983C64", info.getFontInstallerCLSID("GJBIDATA.CAB", 1));
            Assert.Equal("KNIData.Cab", info.getFontInstallerCABName("KannadaI"));
            Assert.Equal("GujaratiBI", info.getScriptName("gjbidata.CAB"));
            Assert.Equal("SDW-TTYogesh", info.getFontToApply("SDData.Cab", 1));
            Assert.Equal("TL01-TTHemalatha", info.getFontToApply("Telugu01", 0));
            // A selector out of range and an unknown name both throw ArgumentException. ParamName
            // tells which argument failed: the selector, the search value, the language or the CAB
            // name.
            Assert.Equal("inParamInfo", Assert.Throws<ArgumentException>(() => info.getFontInstallerCLSID("Tamil", 2)).ParamName);
            Assert.Equal("inParamInfo", Assert.Throws<ArgumentException>(() => info.getFontToApply("Tamil", 5)).ParamName);
            Assert.Equal("sSearchParam", Assert.Throws<ArgumentException>(() => info.getFontToApply("Urdu", 0)).ParamName);
            Assert.Equal("sLanguage", Assert.Throws<ArgumentException>(() => info.getFontInstallerCABName("Urdu")).ParamName);
            Assert.Equal("sCabName", Assert.Throws<ArgumentException>(() => info.getScriptName("UR.Cab")).ParamName);
            // The number picks the kind of entity: 1 a CAB name, 2 a font name, 3 a class id. An
            // unknown entity gives false, while kind 4 throws.
            Assert.True(info.CheckForExistanceOfEntity("tmdata.cab", 1));
            Assert.True(info.CheckForExistanceOfEntity("MLBW-TTKarthika", 2));
            Assert.True(info.CheckForExistanceOfEntity("74FF4B16-6079-4B05-A69C-F3531959DE3E", 3));
            Assert.False(info.CheckForExistanceOfEntity("Urdu", 0));
            Assert.Throws<ArgumentException>(() => info.CheckForExistanceOfEntity("Tamil", 4));
        }

        [Fact]
        public void iPluginConverterFromAndToStringAndInstanceDescriptor()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(iPluginProp));
            // The parts are parsed without regard to case, and ConvertToString writes the enum
            // names in capitals, so the round trip returns "DEVANAGARI,INSCRIPT,CAPSLOCK".
            iPluginProp prop = (iPluginProp)converter.ConvertFrom("Devanagari,Inscript,CapsLock");
            Assert.Equal(enmLANGUAGE.DEVANAGARI, prop.LANGUAGE);
            Assert.Equal("DEVANAGARI,INSCRIPT,CAPSLOCK", converter.ConvertToString(prop));
            // The InstanceDescriptor is what designer serialization uses to rebuild the value;
            // invoking it must give a value equal to the original.
            InstanceDescriptor descriptor = (InstanceDescriptor)converter.ConvertTo(prop, typeof(InstanceDescriptor));
            Assert.Equal(prop, descriptor.Invoke());
            // An unknown key name throws ArgumentException, while a string with only two parts
            // throws IndexOutOfRangeException, so all three parts must be present.
            Assert.Throws<ArgumentException>(() => converter.ConvertFrom("Devanagari,Inscript,Shift"));
            Assert.Throws<IndexOutOfRangeException>(() => converter.ConvertFrom("Devanagari,Inscript"));
        }

        [Fact]
        public void iPluginEditorGivesTheDialogsChoiceOnOkAndTheOldValueOnCancel()
        {
            // SCROLLLOCK is never touched in the dialog, so the result shows whether the editor
            // carries it through.
            iPluginProp old = new iPluginProp(enmLANGUAGE.BENGALI, enmKEYBOARD.PHONETIC, enmSCRIPTKEY.SCROLLLOCK);
            object chosen = null, cancelled = null;
            Ui.Run(() =>
            {
                // WhenOpen is armed before EditValue because EditValue blocks in the modal
                // dialog's message loop; the timer fires inside that loop.
                Ui.WhenOpen<iPluginEditorDlg>(dlg =>
                {
                    Assert.Equal("BENGALI", dlg.combLanguage.SelectedItem);
                    Assert.Equal(3, dlg.combScrKey.Items.Count);
                    dlg.combLanguage.SelectedItem = "TELUGUI";
                    dlg.combKeyboard.SelectedItem = "EASYPHONETIC";
                    dlg.IDOK.PerformClick();
                });
                // The context and the provider are null, and the editor still shows its dialog and
                // returns the choice.
                chosen = new iPluginEditor().EditValue(null, null, old);
                Ui.WhenOpen<iPluginEditorDlg>(dlg =>
                {
                    dlg.combLanguage.SelectedItem = "TELUGUI";
                    // The selection is changed before Cancel, so the test shows that Cancel
                    // discards it.
                    dlg.IDCANCEL.PerformClick();
                });
                cancelled = new iPluginEditor().EditValue(null, null, old);
            });
            // Language and keyboard come from the dialog, while the scroll key is kept from old.
            Assert.Equal(new iPluginProp(enmLANGUAGE.TELUGUI, enmKEYBOARD.EASYPHONETIC, enmSCRIPTKEY.SCROLLLOCK), chosen);
            Assert.Equal(old, cancelled);
        }

        [Fact]
        public void ControlsToEnableConverterBothWays()
        {
            // The converter is taken from the property descriptor, which is the one a property
            // grid would use for ControlsToEnable.
            TypeConverter converter = TypeDescriptor.GetProperties(typeof(iPluginCtrl))["ControlsToEnable"].Converter;
            // The value is split on commas and empty entries are kept. Worked trace: null writes
            // as "", and "" reads back as one empty name, not as an empty array.
            Assert.Equal(new[] { "a", "", "b" }, converter.ConvertFrom("a,,b"));
            Assert.Equal("a,b", converter.ConvertTo(new[] { "a", "b" }, typeof(string)));
            Assert.Equal("", converter.ConvertTo(null, typeof(string)));
            Assert.Equal(new[] { "" }, converter.ConvertFrom(""));
            Assert.Equal(new[] { "a", "b" }, ((InstanceDescriptor)converter.ConvertTo(new[] { "a", "b" }, typeof(InstanceDescriptor))).Invoke());
        }

        [Fact]
        public void ControlsToEnableDialogMovesTheNamesAsItsButtonsSay()
        {
            iPluginCtrl ctrl = PlaceOnPage();
            // txtOld is not on the page, but it still shows as enabled; the page list shows only
            // boxes that are not yet enabled.
            ctrl.ControlsToEnable = new[] { "txtAddress", "txtOld" };
            // the property browser reads the value it hands to the editor
            object value = TypeDescriptor.GetProperties(ctrl)["ControlsToEnable"].GetValue(ctrl);
            object result = null;
            Ui.Run(() =>
            {
                Ui.WhenOpen<iPlControlsToEnableEditorDlg>(dlg =>
                {
                    // The page list leaves out the control itself and the names already enabled,
                    // so it starts as txtName and txtTaluka.
                    Assert.Equal(new object[] { "txtName", "txtTaluka" }, Items(dlg.LstControlsOnPage));
                    Assert.Equal(new object[] { "txtAddress", "txtOld" }, Items(dlg.lstControlsToEnable));
                    // Index 1 is txtTaluka, and Add appends it to the end of the enabled list.
                    Select(dlg.LstControlsOnPage, 1);
                    Click(dlg, "AddBtn");
                    Assert.Equal(new object[] { "txtName" }, Items(dlg.LstControlsOnPage));
                    Assert.Equal(new object[] { "txtAddress", "txtOld", "txtTaluka" }, Items(dlg.lstControlsToEnable));
                    Select(dlg.lstControlsToEnable, 0);
                    // Removing index 0, txtAddress, puts it back at the end of the page list.
                    Click(dlg, "RemoveBtn");
                    Assert.Equal(new object[] { "txtName", "txtAddress" }, Items(dlg.LstControlsOnPage));
                    // Add All appends the page list in its order, after the names already enabled.
                    Click(dlg, "btnAddAll");
                    Assert.Empty(dlg.LstControlsOnPage.Items);
                    Assert.Equal(new object[] { "txtOld", "txtTaluka", "txtName", "txtAddress" }, Items(dlg.lstControlsToEnable));
                    // Remove All moves everything back in order, so txtOld, which is not on the
                    // page, also lands in the page list.
                    Click(dlg, "btnRemoveAll");
                    Assert.Empty(dlg.lstControlsToEnable.Items);
                    Assert.Equal(new object[] { "txtOld", "txtTaluka", "txtName", "txtAddress" }, Items(dlg.LstControlsOnPage));
                    Click(dlg, "btnAddAll");
                    // Index 0 is txtOld again, the first name after Add All.
                    Select(dlg.lstControlsToEnable, 0);
                    Click(dlg, "btnRemoveFromList");
                    // "Remove From List" drops the name from both lists
                    Assert.Equal(new object[] { "txtTaluka", "txtName", "txtAddress" }, Items(dlg.lstControlsToEnable));
                    Assert.Empty(dlg.LstControlsOnPage.Items);
                    dlg.IDOK.PerformClick();
                });
                // The enabled list the dialog holds when OK is clicked becomes the returned value.
                result = new ControlsToEnableEditor().EditValue(null, null, value);
            });
            Assert.Equal(new[] { "txtTaluka", "txtName", "txtAddress" }, result);
        }

        /// <summary>
        /// The design host's part: a container whose sites are in design mode.
        /// </summary>
        class DesignContainer : System.ComponentModel.Container
        {
            /// <summary>
            /// Every component added to this container gets a DesignSite, whose DesignMode is
            /// always true.
            /// </summary>
            protected override ISite CreateSite(IComponent c, string name) { return new DesignSite { Component = c, Container = this, Name = name }; }
        }

        class DesignSite : ISite
        {
            public IComponent Component { get; set; }
            public IContainer Container { get; set; }
            public bool DesignMode { get { return true; } }
            public string Name { get; set; }
            public object GetService(Type serviceType) { return null; }
        }

        [Fact]
        public void AtDesignTimeThePageControlListComesFromTheSitesContainer()
        {
            DesignContainer container = new DesignContainer();
            // The control is added between a text box and a button, so the list's order and its
            // omission of the control can be checked.
            iPluginCtrl ctrl = new iPluginCtrl { ID = "IPluginCtrl1" };
            container.Add(new System.Web.UI.WebControls.TextBox { ID = "txtName" });
            container.Add(ctrl);
            container.Add(new System.Web.UI.WebControls.Button { ID = "Button1" });
            ctrl.ControlsToEnable = new[] { "txtName" };
            Assert.Equal(new[] { "txtName" }, ctrl.ControlsToEnable);
            // These static methods take no argument, yet they reflect this container and this
            // control's setting. The list holds every other component in the order added,
            // including the button, and not the control itself.
            Assert.Equal(new object[] { "txtName", "Button1" }, iPluginCtrl.GetPageControlList().ToArray());
            Assert.Equal(new[] { "txtName" }, iPluginCtrl.GetControlsToEnableList());
        }

        /// <summary>
        /// As a user clicks an item: the list takes the focus, then the item alone is selected.
        /// </summary>
        static void Select(System.Windows.Forms.ListBox list, int index)
        {
            // Focus and DoEvents come first so the list's focus events run before the selection
            // changes, as they do with a real click.
            list.Focus();
            Application.DoEvents();
            // If the list allows several selections, SetSelected alone would add to the old
            // selection, so it is cleared first.
            list.ClearSelected();
            list.SetSelected(index, true);
        }

        static object[] Items(System.Windows.Forms.ListBox list)
        {
            object[] items = new object[list.Items.Count];
            // The items are copied to a plain array so Assert.Equal compares their contents in
            // order.
            list.Items.CopyTo(items, 0);
            return items;
        }

        /// <summary>
        /// The indexer looks only at the dialog's direct children, so a button inside a panel would
        /// not be found.
        /// </summary>
        static void Click(Form dlg, string name)
        {
            ((System.Windows.Forms.Button)dlg.Controls[name]).PerformClick();
        }
    }
}
