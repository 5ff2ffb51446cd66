/*
 * Reads a module tag one bank at a time through the reader host, turns each bank's hex words into
 * text, lists the configured fields cut from that text and hands the decoded points to two graph
 * windows. Read resets the state and calls ReadNextBank; the reader answers later through
 * GetMemoryData, which stores the bank's text and calls ReadNextBank again until ShowTag runs. The
 * bank field is the state this chain shares: -1 means no read runs, so a reply during a read ends
 * it through EndRead, while one outside a read only reaches the status line.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using BELROVIO;
using PVID_UHF_CE_Application;

namespace SampleUHFAt900
{
    /// <summary>
    /// The main window: reads a PV module's tag, lists what it holds and opens its I-V graphs.
    /// The reader's answers come to it through CUHFHost (IUHFHost).
    /// </summary>
    public class UHFMain : System.Windows.Forms.Form, IUHFHost
    {
        #region windows designer generated variables

        System.Windows.Forms.Button btnRead;
        System.Windows.Forms.Button btnGraph;
        System.Windows.Forms.Button btnGraphForm;
        System.Windows.Forms.ListView lvTagDetails;
        System.Windows.Forms.ColumnHeader chField;
        System.Windows.Forms.ColumnHeader chValue;
        System.Windows.Forms.Label lblStatus;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region class implementation variables

        // the banks in the order they are read, indexed as MemoryLocations (RM, UM, EPC)
        private static readonly MEMBANK_CODE[] Banks = { MEMBANK_CODE.BANK_RESERVED, MEMBANK_CODE.BANK_USER, MEMBANK_CODE.BANK_EPC };
        private CUHFHost uhf;
        /// <summary>
        /// One decoded text per entry of Banks, at the same index; a bank skipped for length 0
        /// stays null.
        /// </summary>
        private string[] bankText;
        private int bank = -1;      // the bank being read; -1 while no read runs
        /// <summary>
        /// Points of the last tag whose fields all parsed; a failed read leaves them as they were
        /// but disables both graph buttons.
        /// </summary>
        private double[] V, I;

        #endregion
        #region constructor

        public UHFMain()
        {
            InitializeComponent();
        }

        #endregion
        #region windows designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRead = new System.Windows.Forms.Button();
            this.btnGraph = new System.Windows.Forms.Button();
            this.btnGraphForm = new System.Windows.Forms.Button();
            this.lvTagDetails = new System.Windows.Forms.ListView();
            this.chField = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();

            //
            // btnRead
            //
            this.btnRead.Location = new System.Drawing.Point(3, 3);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(72, 24);
            this.btnRead.TabIndex = 0;
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);

            //
            // btnGraph
            //
            this.btnGraph.Enabled = false;
            this.btnGraph.Location = new System.Drawing.Point(81, 3);
            this.btnGraph.Name = "btnGraph";
            this.btnGraph.Size = new System.Drawing.Size(72, 24);
            this.btnGraph.TabIndex = 1;
            this.btnGraph.Text = "Graph";
            this.btnGraph.Click += new System.EventHandler(this.btnGraph_Click);

            //
            // btnGraphForm
            //
            this.btnGraphForm.Enabled = false;
            this.btnGraphForm.Location = new System.Drawing.Point(159, 3);
            this.btnGraphForm.Name = "btnGraphForm";
            this.btnGraphForm.Size = new System.Drawing.Size(72, 24);
            this.btnGraphForm.TabIndex = 2;
            this.btnGraphForm.Text = "I-V Curve";
            this.btnGraphForm.Click += new System.EventHandler(this.btnGraphForm_Click);

            //
            // lvTagDetails
            //
            this.chField.Text = "Field";
            this.chField.Width = 80;
            this.chValue.Text = "Value";
            this.chValue.Width = 300;
            this.lvTagDetails.Columns.Add(this.chField);
            this.lvTagDetails.Columns.Add(this.chValue);
            this.lvTagDetails.FullRowSelect = true;
            this.lvTagDetails.Location = new System.Drawing.Point(3, 33);
            this.lvTagDetails.Name = "lvTagDetails";
            this.lvTagDetails.Size = new System.Drawing.Size(400, 220);
            this.lvTagDetails.TabIndex = 3;
            this.lvTagDetails.View = System.Windows.Forms.View.Details;

            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(3, 259);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(400, 20);

            //
            // UHFMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(406, 282);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lvTagDetails);
            this.Controls.Add(this.btnGraphForm);
            this.Controls.Add(this.btnGraph);
            this.Controls.Add(this.btnRead);
            this.Name = "UHFMain";
            this.Text = "PVID UHF";
            this.Load += new System.EventHandler(this.UHFMain_Load);
            this.Closed += new System.EventHandler(this.UHFMain_Closed);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// When Open fails, the status line shows the reader's last error and Read stays enabled.
        /// </summary>
        private void UHFMain_Load(object sender, EventArgs e)
        {
            uhf = new CUHFHost(this);
            if (uhf.Open())
                lblStatus.Text = "Reader opened, firmware " + uhf.FirmwareVersion;
            else
                lblStatus.Text = "Reader not opened: " + uhf.GET_LAST_ERROR();
        }

        private void UHFMain_Closed(object sender, EventArgs e)
        {
            uhf.Close();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            AppLogWriter.WriteLogEntry("Read started");
            lvTagDetails.Items.Clear();
            lblStatus.Text = "Reading...";
            // A fresh array per read keeps an earlier tag's text out of this one; bank -1 makes
            // ReadNextBank's first increment land on bank 0.
            bankText = new string[Banks.Length];
            bank = -1;
            ReadNextBank();
        }

        /// <summary>
        /// Length in words of the bank at this index, from the configuration; any index other than
        /// RM or UM gets the EPC length. A bank of 4 words answers 16 hex digits, which decode to 8
        /// characters.
        /// </summary>
        private static int BankLength(int index)
        {
            SpecificationMetaData spec = MobileConfiguration.specMetaData;
            return index == (int)MemoryLocations.RM ? spec.RMLength : index == (int)MemoryLocations.UM ? spec.UMLength : spec.EPCLength;
        }

        // reads the next bank of a length above 0, or shows the tag when all are in
        private void ReadNextBank()
        {
            // Skips banks of length 0: with lengths 4, 0 and 8 the chain reads bank 0, skips 1 and
            // reads 2, then shows the tag.
            do bank++; while (bank < Banks.Length && BankLength(bank) == 0);
            if (bank < Banks.Length)
                uhf.BankSelectRead(Banks[bank], 0, (uint)BankLength(bank));
            else
                ShowTag();
        }

        private void ShowTag()
        {
            // Ends the read first, so a later reply goes only to the status line and late data is
            // dropped.
            bank = -1;
            double[] readV = null, readI = null;
            try
            {
                foreach (ContentMetaData field in MobileConfiguration.tagDetailsCollection)
                {
                    // Each field is a run of Length characters at StartIndex in its bank's text; a
                    // null text or a range past its end throws into the catch.
                    string value = bankText[(int)field.MLocation].Substring(field.StartIndex, field.Length);

                    if (field.TVar == TagVariables.iPoints || field.TVar == TagVariables.vPoints)
                    {
                        double[] points = new double[field.Values];
                        string[] shown = new string[field.Values];
                        // With Values 10 and ValueLength 5, number i is characters 5i to 5i+4, so
                        // "17.90" parses to 17.9 and shows as "17.90" under "0.00". Parsing uses
                        // the invariant culture, display the current one.
                        for (int i = 0; i < field.Values; i++)
                        {
                            points[i] = double.Parse(value.Substring(i * field.ValueLength, field.ValueLength), CultureInfo.InvariantCulture);
                            shown[i] = points[i].ToString(field.FormatString);
                        }
                        if (field.TVar == TagVariables.iPoints) readI = points; else readV = points;
                        value = string.Join(" ", shown);
                    }
                    lvTagDetails.Items.Add(new ListViewItem(new string[] { field.TVar.ToString(), value }));
                }
            }
            catch (Exception ex)
            {
                // EndRead also clears the rows already added for this tag.
                EndRead("Tag not in the configured layout: " + ex.Message);
                return;
            }
            // the graphs take a tag's points only once the whole tag is read
            V = readV;
            I = readI;
            // Both graphs need both series, so a layout without iPoints or vPoints leaves the
            // buttons disabled.
            btnGraph.Enabled = btnGraphForm.Enabled = V != null && I != null;
            lblStatus.Text = "Tag read";
            AppLogWriter.WriteLog("Read: " + lvTagDetails.Items.Count + " fields");
            CUHFHost.PlaySuccess();
        }

        // a read that a reply or a tag out of layout ended
        private void EndRead(string reason)
        {
            bank = -1;
            lvTagDetails.Items.Clear();
            btnGraph.Enabled = btnGraphForm.Enabled = false;
            lblStatus.Text = reason;
            AppLogWriter.WriteErrorLog(reason);
            CUHFHost.PlayFail();
        }

        private void btnGraph_Click(object sender, EventArgs e)
        {
            DynamicGraphForm graph = new DynamicGraphForm();
            graph.V = V;
            graph.I = I;
            graph.MinX = MobileConfiguration.MinX;
            graph.MinY = MobileConfiguration.MinY;
            graph.MaxX = MobileConfiguration.MaxX;
            graph.MaxY = MobileConfiguration.MaxY;
            graph.XInterval = MobileConfiguration.XInterval;
            graph.YInterval = MobileConfiguration.YInterval;
            graph.Show();
        }

        private void btnGraphForm_Click(object sender, EventArgs e)
        {
            GraphForm graph = new GraphForm();
            graph.V = V;
            graph.I = I;
            graph.Show();
        }

        #region IUHFHost

        public void GetReply(string Reply)
        {
            // Memory comes through GetMemoryData, so a reply during a read, such as NOT_DETECT
            // with no tag, ends it.
            if (bank >= 0)
                EndRead(Reply);
            else
                lblStatus.Text = Reply;
        }

        public void GetMemoryData(string MemoryData)
        {
            if (bank < 0)
                return;
            // one ASCII character for two hex digits
            StringBuilder text = new StringBuilder();
            // Two hex digits make one character: "4142" becomes "AB"; an odd last digit is
            // dropped.
            for (int i = 0; i + 1 < MemoryData.Length; i += 2)
                text.Append((char)Convert.ToByte(MemoryData.Substring(i, 2), 16));
            bankText[bank] = text.ToString();
            ReadNextBank();
        }

        public void GetAccessEPC(string EPC)
        {
        }

        #endregion
    }
}
