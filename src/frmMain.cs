/*
 * Pulls billing meter readings from the Beacon web service and writes them to a CSV file from a
 * single window. Clicking Get Readings checks the stored settings, then RetrieveReadingsFromBeacon
 * runs four network steps in order: get a bearer token, post the read request, poll its status
 * URL, and download the report JSON to a fixed path. Each step has a progress marker that turns
 * yellow while it runs and green or red when it ends. CreateCSVReadingFile then parses that JSON
 * into dict_Beacon_Readings and writes one row per entry. Everything runs on the UI thread, and
 * Application.DoEvents calls let the window repaint between blocking calls. The shared Settings
 * object supplies the URLs, credentials, output file name and date format, and the settings dialog
 * edits it in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace Beacon_Read_Writer
{
    public partial class frmMain : System.Windows.Forms.Form 
    {
        /// <summary>
        /// One Settings instance lives as long as the form. The settings dialog receives this same
        /// object, so its changes are seen by every later request without reloading.
        /// </summary>
        Settings settings = new Settings();
        /// <summary>
        /// Parsed report rows, keyed by Location_ID + "/" + Service_Point_ID. The dictionary is
        /// created in frmMain_Load and only cleared afterwards, so LoadBeaconReadings relies on
        /// Load having run first.
        /// </summary>
        System.Collections.Generic.Dictionary<string, class_Beacon_Read> dict_Beacon_Readings;

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the form in its idle state and loads the stored settings. The four small buttons
        /// are flat, disabled color markers rather than clickable buttons; later steps only change
        /// their BackColor.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            string s_Error_Message = "";

            this.btnMakeRequest.FlatStyle = FlatStyle.Flat;
            this.btnMakeRequest.FlatAppearance.BorderSize = 0;
            this.btnMakeRequest.BackColor = Color.White;
            this.btnMakeRequest.Enabled = false;
            this.btnMakeRequest.Visible = true;

            this.btnBuildingReport.FlatStyle = FlatStyle.Flat;
            this.btnBuildingReport.FlatAppearance.BorderSize = 0;
            this.btnBuildingReport.BackColor = Color.White;
            this.btnBuildingReport.Enabled = false;
            this.btnBuildingReport.Visible = true;

            this.btnWriteReport.FlatStyle = FlatStyle.Flat;
            this.btnWriteReport.FlatAppearance.BorderSize = 0;
            this.btnWriteReport.BackColor = Color.White;
            this.btnWriteReport.Enabled = false;
            this.btnWriteReport.Visible = true;

            this.btnAcquireSecurityToken.FlatStyle = FlatStyle.Flat;
            this.btnAcquireSecurityToken.FlatAppearance.BorderSize = 0;
            this.btnAcquireSecurityToken.BackColor = Color.White;
            this.btnAcquireSecurityToken.Enabled = false;
            this.btnAcquireSecurityToken.Visible = true;

            this.txtBeaconReadingFile.Text = "";

            // With the DropDownList style, setting Text to a listed value selects that item.
            // SelectedIndex therefore becomes 2 here, and the tolerance check in
            // RetrieveReadingsFromBeacon passes without the user touching the list.
            this.comboBoxToleranceDays.Text = "3";
            this.groupProgress.Visible = false;

            dict_Beacon_Readings = new Dictionary<string, class_Beacon_Read>();


            // Load all the settings

            if (settings.LoadFromStorage(ref s_Error_Message))
            {
                // Only a successful load fills the path box. On failure the box stays empty and
                // the loader's error text goes to toolStripStatus1 instead.
                this.txtBeaconReadingFile.Text = settings.settings_fields.Readings_FN;
            }
            else
            {
                this.toolStripStatus1.Text = s_Error_Message;
            }
        }

        /// <summary>
        /// The designer turns off the window's control box, so this button takes the place of the
        /// title-bar close button.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closing
            Close();
        }

        /// <summary>
        /// Returns the markers, progress group, status text and tolerance to the same idle state
        /// that frmMain_Load sets up, and also sets the date picker to today. The path box and
        /// dict_Beacon_Readings are left as they are.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.btnMakeRequest.FlatStyle = FlatStyle.Flat;
            this.btnMakeRequest.FlatAppearance.BorderSize = 0;
            this.btnMakeRequest.BackColor = Color.White;
            this.btnMakeRequest.Enabled = false;
            this.btnMakeRequest.Visible = true;

            this.btnBuildingReport.FlatStyle = FlatStyle.Flat;
            this.btnBuildingReport.FlatAppearance.BorderSize = 0;
            this.btnBuildingReport.BackColor = Color.White;
            this.btnBuildingReport.Enabled = false;
            this.btnBuildingReport.Visible = true;

            this.btnWriteReport.FlatStyle = FlatStyle.Flat;
            this.btnWriteReport.FlatAppearance.BorderSize = 0;
            this.btnWriteReport.BackColor = Color.White;
            this.btnWriteReport.Enabled = false;
            this.btnWriteReport.Visible = true;

            this.btnAcquireSecurityToken.FlatStyle = FlatStyle.Flat;
            this.btnAcquireSecurityToken.FlatAppearance.BorderSize = 0;
            this.btnAcquireSecurityToken.BackColor = Color.White;
            this.btnAcquireSecurityToken.Enabled = false;
            this.btnAcquireSecurityToken.Visible = true;

            this.groupProgress.Visible = false;
            // Zeroed so the next run's bar starts empty even if the previous run ended at 100.
            this.progBuildReport.Value = 0;
            
            this.toolStripStatusLabel1.Text = "";

            this.comboBoxToleranceDays.Text = "3";

            this.dateTimePickerReadDate.Value = DateTime.Today;
        }
        
        /// <summary>
        /// Downloads the finished report with a bearer-token GET and saves the response body
        /// unchanged to a fixed JSON path, which is the path CreateCSVReadingFile later loads.
        /// Returns false with s_Err_Msg set on a transport error, a non-OK status, or a failed file
        /// write.
        /// </summary>
        private bool GetBeaconReport(ref string s_Err_Msg, string s_Report_URL, bool b_UseStage, string s_Security_Token)
        {
            bool b_Success = true;

            s_Err_Msg = "";

            System.Console.WriteLine("Report URL: " + s_Report_URL);

            // Report and status URLs from the service are paths. They are joined to the
            // Beacon_API_URL setting, so they must start with "/".
            string url = settings.settings_fields.Beacon_API_URL + s_Report_URL;

            System.Console.WriteLine("Complete Report URL: [" + url + "]");

            System.Net.WebRequest req = System.Net.WebRequest.Create(url);
            
            req.Method = "GET";

            req.Headers["Authorization"] = "Bearer " + s_Security_Token;

            req.ContentType = "application/x-www-form-urlencoded";

            System.Net.WebResponse resp;
            try
            {
                // HttpWebRequest raises WebException both for connection failures and for HTTP
                // error status codes. The catch handles those, so the status check below only ever
                // sees non-error responses.
                resp = req.GetResponse();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                System.Console.WriteLine("Error: " + s_Err_Msg);
                b_Success = false;
                return b_Success;
            }

            // The enum name is compared, so only 200 OK passes. Another success code, such as 204,
            // is also reported as a failed request.
            if (((System.Net.HttpWebResponse)resp).StatusCode.ToString() != "OK")
            {
                resp.Close();
                s_Err_Msg = "Status request failed";
                b_Success = false;
                return b_Success;
            }

            System.IO.Stream stream;
            try
            {
                stream = resp.GetResponseStream();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            System.IO.StreamReader sr = new System.IO.StreamReader(stream);

            string sSTAT = "";
            try
            {
                sSTAT = sr.ReadToEnd();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }
            sr.Close();
            stream.Close();
            resp.Close();

            try
            {
                // The report JSON always lands at this one location, whatever output path is
                // chosen; CreateCSVReadingFile reads it from here. WriteAllText replaces any
                // earlier report.
                System.IO.File.WriteAllText(@"c:\Beacon\BeaconReadings.json", sSTAT);
            }
            catch (Exception ex)
            {
                b_Success = false;
                s_Err_Msg = "Failed to save Beacon readings to: " + this.txtBeaconReadingFile.Text + " " + ex.Message;
            }

            return b_Success;
        }

        /// <summary>
        /// Parses the saved report into dict_Beacon_Readings. The dictionary is cleared first, so
        /// after any failure it no longer holds the previous run's rows. The JSON must be an object
        /// with a "results" array of row objects. Value&lt;string&gt; returns null for keys a row
        /// lacks.
        /// </summary>
        private bool LoadBeaconReadings(ref string s_ErrMessage, string s_JSON_Read_FN)
        {
            bool b_Success = true;

            s_ErrMessage = "";

            dict_Beacon_Readings.Clear();

            System.IO.StreamReader sr;
            Newtonsoft.Json.Linq.JObject joResp;

            try
            {
                using (sr = new System.IO.StreamReader(s_JSON_Read_FN))
                {
                    // Any read or parse error is caught and becomes a false return carrying the
                    // exception message. This covers a missing file and text that is not a JSON
                    // object.
                    joResp = Newtonsoft.Json.Linq.JObject.Parse(sr.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                s_ErrMessage = ex.Message;
                b_Success = false;
                return b_Success;
            }

            if (joResp.ContainsKey("results"))
            {
                Newtonsoft.Json.Linq.JArray jaResults = joResp.Value<Newtonsoft.Json.Linq.JArray>("results");

                foreach (Newtonsoft.Json.Linq.JObject jo in jaResults)
                {
                   // Every field is copied as a string. Missing keys stay null and later print as
                   // empty CSV cells.
                   class_Beacon_Read s_Data = new class_Beacon_Read();

                    s_Data.s_Account_ID = jo.Value<string>("Account_ID");
                    s_Data.s_Account_First_Name = jo.Value<string>("Account_First_Name");
                    s_Data.s_Account_Last_Name = jo.Value<string>("Account_Last_Name");
                    s_Data.s_Account_Full_Name = jo.Value<string>("Account_Full_Name");
                    s_Data.s_Account_Email = jo.Value<string>("Account_Email");
                    s_Data.s_Account_Phone = jo.Value<string>("Account_Phone");
                    s_Data.s_Billing_Address_Line1 = jo.Value<string>("Billing_Address_Line1");
                    s_Data.s_Billing_Address_Line2 = jo.Value<string>("Billing_Address_Line2");
                    s_Data.s_Billing_City = jo.Value<string>("Billing_City");
                    s_Data.s_Billing_State = jo.Value<string>("Billing_State");
                    s_Data.s_Billing_ZIP = jo.Value<string>("Billing_ZIP");
                    s_Data.s_Billing_Country = jo.Value<string>("Billing_Country");
                    s_Data.s_Location_ID = jo.Value<string>("Location_ID");
                    s_Data.s_Location_Name = jo.Value<string>("Location_Name");
                    s_Data.s_Location_Address_Line1 = jo.Value<string>("Location_Address_Line1");
                    s_Data.s_Location_Address_Line2 = jo.Value<string>("Location_Address_Line2");
                    s_Data.s_Location_City = jo.Value<string>("Location_City");
                    s_Data.s_Location_State = jo.Value<string>("Location_State");
                    s_Data.s_Location_ZIP = jo.Value<string>("Location_ZIP");
                    s_Data.s_Location_Country = jo.Value<string>("Location_Country");
                    s_Data.s_Location_Latitude = jo.Value<string>("Location_Latitude");
                    s_Data.s_Location_Longitude = jo.Value<string>("Location_Longitude");
                    s_Data.s_Service_Point_ID = jo.Value<string>("Service_Point_ID");
                    s_Data.s_Service_Point_Type = jo.Value<string>("Service_Point_Type");
                    s_Data.s_Service_Point_Cycle = jo.Value<string>("Service_Point_Cycle");
                    s_Data.s_Service_Point_Route = jo.Value<string>("Service_Point_Route");
                    s_Data.s_Service_Point_Class_Code = jo.Value<string>("Service_Point_Class_Code");
                    s_Data.s_Service_Point_Class_Code_Normalized = jo.Value<string>("Service_Point_Class_Code_Normalized");
                    s_Data.s_Service_Point_Latitude = jo.Value<string>("Service_Point_Latitude");
                    s_Data.s_Service_Point_Longitude = jo.Value<string>("Service_Point_Longitude");
                    s_Data.s_Meter_ID = jo.Value<string>("Meter_ID");
                    s_Data.s_Meter_SN = jo.Value<string>("Meter_SN");
                    s_Data.s_Meter_Manufacturer = jo.Value<string>("Meter_Manufacturer");
                    s_Data.s_Meter_Model = jo.Value<string>("Meter_Model");
                    s_Data.s_Meter_Size = jo.Value<string>("Meter_Size");
                    s_Data.s_Meter_Install_Date = jo.Value<string>("Meter_Install_Date");
                    s_Data.s_Endpoint_SN = jo.Value<string>("Endpoint_SN");
                    s_Data.s_Endpoint_Type = jo.Value<string>("Endpoint_Type");
                    s_Data.s_Register_Number = jo.Value<string>("Register_Number");
                    s_Data.s_Register_Unit_Of_Measure = jo.Value<string>("Register_Unit_Of_Measure");
                    s_Data.s_Register_Resolution = jo.Value<string>("Register_Resolution");
                    s_Data.s_Endpoint_Install_Date = jo.Value<string>("Endpoint_Install_Date");
                    s_Data.s_Read_Sequence = jo.Value<string>("Read_Sequence");
                    s_Data.s_Alert_Code = jo.Value<string>("Alert_Code");
                    s_Data.s_High_Read_Limit = jo.Value<string>("High_Read_Limit");
                    s_Data.s_Low_Read_Limit = jo.Value<string>("Low_Read_Limit");
                    s_Data.s_Tamper_Code = jo.Value<string>("Tamper_Code");
                    s_Data.s_Read_Code = jo.Value<string>("Read_Code");
                    s_Data.s_Trouble_Code = jo.Value<string>("Trouble_Code");
                    s_Data.s_Read_Method = jo.Value<string>("Read_Method");
                    s_Data.s_Read = jo.Value<string>("Read");
                    s_Data.s_Read_Time = jo.Value<string>("Read_Time");
                    s_Data.s_Reader_Initials = jo.Value<string>("Reader_Initials");
                    s_Data.s_Read_Code_1 = jo.Value<string>("Read_Code_1");
                    s_Data.s_Read_Code_2 = jo.Value<string>("Read_Code_2");
                    s_Data.s_Read_Code_3 = jo.Value<string>("Read_Code_3");

                    // Read_Time
                    s_Data.d_Read_Time = new DateTime();
                    // TryParse uses the current culture. On success, a real date is reformatted
                    // with the Read_DateTime_Format setting and Reader_Initials is overwritten
                    // with AUTO. A failed parse, including a null read time, leaves s_Read_Time as
                    // the raw text and d_Read_Time at its default.
                    if (DateTime.TryParse(s_Data.s_Read_Time, out s_Data.d_Read_Time)) {
                        // Successful parse
                        if(s_Data.d_Read_Time.Year == 1)
                        {
                            // There was no actual date entered in the first place
                            s_Data.s_Read_Time = "";
                        }
                        else
                        {
                            // For example, with the format "yyyy-MM-dd", a read time of
                            // "2022-02-27T10:00:00" becomes "2022-02-27".
                            s_Data.s_Read_Time = s_Data.d_Read_Time.ToString(settings.settings_fields.Read_DateTime_Format);
                            s_Data.s_Reader_Initials = "AUTO";
                        }
                    }
                    else
                    {
                        // Unsuccessful parse
                        s_Data.d_Read_Time = new DateTime();
                    }
                    
                    // Read
                    if (s_Data.s_Read == null) {
                        // A missing read prints as an empty Current_Read cell, and i_Read keeps
                        // the value the new object started with.
                        s_Data.s_Read = "";
                    }
                    else
                    {
                        // Only the whole part is kept, so the value is truncated rather than
                        // rounded: "12345.67" becomes "12345" and i_Read 12345, and "-3.9" becomes
                        // -3. Text that Convert.ToInt32 rejects, such as "" or "abc", sets i_Read
                        // to 0 but leaves s_Read as that text, so the CSV still shows it.
                        int pos0;
                        // Check for decimal number
                        pos0 = s_Data.s_Read.IndexOf(".");
                        if (pos0 > -1) {
                            // Get whole part of number
                            s_Data.s_Read = s_Data.s_Read.Substring(0, pos0);
                        }

                        // Convert to integer
                        try
                        {
                            s_Data.i_Read = Convert.ToInt32(s_Data.s_Read);
                            
                        }
                        catch
                        {
                            s_Data.i_Read = 0;
                        }
                    }

                    // Rows with the same location and service point overwrite each other, so the
                    // last one in "results" wins. A null ID joins as empty text; for example,
                    // location L7 with no service point gives the key "L7/".
                    this.dict_Beacon_Readings[s_Data.s_Location_ID + "/" + s_Data.s_Service_Point_ID] = s_Data;
                }
            }
            else
            {
                // A valid JSON object without "results" counts as a failed load, not as an empty
                // report.
                s_ErrMessage = "JSON results did not include the keyword 'results'.";
                b_Success = false;
                return b_Success;
            }

            return b_Success;
        }

        /// <summary>
        /// Rebuilds the CSV at s_CSV_Read_FN from the saved report JSON. The file is truncated
        /// before parsing, so a failed load leaves an empty file rather than an older export.
        /// Columns the report does not supply are written as empty unquoted cells, so each row
        /// lines up with the header. These are the meter removal, service agreement, billing unit
        /// and endpoint removal columns.
        /// </summary>
        private bool CreateCSVReadingFile(ref string s_ErrMsg, string s_CSV_Read_FN)
        {
            bool b_Success = true;

            s_ErrMsg = "";

            // Delete any existing output file
            try
            {
                using (StreamWriter swCSVFile = new StreamWriter(s_CSV_Read_FN))
                {
                    swCSVFile.Write("");
                }
            }
            catch (Exception ex)
            {
                s_ErrMsg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            // Load Readings From JSON File

            b_Success = LoadBeaconReadings(ref s_ErrMsg, @"c:\Beacon\BeaconReadings.json");

            // A load failure passes its message back in s_ErrMsg unchanged.
            if(!b_Success)
            {
                return b_Success;
            }

            // Create New CSV File Of Readings
            try
            {
                // StreamWriter with no encoding argument writes UTF-8 without a byte order mark.
                // It overwrites the empty file created above.
                using (StreamWriter swCSVFile = new StreamWriter(s_CSV_Read_FN))
                {
                    // Write the header
                    swCSVFile.WriteLine("\"Account_ID\",\"Account_First_Name\",\"Account_Last_Name\",\"Account_Full_Name\",\"Account_Email\",\"Account_Phone\",\"Billing_Address_Line1\",\"Billing_Address_Line2\",\"Billing_City\",\"Billing_State\",\"Billing_ZIP\",\"Billing_Country\",\"Location_ID\",\"Location_Name\",\"Location_Address_Line1\",\"Location_Address_Line2\",\"Location_City\",\"Location_State\",\"Location_ZIP\",\"Location_Country\",\"Location_Latitude\",\"Location_Longitude\",\"Service_Point_ID\",\"Service_Point_Type\",\"Service_Point_Cycle\",\"Service_Point_Route\",\"Service_Point_Class_Code\",\"Service_Point_Class_Code_Normalized\",\"Service_Point_Latitude\",\"Service_Point_Longitude\",\"Meter_ID\",\"Meter_SN\",\"Meter_Manufacturer\",\"Meter_Model\",\"Meter_Size\",\"Meter_Install_Date\",\"Meter_Install_Start_Read\",\"Meter_Removal_Date\",\"Meter_Removal_End_Read\",\"SA_Start_Date\",\"SA_End_Date\",\"Endpoint_SN\",\"Endpoint_Type\",\"Register_Number\",\"Register_Unit_Of_Measure\",\"Register_Resolution\",\"Billing_Unit_Of_Measure\",\"Billing_Resolution\",\"Billing_Offset\",\"Endpoint_Install_Date\",\"Endpoint_Removal_Date\",\"Read_Sequence\",\"Alert_Code\",\"High_Read_Limit\",\"Low_Read_Limit\",\"Tamper_Code\",\"Read_Code\",\"Trouble_Code\",\"Read_Method\",\"Current_Read\",\"Current_Read_Date\",\"Reader_Initials\",\"Read_Code_1\",\"Read_Code_2\",\"Read_Code_3\"");

                    // Rows come out in dictionary enumeration order, not sorted by any key.
                    foreach (KeyValuePair<string, class_Beacon_Read> entry in dict_Beacon_Readings)
                    {
                        // Text fields are wrapped in double quotes and joined with ",";
                        // Current_Read and Current_Read_Date are left unquoted. For example, a
                        // read of 12345 at 2022-02-27 with initials AUTO produces the fragment
                        // ...,12345,2022-02-27,"AUTO",...
                        swCSVFile.WriteLine(
                              "\"" + entry.Value.s_Account_ID 
                            + "\",\"" + entry.Value.s_Account_First_Name 
                            + "\",\"" + entry.Value.s_Account_Last_Name 
                            + "\",\"" + entry.Value.s_Account_Full_Name 
                            + "\",\"" + entry.Value.s_Account_Email 
                            + "\",\"" + entry.Value.s_Account_Phone 
                            + "\",\"" + entry.Value.s_Billing_Address_Line1 
                            + "\",\"" + entry.Value.s_Billing_Address_Line2 
                            + "\",\"" + entry.Value.s_Billing_City 
                            + "\",\"" + entry.Value.s_Billing_State 
                            + "\",\"" + entry.Value.s_Billing_ZIP 
                            + "\",\"" + entry.Value.s_Billing_Country 
                            + "\",\"" + entry.Value.s_Location_ID 
                            + "\",\"" + entry.Value.s_Location_Name 
                            + "\",\"" + entry.Value.s_Location_Address_Line1 
                            + "\",\"" + entry.Value.s_Location_Address_Line2 
                            + "\",\"" + entry.Value.s_Location_City 
                            + "\",\"" + entry.Value.s_Location_State 
                            + "\",\"" + entry.Value.s_Location_ZIP 
                            + "\",\"" + entry.Value.s_Location_Country 
                            + "\",\"" + entry.Value.s_Location_Latitude 
                            + "\",\"" + entry.Value.s_Location_Longitude 
                            + "\",\"" + entry.Value.s_Service_Point_ID 
                            + "\",\"" + entry.Value.s_Service_Point_Type 
                            + "\",\"" + entry.Value.s_Service_Point_Cycle 
                            + "\",\"" + entry.Value.s_Service_Point_Route 
                            + "\",\"" + entry.Value.s_Service_Point_Class_Code 
                            + "\",\"" + entry.Value.s_Service_Point_Class_Code_Normalized 
                            + "\",\"" + entry.Value.s_Service_Point_Latitude 
                            + "\",\"" + entry.Value.s_Service_Point_Longitude 
                            + "\",\"" + entry.Value.s_Meter_ID 
                            + "\",\"" + entry.Value.s_Meter_SN 
                            + "\",\"" + entry.Value.s_Meter_Manufacturer 
                            + "\",\"" + entry.Value.s_Meter_Model 
                            + "\",\"" + entry.Value.s_Meter_Size 
                            + "\",\"" + entry.Value.s_Meter_Install_Date 
                            + "\",,,,,,\"" // Meter_Install_Start_Read, Meter_Removal_Date, Meter_Removal_End_Read, SA_Start_Date, SA_End_Date
                            + entry.Value.s_Endpoint_SN 
                            + "\",\"" + entry.Value.s_Endpoint_Type 
                            + "\",\"" + entry.Value.s_Register_Number 
                            + "\",\"" + entry.Value.s_Register_Unit_Of_Measure 
                            + "\",\"" + entry.Value.s_Register_Resolution 
                            + "\",,,,\"" // Billing_Unit_Of_Measure, Billing_Resolution, Billing_Offset
                            + entry.Value.s_Endpoint_Install_Date 
                            + "\",," // Endpoint_Removal_Date
                            + "\"" + entry.Value.s_Read_Sequence 
                            + "\",\"" + entry.Value.s_Alert_Code 
                            + "\",\"" + entry.Value.s_High_Read_Limit 
                            + "\",\"" + entry.Value.s_Low_Read_Limit 
                            + "\",\"" + entry.Value.s_Tamper_Code 
                            + "\",\"" + entry.Value.s_Read_Code 
                            + "\",\"" + entry.Value.s_Trouble_Code 
                            + "\",\"" + entry.Value.s_Read_Method 
                            + "\"," + entry.Value.s_Read 
                            + "," + entry.Value.s_Read_Time 
                            + ",\"" + entry.Value.s_Reader_Initials 
                            + "\",\"" + entry.Value.s_Read_Code_1 
                            + "\",\"" + entry.Value.s_Read_Code_2 
                            + "\",\"" + entry.Value.s_Read_Code_3 
                            + "\""); // End of line
                    }
                }
            }
            catch (Exception ex)
            {
                s_ErrMsg = ex.Message;
                b_Success = false;
                return b_Success;
            }
            return b_Success;
        }


        /// <summary>
        /// Polls the status URL once. All outputs are cleared on entry, so nothing from the
        /// previous poll survives. s_State gets whatever state the service sends; i_Pct_Complete is
        /// filled only for "run", and s_Report_URL only for "done". An "exception" state with a
        /// message returns false with that message; without a message it returns true, and the
        /// caller sees the state as it is.
        /// </summary>
        private bool CheckBeaconStatus(ref string s_Err_Msg, ref string s_State, ref string s_Report_URL, ref int i_Pct_Complete, string s_Status_URL, bool b_UseStage, string s_Security_Token)
        {
            bool b_Success = true;

            s_Err_Msg = "";
            s_State = "";
            s_Report_URL = "";
            i_Pct_Complete = 0;

            string url = settings.settings_fields.Beacon_API_URL + s_Status_URL;

            System.Console.WriteLine("Status URL: " + url);
            
            // Expect100Continue is a process-wide static; turning it off makes requests send their
            // body without first waiting for a 100-Continue reply. Each request method sets it, so
            // the setting is in place whichever of them runs first.
            System.Net.ServicePointManager.Expect100Continue = false;

            System.Net.WebRequest req = System.Net.WebRequest.Create(url);

            req.Method = "GET";

            req.Headers["Authorization"] = "Bearer " + s_Security_Token;

            req.ContentType = "application/x-www-form-urlencoded";

            System.Net.WebResponse resp;
            try
            {
                resp = req.GetResponse();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            if (((System.Net.HttpWebResponse)resp).StatusCode.ToString() != "OK")
            {
                resp.Close();
                s_Err_Msg = "Status request failed";
                b_Success = false;
                return b_Success;
            }

            Stream stream;

            try
            {
                stream = resp.GetResponseStream();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            System.IO.StreamReader sr = new System.IO.StreamReader(stream);

            string sSTAT = "";
            try
            {
                sSTAT = sr.ReadToEnd();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }
            sr.Close();
            stream.Close();
            resp.Close();

            // Parse the JSON
            Newtonsoft.Json.Linq.JObject joResp = Newtonsoft.Json.Linq.JObject.Parse(sSTAT);

            s_State = "";
            if (joResp.ContainsKey("state"))
            {
                // Value<string> gives null for a JSON null, which then matches none of the states
                // tested below.
                s_State = joResp.Value<string>("state");
            }

            if (s_State == "exception")
            {
                if (joResp.ContainsKey("message"))
                {
                    s_Err_Msg = joResp.Value<string>("message");
                    b_Success = false;
                    return b_Success;
                }
            }

            s_Status_URL = "";
            string s_Pct = "";

            if (s_State == "run")
            {
                if (joResp.ContainsKey("progress"))
                {
                    Newtonsoft.Json.Linq.JObject joProgress = joResp.Value<Newtonsoft.Json.Linq.JObject>("progress");
                    if (joProgress.ContainsKey("percentComplete"))
                    {
                        s_Pct = joProgress.Value<string>("percentComplete");
                    }

                    // The percent is the number from 0 to 100 (not 1 to 100)
                    i_Pct_Complete = 0;
                    // percentComplete is read as text. A value of 42 gives 42, while "42.5", a
                    // missing value or "" make Convert.ToInt32 throw, and the percent falls back
                    // to 0.
                    try
                    {
                        i_Pct_Complete = Convert.ToInt32(s_Pct);
                    }
                    catch
                    {
                        i_Pct_Complete = 0;
                    }
                }
            }

            if (s_State == "done")
            {
                if (joResp.ContainsKey("reportUrl"))
                {
                    s_Report_URL = joResp.Value<string>("reportUrl");
                    // On "done" the percent is reset to 0; the caller sets the bar to 100 itself.
                    i_Pct_Complete = 0;
                }
            }

            return b_Success;
        }

        /// <summary>
        /// Requests a client-credentials token from the Beacon_Token_URL setting, which is used as
        /// a full URL and not joined to the API base. The client ID and secret are sent twice:
        /// URL-escaped in the form body, and as a Basic Authorization header. s_Security_Token,
        /// s_Expires_In and s_Token_Type come from the JSON reply; each stays empty when the reply
        /// lacks its key.
        /// </summary>
        private bool GetBeaconSecurityToken(ref string s_Err_Msg, ref string s_Security_Token, ref string s_Expires_In, ref string s_Token_Type, bool b_UseStage, string s_ClientID, string s_ClientSecret)
        {
            bool b_Success = true;

            s_Err_Msg = "";

            // Clear the token first
            s_Security_Token = "";

            string url;
            url = settings.settings_fields.Beacon_Token_URL;

            System.Console.WriteLine("Read Report URL: " + url);

            System.Net.ServicePointManager.Expect100Continue = false;

            // Build the request
            System.Net.WebRequest req = System.Net.WebRequest.Create(url);

            // Set the Method property to 'POST' to post data to the URI.
            req.Method = "POST";

            // Construct POST Data

            string sPOST = "";

            // EscapeDataString stops characters such as & and = in the credentials from splitting
            // the form fields. For example, the secret "a&b" is sent as "a%26b".
            sPOST = sPOST + "client_id=" + Uri.EscapeDataString(s_ClientID);
            sPOST = sPOST + "&client_secret=" + Uri.EscapeDataString(s_ClientSecret);
            sPOST = sPOST + "&grant_type=client_credentials";

            byte[] post_data = Encoding.UTF8.GetBytes(sPOST);

            // Basic credentials are "id:secret" encoded as base64. For the ID "abc" and the secret
            // "xyz", the header is "Basic YWJjOnh5eg==".
            req.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(s_ClientID + ":" + s_ClientSecret));

            req.ContentType = "application/x-www-form-urlencoded";

            // ContentLength must equal the number of bytes written below, so it is taken from the
            // UTF-8 byte array rather than from the string length.
            req.ContentLength = post_data.Length;

            System.IO.Stream stream;

            // Get the Request stream
            try
            {
                stream = req.GetRequestStream();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            // Write POST Data to the stream
            stream.Write(post_data, 0, post_data.Length);
            // Closing the request stream completes the body. GetResponse then sends the request
            // and waits for the reply.
            stream.Close();

            // Get the response
            System.Net.WebResponse resp;
            try
            {
                resp = req.GetResponse();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            // Non-OK success codes are reported here as rejected credentials. Real HTTP
            // authorization failures arrive earlier as a WebException carrying the framework's
            // message.
            if (((System.Net.HttpWebResponse)resp).StatusCode.ToString() != "OK")
            {
                // Credentials were rejected
                resp.Close();
                s_Err_Msg = "Credentials were rejected by Beacon";
                b_Success = false;
                return b_Success;
            }

            // Get the response stream.
            try
            {
                stream = resp.GetResponseStream();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            System.IO.StreamReader sr = new System.IO.StreamReader(stream);

            string sSTAT = "";
            try
            {
                sSTAT = sr.ReadToEnd();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }
            sr.Close();

            // Parse the JSON
            Newtonsoft.Json.Linq.JObject joResp = Newtonsoft.Json.Linq.JObject.Parse(sSTAT);

            s_Security_Token = "";
            if(joResp.ContainsKey("access_token"))
            {
                s_Security_Token = joResp.Value<string>("access_token");
            }

            s_Expires_In = "";
            if (joResp.ContainsKey("expires_in"))
            {
                s_Expires_In = joResp.Value<string>("expires_in");
            }

            s_Token_Type = "";
            if (joResp.ContainsKey("token_type"))
            {
                s_Token_Type = joResp.Value<string>("token_type");
            }

            stream.Close();
            resp.Close();

            return b_Success;
        }
        
        /// <summary>
        /// Posts the read request to the Beacon_API_URL setting plus /v2/eds/read and returns the
        /// status URL to poll. The service must answer 202 Accepted; any other non-error code is
        /// reported as rejected credentials. s_Status_URL stays empty if the reply has no
        /// statusUrl.
        /// </summary>
        private bool MakeBeaconRequest(ref string s_Err_Msg, ref string s_Status_URL, string s_Tolerance_Hours, string s_Read_Date, bool b_UseStage, string s_Security_Token)
        {
            bool b_Success = true;

            // Make a POST request to https://api.beaconama.net/v2/eds/read.
            // Request data should be sent as application/x-www-form-urlencoded
            // and contain the following parameters:
            // Header_Columns: Comma-separated list of the columns to return. All columns are returned if not specified.
            // Tolerance: Number of hours before and after <Date> to include in the report. Should be one of: 2, 4, 6, 8, 12, 24, 48, 72, 168, 336, 504, 730.
            // Date: Gets readings closest to this date. If not supplied, the current time is used.
            // Output_Format: Format of the output. Set to "json".
            // Examples
            // Return the first two columns of every reading on 2008-2-8:
            // POST /v2/eds/read
            // Content-Type: application/x-www-form-urlencoded
            // Header_Columns=Account_ID,Service_Point_ID&Date=2008-02-08T12:00:00Z&Tolerance=24

            s_Err_Msg = "";

            s_Status_URL = "";
            
            string url;

            url = settings.settings_fields.Beacon_API_URL + "/v2/eds/read";

            // Column names sent as Header_Columns. LoadBeaconReadings reads the returned rows by
            // field name, so a column it expects must be requested here.
            string sReportCols = "Account_ID,Account_First_Name,Account_Last_Name,Account_Full_Name,Account_Email,Account_Phone,Billing_Address_Line1,Billing_Address_Line2,Billing_City,Billing_State,Billing_Zip,Billing_Country,Location_ID,Location_Name,Location_Address_Line1,Location_Address_Line2,Location_City,Location_State,Location_Zip,Location_Country,Location_Latitude,Location_Longitude,Service_Point_ID,Service_Point_ID,Service_Point_Type,Service_Point_Cycle, Service_Point_Route,Service_Point_Class_Code,Service_Point_Class_Code_Normalized,Service_Point_Latitude,Service_Point_Longitude,Meter_ID,Meter_SN,Meter_Manufacturer,Meter_Model,Meter_Size,Meter_Install_Date,Endpoint_SN,Endpoint_Type,Register_Number,Register_Unit_Of_Measure,Register_Resolution,Endpoint_Install_Date,Read_Sequence,Alert_Code,High_Read_Limit,Low_Read_Limit,Tamper_Code,Read_Code,Trouble_Code,Read_Method,Read,Read_Time,Reader_Initials,Read_Code_1,Read_Code_2,Read_Code_3";

            System.Console.WriteLine("Read Report URL: " + url);

            System.Net.ServicePointManager.Expect100Continue = false;

            // Build the request
            System.Net.WebRequest req = System.Net.WebRequest.Create(url);

            // Set the Method property to 'POST' to post data to the URI.
            req.Method = "POST";

            // Construct POST Data

            string sPOST = "";

            // Every value is URL-escaped, so the commas in the column list travel as %2C and the
            // server's form parser decodes them.
            sPOST = sPOST + "Header_Columns=" + Uri.EscapeDataString(sReportCols);
            // s_Read_Date arrives already formatted as ISO 8601 UTC and s_Tolerance_Hours as whole
            // hours, for example "2022-02-28T23:59:00Z" and "72". After escaping, the colons are
            // sent as %3A.
            sPOST = sPOST + "&Date=" + Uri.EscapeDataString(s_Read_Date);
            sPOST = sPOST + "&Tolerance=" + Uri.EscapeDataString(s_Tolerance_Hours);
            sPOST = sPOST + "&Output_Format=" + Uri.EscapeDataString(@"json");

            byte[] post_data = Encoding.UTF8.GetBytes(sPOST);

            req.ContentType = "application/x-www-form-urlencoded";

            req.Headers["Authorization"] = "Bearer " + s_Security_Token;

            req.ContentLength = post_data.Length;

            System.IO.Stream stream;

            // Get the Request stream
            try
            {
                stream = req.GetRequestStream();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            // Write POST Data to the stream
            stream.Write(post_data, 0, post_data.Length);
            stream.Close();

            // Get the response
            System.Net.WebResponse resp;
            try
            {
                resp = req.GetResponse();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            if (((System.Net.HttpWebResponse)resp).StatusCode.ToString() != "Accepted")
            {
                // Credentials were rejected
                resp.Close();
                s_Err_Msg = "Credentials were rejected by Beacon";
                b_Success = false;
                return b_Success;
            }

            // Get the response stream.
            try
            {
                stream = resp.GetResponseStream();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            System.IO.StreamReader sr = new System.IO.StreamReader(stream);

            string sSTAT = "";
            try
            {
                sSTAT = sr.ReadToEnd();
            }
            catch (System.Net.WebException ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }
            sr.Close();

            // Parse the JSON
            Newtonsoft.Json.Linq.JObject joResp = Newtonsoft.Json.Linq.JObject.Parse(sSTAT);

            s_Status_URL = "";
            if (joResp.ContainsKey("statusUrl"))
            {
                s_Status_URL = joResp.Value<string>("statusUrl");
            }

            stream.Close();
            resp.Close();

            return b_Success;
        }

        /// <summary>
        /// Returns a task that finishes after about 3 seconds. The sleep runs on a thread-pool
        /// thread, so awaiting the task does not block the calling thread.
        /// </summary>
        public static async Task WebRequestWait()
        {
            await Task.Run(() => Thread.Sleep(3000));
        }

        /// <summary>
        /// Runs the four network steps in order on the UI thread and stops at the first failure. On
        /// success the report JSON is on disk and s_Err_Msg is empty; the caller writes the CSV
        /// separately. Token and request failures show their message in a box, then replace
        /// s_Err_Msg with a short status text. A failed status poll returns its raw error text.
        /// </summary>
        private bool RetrieveReadingsFromBeacon(ref string s_Err_Msg)
        {
            bool b_Success = true;

            s_Err_Msg = "";

            string s_Status_URL = "";
            string s_State = "";
            string s_Report_URL = "";
            string s_Security_Token = "";
            string s_Expires_In = "";
            string s_Token_Type = "";
            int i_Tolerance_Days;
            string s_Tolerance_Hours = "3";
            string s_Read_Date = "2022-02-28T23:59:00Z";
            int i_Pct_Complete = 0;
            int i_Loops = 0;

            string sOut = "";

            toolStripStatusLabel1.Text = "";

            // Set default values.
            s_Err_Msg = "";

            // SelectedIndex is -1 only when no item is selected. frmMain_Load and Reset avoid this
            // by preselecting "3".
            if(this.comboBoxToleranceDays.SelectedIndex == -1)
            {
                toolStripStatusLabel1.Text = "Choose tolerance days in drop down.";
                b_Success = false;
                return b_Success;
            }

            // Convert tolerance DAYS to HOURS
            i_Tolerance_Days = int.Parse(this.comboBoxToleranceDays.Text);
            // Days become hours for the Tolerance parameter: the default 3 days gives 72, and 60
            // days gives 1440.
            i_Tolerance_Days = i_Tolerance_Days * 24;
            s_Tolerance_Hours = i_Tolerance_Days.ToString();

            // Built from separate yyyy, MM and dd parts with a fixed 23:59:00Z suffix, so the time
            // part of the picker is ignored. For example, 28 Feb 2022 becomes
            // "2022-02-28T23:59:00Z".
            s_Read_Date = this.dateTimePickerReadDate.Value.ToString("yyyy") + "-" + this.dateTimePickerReadDate.Value.ToString("MM") + "-" + this.dateTimePickerReadDate.Value.ToString("dd") + "T23:59:00Z";

            // Delete any existing output file

            try
            {
                // Truncating the output file here fails early on an unwritable path, before any
                // network call. It also stops an old export from remaining if a later step fails.
                using (StreamWriter swCSVFile = new StreamWriter(this.txtBeaconReadingFile.Text))
                {
                    swCSVFile.Write("");
                }
            }
            catch (Exception ex)
            {
                s_Err_Msg = ex.Message;
                b_Success = false;
                return b_Success;
            }

            // Pull readings from Beacon

            Cursor.Current = Cursors.WaitCursor;

            // DoEvents follows each marker change because the whole run blocks the UI thread.
            // Without it, the new color would not repaint until the click handler returns.
            this.btnAcquireSecurityToken.BackColor = Color.Yellow;
            Application.DoEvents();

            b_Success = GetBeaconSecurityToken(ref s_Err_Msg, ref s_Security_Token, ref s_Expires_In, ref s_Token_Type, false, settings.settings_fields.txtBeaconClientID, settings.settings_fields.txtBeaconClientSecret);

            if (!b_Success)
            {
                MessageBox.Show(s_Err_Msg);
                
                sOut = "Beacon reading request operation failed.";

                toolStripStatusLabel1.Text = sOut;
                System.Console.WriteLine(sOut);

                Cursor.Current = Cursors.Default;
                b_Success = false;
                // The error is shown above, so the click handler gets the short status text instead.
                s_Err_Msg = sOut;

                // Show that the security token failed
                this.btnAcquireSecurityToken.BackColor = Color.Red;
                return b_Success;
            }

            this.btnAcquireSecurityToken.BackColor = Color.Green;
            Application.DoEvents();


            sOut = "Beacon security token received successfully.";

            toolStripStatusLabel1.Text = sOut;
            System.Console.WriteLine(sOut);

            // Make Beacon request

            this.btnMakeRequest.BackColor = Color.Yellow;
            Application.DoEvents();

            // The status URL returned here is the path every poll in the loop below uses;
            // CheckBeaconStatus joins it to Beacon_API_URL.
            b_Success = MakeBeaconRequest(ref s_Err_Msg, ref s_Status_URL, s_Tolerance_Hours, s_Read_Date, false, s_Security_Token);

            if (!b_Success)
            {
                MessageBox.Show(s_Err_Msg);

                sOut = "Beacon reading request operation failed.";

                toolStripStatusLabel1.Text = sOut;
                System.Console.WriteLine(sOut);

                Cursor.Current = Cursors.Default;

                this.btnMakeRequest.BackColor = Color.Red;
                b_Success = false;
                s_Err_Msg = sOut;
                return b_Success;
            }

            sOut = "Beacon request completed successfully. Now checking status of request.";
            toolStripStatusLabel1.Text = sOut;
            System.Console.WriteLine(sOut);

            i_Loops = 0;

            this.btnMakeRequest.BackColor = Color.Green;
            // The bar is reset before polling, so a rerun after a completed run starts from 0.
            this.progBuildReport.Value = 0;
            this.btnBuildingReport.BackColor = Color.Yellow;

            Application.DoEvents();

            b_Success = true;

            // Polls at most 30 times. Each "run" reply is followed by two 1.5-second sleeps with
            // DoEvents between them, so 30 running polls take about 90 seconds plus request time
            // before the timeout. Any other state, such as an empty one, matches no case and is
            // polled again without a pause.
            do
            {
                // Status request response is one of the following: 'run', 'done', or 'exception'

                i_Loops = i_Loops + 1;

                Application.DoEvents();

                b_Success = CheckBeaconStatus(ref s_Err_Msg, ref s_State, ref s_Report_URL, ref i_Pct_Complete, s_Status_URL, false, s_Security_Token);

                // A failed poll keeps its raw error text in s_Err_Msg, with no message box. The
                // click handler chooses a message box or the status strip based on the text's
                // length.
                if (!b_Success)
                {
                    // Show that the status check failed
                    this.btnBuildingReport.BackColor = Color.Red;

                    Cursor.Current = Cursors.Default;
                    return b_Success;
                }

                sOut = "";
                // Only "done" and "run" have cases. An "exception" reply with a message has
                // already left through the failure branch above.
                switch (s_State)
                {
                    case "done":
                        sOut = "Status Check: Request has completed. ";
                        toolStripStatusLabel1.Text = sOut;
                        System.Console.WriteLine(sOut);

                        // The "done" reply carries a percent of 0, so the bar is set to 100 here
                        // instead. The short pause keeps the full bar visible for a moment.
                        this.progBuildReport.Value = 100;
                        this.progBuildReport.Refresh();

                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                        Application.DoEvents();
                        break;

                    case "run":
                        sOut = "Status Check: state=" + s_State + " % complete=" + i_Pct_Complete.ToString() + " loop=" + i_Loops.ToString() + " of 30";
                        toolStripStatusLabel1.Text = sOut;
                        System.Console.WriteLine(sOut);

                        // CheckBeaconStatus is expected to report 0 to 100, which matches the
                        // bar's default range.
                        this.progBuildReport.Value = i_Pct_Complete;
                        this.progBuildReport.Refresh();

                        System.Threading.Thread.Sleep(1500);
                        Application.DoEvents();

                        System.Threading.Thread.Sleep(1500);
                        Application.DoEvents();
                        break;
                }

            } while ((s_State != "done") && (i_Loops < 30));

            // Reached after 30 polls without "done". Its text is exactly 45 characters, and the
            // click handler only uses a message box for messages longer than 45, so this one
            // appears in the status strip.
            if (s_State != "done")
            {
                sOut = "Beacon operation timed out.  Try again later.";

                toolStripStatusLabel1.Text = sOut;
                System.Console.WriteLine(sOut);

                Cursor.Current = Cursors.Default;

                // Show that the loops ran out
                this.btnBuildingReport.BackColor = Color.Red;
                b_Success = false;
                s_Err_Msg = sOut;
                return b_Success;
            }

            if (s_State == "done")
            {
                // Show that the status check worked
                this.btnBuildingReport.BackColor = Color.Green;
                Application.DoEvents();
            }

            if (b_Success)
            {
                sOut = "Beacon status check completed successfully.";

                toolStripStatusLabel1.Text = sOut;
                System.Console.WriteLine(sOut);
            }
            else
            {
                MessageBox.Show(s_Err_Msg);

                System.Console.WriteLine(s_Err_Msg);

                toolStripStatusLabel1.Text = sOut;
                sOut = "Beacon status check operation failed.";

                System.Console.WriteLine(sOut);

                Cursor.Current = Cursors.Default;

                this.btnMakeRequest.BackColor = Color.Red;
                b_Success = false;
                return b_Success;
            }

            // Get Report
            s_Err_Msg = "";

            this.btnWriteReport.BackColor = Color.Yellow;
            Application.DoEvents();

            // s_Report_URL is the path from the "done" reply. It stays empty if that reply had no
            // reportUrl.
            b_Success = GetBeaconReport(ref s_Err_Msg, s_Report_URL, false, s_Security_Token);

            if (b_Success)
            {
                sOut = "Beacon reading report retrieved successfully.";
                toolStripStatusLabel1.Text = sOut;
                System.Console.WriteLine(sOut);

                // Show that the report was written
                this.btnWriteReport.BackColor = Color.Green;
                Application.DoEvents();
            }
            else
            {
                MessageBox.Show(s_Err_Msg);

                System.Console.WriteLine(s_Err_Msg);

                sOut = "Beacon reading report retrieval failed.";

                toolStripStatusLabel1.Text = sOut;
                System.Console.WriteLine(sOut);

                Cursor.Current = Cursors.Default;
                this.btnWriteReport.BackColor = Color.Red;
                return b_Success;
            }

            // The cursor is reset on every exit path, so the wait cursor does not stay after
            // either success or failure.
            Cursor.Current = Cursors.Default;
            Application.DoEvents();
            return b_Success;
        }

        /// <summary>
        /// Requires the four settings the run uses to be non-empty: output file name, read
        /// date-time format, client ID and client secret. The message goes to toolStripStatus1,
        /// leaving toolStripStatusLabel1 for run progress.
        /// </summary>
        private bool Validate_Form()
        {
            bool b_Success = true;

            this.toolStripStatus1.Text = "";

            if (settings.settings_fields.Readings_FN.Length == 0 || settings.settings_fields.Read_DateTime_Format.Length == 0 || settings.settings_fields.txtBeaconClientID.Length == 0 || settings.settings_fields.txtBeaconClientSecret.Length == 0) {
                this.toolStripStatus1.Text = "Settings are not configured.";
                b_Success = false;
            }

            return b_Success;
        }

        /// <summary>
        /// Starts a run: validate the settings, show the progress group, fetch the report, then
        /// convert it to CSV at the path in the box. A fetch failure message longer than 45
        /// characters goes to a message box and clears the strip; shorter ones go to the status
        /// strip. For example, "Beacon reading request operation failed." is 40 characters, so it
        /// appears in the strip.
        /// </summary>
        private void btnRetrieveReadingsFromBeacon_Click(object sender, EventArgs e)
        {
            string s_ErrMsg = "";

            if (!Validate_Form())
            {
                return;
            }

            // The progress group stays hidden until the first run and again after Reset. DoEvents
            // paints it before the blocking run starts.
            this.groupProgress.Visible = true;
            Application.DoEvents();

            // Retrieve the Beacon Readings
            if (!RetrieveReadingsFromBeacon(ref s_ErrMsg))
            {
                if (s_ErrMsg.Length > 45)
                {
                    MessageBox.Show(s_ErrMsg);
                    toolStripStatusLabel1.Text = "";
                }
                else
                {
                    toolStripStatusLabel1.Text = s_ErrMsg;
                }
                return;
            }

            toolStripStatusLabel1.Text = "";
            s_ErrMsg = "";

            // Uses the path box, which mirrors settings.settings_fields.Readings_FN after Load or
            // the settings dialog. The early truncation and the final CSV therefore target the
            // same file.
            if (!CreateCSVReadingFile(ref s_ErrMsg, this.txtBeaconReadingFile.Text))
            {
                toolStripStatusLabel1.Text = s_ErrMsg;
                return;
            }

            // Normal closing of all processes
            toolStripStatusLabel1.Text = "Output file written successfully.";
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally, so the main form waits until the dialog closes.
            frmHelpAbout fHelp = new frmHelpAbout();

            fHelp.ShowDialog();
        }
        
        /// <summary>
        /// The dialog receives this form's own Settings object, so any change it makes applies to
        /// the next run. The path box is refreshed from that object after the dialog closes,
        /// whether or not anything changed.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This is the settings form
            frmSettings fmLocal = new frmSettings() { settings = this.settings };
            fmLocal.ShowDialog();

            this.txtBeaconReadingFile.Text = settings.settings_fields.Readings_FN;
        }
    }
}
