using System;
using System.Windows.Forms;
using System.Drawing;

namespace PVID_UHF_CE_Application
{
    public class GraphForm : System.Windows.Forms.Form
    {
        #region windows designer generated variables

        System.Windows.Forms.Button button1;
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region class implementation variables
        Bitmap _backBuffer;
        private bool drawBack = true;
        public double[] V, I;

        #endregion
        #region constructor

        public GraphForm()
        {
            InitializeComponent();
        }

        #endregion

        #region overrides

        /// <summary>
        /// Only the first background paint erases; later ones are skipped so the graph drawn
        /// straight onto the form isn't cleared.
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
            this.SuspendLayout();

            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(3, 20);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(97, 20);
            this.button1.TabIndex = 0;
            this.button1.Text = "Generate Graph";
            this.button1.Click += new System.EventHandler(this.button1_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.button1);
            this.Name = "GraphForm";
            this.Text = "GraphForm";
            WindowState = FormWindowState.Maximized;
            Shown += new EventHandler(GraphForm_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Refresh completes the form's pending paint before the graph is drawn onto its surface.
        /// </summary>
        void GraphForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            button1_Click(sender, e);
            this.Invalidate();
        }

        #endregion


        private void DrawGraph()
        {
            try
            {
                Brush RedBrush = new SolidBrush(Color.Red);

                // Initialize back buffer memory bit map
                _backBuffer = new Bitmap(250, 165);

                Graphics backGraphics = Graphics.FromImage(_backBuffer);

                backGraphics.DrawImage(resImages.GraphBackRefex1, 0, 0);

                Graphics g = this.CreateGraphics();
                Pen p = new Pen(System.Drawing.Color.Black);

                int vs, vs1, vs2, vs3; vs = vs1 = vs2 = vs3 = 0;
                int x1, y1; x1 = y1 = 0;

                for (int i = 0; i < 9; i++)
                {
                    x1 = Convert.ToInt32(Math.Round(V[i] * 7.4, 0).ToString("0"));
                    y1 = 150 - Convert.ToInt32(Math.Round(I[i] * 19, 0).ToString());

                    if (y1 == 150)
                        y1 = 145;

                    backGraphics.FillEllipse(RedBrush, x1 - 2, y1 - 2, 5, 5);
                    // vs/vs1 hold the previous point; a previous point at exactly (0, 0) counts as
                    // none, so no segment is drawn from it.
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




    }

}
