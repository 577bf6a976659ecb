using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Every test changes the working folder, where the program keeps its files under Mono.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Beacon_Read_Writer.Tests
{
    /// <summary>
    /// Each test runs in a new working folder and starts the main window as Program does. Every
    /// modal form shown meanwhile (a dialog, or a message box) is handed to a_Answer, and closed
    /// if that leaves it open, so no test waits on one.
    /// </summary>
    public class MainWindowTest : IDisposable
    {
        protected const string s_Settings_FN = @"c:\ProgramData\Beacon-Read-Writer\Settings.json";
        protected const string s_Report_FN = @"c:\Beacon\BeaconReadings.json";

        private readonly string s_Old_Folder = Environment.CurrentDirectory;
        protected readonly string s_Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected readonly List<Form> l_Dialogs = new List<Form>();
        protected Action<Form> a_Answer = f => { };

        public MainWindowTest()
        {
            Directory.CreateDirectory(this.s_Folder);
            Environment.CurrentDirectory = this.s_Folder;
            Application.Idle += this.AnswerDialogs;
        }

        public void Dispose()
        {
            Application.Idle -= this.AnswerDialogs;
            Environment.CurrentDirectory = this.s_Old_Folder;
            Directory.Delete(this.s_Folder, true);
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Modal && f.Visible && !this.l_Dialogs.Contains(f))
                {
                    this.l_Dialogs.Add(f);
                    try
                    {
                        this.a_Answer(f);
                    }
                    finally
                    {
                        if (f.DialogResult == DialogResult.None)
                        {
                            f.Close();
                        }
                    }
                    return;
                }
            }
        }

        protected static frmMain StartMainWindow()
        {
            frmMain fMain = new frmMain();
            fMain.Show();
            return fMain;
        }

        protected static string Status(frmMain fMain, string s_Label_Name)
        {
            return Get<StatusStrip>(fMain, "statusStrip1").Items[s_Label_Name].Text;
        }

        protected static T Get<T>(object o, string s_Name)
        {
            return (T)o.GetType().GetField(s_Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }
    }
}
