/*
 * Drives the main window's startup, menu items and buttons through the helpers of MainWindowTest.
 * The settings and About dialogs are modal, so each test places the action to take in a_Answer
 * before clicking the menu item, and afterwards checks the dialogs recorded in l_Dialogs. The
 * startup tests write the settings file first, to see how the window shows a saved or a broken
 * configuration. The settings tests read the file back through Settings to show what was, or was
 * not, stored.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Beacon_Read_Writer.Tests
{
    public class ProgramTests : MainWindowTest
    {
        [Fact]
        public void Start_ShowsTheSavedReadingsFile()
        {
            Directory.CreateDirectory(@"c:\ProgramData\Beacon-Read-Writer");
            // Only two fields are written, so the window must load a settings file that lacks the
            // Beacon client fields.
            File.WriteAllText(s_Settings_FN, "{\"Readings_FN\": \"saved.csv\", \"Read_DateTime_Format\": \"yyyy-MM-dd\"}");

            frmMain fMain = StartMainWindow();

            Assert.Equal("saved.csv", Get<TextBox>(fMain, "txtBeaconReadingFile").Text);
            Assert.Equal(96, Get<PictureBox>(fMain, "pictureBox1").Image.Width);
            Assert.NotNull(fMain.Icon);
            fMain.Close();
        }

        [Fact]
        public void Start_WithABrokenSettingsFile_ShowsTheErrorAndNoFile()
        {
            Directory.CreateDirectory(@"c:\ProgramData\Beacon-Read-Writer");
            // The JSON stops after the first key and cannot be parsed. The window still opens,
            // shows no file, and puts the load error in the status bar; the test does not check
            // the exact wording.
            File.WriteAllText(s_Settings_FN, "{\"Readings_FN\": ");

            frmMain fMain = StartMainWindow();

            Assert.Equal("", Get<TextBox>(fMain, "txtBeaconReadingFile").Text);
            Assert.NotEqual("", Status(fMain, "toolStripStatus1"));
            fMain.Close();
        }

        [Fact]
        public void Settings_Cancel_LeavesTheSettingsAsTheyWere()
        {
            frmMain fMain = StartMainWindow();
            this.a_Answer = f =>
            {
                Get<TextBox>(f, "txtReadingsFN").Text = "new.csv";
                // btnCancel carries DialogResult.Cancel, so the click closes the dialog without
                // running btnSave_Click, and the typed file name is dropped.
                Get<Button>(f, "btnCancel").PerformClick();
            };

            Get<ToolStripMenuItem>(fMain, "settingsToolStripMenuItem").PerformClick();

            Assert.Equal(DialogResult.Cancel, Assert.Single(this.l_Dialogs).DialogResult);
            Assert.Equal("", Get<TextBox>(fMain, "txtBeaconReadingFile").Text);
            // This holds only if no settings file exists when the test begins.
            Assert.False(File.Exists(s_Settings_FN));
            fMain.Close();
        }

        [Fact]
        public void Settings_SavesTypedValuesAndShowsTheNewFile()
        {
            frmMain fMain = StartMainWindow();
            this.a_Answer = f =>
            {
                Get<TextBox>(f, "txtReadingsFN").Text = "new.csv";
                Get<TextBox>(f, "txtReadDateTimeFormat").Text = "MM/dd/yyyy";
                Get<TextBox>(f, "txtBeaconClientID").Text = "id-1";
                Get<TextBox>(f, "txtBeaconClientSecret").Text = "secret-1";
                // btnSave_Click is the only handler wired on this dialog that can store the typed
                // values. The main window is then expected to show the new file name.
                Get<Button>(f, "btnSave").PerformClick();
            };

            Get<ToolStripMenuItem>(fMain, "settingsToolStripMenuItem").PerformClick();

            Assert.IsType<frmSettings>(Assert.Single(this.l_Dialogs));
            Assert.Equal("new.csv", Get<TextBox>(fMain, "txtBeaconReadingFile").Text);
            // A fresh Settings object loads from storage, so the checks below see what reached the
            // file, not what the dialog held in memory.
            Settings settings = new Settings();
            string s_ErrorMsg = "";
            Assert.True(settings.LoadFromStorage(ref s_ErrorMsg));
            Assert.Equal("new.csv", settings.settings_fields.Readings_FN);
            Assert.Equal("MM/dd/yyyy", settings.settings_fields.Read_DateTime_Format);
            Assert.Equal("id-1", settings.settings_fields.txtBeaconClientID);
            Assert.Equal("secret-1", settings.settings_fields.txtBeaconClientSecret);
            fMain.Close();
        }

        [Fact]
        public void About_OpensAndItsButtonClosesIt()
        {
            frmMain fMain = StartMainWindow();
            // btnOK carries DialogResult.OK and is also the form's CancelButton, so clicking it
            // closes the modal About box and leaves it hidden.
            this.a_Answer = f => Get<Button>(f, "btnOK").PerformClick();

            Get<ToolStripMenuItem>(fMain, "aboutToolStripMenuItem").PerformClick();

            Form fAbout = Assert.IsType<frmHelpAbout>(Assert.Single(this.l_Dialogs));
            Assert.Equal(DialogResult.OK, fAbout.DialogResult);
            Assert.False(fAbout.Visible);
            fMain.Close();
        }

        [Fact]
        public void Reset_ReturnsLightsProgressToleranceAndDateToTheirStart()
        {
            frmMain fMain = StartMainWindow();
            // Each control is first moved away from its start value, so every assert below shows
            // that Reset changed it: tolerance back to 3 days, date to today, step buttons to
            // white and progress to zero.
            Get<GroupBox>(fMain, "groupProgress").Visible = true;
            Get<Button>(fMain, "btnAcquireSecurityToken").BackColor = Color.Green;
            Get<Button>(fMain, "btnBuildingReport").BackColor = Color.Red;
            Get<ProgressBar>(fMain, "progBuildReport").Value = 50;
            Get<ComboBox>(fMain, "comboBoxToleranceDays").Text = "7";
            Get<DateTimePicker>(fMain, "dateTimePickerReadDate").Value = new DateTime(2022, 2, 28);

            Get<Button>(fMain, "btnReset").PerformClick();

            Assert.False(Get<GroupBox>(fMain, "groupProgress").Visible);
            Assert.Equal(Color.White, Get<Button>(fMain, "btnAcquireSecurityToken").BackColor);
            Assert.Equal(Color.White, Get<Button>(fMain, "btnBuildingReport").BackColor);
            Assert.Equal(0, Get<ProgressBar>(fMain, "progBuildReport").Value);
            Assert.Equal("3", Get<ComboBox>(fMain, "comboBoxToleranceDays").Text);
            Assert.Equal(DateTime.Today, Get<DateTimePicker>(fMain, "dateTimePickerReadDate").Value);
            fMain.Close();
        }

        [Fact]
        public void Exit_ClosesTheWindow()
        {
            frmMain fMain = StartMainWindow();

            // Exit closes the main window, and a shown non-modal form is disposed when it closes.
            Get<Button>(fMain, "btnExit").PerformClick();

            Assert.True(fMain.IsDisposed);
        }
    }
}
