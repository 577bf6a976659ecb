using System;
using System.Windows.Forms;

namespace Beacon_Read_Writer
{
    public partial class frmSettings : System.Windows.Forms.Form
    {
        // The main window hands in its own settings object, so a save is seen there at once.
        public Settings settings;

        public frmSettings()
        {
            InitializeComponent();
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            this.txtReadingsFN.Text = this.settings.settings_fields.Readings_FN;
            this.txtReadDateTimeFormat.Text = this.settings.settings_fields.Read_DateTime_Format;
            this.txtBeaconClientID.Text = this.settings.settings_fields.txtBeaconClientID;
            this.txtBeaconClientSecret.Text = this.settings.settings_fields.txtBeaconClientSecret;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string s_ErrorMsg = "";

            this.settings.settings_fields.Readings_FN = this.txtReadingsFN.Text;
            this.settings.settings_fields.Read_DateTime_Format = this.txtReadDateTimeFormat.Text;
            this.settings.settings_fields.txtBeaconClientID = this.txtBeaconClientID.Text;
            this.settings.settings_fields.txtBeaconClientSecret = this.txtBeaconClientSecret.Text;

            // On failure the dialog stays open with the error, so the values can be saved again.
            if (!this.settings.SaveToStorage(ref s_ErrorMsg))
            {
                MessageBox.Show(s_ErrorMsg);
                return;
            }

            this.DialogResult = DialogResult.OK;
        }
    }
}
