using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using Com.Pelrerio.Gist.iPlugin;

namespace iPluginPropertyGrid
{
    /// <summary>
    /// Example, the host's part: a PropertyGrid, as Visual Studio's property browser, on an
    /// iPluginCtrl placed on a Page with three TextBoxes. Its iPlugin and ControlsToEnable
    /// properties open their dialogs through their editors.
    /// </summary>
    class Program
    {
        [STAThread]
        static void Main()
        {
            Page page = new Page();
            HtmlForm form = new HtmlForm();
            page.Controls.Add(form);
            foreach (string id in new string[] { "txtName", "txtAddress", "txtTaluka" })
            {
                System.Web.UI.WebControls.TextBox box = new System.Web.UI.WebControls.TextBox();
                box.ID = id;
                form.Controls.Add(box);
            }
            iPluginCtrl ctrl = new iPluginCtrl();
            ctrl.ID = "IPluginCtrl1";
            form.Controls.Add(ctrl);

            Form window = new Form();
            window.Text = "iPluginCtrl properties";
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            // Mono's grid drops the category "iPlugin", which holds a property of that name
            grid.PropertySort = PropertySort.Alphabetical;
            grid.SelectedObject = ctrl;
            window.Controls.Add(grid);
            Application.Run(window);
        }
    }
}
