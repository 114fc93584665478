/*
 * Data-entry page for three text boxes typed through a client-side plugin. The script name and
 * keyboard type come from the query string on first load and are kept in view state. On every
 * request, first load or postback, Page_Load passes the script name to getiPluginComponentsString,
 * which picks a font name, installer cab and class id. Page_Load then styles the boxes, writes the
 * installer OBJECT tag and registers a script that initialises IPlugin1. An unknown or missing
 * script name gets an error message instead. The button redirects to ConvertPage with the
 * URL-encoded text and the chosen font name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace iPluginUsrCtrlSample
{
	/// <summary>
	/// Summary description for iPlDataEntry.
	/// </summary>
	public class iPlDataEntry : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm frmData;
		protected System.Web.UI.WebControls.Label ErrorMsg;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtAddress;
		protected System.Web.UI.WebControls.TextBox txtTaluka;
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Plain fields, so they start empty on each request; getiPluginComponentsString fills them
		/// during Page_Load, and Button1_Click reads them later in the same request.
		/// </summary>
		String g_sFontInstallerCLSID ="";
		String g_sFontInstallerName ="";
		String g_sAppliedFontName ="";

		// Kept in the page's view state, so a postback keeps this user's language and keyboard.
		private string keyboard { get { return (string)ViewState["keyboard"]; } set { ViewState["keyboard"] = value; } }
		/// <summary>
		/// View state is restored before Load runs, so on a postback these return the values read
		/// on first load; if the parameter was absent they hold null.
		/// </summary>
		private string language { get { return (string)ViewState["language"]; } set { ViewState["language"] = value; } }

		/// <summary>
		/// Receives the installer OBJECT markup built in Page_Load; it stays empty when the script
		/// name is not supported.
		/// </summary>
		protected System.Web.UI.WebControls.Literal ltrFontInstallerObjTag;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.Charset = "x-user-defined";
			if (!this.IsPostBack)
			{
			    keyboard = Request.Params["kbdType"];
			    language = Request.Params["Scripts"];
			}

			// Runs on postbacks too, because the font and installer fields are not persisted and
			// must be recomputed from the stored language before Button1_Click reads
			// g_sAppliedFontName.
			if(!getiPluginComponentsString(language))
				Response.Write("<Font size=5 color=red>" + HttpUtility.HtmlEncode(language) + " is not supported by this sample");
			else
			{
				//Set the font family and font size of the TextBoxes from the page variables
				txtName.Style.Add("font-family",g_sAppliedFontName);
				txtName.Style.Add("font-size","16pt");
				txtAddress.Style.Add("font-family",g_sAppliedFontName);
				txtAddress.Style.Add("font-size","16pt");
				txtTaluka.Style.Add("font-family",g_sAppliedFontName);
				txtTaluka.Style.Add("font-size","16pt");

				//Set the FontInstallerObject codeBase and CLASSID with values stored in page variables
				string strInstallerTag = "<OBJECT id=\"FontInstaller1\" style=\"LEFT: 0px; TOP: 0px\" codeBase=\"./IE/CAB/{0}\" height=\"0\"\r\n\t\t\t\t\t\t\t\t\t\t\t\t\twidth=\"0\" classid=\"CLSID:{1}\" VIEWASTEXT>\r\n\t\t\t\t\t\t\t\t\t\t\t\t\t</OBJECT>";
				// For Devanagari this gives codeBase "./IE/CAB/DVData.Cab" and the matching class
				// id.
				ltrFontInstallerObjTag.Text = String.Format(strInstallerTag, g_sFontInstallerName,g_sFontInstallerCLSID);


				//For Sample Purpose we are enabling and disabling the iPlugin on specified events
				txtName.Attributes.Add("onfocus","iPluginEnable()");
				// Each box calls iPluginEnable on focus and iPluginDisable on blur, so typing is
				// routed through the plugin only while one of these boxes has focus.
				txtName.Attributes.Add("onblur","iPluginDisable()");
				txtTaluka.Attributes.Add("onfocus","iPluginEnable()");
				txtTaluka.Attributes.Add("onblur","iPluginDisable()");
				txtAddress.Attributes.Add("onfocus","iPluginEnable()");
				txtAddress.Attributes.Add("onblur","iPluginDisable()");
			

				// Defines InitIPlugin, which sets IPlugin1's Script and KeyBoard and then calls
				// Init.
				string cS = @"<script language='javascript'>
										function InitIPlugin()
										{0} 
										IPlugin1.Script	= '{1}';
										IPlugin1.KeyBoard	=  '{2}';
									    IPlugin1.Init();
										{3}
										</script>
										";
				// The braces are passed as arguments because a literal "{" or "}" in the format
				// string would make String.Format throw. Language and keyboard come from the query
				// string and land inside single quotes, so they go through EncodeJsString.
				cS = String.Format(cS,"{",EncodeJsString(language),EncodeJsString(keyboard),"}");
				// The key "1" lets the page register this block only once per request.
				RegisterClientScriptBlock("1", cS);
			}

		}
		private static string EncodeJsString(string value)
		{
			if (value == null)
				return "";
			System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (Char.IsLetterOrDigit(c) || c == ' ' || c == '-' || c == '_' || c == '.')
					sb.Append(c);
				else
					sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
			return sb.ToString();
		}

		protected bool getiPluginComponentsString(string sLanguage)
		{
			string sPluginName="";
			string sScriptName="";
			string sCLSID="";
			string sMnemonicString="";

			// Null, from a missing Scripts parameter, and the empty string both return false, so
			// Page_Load shows the not-supported message.
			if(sLanguage == null)
				return false;
			// Uppercasing both sides makes the match ignore case, so "devanagari" and "DEVANAGARI"
			// both select the Devanagari branch.
			sLanguage=sLanguage.ToUpper();
			bool bStatus=false;

			if(sLanguage == "")
				return false;

			if(sLanguage == 	"Assamese".ToUpper())
			{
				sScriptName	=	"ASPlugin.exe";
				sMnemonicString ="ASBW-TTDurgaEN";
				sCLSID		=	"E642EDE4-9C1A-42A3-9CBB-A77974FBEB3D";
				sPluginName	=	"ASData.Cab";
				bStatus = true;

			}
			else if(sLanguage == "Bengali".ToUpper())
			{
				sScriptName		=	"BNPlugin.exe";				
				sMnemonicString =	"BNBW-TTDurgaEN";
				sCLSID		=	"92F844A3-A752-493B-9A87-946FBB1DEA85";
				sPluginName		=	"BNData.Cab";
				bStatus = true;

			}
			else if(sLanguage ==  	"Devanagari".ToUpper())
			{
				sScriptName		=	"DvPlugin.exe";				
				// The font name is sent on as the font parameter; ConvertPage takes its first four
				// characters, here "DVBW", as the mnemonic.
				sMnemonicString =	"DVBW-TTYogeshEn";
				sCLSID		=	"0188E17F-B180-48A6-B199-055C219601B5";
				sPluginName		=	"DVData.Cab";
				bStatus = true;

			}
			else if(sLanguage ==  	"Gujarati".ToUpper())
			{
				sScriptName		=	"GjPlugin.exe";				
				sMnemonicString =	"GJBW-TTAvantikaEN";
				sCLSID		=	"3B76DED5-B79F-4E79-AD6A-DC658A3CEEEC";
				sPluginName		=	"GJData.Cab";
				bStatus = true;

			}
			else if(sLanguage == 	"Kannada".ToUpper())
			{
				sScriptName		=	"KNPlugin.exe";
				sMnemonicString =	"KNBW-TTUmaEN";
				sCLSID		=	"DFFA9DEE-9DE8-4E09-88D6-6EBD096BE988";
				sPluginName		=	"KNData.Cab";
				bStatus = true;
			}
			else if(sLanguage == 	"Malayalam".ToUpper())
			{
				sScriptName		=	"MLPlugin.exe";				
				sMnemonicString =	"MLBW-TTKarthika";
				sCLSID		=	"46F99986-1C10-4C81-B44F-96D493F60D29";
				sPluginName		=	"MLData.Cab";
				bStatus = true;
			}
			else if(sLanguage ==	"Oriya".ToUpper())
			{
				sScriptName		=	"ORPlugin.exe";
				sMnemonicString =	"ORBW-TTMuktaEN";
				sCLSID		=	"8AF88D4D-C554-4F81-8300-DCD3BE696359";
				sPluginName		=	"ORData.Cab";
				bStatus = true;

			}
			else if(sLanguage ==	"Punjabi".ToUpper())
			{
				sScriptName		=	"PNPlugin.exe";									
				sMnemonicString =	"PNBW-TTAmarEN";
				sCLSID		=	"3BBB95F8-763B-4948-A995-DFDD29986F2D";
				sPluginName		=	"PNData.Cab";
				bStatus = true;

			}
			else if(sLanguage == 	"Tamil".ToUpper())
			{
				sScriptName		=	"TMPlugin.exe";
				sMnemonicString =	"TMBW-TTValluvar";
				sCLSID		=	"BD05D496-E9F0-4776-9180-419E90715E57";
				sPluginName		=	"TMData.Cab";
				bStatus = true;

			}
			else if(sLanguage == 	"Telugu".ToUpper())
			{
				sScriptName		=	"TlPlugin.exe";
				sMnemonicString =	"TLBW-TTHemalatha";
				sCLSID		=	"55FF7C5B-E99F-4159-A8D2-A443DFECE9F0";
				sPluginName		=	"TLData.Cab";
				bStatus = true;
			}

			else if(sLanguage == 	"DevanagariBI".ToUpper())
			{
				sScriptName		=	"";
				sMnemonicString =	"DVBI-TTYogesh";
				sCLSID		=	"AB069B6E-6AF2-4C8C-AD11-7973878BCA5E";
				sPluginName		=	"DVBIData.Cab";
				bStatus = true;

			}
			else if(sLanguage == 	"Telugu01".ToUpper())
			{
				sScriptName		=	"TlPlugin.exe";
				sMnemonicString =	"TL01-TTHemalatha";
				sCLSID		=	"1855DBAD-F2D9-4D28-92FC-E90CB90BDD91";
				sPluginName		=	"TL01Data.cab";
				bStatus = true;
			}
			else if(sLanguage ==	"GujaratiBI".ToUpper())
			{
				sScriptName		=	"TlPlugin.exe";
				sMnemonicString =	"GJBI-TTAvantika";
				sCLSID		=	"F311A9E1-BC8C-4537-B685-7E228C983C64";
				sPluginName		=	"GJBIData.cab";
				bStatus = true;

			}
			else if(sLanguage == 	"Sanskrit".ToUpper())
			{
				// Here ConvertPage's StartsWith("SDW") check yields the three-letter mnemonic
				// "SDW", since a four-character prefix would include the dash.
				sMnemonicString ="SDW-TTYogesh";
				sCLSID		 ="EF91E688-99EC-48F2-9DEC-8C71458DD0AE";
				sPluginName   ="SDData.Cab";
				bStatus = true;
			
			}
			else if(sLanguage == 	"DevanagariI".ToUpper())
			{
				sMnemonicString ="DVI-TTYogesh";
				sCLSID		 ="E03C022E-1E44-4BEA-8398-14EC9987F608";
				sPluginName   ="DVIData.Cab";
				bStatus = true;
			}
			else if(sLanguage == 	"TeluguI".ToUpper())
			{
				sMnemonicString ="TLI-TTHemalatha";
				sCLSID		 ="6778501E-1F86-49BF-BA30-9A6C54DAA25A";
				sPluginName   ="TLIData.Cab";
				bStatus = true;
			}
			else if(sLanguage ==	"KannadaI".ToUpper())
			{
				sMnemonicString ="KNI-TTUma";
				sCLSID		 ="74FF4B16-6079-4B05-A69C-F3531959DE3E";
				sPluginName   ="KNIData.Cab";
				bStatus = true;
			}

			// Only a matching name overwrites the three fields; otherwise they keep their empty
			// initial values and the method returns false.
			if(bStatus)
			{
				g_sFontInstallerCLSID	=	sCLSID;
				g_sFontInstallerName	=	sPluginName;
				g_sAppliedFontName		=	sMnemonicString;
			}




			return bStatus;

		}

		
		protected override void OnPreRender(System.EventArgs e)
		{
			base.OnPreRender (e);
		}

		/// <summary>
		/// Only calls the base method; the base call restores the keyboard and language entries
		/// before Page_Load reads them.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState (savedState);
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// g_sAppliedFontName is already set because Page_Load runs before the click handler on
			// the postback.
			Response.Redirect("ConvertPage.aspx?txtName=" +Server.UrlEncode(txtName.Text)+
								"&txtAddress=" +Server.UrlEncode(txtAddress.Text)+
								"&txtTaluka=" +Server.UrlEncode(txtTaluka.Text) +
								"&font=" + g_sAppliedFontName);

		}
	}
}
