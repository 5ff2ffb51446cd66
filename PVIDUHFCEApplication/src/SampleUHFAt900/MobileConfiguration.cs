/*
 * Loads App.config from the folder of the executing assembly once, in the static constructor, into
 * shared static fields that the rest of the program reads. Each appSettings child becomes a
 * key/value pair in Settings, and the EPCLength, RMLength and UMLength settings fill specMetaData.
 * The first GraphSettings element supplies the axis range and steps, and each child of TagMetaData
 * becomes a ContentMetaData entry in tagDetailsCollection. All of this runs in that order inside
 * one try block, so a failure partway leaves every later field at its default, and the error is
 * logged and shown rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.IO;
using System.Collections.Specialized;
using System.Reflection;

using PVID_UHF_CE_Application;

namespace SampleUHFAt900
{
    public static class MobileConfiguration
    {
        /// <summary>
        /// Null until the constructor reaches the appSettings step; AppLogWriter checks for that.
        /// </summary>
        public static NameValueCollection Settings;
        /// <summary>
        /// Entries are appended in document order; the list is filled once and nothing here clears
        /// it.
        /// </summary>
        public static List<ContentMetaData> tagDetailsCollection = new List<ContentMetaData>();

        public static NameValueCollection GraphSettings;
        public static SpecificationMetaData specMetaData = new SpecificationMetaData();
        public static double MinX;
        public static double MinY;
        public static double MaxX;
        public static double MaxY;
        public static double XInterval;
        public static double YInterval;

        static MobileConfiguration()
        {
            try
            {
                // CodeBase is a URI, so it is turned into a local path before the directory is
                // taken.
                string DirectoryName = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                string filename = Path.Combine(DirectoryName, "App.config");
                // Throwing here skips the rest of the block; the catch logs and shows the message,
                // and every setting stays unset.
                if (!File.Exists(filename))
                {
                    throw new FileNotFoundException(string.Format("Application configuration file '{0}' not found.", filename));
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(filename);

                XmlNodeList nodes = doc.GetElementsByTagName("appSettings");

                Settings = new NameValueCollection();
                foreach (XmlNode node in nodes)
                {
                    foreach (XmlNode cnode in node.SelectNodes("*"))
                    {
                        // Each child needs both key and value attributes, or the null access
                        // throws. NameValueCollection.Add keeps duplicates, so a repeated key
                        // reads back as its values joined by commas.
                        Settings.Add(cnode.Attributes["key"].Value, cnode.Attributes["value"].Value);
                    }
                }

                // A missing key gives null, which Convert.ToInt32 turns into 0.
                specMetaData.EPCLength = Convert.ToInt32(Settings["EPCLength"]);
                specMetaData.RMLength = Convert.ToInt32(Settings["RMLength"]);
                specMetaData.UMLength = Convert.ToInt32(Settings["UMLength"]);

                XmlNodeList GraphSettingNodes = doc.GetElementsByTagName("GraphSettings");
                // Only the first GraphSettings element is read, and invariant culture makes "0.5"
                // parse the same under any device locale. If the element or an attribute is
                // missing, the null access throws and no tag metadata is loaded.
                MinX = Convert.ToDouble(GraphSettingNodes[0].Attributes["MinX"].Value, CultureInfo.InvariantCulture);
                MinY = Convert.ToDouble(GraphSettingNodes[0].Attributes["MinY"].Value, CultureInfo.InvariantCulture);
                MaxX = Convert.ToDouble(GraphSettingNodes[0].Attributes["MaxX"].Value, CultureInfo.InvariantCulture);
                MaxY = Convert.ToDouble(GraphSettingNodes[0].Attributes["MaxY"].Value, CultureInfo.InvariantCulture);
                XInterval = Convert.ToDouble(GraphSettingNodes[0].Attributes["XInterval"].Value, CultureInfo.InvariantCulture);
                YInterval = Convert.ToDouble(GraphSettingNodes[0].Attributes["YInterval"].Value, CultureInfo.InvariantCulture);


                XmlNodeList TagMetaDataNodes = doc.GetElementsByTagName("TagMetaData");
                int len, start, val;
                int valLen;
                string fmt;
                MemoryLocations mLoc = MemoryLocations.None;
                // val, valLen, fmt and mLoc are declared outside the loops and keep their last
                // values. A node without the extra attributes, or with an unmatched
                // MemoryLocation, therefore takes those of an earlier node (0, 0, empty and None
                // before any).
                val = 0; valLen = 0;
                fmt = string.Empty;
                foreach (XmlNode node in TagMetaDataNodes)
                {
                    foreach (XmlNode cnode in node.SelectNodes("*"))
                    {
                        len = Convert.ToInt32(cnode.Attributes["Length"].Value);
                        start = Convert.ToInt32(cnode.Attributes["StartIndex"].Value);
                        // More than five attributes marks a node that carries Values, ValueLength
                        // and FormatString: Type, MemoryLocation, Length and StartIndex plus those
                        // three make seven. All three must then be present.
                        if (cnode.Attributes.Count > 5)
                        {
                            val = Convert.ToInt32(cnode.Attributes["Values"].Value);
                            valLen = Convert.ToInt32(cnode.Attributes["ValueLength"].Value);
                            fmt = cnode.Attributes["FormatString"].Value;
                        }

                        string memLoc = cnode.Attributes["MemoryLocation"].Value;
                        switch (memLoc)
                        {
                            case "RM":
                                mLoc = MemoryLocations.RM;
                                break;
                            case "UM":
                                mLoc = MemoryLocations.UM;
                                break;
                            case "EPC":
                                mLoc = MemoryLocations.EPC;
                                break;
                        }

                        string type = cnode.Attributes["Type"].Value;
                        // Each known Type maps to the TagVariables member of the same name, and an
                        // unknown Type adds nothing. Entries with Length 0 are skipped, so a field
                        // can be turned off in configuration.
                        switch (type)
                        {
                            case "PVName":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.PVName, mLoc, len, start));
                                break;

                            case "PVCountry":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.PVCountry, mLoc, len, start));
                                break;
                            case "PVDate":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.PVDate, mLoc, len, start));
                                break;
                            case "PVUSN":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.PVUSN, mLoc, len, start));
                                break;
                            case "ModelNo":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.ModelNo, mLoc, len, start));
                                break;
                            case "PeakWatt":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.PeakWatt, mLoc, len, start));
                                break;
                            case "Im":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.Im, mLoc, len, start));
                                break;
                            case "Vm":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.Vm, mLoc, len, start));
                                break;
                            case "FF":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.FF, mLoc, len, start));
                                break;
                            case "SCName":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.SCName, mLoc, len, start));
                                break;
                            case "SCDate":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.SCDate, mLoc, len, start));
                                break;
                            case "SCCountry":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.SCCountry, mLoc, len, start));
                                break;
                            case "IECDate":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.IECDate, mLoc, len, start));
                                break;
                            case "IECName":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.IECName, mLoc, len, start));
                                break;
                            case "Isc":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.Isc, mLoc, len, start));
                                break;
                            case "Voc":
                                if (len != 0)
                                    tagDetailsCollection.Add(new ContentMetaData(TagVariables.Voc, mLoc, len, start));
                                break;
                            // Point lists are added even when Length is 0, and they use the
                            // seven-argument constructor to carry the value count, value length
                            // and format.
                            case "iPoints":
                                tagDetailsCollection.Add(new ContentMetaData(TagVariables.iPoints, mLoc, len, start, val, valLen, fmt));
                                break;
                            case "vPoints":
                                tagDetailsCollection.Add(new ContentMetaData(TagVariables.vPoints, mLoc, len, start, val, valLen, fmt));
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // This writes only when AppLogWriter has a log path; the message box shows the
                // error either way.
                AppLogWriter.WriteErrorLog("MC Error: " + e.Message);
                System.Windows.Forms.MessageBox.Show("MC: " + e.Message);
            }
        }
    }
}
