/*
 * Shows three text values from the request in Courier New, converted by IsfocToIscii with a
 * mnemonic taken from the requested font name. Button1 then toggles the boxes between that view
 * and one converted back with IsciiToIsfoc and shown in the requested font. The view-state flag
 * tells each click which way to go.
 */
namespace DotNet11 {
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Com.Pelrerio.Gist.NetISMConverter;

    public class ConvertPage : System.Web.UI.Page {
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label Label1;
        /// <summary>
        /// The toggle, font and mnemonic are kept in the page's view state, so each user's page
        /// keeps its own across postbacks.
        /// </summary>
        int convertClicked { get { return (int)ViewState["convertClicked"]; } set { ViewState["convertClicked"] = value; } }
        
        /// <summary>
        /// A new Converter is created with each page instance, so it lasts one request. Both
        /// directions take the mnemonic as an argument on every call.
        /// </summary>
        private Converter objConverter = new Converter();
        string FontApplied { get { return (string)ViewState["FontApplied"]; } set { ViewState["FontApplied"] = value; } }
        string strMnemonic { get { return (string)ViewState["strMnemonic"]; } set { ViewState["strMnemonic"] = value; } }
        
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label4;
       
        private void Page_Load(object sender, System.EventArgs e) {
            // Set on every request, postbacks included, not only on the first load.
            Response.Charset = "x-user-defined";
            

            if (!IsPostBack) {
                convertClicked=0;
                TextBox1.Font.Name = "Courier New";
                TextBox2.Font.Name = "Courier New";
                TextBox3.Font.Name = "Courier New";
                // A missing font parameter becomes an empty string, so the prefix checks and
                // Substring below never see null. It then gives an empty mnemonic.
                FontApplied = Request.Params["font"] ?? "";
                // Known prefixes give a three-letter mnemonic; any other font name takes its first
                // four characters, or all of a shorter one.
                if (FontApplied.StartsWith("SDW")) 
                    strMnemonic = "SDW";
                else
                    if (FontApplied.StartsWith("DVI")) 
                    strMnemonic = "DVI";
                else
                    if (FontApplied.StartsWith("TLI")) 
                    strMnemonic = "TLI";
                else
                    if (FontApplied.StartsWith("KNI")) 
                    strMnemonic = "KNI";                
                else 
                    strMnemonic=FontApplied.Substring(0, Math.Min(4, FontApplied.Length));
                  
              				
				// strMnemonic must already be set here, because each conversion reads it. The
				// boxes start from the request's txtName, txtAddress and txtTaluka values.
				TextBox1.Text = objConverter.IsfocToIscii(Request.Params["txtName"], strMnemonic);
				TextBox2.Text = objConverter.IsfocToIscii(Request.Params["txtAddress"], strMnemonic);
				TextBox3.Text = objConverter.IsfocToIscii(Request.Params["txtTaluka"], strMnemonic);
				
              }
		}
		/// <summary>
		/// Calling InitializeComponent before base.OnInit attaches the Load and Click handlers
		/// before the page raises those events.
		/// </summary>
		override protected void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent() {    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		private void Button1_Click(object sender, System.EventArgs e) {

			// A flag of 0 means the boxes hold the Courier New view, so this click applies
			// FontApplied and converts with IsciiToIsfoc.
			if (convertClicked==0) {
				
				TextBox1.Font.Name = FontApplied;
				TextBox2.Font.Name = FontApplied;
				TextBox3.Font.Name = FontApplied;
				
				// Empty boxes are skipped and stay empty in both directions.
				if (TextBox1.Text != "") 
					TextBox1.Text = objConverter.IsciiToIsfoc(TextBox1.Text, strMnemonic);
				if (TextBox2.Text != "") 
					TextBox2.Text = objConverter.IsciiToIsfoc(TextBox2.Text, strMnemonic);
				if (TextBox3.Text != "") 
					TextBox3.Text = objConverter.IsciiToIsfoc(TextBox3.Text, strMnemonic);
				
				// Flipping the flag and the captions makes the next click take the other branch.
				convertClicked = 1;
				Button1.Text = "Convert To ISCII";
                Label1.Text= "ISFOC Data";
			}
			else
			{
				TextBox1.Font.Name = "Courier New";
				TextBox2.Font.Name = "Courier New";
				TextBox3.Font.Name = "Courier New";
				
				// This branch converts the request's original parameters again rather than the
				// text now in the boxes. It only does so for boxes that are not empty.
				if (TextBox1.Text != "") 
					TextBox1.Text = objConverter.IsfocToIscii(Request.Params["txtName"], strMnemonic);
				if (TextBox2.Text != "") 
					TextBox2.Text = objConverter.IsfocToIscii(Request.Params["txtAddress"], strMnemonic);
				if (TextBox3.Text != "") 
					TextBox3.Text = objConverter.IsfocToIscii(Request.Params["txtTaluka"], strMnemonic);
				
				convertClicked = 0;		
				Button1.Text = "Convert To ISFOC";
				Label1.Text= "ISCII Data";
			}
		}
    }
}
