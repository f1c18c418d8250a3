/*
 * Splitter that draws an image in a 5×35-pixel band near mid-height and, on a mouse-up inside that
 * band, toggles LinkControl's visibility. OnPaint uses spLeft's image while the linked control is
 * visible and spRight's otherwise. MouseMove shows a hand cursor over the same band. Resize and
 * LocationChanged flip BackColor to white and back so the control repaints and the image follows
 * the new size or place.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace Microsoft.WinControls
{
    //带有关联控件的Spliter
    public class SplitEx : Splitter
    {
        private Control m_linkControl;           //所连接的控件
        private PictureBox spRight;
        private PictureBox spLeft;

        public SplitEx()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplitEx));
            this.spRight = new System.Windows.Forms.PictureBox();
            this.spLeft = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.spRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // spRight
            // 
            this.spRight.Image = ((System.Drawing.Image)(resources.GetObject("spRight.Image")));
            this.spRight.Location = new System.Drawing.Point(0, 0);
            this.spRight.Name = "spRight";
            this.spRight.Size = new System.Drawing.Size(100, 50);
            this.spRight.TabIndex = 0;
            this.spRight.TabStop = false;
            // 
            // spLeft
            // 
            this.spLeft.Image = ((System.Drawing.Image)(resources.GetObject("spLeft.Image")));
            this.spLeft.Location = new System.Drawing.Point(0, 0);
            this.spLeft.Name = "spLeft";
            this.spLeft.Size = new System.Drawing.Size(100, 50);
            this.spLeft.TabIndex = 0;
            this.spLeft.TabStop = false;
            // 
            // SplitEx
            // 
            this.LocationChanged += new System.EventHandler(this.SplitEx_LocationChanged);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SplitEx_MouseMove);
            this.Resize += new System.EventHandler(this.SplitEx_Resize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SplitEx_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.spRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spLeft)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 要连接的控件
        /// </summary>
        public Control LinkControl
        {
            set { m_linkControl = value; }
            get { return m_linkControl; }
        }

        private void SplitEx_MouseMove(object sender, MouseEventArgs e)
        {
            // Band top for a 400-pixel height is (400 - 35) / 2 - 35 = 147, so the hand cursor
            // shows for e.Y from 148 to 181. ReseVisible and OnPaint use the same formula, so a
            // change here must be made in all three.
            int top = (this.Height - 35) / 2 - 35;
            if (e.Y > top && e.Y < (top + 35))
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.VSplit;
            }
        }

        private void SplitEx_Resize(object sender, EventArgs e)
        {
            // Setting a different colour and then the original one makes the control repaint, so
            // the image is drawn again at the band for the new height.
            Color color = this.BackColor;
            this.BackColor = Color.White;
            this.BackColor = color;
        }

        private Color m_color = Color.Transparent;

        private void SplitEx_LocationChanged(object sender, EventArgs e)
        {
            Color color = this.BackColor;
            this.BackColor = Color.White;
            this.BackColor = color;
        }

        private delegate void DelayDelegate(MouseEventArgs e);

        private void SplitEx_MouseUp(object sender, MouseEventArgs e)
        {
            // The toggle goes through BeginInvoke, so it runs after the current mouse-up message
            // has been handled.
            DelayDelegate delay = new DelayDelegate(ReseVisible);
            this.BeginInvoke(delay, new object[] { e });

        }
        private void ReseVisible(MouseEventArgs e)
        {
            Thread.Sleep(100);
            m_color = this.BackColor;
            this.BackColor = Color.Silver;
            int top = (this.Height - 35) / 2 - 35;
            if (e.Y > top && e.Y < (top + 35))
            {
                if (LinkControl != null)
                {
                    LinkControl.Visible = !LinkControl.Visible;
                }
            }
            this.BackColor = m_color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (!this.DesignMode)
            {
                if (m_linkControl != null)
                {
                    Image image = null;
                    if (m_linkControl.Visible)
                    {
                        image = spLeft.Image;
                    }
                    else
                    {
                        image = spRight.Image;
                    }
                    int x = 0;
                    int y = (this.Height - 35) / 2 - 35;
                    int w = 5;
                    int h = 35;

                    g.DrawImage(image, new Rectangle(x, y, w, h));

                }
            }
        }

    }
}
