/*
 * Shows a short message beside an optional icon and close button inside a rounded PanelEx, then
 * hides it again. ShowMessage puts the text in the label, lets ResetFace measure it and resize the
 * control, makes the panel visible and starts timer1, whose tick hides it. A click on the panel,
 * label, icon or close button also hides it, and each hide clears m_lastmsg. ResetFace runs again
 * on every size change and when IsShowIcon changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.Default.FlashPanel
{
    public partial class FlashMessagePanel:UserControl
    {

        /// <summary>
        /// 显示消息的最近一次记录
        /// 用于判断光标碰到时的提示信息
        /// </summary>
        string m_lastmsg="";

        /// <summary>
        /// 是否显示图标
        /// </summary>
        private bool m_isShowIcon;

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        private bool m_isShowClose;

        /// <summary>
        /// 是否动态显示
        /// </summary>
        private bool m_isDynamicShow=true;

        public FlashMessagePanel()
        {
            InitializeComponent();

            // At run time the label starts empty; the designer keeps its sample text.
            if (!DesignMode)
            {
                this.lblMessage.Text="";
            }
            this.ResetFace();
        }


        /// <summary>
        /// 是否自动调整
        /// </summary>
        public bool IsAutoSize { get; set; }

        /// <summary>
        /// 是否修饰圆角
        /// </summary>
        public bool IsApplyArcStyle { get; set; }

        /// <summary>
        /// 是否显示图标
        /// </summary>
        public bool IsShowIcon
        {
            get
            {
                return this.m_isShowIcon;
            }
            set
            {
                this.m_isShowIcon=value;
                this.ResetFace();
            }
        }


        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool IsShowClose
        {
            get
            {
                return this.m_isShowClose;
            }
            set
            {
                this.m_isShowClose=value;
                if (this.CloseButton!=null)
                {
                    this.CloseButton.Visible=value;
                }
            }
        }


        /// <summary>
        /// 是否动态显示
        /// 动态显示会在一定时间后隐藏
        /// </summary>
        public bool IsDynamicShow
        {
            get{return this.m_isDynamicShow;}
            set
            {
                this.m_isDynamicShow=value;
            }
        }


        /// <summary>
        /// Wired to the inner panel and all three child controls, so any click on the message
        /// dismisses it.
        /// </summary>
        private void icc_Click(object sender,EventArgs e)
        {
            this.Visible=false;
        }

        private void flashMessagePanel_load(object sender,EventArgs e)
        {
            if (!DesignMode)
            {
                // The panel begins hidden at run time and only appears through ShowMessage.
                this.Visible=false;
            }
            if (!IsShowIcon)
            {
                icon.Visible=false;        
            }
            // Swaps in the image GraphicsTool derives from close3 and keeps the button in front of
            // the label.
            CloseButton.BackgroundImage=GraphicsTool.GetTransparentBackgroundImage(Resources.close3);
            CloseButton.BringToFront();
            this.ResetFace();
        }

        /// <summary>
        /// 控件关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flashMessagePanel_visibleChanged(object sender,EventArgs e)
        {
            if (!this.Visible)
            {
                // Clearing on hide means m_lastmsg only holds text while the panel is showing it.
                this.m_lastmsg="";
            }
        }

        private void btnClose_click(object sender,EventArgs e)
        {
            this.Visible=false;
        }

        /// <summary>
        /// 显示尺寸变化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            this.ResetFace();
        }

        /// <summary>
        /// 定时显示完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender,EventArgs e)
        {
            // Stopping the timer makes each display hide once; the next ShowMessage starts it
            // again.
            this.Visible=false;
            timer1.Stop();
        }

        /// <summary>
        /// 显示提示消息
        /// </summary>
        public void ShowMessage(string _message,int _mseconds=5000)
        {
            //设置最后一次记录
            this.m_lastmsg=_message;

            // Null or empty text hides the panel, after m_lastmsg has already been set to it.
            if (string.IsNullOrEmpty(_message))
            {
                this.Visible=false;
                return;
            }

            //static
            if (!this.IsDynamicShow)
            {
                // With IsDynamicShow off the message stays until clicked away; no timer is
                // started.
                this.Visible=true;
                this.lblMessage.Text=_message;
                this.ResetFace();
                return;
            }

            //dynamic
            _mseconds=(_mseconds==0)?3000:_mseconds;
            // Timer intervals are in milliseconds: 0 becomes 3000, a positive value sets the
            // interval and starts the timer, and a negative one shows the message with no timer,
            // so it stays until clicked.
            if (_mseconds>0)
            {
                timer1.Interval=_mseconds;
            }

            lblMessage.Text=_message;
            this.ResetFace();//置换

            Visible=true;

            if (_mseconds>0)
            {
                timer1.Start();
            }
        }

        /// <summary>
        /// 显示提示消息
        /// </summary>
        public void ShowMessage(string _message,FlashMessageIconType _icon,int _mseconds=3000)
        {
            // This overload skips the IsDynamicShow and empty-text checks, and here 0 maps to 5000
            // instead of 3000.
            if (this.IsShowIcon)
            {
                icon.BackgroundImage=Resources.tip1;
            }
            _mseconds=(_mseconds==0)?5000:_mseconds;
            if (_mseconds>0)
            {
                timer1.Interval=_mseconds;
            }
            lblMessage.Text=_message;

            ResetFace();//重置 

            this.Visible=true;//显示

            if (_mseconds>0)
            {
                timer1.Start();
            }
            m_lastmsg=_message;
        }

        /// <summary>
        /// 刷新显示设置
        /// </summary>
        private void ResetFace()
        {
            if (this.IsApplyArcStyle)
            {
                icc.ArcAnchor=AnchorStyles.Top|AnchorStyles.Left|
                    AnchorStyles.Right|AnchorStyles.Bottom;
                icc.ShadowWidth=3;
                icc.Radius=8;
                icc.Padding=new Padding(5,5,5,5);
                icc.RefreshFace(0);
                
            }
            else
            {
                icc.ArcAnchor=AnchorStyles.None;
                icc.Padding=new Padding(0);
                icc.ShadowWidth=0;
            }
           
            // Fixed widths: icon 20 and close button 40, with the close button kept 2 pixels in
            // from the right edge.
            this.icon.Width=20;
            this.icon.Visible=IsShowIcon;

            this.CloseButton.Width=40;

            this.CloseButton.Left=this.Width-CloseButton.Width-2;

            //宽高
            // Before the panel is shown a bitmap measures the text: CreateGraphics would make the
            // handle early, and Mono then never raises Load, which hides the panel.
            Graphics measure=this.IsHandleCreated?this.CreateGraphics():Graphics.FromImage(new Bitmap(1,1));
            SizeF size= measure.MeasureString(this.lblMessage.Text,this.Font);
            int fw=(int)size.Width;
            int iw=this.IsShowIcon?icon.Width:0;
            int cw=this.IsShowClose?CloseButton.Width:0;
            // Needed width is icon, text and close widths plus the horizontal padding of the inner
            // panel and of the control. Example with icon and close shown, arc style (padding 5
            // each side), control padding 0 and text 80 wide: 20+80+40+5+5 = 150.
            int wn=iw+fw+cw+
                    this.icc.Padding.Left+this.icc.Padding.Right+
                    this.Padding.Left+this.Padding.Right;
            // IsAutoSize forces wn+10, 160 in the example; otherwise a control already wider than
            // 150, such as the designer's 164, keeps its width, so it grows but never shrinks.
            this.Width=(!IsAutoSize&&(this.Width>wn))?this.Width:wn+10;
             
            int fh=(int)size.Height;
            int hn=fh+icc.Padding.Top+icc.Padding.Bottom+this.Padding.Top+this.Padding.Bottom;
            // Height only grows: it is kept when larger than text height plus vertical padding,
            // else set to that plus 2. The sizes set here pass their own tests, so the SizeChanged
            // pass they raise leaves them alone when the text measures the same.
            this.Height=(this.Height>hn)?this.Height:hn+2;

            this.icon.BringToFront();
            this.lblMessage.BringToFront();
            CloseButton.BringToFront();

            // Close button visibility follows IsShowClose last, after the restacking above.
            this.CloseButton.Visible=this.IsShowClose;
        }


    }
}
