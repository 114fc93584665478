/*
 * Modal editor for choosing which page control names go into a list of controls to enable. Load
 * fills the left list with the names from iPluginCtrl.GetPageControlList() that are not already in
 * iPluginCtrl.GetControlsToEnableList(), and fills the right list with that second list. The move
 * buttons then shift names between the two ListBox instances, or drop names from the right list.
 * The two lists are the only state the handlers share, and the handlers recompute which buttons
 * are enabled after each change. OK and Cancel close the dialog through their DialogResult values.
 */
namespace Com.Pelrerio.Gist.iPlugin
{
	/// <summary>
	/// Summary description for ControlsToEnableEditorDlg.
	/// </summary>
	internal class iPlControlsToEnableEditorDlg: System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button RemoveBtn;
		private System.Windows.Forms.Button AddBtn;
		public System.Windows.Forms.Button IDCANCEL;
		public System.Windows.Forms.Button IDOK;
		/// <summary>
		/// Readable from outside the class; once the dialog closes, Items holds the names the user
		/// kept on each side.
		/// </summary>
		public System.Windows.Forms.ListBox lstControlsToEnable;
		public System.Windows.Forms.ListBox LstControlsOnPage;

		/// <summary>
		/// label3 and label4 carry mnemonics, and a Label passes focus to the next control in tab
		/// order: LstControlsOnPage (TabIndex 1) for label3 and lstControlsToEnable (TabIndex 7)
		/// for label4.
		/// </summary>
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnRemoveFromList;
		private System.Windows.Forms.Button btnAddAll;
		private System.Windows.Forms.Button btnRemoveAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public iPlControlsToEnableEditorDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the container's components; a call with disposing
			// false skips them.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(iPlControlsToEnableEditorDlg));
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lstControlsToEnable = new System.Windows.Forms.ListBox();
			this.LstControlsOnPage = new System.Windows.Forms.ListBox();
			this.RemoveBtn = new System.Windows.Forms.Button();
			this.AddBtn = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();

			this.btnRemoveFromList = new System.Windows.Forms.Button();
			this.btnAddAll = new System.Windows.Forms.Button();
			this.btnRemoveAll = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(198, -20);
			this.label2.Name = "label2";
			this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label2.Size = new System.Drawing.Size(120, 24);
			this.label2.TabIndex = 17;
			this.label2.Text = "Controls To Validate";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(-26, -20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 24);
			this.label1.TabIndex = 16;
			this.label1.Text = "Controls on Page";
			// 
			// lstControlsToEnable
			// 
			this.lstControlsToEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstControlsToEnable.HorizontalScrollbar = true;
			this.lstControlsToEnable.ItemHeight = 15;
			this.lstControlsToEnable.Location = new System.Drawing.Point(232, 40);
			this.lstControlsToEnable.Name = "lstControlsToEnable";
			this.lstControlsToEnable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstControlsToEnable.Size = new System.Drawing.Size(112, 199);
			this.lstControlsToEnable.TabIndex = 7;
			this.lstControlsToEnable.GotFocus += new System.EventHandler(this.lstControlsToEnable_GotFocus);

			this.lstControlsToEnable.SelectedIndexChanged += new System.EventHandler(this.lstControlsToEnable_SelectedIndexChanged);
			// 
			// LstControlsOnPage
			// 
			this.LstControlsOnPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LstControlsOnPage.HorizontalScrollbar = true;
			this.LstControlsOnPage.ItemHeight = 15;
			this.LstControlsOnPage.Location = new System.Drawing.Point(16, 40);
			this.LstControlsOnPage.Name = "LstControlsOnPage";
			this.LstControlsOnPage.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.LstControlsOnPage.Size = new System.Drawing.Size(104, 199);
			this.LstControlsOnPage.TabIndex = 1;
			this.LstControlsOnPage.GotFocus += new System.EventHandler(this.LstControlsOnPage_GotFocus);

