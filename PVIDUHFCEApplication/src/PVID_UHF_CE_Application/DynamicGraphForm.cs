#region using directives

using System;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace PVID_UHF_CE_Application
{
    /// <summary>
    /// Form to allow drawing to the screen
    /// </summary>
    public class DynamicGraphForm : System.Windows.Forms.Form
    {
        #region windows designer generated variables

        System.Windows.Forms.Button button1;
        System.Windows.Forms.Button button2;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region class implementation variables
        Bitmap _backBuffer;
        private bool drawBack = true;
        /// <summary>
        /// Paired samples: point i uses V[i] and I[i], so V needs at least as many entries as I.
        /// </summary>
        public double[] V, I;

        /// <summary>
        /// Axis range and step in data units. If MaxX equals MinX or MaxY equals MinY, the scale is
        /// infinite, a conversion below throws, and the catch shows the error.
        /// </summary>
        public double MinX;
        public double MinY;
        public double MaxX;
        public double MaxY;
        public double XInterval;
        public double YInterval;
        string[] XLabels;
        string[] YLabels;

        #endregion
        #region constructor

        public DynamicGraphForm()
        {
            InitializeComponent();
        }

        #endregion

        #region overrides

        /// <summary>
        /// Only the first background paint runs; later ones are skipped so the form isn't cleared
        /// over a graph drawn onto it with CreateGraphics.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (drawBack)
            {
                base.OnPaintBackground(e);
                drawBack = false;
            }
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();

            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(13, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 20);
            this.button1.TabIndex = 0;
            this.button1.Text = "Draw Graph";
            this.button1.Click += new System.EventHandler(this.button1_Click);

            //
            // button2
            //
            this.button2.Location = new System.Drawing.Point(135, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 20);
            this.button2.TabIndex = 1;
            this.button2.Text = "Close";
            this.button2.Click += new System.EventHandler(this.button2_Click);

            //
            // DynamicGraphForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "DynamicGraphForm";
            this.Text = "DynamicGraphForm";
            this.Load += new System.EventHandler(this.DynamicGraphForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private void DynamicGraphForm_Load(object sender, EventArgs e)
        {
        }
        private void DrawLines()
        {
        }




        private void DrawGraph()
        {
            try
            {
                Brush RedBrush = new SolidBrush(Color.Red);

                // the labels of an earlier draw go, with their fonts, before this draw adds its own
                for (int c = this.Controls.Count - 1; c >= 0; c--)
                    if (this.Controls[c] is Label)
                    {
                        this.Controls[c].Font.Dispose();
                        this.Controls[c].Dispose();
                    }

                // Initialize back buffer memory bit map
                _backBuffer = new Bitmap(250, 165);

                Graphics backGraphics = Graphics.FromImage(_backBuffer);

                backGraphics.DrawImage(resImages.PlainImage1, 0, 0);

                Graphics g = this.CreateGraphics();
                Pen p = new Pen(System.Drawing.Color.Black);

                // Grid steps per axis: MinX 0, MaxX 20 and XInterval 5 give XCount 4 and XPts
                // 205/4 = 51.25 pixels per step, in a 205×150 plot area.
                double XCount = (MaxX - MinX) / XInterval;
                double YCount = (MaxY - MinY) / YInterval;

                double XPts = 205 / XCount; //250-45
                double YPts = 150 / YCount;

                Label l, la;
                l = null; la = null;
                // Runs for steps 0 to XCount inclusive, so 4 steps give 5 labels at x 0, 51, 102,
                // 154 and 205 (102.5 rounds to the even 102), but grid lines only for the first 4.
                // Labels sit at y 195, the bottom of the plot once the bitmap is offset by 45.
                for (double i = 0; i <= XCount; i++)
                {
                    l = new Label();
                    l.Text = (MinX + XInterval * i).ToString();
                    // Values with a fractional part show one decimal; others show a whole number.
                    if (l.Text.IndexOf('.') != -1)
                        l.Text = (MinX + XInterval * i).ToString("0.0");
                    else
                        l.Text = (MinX + XInterval * i).ToString();

                    Font f = new Font(FontFamily.GenericSansSerif, 7, FontStyle.Regular);
                    l.Font = f;

                    l.Size = new Size(20, 20);
                    l.Location = new Point(Convert.ToInt32(i * XPts), 195);
                    this.Controls.Add(l);
                    if (i < XCount)
                        backGraphics.DrawLine(p, Convert.ToInt32(i * XPts), 0, Convert.ToInt32(i * XPts), 150);
                }
                this.Invalidate();



                // Labels run down from MaxY: MinY 0, MaxY 6 and YInterval 2 give YPts 50 and
                // labels 6, 4 and 2 at y 45, 95 and 145.
                for (double y = 0; y <= YCount; y++)
                {
                    la = new Label();
                    la.Text = (MaxY - YInterval * y).ToString();
                    if (la.Text.IndexOf('.') != -1)
                        la.Text = (MaxY - YInterval * y).ToString("0.0");
                    else
                        la.Text = (MaxY - YInterval * y).ToString("0");


                    Font f = new Font(FontFamily.GenericSansSerif, 7, FontStyle.Regular);
                    la.Font = f;

                    la.Size = new Size(20, 20);
                    // The final label, for MinY, sits 13 pixels higher than the +45 offset would
                    // put it.
                    if (y < YCount)
                        la.Location = new Point(208, Convert.ToInt32(y * YPts) + 45);
                    else if (y == YCount)
                        la.Location = new Point(208, Convert.ToInt32(y * YPts) + 32);
                    else
                        la.Location = new Point(208, Convert.ToInt32(y * YPts) + 42);
                    this.Controls.Add(la);
                    if (y < YCount)
                        backGraphics.DrawLine(p, 0, Convert.ToInt32(y * YPts), 205, Convert.ToInt32(y * YPts));
                }


                int vs, vs1, vs2, vs3; vs = vs1 = vs2 = vs3 = 0;
                int x1, y1; x1 = y1 = 0;



                double VMAX = MaxX; // We will depend on x-axis
                double IMAX = MaxY;

                // Pixels per data unit: x = round((V − MinX)·XDROP) and y = 150 − round((I −
                // MinY)·YDROP), so larger currents plot higher. With the ranges above, V 8 and I 3
                // give x 82 and y 75.
                double XDROP = 205 / (VMAX - MinX); // for  margin Y-label
                double YDROP = 150 / (IMAX - MinY);

                for (int i = 0; i < I.Length; i++)
                {
                    x1 = Convert.ToInt32(Math.Round((V[i] - MinX) * XDROP, 0).ToString("0"));
                    y1 = 150 - Convert.ToInt32(Math.Round((I[i] - MinY) * YDROP, 0).ToString());
                    if (y1 == 150)
                        y1 = 145;

                    backGraphics.FillEllipse(RedBrush, x1 - 2, y1 - 2, 5, 5);
                    // vs/vs1 hold the previous point, and a segment joins it to the current one; a
                    // previous point of exactly (0, 0) counts as none, so no segment starts there.
                    if (vs != 0 || vs1 != 0)
                    {
                        vs2 = vs;
                        vs3 = vs1;
                        vs = x1;
                        vs1 = y1;
                        backGraphics.DrawLine(p, vs, vs1, vs2, vs3);
                    }
                    else
                    {
                        vs = x1;
                        vs1 = y1;
                    }
                }


                g.DrawImage(_backBuffer, 2, 45);
                this.Invalidate();

                g.Dispose();
                backGraphics.Dispose();
                _backBuffer.Dispose();
                p.Dispose();
                RedBrush.Dispose();
                this.Invalidate();

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }


        private void button1_Click(object sender, EventArgs e)
        {
            DrawGraph();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }



    }

}
