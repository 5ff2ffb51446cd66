/*
 * Appends log lines to one text file per day in a Log folder beside the executing assembly, but
 * only when the Debug app setting is exactly "True". The static constructor decides this once,
 * creating the folder and file when needed and storing the path. Each write method then opens the
 * file for appending, writes one tagged line and closes it. With an empty path every write returns
 * at once, and I/O errors are shown in a message box rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

using SampleUHFAt900;

namespace PVID_UHF_CE_Application
{
    /// <summary>
    /// Used to Log Write.
    /// </summary>
    public static class AppLogWriter
    {
        private static string Debug;
        private static string LogFilePath;

        static AppLogWriter()
        {
            // Settings is null when configuration failed to load, which leaves Debug empty and
            // logging off; the case-sensitive check below also treats "true" as off.
            Debug = MobileConfiguration.Settings == null ? string.Empty : Convert.ToString((object)MobileConfiguration.Settings["Debug"]);
            LogFilePath = string.Empty;
            StreamWriter sw = null;
            try
            {
                if (Debug.Equals("True"))
                {
                    string DirectoryName = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath), "Log");
                    if (!Directory.Exists(DirectoryName))
                    {
                        Directory.CreateDirectory(DirectoryName);
                        MessageBox.Show("Log Directory Created.");
                    }
                    // Today's date is part of the name, so each day gets its own file; an existing
                    // file is reused, not overwritten.
                    string LogFileName = Path.Combine(DirectoryName, "Log_" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt");
                    if (!File.Exists(LogFileName))
                    {

                        sw = File.CreateText(LogFileName);
                        sw.WriteLine("File Created at: " + DateTime.Now.ToShortTimeString());
                    }
                    // The path is set only after the folder and file exist, so an exception above
                    // leaves it empty and logging disabled.
                    LogFilePath = LogFileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// For Log Entry
        /// </summary>
        public static void WriteLogEntry(string LogMessage)
        {
            if (string.IsNullOrEmpty(LogFilePath))
                return;
            try
            {
                // The file is opened on each call, so no handle is held between entries; these
                // lines carry no timestamp.
                StreamWriter sw = File.AppendText(LogFilePath);
                sw.WriteLine(string.Format(">>I:{0}<<", LogMessage));
                sw.Flush();
                sw.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show("LW: " + ex.Message);
            }
        }

        /// <summary>
        /// Log Write. Used mainly at Development Time for Debugging.
        /// </summary>
        public static void WriteErrorLog(string LogMessage)
        {
            if (string.IsNullOrEmpty(LogFilePath))
                return;
            try
            {
                // The line is the short time, a tab, the message and a period inside >>E:…<<;
                // WriteLog builds the same shape with >>M:.
                string message = string.Format("{0}\t{1}.", DateTime.Now.ToShortTimeString(), LogMessage);
                StreamWriter sw = File.AppendText(LogFilePath);
                sw.WriteLine(string.Format(">>E:{0}<<", message));
                sw.Flush();
                sw.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show("LW: " + ex.Message);
            }
        }

        /// <summary>
        /// Log Write. Normal
        /// </summary>
        /// <param name="LogMessage"></param>
        public static void WriteLog(string LogMessage)
        {
            if (string.IsNullOrEmpty(LogFilePath))
                return;
            try
            {
                string message = string.Format("{0}\t{1}.", DateTime.Now.ToShortTimeString(), LogMessage);
                StreamWriter sw = File.AppendText(LogFilePath);
                sw.WriteLine(string.Format(">>M:{0}<<", message));
                sw.Flush();
                sw.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show("LW: " + ex.Message);
            }
        }
    }
}
