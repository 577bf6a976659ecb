namespace Beacon_Read_Writer
{
    partial class frmSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelReadingsFN = new System.Windows.Forms.Label();
            this.txtReadingsFN = new System.Windows.Forms.TextBox();
            this.labelReadDateTimeFormat = new System.Windows.Forms.Label();
            this.txtReadDateTimeFormat = new System.Windows.Forms.TextBox();
            this.labelBeaconClientID = new System.Windows.Forms.Label();
            this.txtBeaconClientID = new System.Windows.Forms.TextBox();
            this.labelBeaconClientSecret = new System.Windows.Forms.Label();
            this.txtBeaconClientSecret = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelReadingsFN
            // 
            this.labelReadingsFN.AutoSize = true;
            this.labelReadingsFN.Location = new System.Drawing.Point(12, 15);
            this.labelReadingsFN.Name = "labelReadingsFN";
            this.labelReadingsFN.Size = new System.Drawing.Size(99, 13);
            this.labelReadingsFN.TabIndex = 0;
            this.labelReadingsFN.Text = "Readings CSV File:";
            // 
            // txtReadingsFN
            // 
            this.txtReadingsFN.Location = new System.Drawing.Point(150, 12);
            this.txtReadingsFN.Name = "txtReadingsFN";
            this.txtReadingsFN.Size = new System.Drawing.Size(260, 20);
            this.txtReadingsFN.TabIndex = 1;
            // 
            // labelReadDateTimeFormat
            // 
            this.labelReadDateTimeFormat.AutoSize = true;
            this.labelReadDateTimeFormat.Location = new System.Drawing.Point(12, 41);
            this.labelReadDateTimeFormat.Name = "labelReadDateTimeFormat";
            this.labelReadDateTimeFormat.Size = new System.Drawing.Size(122, 13);
            this.labelReadDateTimeFormat.TabIndex = 2;
            this.labelReadDateTimeFormat.Text = "Read Date/Time Format:";
            // 
            // txtReadDateTimeFormat
            // 
            this.txtReadDateTimeFormat.Location = new System.Drawing.Point(150, 38);
            this.txtReadDateTimeFormat.Name = "txtReadDateTimeFormat";
            this.txtReadDateTimeFormat.Size = new System.Drawing.Size(260, 20);
            this.txtReadDateTimeFormat.TabIndex = 3;
            // 
            // labelBeaconClientID
            // 
            this.labelBeaconClientID.AutoSize = true;
            this.labelBeaconClientID.Location = new System.Drawing.Point(12, 67);
            this.labelBeaconClientID.Name = "labelBeaconClientID";
            this.labelBeaconClientID.Size = new System.Drawing.Size(88, 13);
            this.labelBeaconClientID.TabIndex = 4;
            this.labelBeaconClientID.Text = "Beacon Client ID:";
            // 
            // txtBeaconClientID
            // 
            this.txtBeaconClientID.Location = new System.Drawing.Point(150, 64);
            this.txtBeaconClientID.Name = "txtBeaconClientID";
            this.txtBeaconClientID.Size = new System.Drawing.Size(260, 20);
            this.txtBeaconClientID.TabIndex = 5;
            // 
            // labelBeaconClientSecret
            // 
            this.labelBeaconClientSecret.AutoSize = true;
            this.labelBeaconClientSecret.Location = new System.Drawing.Point(12, 93);
            this.labelBeaconClientSecret.Name = "labelBeaconClientSecret";
            this.labelBeaconClientSecret.Size = new System.Drawing.Size(108, 13);
            this.labelBeaconClientSecret.TabIndex = 6;
            this.labelBeaconClientSecret.Text = "Beacon Client Secret:";
            // 
            // txtBeaconClientSecret
            // 
            this.txtBeaconClientSecret.Location = new System.Drawing.Point(150, 90);
            this.txtBeaconClientSecret.Name = "txtBeaconClientSecret";
            this.txtBeaconClientSecret.Size = new System.Drawing.Size(260, 20);
            this.txtBeaconClientSecret.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(254, 125);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(335, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 162);
            this.Controls.Add(this.labelReadingsFN);
            this.Controls.Add(this.txtReadingsFN);
            this.Controls.Add(this.labelReadDateTimeFormat);
            this.Controls.Add(this.txtReadDateTimeFormat);
            this.Controls.Add(this.labelBeaconClientID);
            this.Controls.Add(this.txtBeaconClientID);
            this.Controls.Add(this.labelBeaconClientSecret);
            this.Controls.Add(this.txtBeaconClientSecret);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelReadingsFN;
        private System.Windows.Forms.TextBox txtReadingsFN;
        private System.Windows.Forms.Label labelReadDateTimeFormat;
        private System.Windows.Forms.TextBox txtReadDateTimeFormat;
        private System.Windows.Forms.Label labelBeaconClientID;
        private System.Windows.Forms.TextBox txtBeaconClientID;
        private System.Windows.Forms.Label labelBeaconClientSecret;
        private System.Windows.Forms.TextBox txtBeaconClientSecret;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
