namespace iPluginUsrCtrlSample
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Com.Pelrerio.Gist.iPlugin;

	/// <summary>
	/// Collects name, address and sub-district through the iPlugin keyboard and forwards them to
	/// ConvertPage.
	/// </summary>
	public class iPlDataEntry : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm frmData;
		/// <summary>
		/// Read from the query string on first load, for this request alone.
		/// </summary>
		private string keyboard;
		private string language;
		protected System.Web.UI.WebControls.Label ErrorMsg;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtAddress;
		protected System.Web.UI.WebControls.TextBox txtTaluka;
		protected iPluginCtrl IPluginCtrl2;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Response.Charset = "x-user-defined"; 
			
			if(!IsPostBack)
			{
				   // Set the properties of iPlugin user control.
				   
				   	keyboard = Request.Params["kbdType"];
					language = Request.Params["Scripts"];
						
					// Keyboard and script come from the query string and are set only on first
					// load.
					IPluginCtrl2.SetIPluginKeyboard(keyboard);
					IPluginCtrl2.SetIPluginLanguage(language);
					
					// Boxes use the font reported by the plugin so typed script renders correctly.
					txtName.Style.Add("font-family", IPluginCtrl2.FONT);
					txtName.Style.Add("font-size", "16pt");
					
					txtAddress.Style.Add("font-family", IPluginCtrl2.FONT);
					txtAddress.Style.Add("font-size", "16pt");

					txtTaluka.Style.Add("font-family", IPluginCtrl2.FONT);
					txtTaluka.Style.Add("font-size", "16pt");	
				 }
			
		}		
		
				   
			protected override void OnPreRender(EventArgs e)
			{
				  base.OnPreRender (e);
			}
			protected override void LoadViewState(object savedState)
			{
				  base.LoadViewState(savedState);
			}
			

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Values are URL-encoded, so characters such as & or # in the text stay in their
			// parameter; the plugin font goes along so ConvertPage can pick the mnemonic.
			Response.Redirect("ConvertPage.aspx?txtName=" + Server.UrlEncode(this.txtName.Text) + "&txtAddress=" + Server.UrlEncode(this.txtAddress.Text) + "&txtTaluka=" + Server.UrlEncode(this.txtTaluka.Text) + "&font=" + IPluginCtrl2.FONT);
		}
	}
}
