using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Com.Pelrerio.Gist.NetISMConverter;
namespace DotNet11
{
	/// <summary>
	/// Summary description for ConvertPage.
	/// </summary>
	public class ConvertPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label1;
		// Kept in the page's view state, so each user's page keeps its own toggle, font and mnemonic.
		int convertClicked { get { return (int)ViewState["convertClicked"]; } set { ViewState["convertClicked"] = value; } }
        Converter objConverter = new Converter();
		string FontApplied { get { return (string)ViewState["FontApplied"]; } set { ViewState["FontApplied"] = value; } }
		string strMnemonic { get { return (string)ViewState["strMnemonic"]; } set { ViewState["strMnemonic"] = value; } }
		/// <summary>
		/// NOTE: This variable will be used by the Web Desiner
		/// </summary>
		
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.Charset = "x-user-defined";
			if (!IsPostBack)
			{
				convertClicked=0;

				TextBox1.Font.Name ="Courier New";
				TextBox2.Font.Name ="Courier New";
				TextBox3.Font.Name ="Courier New";
				FontApplied=Request.Params["font"] ?? "";
				if(FontApplied.StartsWith("SDW"))
					strMnemonic = "SDW";
				else if(FontApplied.StartsWith("DVI"))
					strMnemonic = "DVI";
				else if(FontApplied.StartsWith("TLI"))
					strMnemonic = "TLI";
				else if(FontApplied.StartsWith("KNI"))
					strMnemonic = "KNI";
				else
					strMnemonic = FontApplied.Substring(0, Math.Min(4, FontApplied.Length));

				TextBox1.Text = objConverter.IsfocToIscii(Request.Params["txtName"], strMnemonic);
				TextBox2.Text = objConverter.IsfocToIscii(Request.Params["txtAddress"],strMnemonic);
				TextBox3.Text = objConverter.IsfocToIscii(Request.Params["txtTaluka"],strMnemonic);
			}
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
			if (convertClicked==0)
			{
			//set the font to the applied font
			 TextBox1.Font.Name =FontApplied ;
			 TextBox2.Font.Name =FontApplied ;
			 TextBox3.Font.Name =FontApplied ;
			//Font Applied .. covert To Isfoc
            if (TextBox1.Text != "") TextBox1.Text = objConverter.IsciiToIsfoc(TextBox1.Text, strMnemonic);
            if (TextBox2.Text != "") TextBox2.Text = objConverter.IsciiToIsfoc(TextBox2.Text, strMnemonic);
            if (TextBox3.Text != "") TextBox3.Text = objConverter.IsciiToIsfoc(TextBox3.Text, strMnemonic);
			convertClicked = 1;
			Button1.Text ="Convert To ISCII";
			Label1.Text = "ISFOC Data";
			}
			else
			{
			//change the font to Courier New
			TextBox1.Font.Name ="Courier New";
			TextBox2.Font.Name ="Courier New";
			TextBox3.Font.Name ="Courier New";
			//Convert To ISCII Data
                if (TextBox1.Text != "") TextBox1.Text = objConverter.IsfocToIscii(Request.Params["txtName"], strMnemonic);
                if (TextBox2.Text != "") TextBox2.Text = objConverter.IsfocToIscii(Request.Params["txtAddress"], strMnemonic);
                if (TextBox3.Text != "") TextBox3.Text = objConverter.IsfocToIscii(Request.Params["txtTaluka"], strMnemonic);
			
			convertClicked = 0;
			Button1.Text ="Convert To ISFOC";
			Label1.Text = "ISCII Data";
			}

		}
	}
}
