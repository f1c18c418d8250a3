/*
 * Wait notice made of an icon label and a prompt label, sized by the control around its text,
 * placed into a container by the static Show and taken down by Hide. Show reuses a WaitBar already
 * in the container or creates a centred one, then sets IsProcessiong and a wait cursor. Hide
 * stores the container in each bar's Tag, clears IsProcessiong and starts stopTimer. The first
 * tick resets the cursor and, unless Show has set IsProcessiong again meanwhile, removes and
 * disposes every WaitBar in that container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    public class WaitBar : UserControl
    {
        /// <summary>
        /// True from Show until Hide; stopTimer_Tick reads it to decide whether the bars stay.
        /// </summary>
        private bool m_isProcessiong = false;
        private IconStyle m_iconStyle;

        private System.ComponentModel.IContainer components = null;
        private Label lblIcon;
        public Timer stopTimer;
        private Label lblPrompt;

        public WaitBar()
        {
            InitializeComponent();
            ResetSize();
        }

        /// <summary>
        /// 显示的文字
        /// </summary>
        [Description("要显示的文字")]
        [Category("自定义")]
        public override string Text
        {
            get
            {
                return lblPrompt.Text;
            }
            set
            {
                lblPrompt.Text = value;
                // lblPrompt holds the text, so a changed value resizes twice: once from
                // lblPrompt_textChanged and once here.
                ResetSize();
            }
        }

        /// <summary>
        /// 过程图标样式
        /// </summary>
        [Description("过程图标样式")]
        [Category("自定义")]
        public IconStyle IconStyle
        {
            get
            {
                return m_iconStyle;
            }
            set
            {
                m_iconStyle = value;
                ResetSize();
            }
        }

        /// <summary>
        /// 是否处于正在处理
        /// </summary>
        [Description("过程是否有效")]
        [Category("自定义")]
        public bool IsProcessiong
        {
            get
            {
                return m_isProcessiong;
            }
            set
            {
                m_isProcessiong = value;
            }
        }

        /// <summary>
        /// 重置大小
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ResetSize();
            // Centres the prompt with an 18-pixel shift to the right and puts the icon 22 pixels
            // to its left.
            lblPrompt.Left = (this.Width - lblPrompt.Width) / 2 + 18;
            lblIcon.Left = lblPrompt.Left - 22;
        }

        /// <summary>
        /// 宽度改变事件
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ResetSize();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            ResetSize();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            ResetSize();
        }

        /// <summary>
        /// 文字改变事件
        /// </summary>
        private void lblPrompt_textChanged(object sender, EventArgs e)
        {
            ResetSize();
        }

        /// <summary>
        /// 停止标记执行计时器
        /// </summary>
        private void stopTimer_Tick(object sender, EventArgs e)
        {
            // Tag is the container, set by Hide. The timer runs once: it resets the cursor, but the
            // bars are kept while a newer Show has set IsProcessiong back to true.
            Control control = this.Tag as Control;
            // Returns before Stop when Tag holds no control, so in that case the timer keeps
            // ticking.
            if (control == null) return;
            stopTimer.Stop();
            control.Cursor = Cursors.Default;
            if (this.IsProcessiong) return;
            for (int i = 0; i < control.Controls.Count; i++)
            {
                WaitBar bar = control.Controls[i] as WaitBar;
                if (bar != null)
                {
                    control.Controls.Remove(bar);
                    bar.Dispose();
                    // Removing a control shifts the later ones down one index, so i is stepped
                    // back to look at the same slot again.
                    i--;
                }

            }
        }
        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="_message">要显示的文字</param> 
        /// <param name="_width">显示块宽</param>
        /// <param name="_offsetY">显示块相对于控件容器的垂直偏移像素</param>
        /// <param name="_container">要放在那个控件上面</param>
        /// <param name="_backColor">背景颜色</param>
        /// <param name="_isShowBorder">是否布设显示边框 如果某些地方不喜欢看见边框请设置为false</param>
        public static void Show(string _message, int _width, int _offsetY, Control _container, Color _backColor, bool _isShowBorder = true)
        {
            _container.BringToFront();
            _container.Cursor = Cursors.WaitCursor;
            // Only the first WaitBar found is updated before the method returns, so repeated Show
            // calls keep one bar per container.
            foreach (Control cs in _container.Controls)      //先检查是否存在提示控件不存在才添加
            {
                if (cs is WaitBar)
                {
                    if (_message != null)
                    {
                        (cs as WaitBar).Text = _message;
                    }
                    else
                    {
                        (cs as WaitBar).Text = "请稍侯, 系统正在处理..........";
                    }
                    Application.DoEvents();
                    _container.Cursor = Cursors.WaitCursor;
                    (cs as WaitBar).IsProcessiong = true;      //2011/1/25 幂等操作
                    return;
                }
            }
            WaitBar bar = new WaitBar();
            if (!string.IsNullOrEmpty(_message))                //自定义提示内容
            {
                bar.Text = _message;
            }
            // Centred, then raised by _offsetY. For example, a 140×16 bar in a 400×300 container
            // gets Left 130 and Top 142 - _offsetY.
            bar.Top = (_container.Height - bar.Height) / 2 - _offsetY;
            bar.Left = (_container.Width - bar.Width) / 2;
            _container.Controls.Add(bar);
            if (!_isShowBorder)
            {
                bar.BorderStyle = BorderStyle.None;
            }
            bar.BackColor = _backColor;
            bar.Show();
            bar.BringToFront();
            _container.Cursor = Cursors.WaitCursor;
            bar.IsProcessiong = true;      //2011/1/25 幂等操作
            // DoEvents handles pending messages so the bar paints before the caller continues its
            // work on the UI thread.
            Application.DoEvents();
        }
        /// <summary>
        /// 隐藏提示(1.能自动查到提示控件将其隐藏 2.设置过程的无效状态 3.并且这种操作延时将实现)
        /// </summary>
        /// <param name="_container">提示展示的控件容器</param>
        public static void Hide(Control _container)
        {
            // Same as Hide(_container, 0), so there is no sleep before the bars are flagged.
            Hide(_container, 0);
        }
        /// <summary>
        /// 隐藏提示(1.能自动查到提示控件将其隐藏 2.设置过程的无效状态 3.并且这种操作延时将实现)
        /// </summary>
        /// <param name="_container">提示展示的控件容器</param>
        /// <param name="_delayTime">延时隐藏时间</param>
        public static void Hide(Control _container, int _delayTime = 100)
        {
            // Blocks the calling thread for _delayTime milliseconds. The bars are removed later,
            // on the first stopTimer tick 300 ms after Start.
            System.Threading.Thread.Sleep(_delayTime);
            foreach (Control cs in _container.Controls)
            {
                WaitBar bar = cs as WaitBar;
                if (bar != null)
                {
                    bar.Tag = _container;
                    bar.IsProcessiong = false;
                    bar.stopTimer.Start();      //要停止运作正在处理的动画
                }
            }
        }
        /// <summary>
        /// 重置控件的大小
        /// </summary>
        private void ResetSize()
        {
            // Width is the padding plus the icon's image width + 2 plus the measured text width +
            // 2. Height is the larger of the text and image heights plus the vertical padding.
            // With a 16×16 image, text measuring 120×12 and no padding, this gives 18 + 122 = 140
            // wide and 16 high.
            SizeF sizef = this.CreateGraphics().MeasureString(this.Text, this.Font);
            Size size = this.lblIcon.Image.Size;
            float height = sizef.Height > size.Height ? sizef.Height : size.Height;
            this.lblIcon.Width = size.Width + 2;
            this.lblPrompt.Width = (int)sizef.Width + 2;
            this.Width = this.Padding.Left + lblIcon.Width + lblPrompt.Width + this.Padding.Right;
            this.Height = this.Padding.Top + this.Padding.Bottom + (int)height;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds stopTimer, so disposing the bar also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.stopTimer = new System.Windows.Forms.Timer(this.components);
            this.lblIcon = new System.Windows.Forms.Label();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // stopTimer
            // 
            this.stopTimer.Interval = 300;
            this.stopTimer.Tick += new System.EventHandler(this.stopTimer_Tick);
            // 
            // lblIcon
            // 
            this.lblIcon.BackColor = System.Drawing.Color.Transparent;
            this.lblIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblIcon.Image = global::Microsoft.WinControls.Properties.Resources.loadingDefault;
            this.lblIcon.Location = new System.Drawing.Point(0, 0);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new System.Drawing.Size(59, 83);
            this.lblIcon.TabIndex = 39;
            this.lblIcon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrompt
            // 
            this.lblPrompt.BackColor = System.Drawing.Color.Transparent;
            this.lblPrompt.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPrompt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPrompt.Location = new System.Drawing.Point(59, 0);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(397, 83);
            this.lblPrompt.TabIndex = 38;
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPrompt.TextChanged += new System.EventHandler(this.lblPrompt_textChanged);
            // 
            // WaitBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 224, 192);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblIcon);
            this.Name = "WaitBar";
            this.Size = new System.Drawing.Size(456, 83);
            this.ResumeLayout(false);
        }
    }
}
