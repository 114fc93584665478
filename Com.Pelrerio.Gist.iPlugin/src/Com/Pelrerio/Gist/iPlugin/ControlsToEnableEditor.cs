/*
 * Opens a modal dialog to edit the list of controls to enable, and returns the dialog's list
 * entries as a string array. Cancelling returns the incoming value unchanged, and confirming an
 * empty list returns null.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Com.Pelrerio.Gist.iPlugin
{
    class ControlsToEnableEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext tdc, System.IServiceProvider sp, object obj)
        {
            iPlControlsToEnableEditorDlg Dlg = new iPlControlsToEnableEditorDlg();
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                if (Dlg.lstControlsToEnable.Items.Count > 0)
                {
                    int count = 0;

                    string[] DlgData = new string[Dlg.lstControlsToEnable.Items.Count];
                    ListBox.ObjectCollection items = Dlg.lstControlsToEnable.Items;
                    // Copies the entries in list order. The typed foreach casts each item to
                    // string, so a non-string item throws.
                    foreach(string item in items)
                    {
                        DlgData[count++] = item;
                    }
                    return DlgData;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return obj;
            }
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext tdc)
        {
            // Modal style makes the property grid show a button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }
    }
}
