/*
 * A Label with an optional format template applied to its text and an optional rounded background
 * box drawn behind the text. Public Custom* delegates are called after each mouse, click and paint
 * override. When IsCanMoveForm is set, dragging the label moves the nearest containing Form.
 * OnMouseDown records the press point, OnMouseMove shifts the form by the delta, and OnMouseUp
 * clears the point.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.WinControls.Common;
using System.Drawing;

namespace Microsoft.WinControls.Base
{
    public class SysLabel : Label
    {
        private System.Drawing.Text.TextRenderingHint m_textRenderingHint;

        private string m_format;

        private BorderParameters m_virtualRectangle = new BorderParameters();

        public SysLabel()
        {

        }

        private Point m_initPoint;

        private bool m_isCanMoveForm;

        /// <summary>
        /// Resolves through UIAssistor.GetTopForm, whereas the drag code uses GetParentForm.
        /// </summary>
        protected Form ParentForm
        {
            get { return UIAssistor.GetTopForm(this); }
        }

        #region override property

        public override string Text
        {
            get
            {
                string result = base.Text;

                if (!string.IsNullOrEmpty(this.Format))
                {
                    // Uses plain Replace, not string.Format. Format "Total: {0}" with stored text
                    // "5" reads "Total: 5", and other braces stay as written. Because the setter
                    // stores the value raw, assigning a label its own Text wraps it twice.
                    return this.Format.Replace("{0}", result);
                }

                return result;
            }
            set
            {
                base.Text = value;
            }
        }

        public System.Drawing.Text.TextRenderingHint TextRenderingHint
        {
            set
            {
                this.m_textRenderingHint = value;
            }
            get
            {
                return this.m_textRenderingHint;
            }
        }

        public string Format
        {
            set
            {
                this.m_format = value;
            }
            get
            {
                return this.m_format;
            }
        }

        #endregion

        [Browsable(false)]
        public int Index { get; set; }

        public BorderParameters BorderParameters
        {
            get { return m_virtualRectangle; }
            set { m_virtualRectangle = value; }
        }

        public bool IsCanMoveForm
        {
            get { return m_isCanMoveForm; }
            set { m_isCanMoveForm = value; }
        }

        /// <summary>
        /// Public delegate fields, not events. Each is called with this label as sender, after the
        /// base handler has run.
        /// </summary>
        public MouseEventHandler CustomMouseUp;
        public MouseEventHandler CustomMouseDown;
        public EventHandler CustomMouseEnter;
        public EventHandler CustomMouseLeave;
        public EventHandler CustomClick;

        public PaintEventHandler CustomPaint;

        #region Event
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (this.CustomMouseDown != null)
            {
                this.CustomMouseDown(this, e);
            }

            // Recorded after CustomMouseDown runs. Point.Empty marks no drag, so a press exactly
            // at (0,0) starts none.
            this.m_initPoint = new Point(e.X, e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (this.CustomMouseUp != null)
            {
                this.CustomMouseUp(this, e);
            }

            this.m_initPoint = Point.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Movement is measured from the press point. The label moves with the form, so each
            // event adds only the new delta.
            if (this.m_initPoint != Point.Empty && this.IsCanMoveForm)
            {
                int xOffset = e.X - this.m_initPoint.X;
                int yOffset = e.Y - this.m_initPoint.Y;

                Form parentForm = this.GetParentForm();

                parentForm.Top = parentForm.Top + yOffset;

                parentForm.Left = parentForm.Left + xOffset;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (this.CustomClick != null)
            {
                this.CustomClick(this, e);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (this.CustomMouseEnter != null)
            {
                this.CustomMouseEnter(this, e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (this.CustomMouseLeave != null)
            {
                this.CustomMouseLeave(this, e);
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            // Forces an immediate repaint at the new position.
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            graphics.TextRenderingHint = this.TextRenderingHint;

            // Text here is the formatted value, so setting Format alone is enough to make the box
            // draw.
            if (this.BorderParameters != null && this.BorderParameters.Visible && !string.IsNullOrEmpty(this.Text))
            {
                Rectangle rect = e.ClipRectangle;

                BorderParameters param = this.BorderParameters;

                // Example: clip (0,0,100,20) with Width 60 and OffsetX 4 gives (4,0,60,20); then
                // Height 16 and OffsetY 2 give (4,2,60,16). An offset applies only when its
                // dimension has a positive size.
                if (param.Width > 0)
                {
                    rect = new Rectangle(rect.Left + param.OffsetX, rect.Top, param.Width, rect.Height);
                }

                if (param.Height > 0)
                {
                    rect = new Rectangle(rect.Left, rect.Top + param.OffsetY, rect.Width, param.Height);
                }

                // One pixel smaller on the right and bottom so the fill stays inside the 1-pixel
                // border drawn next. This step needs a non-null Parent for its back color.
                Rectangle contentRect = new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);

                BorderTool.FillArcArea(graphics, contentRect, param.BackColor, this.Parent.BackColor, param.Radius);

                BorderTool.DrawArcBorder(graphics, rect, param.Color, param.Radius, 1, false);
            }

            // The box is painted first so the text lands on it, and CustomPaint runs last, over
            // both.
            base.OnPaint(e);

            if (this.CustomPaint != null)
            {
                this.CustomPaint(this, e);
            }
        }
        #endregion

        #region Private Method
        private Form GetParentForm()
        {
            Control ctl = this.Parent;

            // Walks up Parent links to the first Form, and returns null when the label is not
            // inside one.
            while (!(ctl is Form) && ctl != null)
            {
                ctl = ctl.Parent;
            }

            return ctl as Form;
        }

        #endregion
    }
}
