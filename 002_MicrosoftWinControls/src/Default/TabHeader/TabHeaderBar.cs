/*
 * Draws and holds one tab of a tab strip: a user control covered by a docked label whose Paint
 * handler does all the drawing. The owning TabHeaderControl sets Data, the colours, IsFirst and
 * IsEnd, and calls SetStatus to select or deselect. The paint reads these together with the
 * owner's MarkData and ItemPainting hook, so TabHeaderControl must be set before the bar paints.
 * First and end bars get rounded outer corners and every bar gets top and bottom lines. A
 * non-empty MarkTip adds a corner mark before the centred text is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.TabHeader
{
    [Browsable(false)]
    public class TabHeaderBar : UserControl
    {
        /// <summary>
        /// Selection flag read by the paint; SetStatus also recolours the label and background,
        /// while the Status setter only stores it.
        /// </summary>
        private bool m_status = false;                                      // 当前 bar 的选中状态
        private Color m_itemForeColor = Color.White;                        // 单体前景色
        /// <summary>
        /// Setting ItemBackColor copies the value into the control's BackColor, which the paint
        /// uses for unselected bars.
        /// </summary>
        private Color m_itemBackColor = Color.FromArgb(108, 139, 211);      // 单体背景色

        private Color m_selectedForeColor = Color.White;                    // 选中态前景色
        private Color m_selectedBackColor = Color.FromArgb(108, 139, 211);  // 选中态背景色
        private TabHeaderData m_data = null;                                // Tab 单体数据对象
        /// <summary>
        /// An empty string means no mark is drawn.
        /// </summary>
        private string m_markTip = "";

        /// <summary>
        /// IsFirst keeps the left rounded corner and drops the left separator line; IsEnd keeps the
        /// right rounded corner and shortens the border lines by 8 pixels.
        /// </summary>
        private bool m_isFirst = false;
        private bool m_isEnd = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblText;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TabHeaderBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TabHeader 控件自身
        /// </summary>
        public TabHeaderControl TabHeaderControl { get; set; }


        /// <summary>
        /// Text Proterty
        /// </summary>
        public string Text
        {
            // The label covers the whole bar, so this property reads and writes the label's text
            // rather than the control's own.
            get
            {
                return this.lblText.Text;
            }
            set
            {
                this.lblText.Text = value;
            }
        }

        /// <summary>
        /// 获取/设置状态值，true - 选中，false - 未选中
        /// </summary>
        public bool Status
        {
            get
            {
                return this.m_status;
            }
            set
            {
                this.m_status = value;
            }
        }

        /// <summary>
        /// 当前 bar 对应的单体数据
        /// </summary>
        public TabHeaderData Data
        {
            get
            {
                return this.m_data;
            }
            set
            {
                this.m_data = value;
            }
        }

        /// <summary>
        /// 当前 bar 是否处于第一个状态
        /// </summary>
        public bool IsFirst
        {
            get
            {
                return this.m_isFirst;
            }
            set
            {
                this.m_isFirst = value;
            }
        }

        /// <summary>
        /// 当前 bar 是否处于最后一个状态
        /// </summary>
        public bool IsEnd
        {
            get
            {
                return this.m_isEnd;
            }
            set
            {
                this.m_isEnd = value;
            }
        }

        /// <summary>
        /// 单体未选中状态前景色
        /// </summary>
        public Color ItemForeColor
        {
            get
            {
                return this.m_itemForeColor;
            }
            set
            {
                this.m_itemForeColor = value;
                this.lblText.ForeColor = value;
            }
        }

        /// <summary>
        /// 单体未选中状态背景色
        /// </summary>
        public Color ItemBackColor
        {
            get
            {
                return this.m_itemBackColor;
            }
            set
            {
                this.m_itemBackColor = value;
                this.BackColor = value;
            }
        }

        /// <summary>
        /// 选中状态前景色
        /// </summary>
        public Color SelectedForeColor
        {
            get
            {
                return this.m_selectedForeColor;
            }
            set
            {
                this.m_selectedForeColor = value;
            }
        }

        /// <summary>
        /// 选中状态背景色
        /// </summary>
        public Color SelectedBackColor
        {
            get
            {
                return this.m_selectedBackColor;
            }
            set
            {
                this.m_selectedBackColor = value;
            }
        }


        /// <summary>
        /// Bar 标记提示文本
        /// </summary>
        public string MarkTip
        {
            get
            {
                return this.m_markTip;
            }
            set
            {
                this.m_markTip = value;
            }
        }


        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblText_MouseEnter(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 鼠标移出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblText_MouseLeave(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 显示的文本点击触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblText_click(object sender, EventArgs e)
        {
            // The label fills the bar and receives the clicks, so each click is passed to
            // UIAssistor.CallEvent with this bar and the name EventClick.
            UIAssistor.CallEvent(this, e, "EventClick", null);
        }

        
        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblText_Paint(object sender, PaintEventArgs e)
        {
            Graphics _g = e.Graphics;
            // The bar's size is used; the label is docked to fill it, so the two match.
            int _width = this.Bounds.Width;
            int _height = this.Bounds.Height;

            // Unselected bars use the current BackColor, which SetStatus and ItemBackColor keep at
            // the item colour.
            Color _bgColor = this.Status ? this.SelectedBackColor : this.BackColor;

            SolidBrush _bgBrush = new SolidBrush(_bgColor);
            // Filling the clip area first covers whatever was drawn there before.
            _g.FillRectangle(_bgBrush, e.ClipRectangle);

            if (this.IsEnd || this.IsFirst)
            {
                // For first and end bars the parent's colour is laid down first, so the area
                // outside the rounded border of radius 8 matches the strip behind it. The rounded
                // shape is then filled and outlined when selected, or only outlined when not.
                _g.FillRectangle(new SolidBrush(this.Parent.BackColor), e.ClipRectangle);
                if (this.Status)
                {
                    GraphicsPath _gpath_out = BorderTool.GetArcBorderPath(lblText.ClientRectangle, 8);
                    _g.FillPath(new SolidBrush(this.SelectedBackColor), _gpath_out);
                    BorderTool.DrawArcBorder(e.Graphics, lblText.ClientRectangle, SelectedBackColor, 8, 1, false);
                }
                else
                {
                    BorderTool.DrawArcBorder(_g, lblText.ClientRectangle, SelectedBackColor, 8, 1, false);
                }

                // This rectangle repaints the bar colour over all but the rounded side: from x 4
                // to the right for the first bar, and from 0 to Width - 8 for the end bar. When a
                // bar is both first and end, only the first-bar fill runs.
                if (this.IsFirst)
                {
                    _g.FillRectangle(_bgBrush, 4, 0, _width - 4, _height);
                }
                else
                {
                    _g.FillRectangle(_bgBrush, 0, 0, _width - 8, _height);
                }
            }


            Pen _penLine = new Pen(this.SelectedBackColor);
            int x1 = 0;
            int y1 = 0;
            int x2 = _width - 1;
            int y2 = _height - 1;

            // For a 100 by 21 bar, a first bar draws its lines from x 4 to 99 and an end bar from
            // 0 to 91, at y 0 and y 20.
            if (this.IsFirst)
            {
                x1 = 4;
            }
            if (this.IsEnd)
            {
                x2 = x2 - 8;
            }

            _g.DrawLine(_penLine, x1, y1, x2, y1);
            _g.DrawLine(_penLine, x1, y2, x2, y2);

            // Each non-first bar draws its own left edge at x 0, which separates it from the bar
            // before it; no right edge is drawn.
            if (!this.IsFirst)
            {
                _g.DrawLine(_penLine, x1, y1, x1, y2);
            }

            // The hook runs before the MarkTip check, so a handler can set or clear this bar's
            // MarkTip and have it take effect in the same paint.
            if (this.TabHeaderControl.ItemPainting != null)
            {
                this.TabHeaderControl.ItemPainting(this, this.TabHeaderControl.MarkData);
            }

            if (!string.IsNullOrEmpty(this.MarkTip))
            {
                DrawMark(_g, e, _bgColor);
            }

            Brush _textBrush;
            
            if (this.Status)
            {
                _textBrush = new SolidBrush(this.SelectedForeColor);
            }
            else
            {
                _textBrush = new SolidBrush(this.ItemForeColor);
            }

            SizeF _strSize = _g.MeasureString(this.Text, this.Font);
            // The text is centred by measurement, and the cast happens before the division. For a
            // width of 100 and a text width of 40.5, (int)59.5 is 59 and 59 / 2 gives x 29; a bar
            // 21 high with text 12.5 high gives y 4 + 1 = 5.
            x1 = (int)(this.Width - _strSize.Width) / 2;
            y1 = (int)(this.Height - _strSize.Height) / 2 + 1;
            
            //向文本区域中输入文字
            _g.DrawString(this.lblText.Text, this.Font, _textBrush, x1, y1);
        }

        /// <summary>
        /// 绘制标记
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="e"></param>
        /// <param name="_bgColor"></param>
        private void DrawMark(Graphics _g, PaintEventArgs e, Color _bgColor)
        {
            // One MarkData belongs to the owning control and is shared by all its bars.
            TabHeaderMarkData _markData = this.TabHeaderControl.MarkData;

            // The mark sits in the top-right corner of the clip area, IndentX wide and IndentY
            // high. With a clip width of 100 and the default 30 by 30, the rectangle is (70, 0,
            // 30, 30) and the tip text starts at (82, 3).
            int x = e.ClipRectangle.Width - _markData.IndentX;
            int y = e.ClipRectangle.Top;

            Rectangle _rec = new Rectangle(x, y, _markData.IndentX, _markData.IndentY);

            ArcArgsData _arcArgs = new ArcArgsData();
            _arcArgs.Shape = "triangle";
            if (this.IsEnd)
            {
                // The end bar's mark gets the same 8-pixel corner radius as the bar's own rounded
                // border.
                _arcArgs.RightTop = 8;
            }

            // The mark colour is filled against the bar's current background colour, then outlined
            // in the same mark colour.
            BorderTool.FillArcArea(_g, _rec, _markData.BackColor, _bgColor, _arcArgs, true);
            BorderTool.DrawArcBorder(_g, _rec, _markData.BackColor, _arcArgs, true);

            _g.DrawString(this.MarkTip, _markData.Font, new SolidBrush(_markData.ForeColor), x + _markData.TextOffsetX, y + _markData.TextOffsetY);

        }

        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="_isClick">状态值（false - 未选中状态，true - 选中状态）</param>
        public void SetStatus(bool _isClick)
        {
            // Each state copies its fore colour to the label and its back colour to the control
            // before the flag is stored and the bar repainted.
            if (_isClick == false)
            {
                this.lblText.ForeColor = this.ItemForeColor;
                this.BackColor = this.ItemBackColor;
            }
            else
            {
                this.lblText.ForeColor = this.SelectedForeColor;
                this.BackColor = this.SelectedBackColor;
            }

            this.m_status = _isClick;
            this.Refresh();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label is docked to fill the bar, so the Click and Paint handlers wired here carry
        /// all its input and drawing.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(0, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(282, 21);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "tabName";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblText.Click += new System.EventHandler(this.lblText_click);
            this.lblText.Paint += new System.Windows.Forms.PaintEventHandler(this.lblText_Paint);
            this.lblText.MouseEnter += new System.EventHandler(this.lblText_MouseEnter);
            this.lblText.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            // 
            // TabHeaderBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.Name = "TabHeaderBar";
            this.Size = new System.Drawing.Size(282, 21);
            this.MouseLeave += new System.EventHandler(this.lblText_MouseLeave);
            this.ResumeLayout(false);
        }
    }
}
