/*
 * Runs the main window's Beacon reading retrieval end to end against a local Beacon service that
 * BeaconStandIn starts once for the whole test class. Each test first writes settings that point
 * the program at that service. It then sets the read date and tolerance on the main window, clicks
 * the retrieve button, and checks the status bar, the coloured step buttons, the dialogs raised
 * and the rows of the readings CSV. The failure tests also seed an older report file to show it is
 * not reused, and one test calls the private CSV writer directly through reflection.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Beacon_Read_Writer.Tests
{
    /// <summary>
    /// The stand-in for the Beacon service in stubs/, on a free local port, with its own data.
    /// </summary>
    public class BeaconStandIn : IDisposable
    {
        /// <summary>
        /// The service gets this pair on its command line and SaveSettings stores it, so only this
        /// pair is granted a token; the wrong-secret case below relies on any other secret being
        /// refused.
        /// </summary>
        public const string s_Client_ID = "test-client";
        public const string s_Client_Secret = "test-secret";
        /// <summary>
        /// Base address taken from the service's first output line; every URL that SaveSettings
        /// builds starts with it.
        /// </summary>
        public readonly string s_URL;
        private readonly Process p_Stub;

        /// <summary>
        /// Walks up from the test binaries' folder until it finds one holding stubs. It then starts
        /// beacon_stub.py there with port 0, so the system picks a free port, and passes the client
        /// pair and the service's data file.
        /// </summary>
        public BeaconStandIn()
        {
            string s_Stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(s_Stubs, "stubs")))
            {
                s_Stubs = Path.GetDirectoryName(s_Stubs);
            }
            s_Stubs = Path.Combine(s_Stubs, "stubs");
            ProcessStartInfo psi = new ProcessStartInfo("python3", "beacon_stub.py 0 " + s_Client_ID + " " + s_Client_Secret + " beacon_data.csv")
            {
                WorkingDirectory = s_Stubs,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            // ReadLine blocks until the service prints its first line, so the constructor returns
            // only after the address is known.
            this.p_Stub = Process.Start(psi);
            // The first line printed ends with the address it listens on.
            this.s_URL = this.p_Stub.StandardOutput.ReadLine().Split(' ').Last();
        }

        public void Dispose()
        {
            // Ends the service when xUnit disposes the class fixture after the last test in the
            // class.
            this.p_Stub.Kill();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit build one BeaconStandIn for every test here and pass it to each
    /// test's constructor, so the service starts only once.
    /// </summary>
    public class GetReadingsTests : MainWindowTest, IClassFixture<BeaconStandIn>
    {
        private const string s_CSV_FN = "readings.csv";
        private readonly BeaconStandIn stand_In;

        public GetReadingsTests(BeaconStandIn stand_In)
        {
            this.stand_In = stand_In;
        }

        /// <summary>
        /// Stores the settings through Settings.SaveToStorage, and the assert fails the test with
        /// the save error message. s_API_Path is appended only to the read URL, so a test can send
        /// reads to an address the service does not serve while the token request still succeeds.
        /// </summary>
        private void SaveSettings(string s_Client_Secret, string s_API_Path = "")
        {
            Settings settings = new Settings();
            settings.settings_fields.Readings_FN = s_CSV_FN;
            settings.settings_fields.Read_DateTime_Format = "MM/dd/yyyy HH:mm";
            settings.settings_fields.txtBeaconClientID = BeaconStandIn.s_Client_ID;
            settings.settings_fields.txtBeaconClientSecret = s_Client_Secret;
            settings.settings_fields.Beacon_API_URL = this.stand_In.s_URL + s_API_Path;
            settings.settings_fields.Beacon_Token_URL = this.stand_In.s_URL + "/api/v3/client";
            string s_ErrorMsg = "";
            Assert.True(settings.SaveToStorage(ref s_ErrorMsg), s_ErrorMsg);
        }

        /// <summary>
        /// Sets the read date and the tolerance in days on the main window, clicks the retrieve
        /// button, and returns the form so the caller can inspect it.
        /// </summary>
        private frmMain GetReadings(string s_Tolerance_Days)
        {
            frmMain fMain = StartMainWindow();
            Get<DateTimePicker>(fMain, "dateTimePickerReadDate").Value = new DateTime(2022, 2, 28);
            Get<ComboBox>(fMain, "comboBoxToleranceDays").Text = s_Tolerance_Days;
            Get<Button>(fMain, "btnRetrieveReadingsFromBeacon").PerformClick();
            return fMain;
        }

        [Fact]
        public void GetReadings_WritesTheNearestReadOfEachServicePointInRange()
        {
            this.SaveSettings(BeaconStandIn.s_Client_Secret);

            frmMain fMain = this.GetReadings("3");

            Assert.Equal("Output file written successfully.", Status(fMain, "toolStripStatusLabel1"));
            Assert.Empty(this.l_Dialogs);
            string[] a_Lines = File.ReadAllLines(s_CSV_FN);
            Assert.StartsWith("\"Account_ID\",\"Account_First_Name\",", a_Lines[0]);
            Assert.EndsWith(",\"Read_Method\",\"Current_Read\",\"Current_Read_Date\",\"Reader_Initials\",\"Read_Code_1\",\"Read_Code_2\",\"Read_Code_3\"", a_Lines[0]);
            // One header line plus one row for each of the accounts 1001, 1002 and 1003.
            Assert.Equal(4, a_Lines.Length);
            // SP400 has no read within 3 days of 28 Feb 2022 23:59, so it is left out.
            Assert.Single(a_Lines, l => l.StartsWith("\"1001\",\"Ann\",") && l.Contains(",\"SP100\",") && l.EndsWith(",\"Network\",1234,02/28/2022 09:30,\"AUTO\",\"\",\"\",\"\""));
            Assert.Single(a_Lines, l => l.StartsWith("\"1002\",") && l.EndsWith(",\"Network\",5678,02/27/2022 14:00,\"AUTO\",\"\",\"\",\"\""));
            Assert.Single(a_Lines, l => l.StartsWith("\"1003\",") && l.EndsWith(",\"Network\",42,02/28/2022 03:00,\"AUTO\",\"\",\"\",\"\""));
            // Splitting on commas gives 65 fields for the header and every row, which holds only
            // while no quoted value contains a comma.
            Assert.All(a_Lines, l => Assert.Equal(65, l.Split(',').Length));
            // Green on btnWriteReport marks the final step as done.
            Assert.Equal(Color.Green, Get<Button>(fMain, "btnWriteReport").BackColor);
            fMain.Close();
        }

        [Fact]
        public void GetReadings_SendsTheToleranceInHours()
        {
            this.SaveSettings(BeaconStandIn.s_Client_Secret);

            frmMain fMain = this.GetReadings("1");

            // One day is 24 hours: the reads 14.5 and 21 hours away are in, the one 34 hours away
            // is out.
            string[] a_Lines = File.ReadAllLines(s_CSV_FN);
            // Skip(1) drops the header, and Substring(1, 4) takes the account ID after the opening
            // quote. The row for 1002, whose read lies 34 hours away, is therefore the one
            // expected to be missing.
            Assert.Equal(new[] { "1001", "1003" }, a_Lines.Skip(1).Select(l => l.Substring(1, 4)).OrderBy(s => s));
            fMain.Close();
        }

        [Theory]
        [InlineData("wrong-secret", "", "btnAcquireSecurityToken")]
        // The token is granted, but the read request goes to an address the service does not know.
        [InlineData(BeaconStandIn.s_Client_Secret, "/none", "btnMakeRequest")]
        public void GetReadings_WhenTheTokenOrReadRequestFails_ShowsTheFailureAndWritesNoRows(string s_Client_Secret, string s_API_Path, string s_Failed_Light)
        {
            this.SaveSettings(s_Client_Secret, s_API_Path);
            // A report saved by an earlier run must not reach the CSV.
            Directory.CreateDirectory(@"c:\Beacon");
            // A results entry for SP9 that would appear as a CSV row if the program fell back on
            // this old report after the failure.
            File.WriteAllText(s_Report_FN, "{\"results\": [{\"Location_ID\": \"L9\", \"Service_Point_ID\": \"SP9\", \"Read\": \"7\"}]}");

            frmMain fMain = this.GetReadings("3");

            // One message box with the error, and the failure stays in the status bar.
            Assert.Single(this.l_Dialogs);
            // s_Failed_Light names the step that must turn red: the token button for the wrong
            // secret, and the request button for the unknown path.
            Assert.Equal(Color.Red, Get<Button>(fMain, s_Failed_Light).BackColor);
            Assert.Equal("Beacon reading request operation failed.", Status(fMain, "toolStripStatusLabel1"));
            // The CSV must exist but stay empty, without even a header line.
            Assert.Equal("", File.ReadAllText(s_CSV_FN));
            fMain.Close();
        }

        [Fact]
        public void GetReadings_WithoutSettings_SaysTheyAreNotConfigured()
        {
            // No settings are saved first, so retrieval stops before any request is sent and the
            // progress group stays hidden.
            frmMain fMain = this.GetReadings("3");

            Assert.Equal("Settings are not configured.", Status(fMain, "toolStripStatus1"));
            Assert.False(Get<GroupBox>(fMain, "groupProgress").Visible);
            fMain.Close();
        }

        [Fact]
        public void CreateCSVReadingFile_WithAReportWithoutResults_GivesItsError()
        {
            Directory.CreateDirectory(@"c:\Beacon");
            // Valid JSON that lacks the results key.
            File.WriteAllText(s_Report_FN, "{\"report\": []}");
            frmMain fMain = StartMainWindow();

            object[] a_Args = { "", s_CSV_FN };
            // CreateCSVReadingFile is private, so reflection calls it. Its first parameter is
            // passed by reference, and Invoke copies the new value back into a_Args[0], where the
            // error message is read.
            bool b_Success = (bool)typeof(frmMain).GetMethod("CreateCSVReadingFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fMain, a_Args);

            Assert.False(b_Success);
            Assert.Equal("JSON results did not include the keyword 'results'.", a_Args[0]);
            fMain.Close();
        }
    }
}
