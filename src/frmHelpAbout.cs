using System;
using System.Windows.Forms;

namespace Beacon_Read_Writer
{
    public partial class frmHelpAbout : System.Windows.Forms.Form
    {
        public frmHelpAbout()
        {
            InitializeComponent();

            // The version comes from this program's own assembly.
            this.labelVersion.Text = "Version " + typeof(frmHelpAbout).Assembly.GetName().Version.ToString();
        }
    }
}
