/*
 * Draws a one-line label made of three strings in a row: an optional Prefix, the main Text and an
 * optional Tail, each with its own font and offsets. GetParameters measures the non-empty parts on
 * a Graphics, summing their widths and taking the largest height, and picks the starting X from
 * ContentAlign and Padding. SetSize and DrawFace both rely on it. Most property setters call
 * SetSize to set Width to the measured total and then Refresh, and OnPaint calls DrawFace. Nothing
 * is drawn while Text is empty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 标签控件逻辑定义类
    /// 文件类型：自定义控件类
    /// 文件名称：LabelUC.cs
    /// </summary>
    public class LabelUC : System.Windows.Forms.UserControl
    {
        #region 构造
        public LabelUC()
        {
            // m_isProcessing is true only while InitializeComponent runs, so DrawFace returns at
            // once during that time. At the DrawFace call after it, Text is still null, so that
            // call also draws nothing.
            m_isProcessing = true;
            InitializeComponent();
            m_isProcessing = false;
            DrawFace();
        }
        #endregion
        #region 变量
        private string m_lblPrefix;

        private Font m_prefixFont;

        /// <summary>
        /// The prefix offsets move only the prefix; the main text keeps its place, and
        /// GetParameters leaves offsets out of the measured width.
        /// </summary>
        private int m_prefixOffsetX;

        private int m_prefixOffsetY;

        private string m_lblTail;

        private Font m_tailFont;

        private int m_tailOffsetX;

        private int m_tailOffsetY;

        private string m_text;

        private ContentAlignment m_textAlign = ContentAlignment.MiddleLeft;

        private bool m_isProcessing;
        #endregion
        #region 事件
        /// <summary>
        /// Called from OnClick after base handling, so Click event subscribers run first; null
        /// means no handler.
        /// </summary>
        public EventHandler CustomClick;
        #endregion
        #region 属性

        /// <summary>
        /// 前缀标签值
        /// </summary>
        public string Prefix
        {
            get { return m_lblPrefix; }
            set
            {
                m_lblPrefix = value;
                // Like the other content and layout setters, this resizes Width to the measured
                // content and then repaints at once with Refresh.
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 前缀标签字体
        /// </summary>
        public Font PrefixFont
        {
            get { return m_prefixFont; }
            set
            {
                m_prefixFont = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 前缀标签X偏移位置
        /// </summary>
        public int PrefixOffsetX
        {
            get { return m_prefixOffsetX; }
            set
            {
                m_prefixOffsetX = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 前缀标签Y偏移位置
        /// </summary>
        public int PrefixOffsetY
        {
            get { return m_prefixOffsetY; }
            set
            {
                m_prefixOffsetY = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 后缀标签值
        /// </summary>
        public string Tail
        {
            get { return m_lblTail; }
            set
            {
                m_lblTail = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 后缀标签字体
        /// </summary>
        public Font TailFont
        {
            get { return m_tailFont; }
            set
            {
                m_tailFont = value;
                SetSize();
            }
        }

        /// <summary>
        /// 后缀标签X偏移位置
        /// </summary>
        public int TailOffsetX
        {
            get { return m_tailOffsetX; }
            set
            {
                m_tailOffsetX = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 后缀标签Y偏移位置
        /// </summary>
        public int TailOffsetY
        {
            get { return m_tailOffsetY; }
            set
            {
                m_tailOffsetY = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary> 
        /// 文本值（非decimal型，需要时可调用Value获取）
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Text
        {
            get
            {
                // Text and ContentText share m_text; the base Text is neither read nor written by
                // this control.
                return ContentText;
            }
            set
            {
                ContentText = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 获取Text值的十进制型值
        /// </summary>
        public decimal Value
        {
            get
            {
                // Null, empty or all-space text reads as 0. Otherwise decimal.Parse runs on the
                // trimmed text with the current culture, so " 12.5 " gives 12.5 where the dot is
                // the decimal separator, and "abc" throws FormatException.
                if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(Text.Trim())) return decimal.Zero;
                return decimal.Parse(Text.Trim());
            }
        }

        /// <summary>
        /// 文本值
        /// </summary>
        public string ContentText
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 设置或获取用自定义控件绘制的文本对齐方式
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public ContentAlignment ContentAlign
        {
            get { return m_textAlign; }
            set
            {
                // Alignment only moves the starting X, so a repaint is enough and no resize is
                // needed.
                m_textAlign = value;
                Refresh();
            }
        }

        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // When true, DrawFace also sets Height to the measured content height on every
                // paint.
                base.AutoSize = value;
                Refresh();
            }
        }
        #endregion
        #region 事件过载

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (CustomClick != null)
            {
                CustomClick(this, e);
            }
            if (DesignMode)
            {
                Refresh();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            Refresh();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The repaint goes through UIAssistor.AsyncCall with 50 instead of calling Refresh
            // directly. SetSize and the AutoSize branch of DrawFace change the size and so arrive
            // here.
            UIAssistor.AsyncCall(this, "Refresh", null, 50);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawFace(e.Graphics);
        }
        #endregion
        #region 主体函数
        private void DrawFace(Graphics _g = null)
        {
            // An empty Text suppresses the whole label, prefix and tail included.
            if (string.IsNullOrEmpty(Text) || m_isProcessing)
            {
                return;
            }
            if (_g == null)
            {
                _g = this.CreateGraphics();
            }

            SolidBrush sbBack = new SolidBrush(BackColor);
            _g.FillRectangle(sbBack, this.Bounds);

            DrawParameters parames = GetParameters(_g);

            // Padding is not added here: parts measuring 20.4, 50.3 and 10.2 wide give a total of
            // 80.9, so Width becomes 80.
            if (AutoSize)
            {
                this.Width = (int)parames.Size.Width;
                this.Height = (int)parames.Size.Height;
            }

            #region 前缀绘制
            string lblValue = Prefix;
            if (!string.IsNullOrEmpty(lblValue))
            {
                int stringPosX = parames.X + PrefixOffsetX;
                // Centred vertically in Height, then shifted by Padding.Top and the Y offset. With
                // Height 30, a prefix 12 high and no padding or offset, Y is 9.
                float stringPosY = Padding.Top + (this.Height - parames.PrefixSize.Height) / 2 + m_prefixOffsetY;
                Font lblFont = (PrefixFont != null) ? PrefixFont : Font;
                SolidBrush sbFont = new SolidBrush(ForeColor);
                _g.DrawString(lblValue, lblFont, sbFont, stringPosX, stringPosY);
            }
            #endregion
            #region 内容绘制
            lblValue = Text;
            if (!string.IsNullOrEmpty(lblValue))
            {
                // Starts right after the measured prefix width. PrefixSize is zero when there is
                // no prefix, so the text then starts at X.
                float stringPosX = parames.X + parames.PrefixSize.Width;
                float stringPosY = Padding.Top + (this.Height - parames.TextSize.Height) / 2;
                Font lblFont = Font;
                SolidBrush sbFont = new SolidBrush(ForeColor);
                _g.DrawString(lblValue, lblFont, sbFont, stringPosX, stringPosY);
            }
            #endregion
            #region 后缀绘制
            lblValue = Tail;
            if (!string.IsNullOrEmpty(lblValue))
            {
                // Placed after the prefix and text widths, then moved by TailOffsetX.
                float stringPosX = parames.X + parames.PrefixSize.Width + parames.TextSize.Width + TailOffsetX;
                float stringPosY = Padding.Top + (this.Height - parames.TailSize.Height) / 2 + TailOffsetY;
                Font lblFont = (TailFont != null) ? TailFont : Font;
                SolidBrush sbFont = new SolidBrush(ForeColor);
                _g.DrawString(lblValue, lblFont, sbFont, stringPosX, stringPosY);
            }
            #endregion
        }

        /// <summary>
        /// Parts left empty keep a zero size in the result, so DrawFace can add their widths
        /// without checking them.
        /// </summary>
        private DrawParameters GetParameters(Graphics _g)
        {
            DrawParameters parames = new DrawParameters();
            SizeF labelSize = new SizeF();
            string lblValue;
            #region 前缀绘制
            lblValue = Prefix;
            if (!string.IsNullOrEmpty(lblValue))
            {
                Font lblFont = (PrefixFont != null) ? PrefixFont : Font;
                // Uses the same font fallback as DrawFace, so measured widths match the drawn
                // strings.
                SizeF prefixSize = parames.PrefixSize = _g.MeasureString(lblValue, lblFont);
                labelSize.Width += prefixSize.Width;
                if (labelSize.Height < prefixSize.Height)
                {
                    labelSize.Height = prefixSize.Height;
                }
            }
            #endregion
            #region 内容绘制
            lblValue = Text;
            if (!string.IsNullOrEmpty(lblValue))
            {
                Font lblFont = Font;
                SizeF valueSize = parames.TextSize = _g.MeasureString(lblValue, lblFont);
                labelSize.Width += valueSize.Width;
                if (labelSize.Height < valueSize.Height)
                {
                    labelSize.Height = valueSize.Height;
                }
            }
            #endregion
            #region 后缀绘制
            lblValue = Tail;
            if (!string.IsNullOrEmpty(lblValue))
            {
                Font lblFont = (TailFont != null) ? TailFont : Font;
                SizeF tailSize = parames.TailSize = _g.MeasureString(lblValue, lblFont);
                labelSize.Width += tailSize.Width;
                if (labelSize.Height < tailSize.Height)
                {
                    labelSize.Height = tailSize.Height;
                }
            }
            #endregion
            parames.Size = labelSize;

            #region X起位置
            // Each ContentAlignment name puts Left or Right after a Top, Middle or Bottom prefix,
            // so a match is always at an index above 0. The three Center values fall through to
            // the last branch.
            string align = ContentAlign.ToString();
            if (align.IndexOf("Left") > 0)
            {
                parames.X = Padding.Left;
            }
            else if (align.IndexOf("Right") > 0)
            {
                parames.X = (int)(Width - parames.Size.Width - Padding.Right);
            }
            else
            {
                // The cast applies before the division, so the result is an integer: Width 141, no
                // padding and content 60.5 wide give (int)80.5 = 80, then 40.
                parames.X = (int)(Width - Padding.Left - Padding.Right - parames.Size.Width) / 2;
            }

            // Content wider than the space available would start left of the control, so it is
            // pinned at 0.
            if (parames.X < 0)
            {
                parames.X = 0;
            }
            #endregion

            return parames;
        }
        
        /// <summary>
        /// Sets only Width, to the measured content width without Padding, and leaves Height
        /// unchanged. The Graphics is created just for measuring and disposed before the resize.
        /// </summary>
        private void SetSize()
        {
            Graphics _g = this.CreateGraphics();
            DrawParameters parames = GetParameters(_g);
            _g.Dispose();
            this.Width = (int)parames.Size.Width;
        }
        #endregion
        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LabelUC";
            this.Size = new System.Drawing.Size(141, 30);
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Passes the layout from GetParameters to DrawFace. X is where the prefix starts before its
    /// offset, Size is the whole content, and the other three hold the measured parts, zero when a
    /// part is empty.
    /// </summary>
    internal class DrawParameters
    {
        public int X;
        public SizeF Size;
        public SizeF PrefixSize;
        public SizeF TextSize;
        public SizeF TailSize;
    }
}