			this.LstControlsOnPage.SelectedIndexChanged += new System.EventHandler(this.LstControlsOnPage_SelectedIndexChanged);
			// 
			// RemoveBtn
			// 
			this.RemoveBtn.Location = new System.Drawing.Point(128, 104);
			this.RemoveBtn.Name = "RemoveBtn";
			this.RemoveBtn.Size = new System.Drawing.Size(96, 24);
			this.RemoveBtn.TabIndex = 3;
			this.RemoveBtn.Text = "<<  &REMOVE";
			this.RemoveBtn.Click += new System.EventHandler(this.RemoveBtn_Click);
			// 
			// AddBtn
			// 
			this.AddBtn.Location = new System.Drawing.Point(128, 56);
			this.AddBtn.Name = "AddBtn";
			this.AddBtn.Size = new System.Drawing.Size(96, 24);
			this.AddBtn.TabIndex = 2;
			this.AddBtn.Text = "&ADD  >>";
			this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
			// 
			// IDCANCEL
			// 
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Location = new System.Drawing.Point(232, 280);
			this.IDCANCEL.Name = "IDCANCEL";
			this.IDCANCEL.Size = new System.Drawing.Size(112, 24);
			this.IDCANCEL.TabIndex = 10;
			this.IDCANCEL.Text = "Cancel";
			// 
			// IDOK
			// 
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Location = new System.Drawing.Point(16, 280);
			this.IDOK.Name = "IDOK";
			this.IDOK.Size = new System.Drawing.Size(104, 24);
			this.IDOK.TabIndex = 9;
			this.IDOK.Text = "OK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 0;
			this.label3.Tag = "";
			this.label3.Text = "&Server Controls";
		
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(224, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Controls To &Enable";
			// 
			// btnRemoveFromList
			// 
			this.btnRemoveFromList.Location = new System.Drawing.Point(232, 248);
			this.btnRemoveFromList.Name = "btnRemoveFromList";
			this.btnRemoveFromList.Size = new System.Drawing.Size(112, 24);
			this.btnRemoveFromList.TabIndex = 8;
			this.btnRemoveFromList.Text = "Remove From &List";
			this.btnRemoveFromList.Click += new System.EventHandler(this.btnRemoveFromList_Click);
			// 
			// btnAddAll
			// 
			this.btnAddAll.Location = new System.Drawing.Point(128, 152);
			this.btnAddAll.Name = "btnAddAll";
			this.btnAddAll.Size = new System.Drawing.Size(96, 24);
			this.btnAddAll.TabIndex = 4;
			this.btnAddAll.Text = "A&dd All  >>";
			this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.Location = new System.Drawing.Point(128, 200);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Size = new System.Drawing.Size(96, 24);
			this.btnRemoveAll.TabIndex = 5;
			this.btnRemoveAll.Text = "<< Re&move All ";
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
			// 
			// iPlControlsToEnableEditorDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.IDCANCEL;
			this.ClientSize = new System.Drawing.Size(362, 319);
			this.Controls.Add(this.btnRemoveAll);
			this.Controls.Add(this.btnAddAll);
			this.Controls.Add(this.btnRemoveFromList);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstControlsToEnable);
			this.Controls.Add(this.LstControlsOnPage);
			this.Controls.Add(this.RemoveBtn);
			this.Controls.Add(this.AddBtn);
			this.Controls.Add(this.IDCANCEL);
			this.Controls.Add(this.IDOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "iPlControlsToEnableEditorDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ControlsToEnable Editor";
			this.Load += new System.EventHandler(this.iPlControlsToEnableEditorDlg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void iPlControlsToEnableEditorDlg_Load(object sender, System.EventArgs e)
		{
			System.Collections.ArrayList alOnPageControlsList;
			int i = 0, Flag = 0;
			string[] anArray;
			// Both lists come from iPluginCtrl. A null enable array is treated as empty, while the
			// page list is used as returned.
			alOnPageControlsList = iPluginCtrl.GetPageControlList();
			anArray = iPluginCtrl.GetControlsToEnableList();
			System.Collections.IEnumerator enumControlsOnPage = alOnPageControlsList.GetEnumerator();
			// A page name stays on the left only if no entry in anArray equals it under string ==,
			// so the match is case-sensitive. Example: page names A, B, C with anArray {B} give A
			// and C on the left and B on the right.
			while(enumControlsOnPage.MoveNext())
			{
				i = 0;
				Flag = 0;
				if (anArray != null)
				{
					while (i < anArray.Length)
					{
						if ((string)enumControlsOnPage.Current == anArray[i])
						{
							Flag = 1;
						}
						i++;
					}
				}
				if (Flag == 0)
					this.LstControlsOnPage.Items.Add((string)enumControlsOnPage.Current);
			}
			i = 0;
			if (anArray!=null)
			{
				while (i < anArray.Length)
				{
					this.lstControlsToEnable.Items.Add(anArray[i]);
					i++;
				}
			}
			// Nothing is selected yet on either side, so these checks mostly decide Add All and
			// Remove All from whether each list has any names.
			if (LstControlsOnPage.Items.Count == 0)
			{
				AddBtn.Enabled = false;
				btnAddAll.Enabled = false;
			}
			else
			{
				btnAddAll.Enabled = true;
				if (LstControlsOnPage.SelectedItems.Count > 0)
				{
					AddBtn.Enabled = true;
				}
			}

			if (lstControlsToEnable.Items.Count == 0)
			{
				RemoveBtn.Enabled = false;
				btnRemoveAll.Enabled = false;
			}
			else
			{
				btnRemoveAll.Enabled = true;
				if (lstControlsToEnable.SelectedItems.Count > 0)
				{
					RemoveBtn.Enabled = true;
				}
			}
			if (lstControlsToEnable.Items.Count > 0)
			{
			
				if (lstControlsToEnable.SelectedItems.Count <= 0)
				{
					btnRemoveFromList.Enabled = false;
				}
				else
				{
					btnRemoveFromList.Enabled = true;
				}
			}
			else
			{
				btnRemoveFromList.Enabled = false;
			}
		}

		private void AddBtn_Click(object sender, System.EventArgs e)
		{
		
			int i = 0;
			// The moved names are copied into objTemp and removed in a second loop, because
			// removing from Items while enumerating SelectedItems changes the collection under the
			// enumerator.
			object[] objTemp = new object[LstControlsOnPage.SelectedItems.Count];

			// Names are appended to the enable list in selection order. With A, B, C on the left
			// and A and C selected, the right list gains A then C and the left list keeps B.
			foreach(string enumObj in LstControlsOnPage.SelectedItems)
			{
				lstControlsToEnable.Items.Add(enumObj);
				objTemp[i++] = enumObj;
			}
			foreach(object obj in objTemp)
			{
				LstControlsOnPage.Items.Remove(obj);
			}
			if (LstControlsOnPage.Items.Count > 0)
			{
				// Selecting the first remaining item raises
				// LstControlsOnPage_SelectedIndexChanged, which clears any enable-list selection
				// before btnRemoveFromList is set below.
				LstControlsOnPage.SelectedIndex = 0;
				AddBtn.Enabled = true;
				btnAddAll.Enabled = true;
				if (lstControlsToEnable.Items.Count > 0)
				{
					btnRemoveAll.Enabled = true;
				}
			}
			else
			{
				AddBtn.Enabled = false;
				btnAddAll.Enabled = false;
				lstControlsToEnable.Focus();
			}
			if (lstControlsToEnable.Items.Count > 0)
			{
				
				if (lstControlsToEnable.SelectedItems.Count <= 0)
				{
					btnRemoveFromList.Enabled = false;
				}
				else
				{
					btnRemoveFromList.Enabled = true;
				}
			}
			else
			{
				btnRemoveFromList.Enabled = false;
			}
		}

		/// <summary>
		/// Mirror of AddBtn_Click: the selected names go to the end of the page list, not back to
		/// their earlier position.
		/// </summary>
		private void RemoveBtn_Click(object sender, System.EventArgs e)
		{
			int i =0;
			object[] objTemp = new object[lstControlsToEnable.SelectedItems.Count];
			foreach(string enumObj in lstControlsToEnable.SelectedItems)
            {
                LstControlsOnPage.Items.Add(enumObj);
				objTemp[i++]	= enumObj;
            }
			foreach(object obj in objTemp)
			{
				this.lstControlsToEnable.Items.Remove(obj);
			}
			
			// Names moved back arrive unselected, so AddBtn has nothing to act on; Add All has.
			AddBtn.Enabled = false;
			btnAddAll.Enabled = true;

			if (lstControlsToEnable.Items.Count > 0)
			{
				// Selecting the first remaining name raises
				// lstControlsToEnable_SelectedIndexChanged, which clears any page-list selection
				// and updates btnRemoveFromList.
				lstControlsToEnable.SelectedIndex = 0;
				RemoveBtn.Enabled = true;
				btnRemoveAll.Enabled = true;
			}
			else
			{
				RemoveBtn.Enabled = false;
				btnRemoveAll.Enabled = false;
				LstControlsOnPage.Focus();
			}

			if (lstControlsToEnable.Items.Count > 0)
			{
				if (lstControlsToEnable.SelectedItems.Count <= 0)
				{
					btnRemoveFromList.Enabled = false;
				}
				else
				{
					btnRemoveFromList.Enabled = true;
				}
			}
			else
			{
				btnRemoveFromList.Enabled = false;
			}
		}

		/// <summary>
		/// Unlike RemoveBtn_Click, this discards the selected names instead of returning them to
		/// the page list, so they vanish from both lists for the rest of this dialog.
		/// </summary>
		private void btnRemoveFromList_Click(object sender, System.EventArgs e)
		{
			int i =0;
			object[] objTemp = new object[lstControlsToEnable.SelectedItems.Count];
			foreach(string enumObj in lstControlsToEnable.SelectedItems)
			{
				objTemp[i++]	= enumObj;
			}
			foreach(object obj in objTemp)
			{
				this.lstControlsToEnable.Items.Remove(obj);
			}
			if (lstControlsToEnable.Items.Count <= 0)
			{
				btnRemoveAll.Enabled = false;
				btnRemoveFromList.Enabled = false;
				RemoveBtn.Enabled = false;
				LstControlsOnPage.Focus();
			}
			else
			{
				btnRemoveFromList.Enabled = true;
				lstControlsToEnable.Focus();
			}
		}

		/// <summary>
		/// Entering the page list selects its first name, which raises
		/// LstControlsOnPage_SelectedIndexChanged. An empty page list hands focus to the enable
		/// list instead.
		/// </summary>
		private void LstControlsOnPage_GotFocus(object sender, System.EventArgs e)
		{
			if (LstControlsOnPage.Items.Count > 0)
			{
				LstControlsOnPage.SelectedIndex = 0;
				AddBtn.Enabled = true;
				btnAddAll.Enabled = true;
				RemoveBtn.Enabled = false;
			}
			else
			{
				AddBtn.Enabled = false;
				btnAddAll.Enabled = false;
				lstControlsToEnable.Focus();
			}
			if (lstControlsToEnable.Items.Count > 0)
			{
				
				if (lstControlsToEnable.SelectedItems.Count <= 0)
				{
					btnRemoveFromList.Enabled = false;
				}
				else
				{
					btnRemoveFromList.Enabled = true;
				}
			}
			else
			{
				btnRemoveFromList.Enabled = false;
			}
		}

		private void LstControlsOnPage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
						
			// Only one list holds a selection at a time. Choosing in the page list clears every
			// selection in the enable list, so btnRemoveFromList always ends up disabled here.
			if (this.lstControlsToEnable.SelectedItems.Count > 0)
			{
				int i =0;
				object[] objTemp = new object[lstControlsToEnable.SelectedItems.Count];
				foreach(string enumObj in lstControlsToEnable.SelectedItems)
				{
					objTemp[i++]	= enumObj;
				}
				foreach(object obj in objTemp)
				{
					lstControlsToEnable.SetSelected(lstControlsToEnable.Items.IndexOf(obj),false);
				}
				if (lstControlsToEnable.Items.Count > 0)
				{
					if (lstControlsToEnable.SelectedItems.Count <= 0)
					{
						btnRemoveFromList.Enabled = false;
					}
					else
					{
						btnRemoveFromList.Enabled = true;
					}
				}
				else
				{
					btnRemoveFromList.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Same pattern for the enable list, except that an empty list keeps focus and only
		/// disables its buttons.
		/// </summary>
		private void lstControlsToEnable_GotFocus(object sender, System.EventArgs e)
		{
			if (lstControlsToEnable.Items.Count > 0)
			{
				lstControlsToEnable.SelectedIndex = 0;
				RemoveBtn.Enabled = true;
				btnRemoveAll.Enabled = true;
			}
			else
			{
				RemoveBtn.Enabled = false;
				btnRemoveAll.Enabled = false;
			}
			if (lstControlsToEnable.Items.Count > 0)
			{
				
				if (lstControlsToEnable.SelectedItems.Count <= 0)
				{
					btnRemoveFromList.Enabled = false;
				}
				else
				{
					btnRemoveFromList.Enabled = true;
				}
			}
			else
			{
				btnRemoveFromList.Enabled = false;
			}
		}

		/// <summary>
		/// Mirror of LstControlsOnPage_SelectedIndexChanged. After btnRemoveFromList is updated,
		/// every page-list selection is cleared through IndexOf, and AddBtn is disabled because
		/// nothing on the left remains selected.
		/// </summary>
		private void lstControlsToEnable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstControlsToEnable.Items.Count > 0)
			{
			
				if (lstControlsToEnable.SelectedItems.Count <= 0)
				{
					btnRemoveFromList.Enabled = false;
				}
				else
				{
					btnRemoveFromList.Enabled = true;
				}
			}
			else
			{
				btnRemoveFromList.Enabled = false;
			}

			if (this.LstControlsOnPage.SelectedItems.Count > 0)
			{
				int i =0;
				object[] objTemp = new object[LstControlsOnPage.SelectedItems.Count];
				foreach(string enumObj in LstControlsOnPage.SelectedItems)
				{
					objTemp[i++]	= enumObj;
				}
				foreach(object obj in objTemp)
				{
					LstControlsOnPage.SetSelected(LstControlsOnPage.Items.IndexOf(obj),false);
				}
				AddBtn.Enabled = false;
			}

		}

		/// <summary>
		/// Does nothing when the page list is empty. Otherwise every name, selected or not, is
		/// appended to the enable list in list order, and the page list ends empty.
		/// </summary>
		private void btnAddAll_Click(object sender, System.EventArgs e)
		{
			if (LstControlsOnPage.Items.Count > 0)
			{
				int i =0;
				object[] objTemp = new object[LstControlsOnPage.Items.Count];
				foreach(string enumObj in LstControlsOnPage.Items)
				{
					lstControlsToEnable.Items.Add(enumObj);
					objTemp[i++]	= enumObj;
				}
				foreach(object obj in objTemp)
				{
					LstControlsOnPage.Items.Remove(obj);
				}
				btnAddAll.Enabled = false;
				AddBtn.Enabled = false;
				btnRemoveAll.Enabled = true;
				
				if (lstControlsToEnable.Items.Count > 0)
				{
			
					if (lstControlsToEnable.SelectedItems.Count <= 0)
					{
						btnRemoveFromList.Enabled = false;
					}
					else
					{
						btnRemoveFromList.Enabled = true;
					}
				}
				else
				{
					btnRemoveFromList.Enabled = false;
				}
			}

		}

		/// <summary>
		/// Moves every enabled name back, after whatever the page list already holds. On an empty
		/// enable list the loops do nothing, but the buttons are still reset.
		/// </summary>
		private void btnRemoveAll_Click(object sender, System.EventArgs e)
		{
            int i = 0;
			object[] objTemp = new object[lstControlsToEnable.Items.Count];
			foreach(string enumObj in lstControlsToEnable.Items)
			{
				LstControlsOnPage.Items.Add(enumObj);
				objTemp[i++]	= enumObj;
			}
			foreach(object obj in objTemp)
			{
				lstControlsToEnable.Items.Remove(obj);
			}
			btnRemoveAll.Enabled = false;
			btnAddAll.Enabled = true;
			// When focus actually moves, this fires LstControlsOnPage_GotFocus, which selects the
			// first name and sets AddBtn and RemoveBtn.
			LstControlsOnPage.Focus();
		}
        
        /// <summary>
        /// Nothing to do here: IDOK's DialogResult of OK closes the dialog and reports OK to the
        /// code that showed it.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
           
        }

        /// <summary>
        /// Clicking the Server Controls caption moves focus to the page list, as its mnemonic does
        /// from the keyboard.
        /// </summary>
        private void label3_Click(object sender, System.EventArgs e)
        {
            LstControlsOnPage.Focus();
        }

	}
}
