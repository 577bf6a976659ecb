namespace Beacon_Read_Writer
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.groupBoxBadgerBeacon = new System.Windows.Forms.GroupBox();
            this.txtBeaconReadingFile = new System.Windows.Forms.TextBox();
            this.labelBeaconReading = new System.Windows.Forms.Label();
            this.btnRetrieveReadingsFromBeacon = new System.Windows.Forms.Button();
            this.labelToleranceDays = new System.Windows.Forms.Label();
            this.comboBoxToleranceDays = new System.Windows.Forms.ComboBox();
            this.labelReadingDate = new System.Windows.Forms.Label();
            this.dateTimePickerReadDate = new System.Windows.Forms.DateTimePicker();
            this.btnExit = new System.Windows.Forms.Button();
            this.groupProgress = new System.Windows.Forms.GroupBox();
            this.labAcquireSecurityToken = new System.Windows.Forms.Label();
            this.btnAcquireSecurityToken = new System.Windows.Forms.Button();
            this.progBuildReport = new System.Windows.Forms.ProgressBar();
            this.labWriteOutputFile = new System.Windows.Forms.Label();
            this.btnWriteReport = new System.Windows.Forms.Button();
            this.labBuildingReport = new System.Windows.Forms.Label();
            this.btnBuildingReport = new System.Windows.Forms.Button();
            this.labMakeRequest = new System.Windows.Forms.Label();
            this.btnMakeRequest = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatus1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBoxBadgerBeacon.SuspendLayout();
            this.groupProgress.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxBadgerBeacon
            // 
            this.groupBoxBadgerBeacon.Controls.Add(this.txtBeaconReadingFile);
            this.groupBoxBadgerBeacon.Controls.Add(this.labelBeaconReading);
            this.groupBoxBadgerBeacon.Controls.Add(this.btnRetrieveReadingsFromBeacon);
            this.groupBoxBadgerBeacon.Controls.Add(this.labelToleranceDays);
            this.groupBoxBadgerBeacon.Controls.Add(this.comboBoxToleranceDays);
            this.groupBoxBadgerBeacon.Controls.Add(this.labelReadingDate);
            this.groupBoxBadgerBeacon.Controls.Add(this.dateTimePickerReadDate);
            this.groupBoxBadgerBeacon.Location = new System.Drawing.Point(24, 27);
            this.groupBoxBadgerBeacon.Name = "groupBoxBadgerBeacon";
            this.groupBoxBadgerBeacon.Size = new System.Drawing.Size(397, 140);
            this.groupBoxBadgerBeacon.TabIndex = 22;
            this.groupBoxBadgerBeacon.TabStop = false;
            this.groupBoxBadgerBeacon.Text = "Get Billing Reads";
            // 
            // txtBeaconReadingFile
            // 
            this.txtBeaconReadingFile.Location = new System.Drawing.Point(9, 97);
            this.txtBeaconReadingFile.Name = "txtBeaconReadingFile";
            this.txtBeaconReadingFile.ReadOnly = true;
            this.txtBeaconReadingFile.Size = new System.Drawing.Size(370, 20);
            this.txtBeaconReadingFile.TabIndex = 13;
            // 
            // labelBeaconReading
            // 
            this.labelBeaconReading.AutoSize = true;
            this.labelBeaconReading.Location = new System.Drawing.Point(6, 81);
            this.labelBeaconReading.Name = "labelBeaconReading";
            this.labelBeaconReading.Size = new System.Drawing.Size(114, 13);
            this.labelBeaconReading.TabIndex = 14;
            this.labelBeaconReading.Text = "Beacon Readings File:";
            // 
            // btnRetrieveReadingsFromBeacon
            // 
            this.btnRetrieveReadingsFromBeacon.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRetrieveReadingsFromBeacon.Location = new System.Drawing.Point(222, 36);
            this.btnRetrieveReadingsFromBeacon.Name = "btnRetrieveReadingsFromBeacon";
            this.btnRetrieveReadingsFromBeacon.Size = new System.Drawing.Size(142, 35);
            this.btnRetrieveReadingsFromBeacon.TabIndex = 1;
            this.btnRetrieveReadingsFromBeacon.Text = "Get Readings";
            this.btnRetrieveReadingsFromBeacon.UseVisualStyleBackColor = true;
            this.btnRetrieveReadingsFromBeacon.Click += new System.EventHandler(this.btnRetrieveReadingsFromBeacon_Click);
            // 
            // labelToleranceDays
            // 
            this.labelToleranceDays.AutoSize = true;
            this.labelToleranceDays.Location = new System.Drawing.Point(118, 25);
            this.labelToleranceDays.Name = "labelToleranceDays";
            this.labelToleranceDays.Size = new System.Drawing.Size(85, 13);
            this.labelToleranceDays.TabIndex = 19;
            this.labelToleranceDays.Text = "Tolerance Days:";
            // 
            // comboBoxToleranceDays
            // 
            this.comboBoxToleranceDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToleranceDays.FormattingEnabled = true;
            this.comboBoxToleranceDays.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "7",
            "15",
            "21",
            "30",
            "60"});
            this.comboBoxToleranceDays.Location = new System.Drawing.Point(121, 46);
            this.comboBoxToleranceDays.Name = "comboBoxToleranceDays";
            this.comboBoxToleranceDays.Size = new System.Drawing.Size(67, 21);
            this.comboBoxToleranceDays.TabIndex = 17;
            // 
            // labelReadingDate
            // 
            this.labelReadingDate.AutoSize = true;
            this.labelReadingDate.Location = new System.Drawing.Point(8, 27);
            this.labelReadingDate.Name = "labelReadingDate";
            this.labelReadingDate.Size = new System.Drawing.Size(76, 13);
            this.labelReadingDate.TabIndex = 18;
            this.labelReadingDate.Text = "Reading Date:";
            // 
            // dateTimePickerReadDate
            // 
            this.dateTimePickerReadDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerReadDate.Location = new System.Drawing.Point(11, 47);
            this.dateTimePickerReadDate.Name = "dateTimePickerReadDate";
            this.dateTimePickerReadDate.Size = new System.Drawing.Size(97, 20);
            this.dateTimePickerReadDate.TabIndex = 16;
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(33, 378);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(95, 33);
            this.btnExit.TabIndex = 24;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // groupProgress
            // 
            this.groupProgress.Controls.Add(this.labAcquireSecurityToken);
            this.groupProgress.Controls.Add(this.btnAcquireSecurityToken);
            this.groupProgress.Controls.Add(this.progBuildReport);
            this.groupProgress.Controls.Add(this.labWriteOutputFile);
            this.groupProgress.Controls.Add(this.btnWriteReport);
            this.groupProgress.Controls.Add(this.labBuildingReport);
            this.groupProgress.Controls.Add(this.btnBuildingReport);
            this.groupProgress.Controls.Add(this.labMakeRequest);
            this.groupProgress.Controls.Add(this.btnMakeRequest);
            this.groupProgress.Location = new System.Drawing.Point(24, 170);
            this.groupProgress.Name = "groupProgress";
            this.groupProgress.Size = new System.Drawing.Size(397, 147);
            this.groupProgress.TabIndex = 25;
            this.groupProgress.TabStop = false;
            this.groupProgress.Text = "Progress";
            // 
            // labAcquireSecurityToken
            // 
            this.labAcquireSecurityToken.AutoSize = true;
            this.labAcquireSecurityToken.Location = new System.Drawing.Point(62, 25);
            this.labAcquireSecurityToken.Name = "labAcquireSecurityToken";
            this.labAcquireSecurityToken.Size = new System.Drawing.Size(118, 13);
            this.labAcquireSecurityToken.TabIndex = 8;
            this.labAcquireSecurityToken.Text = "Acquire Security Token";
            // 
            // btnAcquireSecurityToken
            // 
            this.btnAcquireSecurityToken.Location = new System.Drawing.Point(24, 19);
            this.btnAcquireSecurityToken.Name = "btnAcquireSecurityToken";
            this.btnAcquireSecurityToken.Size = new System.Drawing.Size(25, 25);
            this.btnAcquireSecurityToken.TabIndex = 7;
            this.btnAcquireSecurityToken.UseVisualStyleBackColor = true;
            // 
            // progBuildReport
            // 
            this.progBuildReport.Location = new System.Drawing.Point(146, 87);
            this.progBuildReport.Name = "progBuildReport";
            this.progBuildReport.Size = new System.Drawing.Size(232, 17);
            this.progBuildReport.TabIndex = 6;
            // 
            // labWriteOutputFile
            // 
            this.labWriteOutputFile.AutoSize = true;
            this.labWriteOutputFile.Location = new System.Drawing.Point(62, 118);
            this.labWriteOutputFile.Name = "labWriteOutputFile";
            this.labWriteOutputFile.Size = new System.Drawing.Size(86, 13);
            this.labWriteOutputFile.TabIndex = 5;
            this.labWriteOutputFile.Text = "Write Output File";
            // 
            // btnWriteReport
            // 
            this.btnWriteReport.Location = new System.Drawing.Point(24, 112);
            this.btnWriteReport.Name = "btnWriteReport";
            this.btnWriteReport.Size = new System.Drawing.Size(25, 25);
            this.btnWriteReport.TabIndex = 4;
            this.btnWriteReport.UseVisualStyleBackColor = true;
            // 
            // labBuildingReport
            // 
            this.labBuildingReport.AutoSize = true;
            this.labBuildingReport.Location = new System.Drawing.Point(62, 87);
            this.labBuildingReport.Name = "labBuildingReport";
            this.labBuildingReport.Size = new System.Drawing.Size(79, 13);
            this.labBuildingReport.TabIndex = 3;
            this.labBuildingReport.Text = "Building Report";
            // 
            // btnBuildingReport
            // 
            this.btnBuildingReport.Location = new System.Drawing.Point(24, 81);
            this.btnBuildingReport.Name = "btnBuildingReport";
            this.btnBuildingReport.Size = new System.Drawing.Size(25, 25);
            this.btnBuildingReport.TabIndex = 2;
            this.btnBuildingReport.UseVisualStyleBackColor = true;
            // 
            // labMakeRequest
            // 
            this.labMakeRequest.AutoSize = true;
            this.labMakeRequest.Location = new System.Drawing.Point(62, 56);
            this.labMakeRequest.Name = "labMakeRequest";
            this.labMakeRequest.Size = new System.Drawing.Size(77, 13);
            this.labMakeRequest.TabIndex = 1;
            this.labMakeRequest.Text = "Make Request";
            // 
            // btnMakeRequest
            // 
            this.btnMakeRequest.Location = new System.Drawing.Point(24, 50);
            this.btnMakeRequest.Name = "btnMakeRequest";
            this.btnMakeRequest.Size = new System.Drawing.Size(25, 25);
            this.btnMakeRequest.TabIndex = 0;
            this.btnMakeRequest.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.Location = new System.Drawing.Point(33, 337);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(95, 35);
            this.btnReset.TabIndex = 26;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatus,
            this.toolStripStatusLabel1,
            this.toolStripStatus1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 428);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(453, 22);
            this.statusStrip1.TabIndex = 28;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatus
            // 
            this.toolStripStatus.Name = "toolStripStatus";
            this.toolStripStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatus1
            // 
            this.toolStripStatus1.Name = "toolStripStatus1";
            this.toolStripStatus1.Size = new System.Drawing.Size(0, 17);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(453, 24);
            this.menuStrip1.TabIndex = 29;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Beacon_Read_Writer.Properties.Resources.Martin_Berube_Square_Animal_Mouse_96;
            this.pictureBox1.Location = new System.Drawing.Point(318, 323);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(103, 102);
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 450);
            this.ControlBox = false;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.groupProgress);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.groupBoxBadgerBeacon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximumSize = new System.Drawing.Size(469, 489);
            this.MinimumSize = new System.Drawing.Size(469, 489);
            this.Name = "frmMain";
            this.Text = "Beacon Read Writer";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.groupBoxBadgerBeacon.ResumeLayout(false);
            this.groupBoxBadgerBeacon.PerformLayout();
            this.groupProgress.ResumeLayout(false);
            this.groupProgress.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBoxBadgerBeacon;
        private System.Windows.Forms.TextBox txtBeaconReadingFile;
        private System.Windows.Forms.Label labelBeaconReading;
        private System.Windows.Forms.Button btnRetrieveReadingsFromBeacon;
        private System.Windows.Forms.Label labelToleranceDays;
        private System.Windows.Forms.DateTimePicker dateTimePickerReadDate;
        private System.Windows.Forms.Label labelReadingDate;
        private System.Windows.Forms.ComboBox comboBoxToleranceDays;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.GroupBox groupProgress;
        private System.Windows.Forms.Button btnMakeRequest;
        private System.Windows.Forms.Label labMakeRequest;
        private System.Windows.Forms.ProgressBar progBuildReport;
        private System.Windows.Forms.Label labWriteOutputFile;
        private System.Windows.Forms.Button btnWriteReport;
        private System.Windows.Forms.Label labBuildingReport;
        private System.Windows.Forms.Button btnBuildingReport;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatus1;
        private System.Windows.Forms.Label labAcquireSecurityToken;
        private System.Windows.Forms.Button btnAcquireSecurityToken;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    }
}
