/*
 * Stores the program's settings as one indented JSON file in a fixed folder under the machine-wide
 * program data directory, and loads them back. Callers change the public settings_fields object,
 * then call SaveToStorage to write it or LoadFromStorage to replace it. Both methods create the
 * folder when it is missing. Both report failure through the bool result and the ref message
 * instead of throwing.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace Beacon_Read_Writer
{
    public class Settings
    {
        private const string s_Settings_Folder = @"c:\ProgramData\Beacon-Read-Writer";
        private const string s_Settings_FN = @"Settings.json";
        /// <summary>
        /// Built once in the constructor from the folder and file name, and read by both methods.
        /// </summary>
        private string s_Settings_Full_Path;
        /// <summary>
        /// LoadFromStorage replaces this object instead of updating it, so a reference taken before
        /// a load keeps the old values.
        /// </summary>
        public SettingsFields settings_fields = new SettingsFields();
        public Settings()
        {
            s_Settings_Full_Path = s_Settings_Folder + @"\" + s_Settings_FN;
        }
        public bool SaveToStorage(ref string s_ErrorMsg)
        {
            bool b_Success = true;
            // StreamWriter creates the file but not its directory, so the folder must exist first.
            if (!Directory.Exists(s_Settings_Folder))
            {
                // Try to create the directory.
                try
                {
                    Directory.CreateDirectory(s_Settings_Folder);
                    Console.WriteLine("Settings folder created sucessfully.");
                }
                catch
                {
                    s_ErrorMsg = "Settings folder creation failed.";
                    b_Success = false;
                    return b_Success;
                }
            }
            try
            {
                // StreamWriter overwrites any existing content, and the using block closes the
                // file before success is reported.
                using (StreamWriter sw = new StreamWriter(s_Settings_Full_Path))
                {
                    string json = JsonConvert.SerializeObject(settings_fields, Newtonsoft.Json.Formatting.Indented);
                    sw.Write(json);
                }
            }
            catch (System.Exception e)
            {
                s_ErrorMsg = e.Message;
                b_Success = false;
                return b_Success;

            }
            // Cleared only on success, so one message string can be reused across calls.
            s_ErrorMsg = "";
            return b_Success;
        }

        public bool LoadFromStorage(ref string s_ErrorMsg)
        {
            bool b_Success = true;
            if (!Directory.Exists(s_Settings_Folder))
            {
                // Try to create the directory.
                try
                {
                    Directory.CreateDirectory(s_Settings_Folder);
                    Console.WriteLine("Settings folder created sucessfully.");
                }
                catch
                {
                    s_ErrorMsg = "Settings folder creation failed.";
                    b_Success = false;
                    return b_Success;
                }
            }
            // Cleared before reading because a missing file is not an error: it yields defaults
            // and returns true.
            s_ErrorMsg = "";
            if (System.IO.File.Exists(s_Settings_Full_Path))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(s_Settings_Full_Path))
                    {
                        string json = sr.ReadToEnd();
                        // An empty file gives null, and is taken as no file.
                        settings_fields = JsonConvert.DeserializeObject<SettingsFields>(json) ?? new SettingsFields();
                        Console.WriteLine("Settings retrieved.");
                    }
                }
                catch (System.Exception e)
                {
                    // A read or parse failure happens before the assignment, so settings_fields
                    // keeps what it held before the call.
                    s_ErrorMsg = e.Message;
                    b_Success = false;
                    return b_Success;
                }
            }
            else
            {
                settings_fields = new SettingsFields();
            }
            return b_Success;
        }

        public class SettingsFields
        {
            public string Readings_FN { get; set; }
            public string Read_DateTime_Format { get; set; }
            public string txtBeaconClientID { get; set; }
            public string txtBeaconClientSecret { get; set; }
            public string Beacon_API_URL { get; set; }
            public string Beacon_Token_URL { get; set; }
            /// <summary>
            /// These values are used when no file exists. Newtonsoft builds the object through this
            /// constructor, so a property missing from the JSON also keeps its default here.
            /// </summary>
            public SettingsFields()
            {
                Readings_FN = "";
                Read_DateTime_Format = "";
                txtBeaconClientID = "";
                txtBeaconClientSecret = "";
                Beacon_API_URL = "https://api.beaconama.net";
                Beacon_Token_URL = "https://wave.beaconama.net/api/v3/client";
            }
        }


    }
}
