using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;

using Com.Pelrerio.Gist.iPlugin ;

namespace iPlProperties
{
	///<summary>
	/// Class to Custom Editor.
	///</summary>
    public class iPluginEditor : System.Drawing.Design.UITypeEditor
	{
		///<summary>
		/// Overrides the Default Edit Method
		///</summary>
		///<param name="tdc">Type Descriptor Context</param>
		///<param name="sp">Service Provider</param>
		///<param name="obj">Receives the selected Value.</param>
		///<returns>Returns the Selected Value</returns>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext tdc , IServiceProvider sp , object obj)
		{
            //Creating the Instance of the Property Editor Form.

            iPluginEditorDlg iPluginEditorDlg = new iPluginEditorDlg();

            //Specifying the Selected Property of the Secondary Combobox
            iPluginProp objiPluginProp = (iPluginProp) obj;
            
            // IndexOf returns -1 when the value's name is not an item, which leaves that combo box
            // with no selection.
            iPluginEditorDlg.combKeyboard.SelectedIndex = iPluginEditorDlg.combKeyboard.Items.IndexOf( objiPluginProp.KEYBOARD.ToString()) ;    
            iPluginEditorDlg.combLanguage.SelectedIndex = iPluginEditorDlg.combLanguage.Items.IndexOf( objiPluginProp.LANGUAGE.ToString()) ;    
            iPluginEditorDlg.combScrKey.SelectedIndex = iPluginEditorDlg.combScrKey.Items.IndexOf( objiPluginProp.SCRIPT_KEY.ToString() ) ;    



            //Bringing up the dialog box
			if (iPluginEditorDlg.ShowDialog() == DialogResult.OK)
			{
				//Converting the selected item to the appropriate datatype.				
                return new iPluginProp( 
                                (enmLANGUAGE) enmLANGUAGE.Parse( typeof(enmLANGUAGE) , iPluginEditorDlg.combLanguage.SelectedItem.ToString() )  , 
                                (enmKEYBOARD) enmKEYBOARD.Parse( typeof(enmKEYBOARD) , iPluginEditorDlg.combKeyboard.SelectedItem.ToString() )  , 
                                (enmSCRIPTKEY) enmSCRIPTKEY.Parse(typeof(enmSCRIPTKEY) , iPluginEditorDlg.combScrKey.SelectedItem.ToString())   
                                );
			}

            //In case of the cancel option do not change the existing property value
			return obj;		
		}


		///<summary>
		/// Overrides the Default Edit Style
		///</summary>
		///<param name="tdc">Type Descriptor Context</param>
		///<returns>Returns the Editor Style</returns>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext tdc) 
        {
            //Indicates a form is to be displayed					
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }		
	
	}
}
