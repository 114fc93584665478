/*
 * Builds a fixed-size modal dialog with three drop-down lists, filled from the member names of
 * enmLANGUAGE, enmKEYBOARD and enmSCRIPTKEY, and OK and Cancel buttons that close it through their
 * DialogResult. The combo boxes and buttons are public fields, so whatever shows the dialog can
 * read the selections.
 */
namespace iPlProperties
{
	using System;
	using Com.Pelrerio.Gist.iPlugin;

	/// <summary>
	/// Dialog of iPluginEditor: language, keyboard layout and script key, each from the member
	/// names of its enum.
	/// </summary>
	internal class iPluginEditorDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.ComboBox combLanguage;
		public System.Windows.Forms.ComboBox combKeyboard;
		public System.Windows.Forms.ComboBox combScrKey;
		public System.Windows.Forms.Button IDOK;
		public System.Windows.Forms.Button IDCANCEL;

		public iPluginEditorDlg()
		{
			InitializeComponent();
			// Each list holds the names as strings, not the enum values, and its DropDownList
			// style allows no other text.
			combLanguage.Items.AddRange(Enum.GetNames(typeof(enmLANGUAGE)));
			combKeyboard.Items.AddRange(Enum.GetNames(typeof(enmKEYBOARD)));
			combScrKey.Items.AddRange(Enum.GetNames(typeof(enmSCRIPTKEY)));
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.combLanguage = new System.Windows.Forms.ComboBox();
			this.combKeyboard = new System.Windows.Forms.ComboBox();
			this.combScrKey = new System.Windows.Forms.ComboBox();
			this.IDOK = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Language";
			// 
			// combLanguage
			// 
			this.combLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combLanguage.Location = new System.Drawing.Point(128, 20);
			this.combLanguage.Name = "combLanguage";
			this.combLanguage.Size = new System.Drawing.Size(216, 21);
			this.combLanguage.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "&Keyboard Layout";
			// 
			// combKeyboard
			// 
			this.combKeyboard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combKeyboard.Location = new System.Drawing.Point(128, 60);
			this.combKeyboard.Name = "combKeyboard";
			this.combKeyboard.Size = new System.Drawing.Size(216, 21);
			this.combKeyboard.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "&Script Key";
			// 
			// combScrKey
			// 
			this.combScrKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combScrKey.Location = new System.Drawing.Point(128, 100);
			this.combScrKey.Name = "combScrKey";
			this.combScrKey.Size = new System.Drawing.Size(216, 21);
			this.combScrKey.TabIndex = 5;
			// 
			// IDOK
			// 
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Location = new System.Drawing.Point(16, 144);
			this.IDOK.Name = "IDOK";
			this.IDOK.Size = new System.Drawing.Size(104, 24);
			this.IDOK.TabIndex = 6;
			this.IDOK.Text = "OK";
			// 
			// IDCANCEL
			// 
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Location = new System.Drawing.Point(232, 144);
			this.IDCANCEL.Name = "IDCANCEL";
			this.IDCANCEL.Size = new System.Drawing.Size(112, 24);
			this.IDCANCEL.TabIndex = 7;
			this.IDCANCEL.Text = "Cancel";
			// 
			// iPluginEditorDlg
			// 
			this.AcceptButton = this.IDOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.IDCANCEL;
			this.ClientSize = new System.Drawing.Size(362, 183);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.combLanguage);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.combKeyboard);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.combScrKey);
			this.Controls.Add(this.IDOK);
			this.Controls.Add(this.IDCANCEL);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "iPluginEditorDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "iPlugin Editor";
			this.ResumeLayout(false);
		}
	}
}
