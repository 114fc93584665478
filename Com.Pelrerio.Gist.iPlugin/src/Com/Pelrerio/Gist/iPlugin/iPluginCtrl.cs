namespace Com.Pelrerio.Gist.iPlugin
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using Com.Pelrerio.Gist.iPluginDesign;
    using iPlProperties;

    /// <summary>
    /// The iPlugin Control: renders the plug-in's objects and the script that sets it up for its
    /// language, keyboard and script key, on for the controls in ControlsToEnable
    /// </summary>
    [Designer(typeof(iPluginCtrlDesigner)),
    ToolboxData("<{0}:iPluginCtrl runat=server></{0}:iPluginCtrl>")
    ]
    public class iPluginCtrl : WebControl
    {
        // The control whose ControlsToEnable the property browser read last, that is the one
        // whose ControlsToEnable editor is open; the editor's dialog asks for its lists.
        private static iPluginCtrl objEditedCtrl = null;

        /// <summary>
        /// Language, keyboard layout and script key of the plug-in
        /// </summary>
        [Category("iPlugin"), Description("Language, Keyboard Layout and Script Key of the iPlugin")]
        public iPluginProp iPlugin
        {
            get
            {
                object o = ViewState["iPlugin"];
                return (o == null) ? new iPluginProp() : (iPluginProp)o;
            }
            set { ViewState["iPlugin"] = value; }
        }

        /// <summary>
        /// Relative path, starting with '.' and ending with a separator, of iPlugin.Cab and the
        /// language's font CAB
        /// </summary>
        [Category("iPlugin"), DefaultValue("./")]
        public string CABPATH
        {
            get
            {
                object o = ViewState["CABPATH"];
                return (o == null) ? "./" : (string)o;
            }
            set { ViewState["CABPATH"] = value; }
        }

        /// <summary>
        /// Relative path, starting with '.' and ending with a separator, of iPlugin.lpk
        /// </summary>
        [Category("iPlugin"), DefaultValue("./")]
        public string LPKPATH
        {
            get
            {
                object o = ViewState["LPKPATH"];
                return (o == null) ? "./" : (string)o;
            }
            set { ViewState["LPKPATH"] = value; }
        }

        /// <summary>
        /// IDs of the controls of the page on which the plug-in is switched on
        /// </summary>
        [Category("iPlugin"),
        TypeConverter(typeof(ControlsToEnableConverter)),
        Editor(typeof(ControlsToEnableEditor), typeof(UITypeEditor))
        ]
        public string[] ControlsToEnable
        {
            get
            {
                objEditedCtrl = this;
                return (string[])ViewState["ControlsToEnable"];
            }
            set { ViewState["ControlsToEnable"] = value; }
        }

        /// <summary>
        /// The font of the language
        /// </summary>
        [Browsable(false)]
        public string FONT
        {
            get { return new iPluginInfo().getFontToApply(GetIPluginLanguage(), 0); }
        }

        /// <summary>
        /// Sets the keyboard layout by its enmKEYBOARD name, in any case
        /// </summary>
        public void SetIPluginKeyboard(string sKeyboard)
        {
            iPluginProp prop = iPlugin;
            prop.KEYBOARD = (enmKEYBOARD)ParseName(typeof(enmKEYBOARD), sKeyboard);
            iPlugin = prop;
        }

        /// <summary>
        /// Sets the language by its enmLANGUAGE name, in any case
        /// </summary>
        public void SetIPluginLanguage(string sLanguage)
        {
            iPluginProp prop = iPlugin;
            prop.LANGUAGE = (enmLANGUAGE)ParseName(typeof(enmLANGUAGE), sLanguage);
            iPlugin = prop;
        }

        private static object ParseName(Type enumType, string sName)
        {
            if (sName == null || !Enum.IsDefined(enumType, sName.ToUpper()))
            {
                throw new iPlginCtrlException("iPlugin does not support " + sName + " as " + enumType.Name);
            }
            return Enum.Parse(enumType, sName.ToUpper());
        }

        public string GetIPluginLanguage()
        {
            return iPlugin.LANGUAGE.ToString();
        }

        public string GetIPluginKeyboard()
        {
            return iPlugin.KEYBOARD.ToString();
        }

        public string GetIPluginScriptKey()
        {
            return iPlugin.SCRIPT_KEY.ToString();
        }

        /// <summary>
        /// IDs of the other controls on the page of the control being edited; at design time, of
        /// the components in its Site.Container
        /// </summary>
        public static ArrayList GetPageControlList()
        {
            ArrayList alControls = new ArrayList();
            if (objEditedCtrl == null)
            {
                return alControls;
            }
            if (objEditedCtrl.Site != null && objEditedCtrl.Site.DesignMode)
            {
                foreach (IComponent objComponent in objEditedCtrl.Site.Container.Components)
                {
                    if (objComponent != objEditedCtrl && objComponent is Control && ((Control)objComponent).ID != null)
                    {
                        alControls.Add(((Control)objComponent).ID);
                    }
                }
            }
            else if (objEditedCtrl.Page != null)
            {
                AddControlIDs(objEditedCtrl.Page, alControls);
            }
            return alControls;
        }

        private static void AddControlIDs(Control objParent, ArrayList alControls)
        {
            foreach (Control objChild in objParent.Controls)
            {
                if (objChild != objEditedCtrl && objChild.ID != null)
                {
                    alControls.Add(objChild.ID);
                }
                AddControlIDs(objChild, alControls);
            }
        }

        /// <summary>
        /// ControlsToEnable of the control being edited
        /// </summary>
        public static string[] GetControlsToEnableList()
        {
            return (objEditedCtrl == null) ? null : (string[])objEditedCtrl.ViewState["ControlsToEnable"];
        }

        /// <summary>
        /// Renders the license package, the plug-in and the font installer objects, and the script
        /// that sets up the plug-in and switches it on at focus and off at blur of each control in
        /// ControlsToEnable
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            iPluginInfo objiPluginInfo = new iPluginInfo();
            string strLanguage = GetIPluginLanguage();
            string strCABName = objiPluginInfo.getFontInstallerCABName(strLanguage);
            string strID = ClientID;

            writer.Write("<OBJECT id=\"" + strID + "_Lpk\" classid=\"clsid:5220cb21-c88d-11cf-b347-00aa00a28331\" VIEWASTEXT>"
                + "<PARAM NAME=\"LPKPath\" VALUE=\"" + LPKPATH + "iPlugin.lpk\"></OBJECT>\r\n");
            writer.Write("<OBJECT id=\"" + strID + "\" codeBase=\"" + CABPATH + "iPlugin.Cab\" height=\"0\" width=\"0\" VIEWASTEXT></OBJECT>\r\n");
            writer.Write("<OBJECT id=\"FontInstaller1\" style=\"LEFT: 0px; TOP: 0px\" codeBase=\"" + CABPATH + strCABName
                + "\" height=\"0\" width=\"0\" classid=\"CLSID:" + objiPluginInfo.getFontInstallerCLSID(strLanguage, 0) + "\" VIEWASTEXT></OBJECT>\r\n");

            StringBuilder sbScript = new StringBuilder();
            sbScript.Append("<script language='javascript'>\r\nfunction " + strID + "_Init()\r\n{\r\n");
            sbScript.Append("\t" + strID + ".Script = '" + objiPluginInfo.getScriptName(strCABName) + "';\r\n");
            sbScript.Append("\t" + strID + ".KeyBoard = '" + GetIPluginKeyboard() + "';\r\n");
            sbScript.Append("\t" + strID + ".ScriptKey = '" + GetIPluginScriptKey() + "';\r\n");
            sbScript.Append("\t" + strID + ".Init();\r\n");
            string[] arrControls = (string[])ViewState["ControlsToEnable"];
            if (arrControls != null)
            {
                foreach (string strControl in arrControls)
                {
                    Control objControl = (NamingContainer == null) ? null : NamingContainer.FindControl(strControl);
                    string strClientID = (objControl == null) ? strControl : objControl.ClientID;
                    sbScript.Append("\tdocument.getElementById('" + strClientID + "').onfocus = function() { " + strID + ".Enabled = true; };\r\n");
                    sbScript.Append("\tdocument.getElementById('" + strClientID + "').onblur = function() { " + strID + ".Enabled = false; };\r\n");
                }
            }
            sbScript.Append("}\r\nwindow.attachEvent('onload', " + strID + "_Init);\r\n</script>\r\n");
            writer.Write(sbScript.ToString());
        }
    }
}
