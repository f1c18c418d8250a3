/*
 * Provides the shared behaviour of on-screen keyboards. Each key is a Label inside a container
 * control whose Tag holds a TagData, and those containers sit in TableLayoutPanel cells. The
 * mouse-down and mouse-up handlers toggle the TagData click flag and repaint. KeyPaint then draws
 * the key from that flag and the keyboard-wide colours. KeyClick lets BeforeKeyPress cancel the
 * key and otherwise hands its Tag string to ProcessKey, which refocuses the linked form and
 * control and then either sends keystrokes with SendKeys or edits the linked control directly.
 * ResetKey reconfigures single keys at runtime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.Numeric;

namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// 软键盘基类
    /// </summary>
    public class KeyBoardBase : UserControl
    {
        /// <summary>
        /// Caps-lock state that SetCapslock flips; true means letter keys show and send upper case.
        /// It starts false and is tracked only here.
        /// </summary>
        private bool m_isLock = false;
        /// <summary>
        /// 按键处理前触发，返回 true 时不再处理该按键
        /// </summary>
        public BeforeBoardKeyPress BeforeKeyPress;
        /// <summary>
        /// 处理按键前触发
        /// </summary>
        public KeyboardDefaultHandler BeforeKeyProcess;
        private IContainer components;
        /// <summary>
        /// Defaults for the three key groups: ordinary keys, the confirm key and the delete key.
        /// ResetKey overwrites the confirm and delete values when it reconfigures the kenter or
        /// kdelete key.
        /// </summary>
        private KeyBoardStyle m_keyStyle = KeyBoardStyle.White;
        private KeyBoardStyle m_keyConfirmStyle = KeyBoardStyle.Green;
        private Color m_keyConfirmForeColor = Color.White;
        private Color m_keyConfirmBackColor = Color.Orange;
        private KeyBoardStyle m_keyDeleteStyle = KeyBoardStyle.Silver;
        private Color m_keyDeleteForeColor = Color.White;
        private Color m_keyDeleteBackColor = Color.Orange;
        private int m_keySpace = 2;
        /// <summary>
        /// Inset in pixels applied on every side of a key when KeyPaint draws it.
        /// </summary>
        private int m_keyBorderIndent = 3;
        private Color m_keyBorderColor = Color.FromArgb(210, 210, 210);
        private Color m_keyBackColor = Color.White;
        private Color m_keyClickForeColor = Color.Red;
        private Color m_keyClickBackColor = Color.FromArgb(210, 210, 210);
        /// <summary>
        /// Corner radius passed to both the filled background and the border drawing in KeyPaint.
        /// </summary>
        private int m_keyBorderRadius = 16;

        /// <summary>
        /// 初始化软键盘
        /// </summary>
        public KeyBoardBase()
        {
            // Creates the components container that Dispose releases.
            InitializeComponent();
        }
        /// <summary>
        /// 软键盘打开图标
        /// </summary>
        public KeyBoardIcon KeyBoardIcon { get; set; }
        /// <summary>
        /// 关联当前键盘的窗体
        /// </summary>
        public Form LinkForm { get; set; }
        /// <summary>
        /// 关联的控件
        /// </summary>
        public Control LinkControl { get; set; }
        /// <summary>
        /// 获取或设置键盘按键之间的距离
        /// </summary>
        public int KeySpace
        {
            get { return m_keySpace; }
            set
            {
                m_keySpace = value;
                // Refresh forces an immediate repaint so the new spacing shows at once; most
                // appearance setters below follow the same pattern.
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置按键的边框内边距
        /// </summary>
        public int KeyBorderIndent
        {
            get { return m_keyBorderIndent; }
            set
            {
                m_keyBorderIndent = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置按键的边框颜色
        /// </summary>
        public Color KeyBorderColor
        {
            get { return m_keyBorderColor; }
            set
            {
                m_keyBorderColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置按键的背景颜色
        /// </summary>
        public Color KeyBackColor
        {
            get { return m_keyBackColor; }
            set
            {
                m_keyBackColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置按键的边框圆角半径
        /// </summary>
        public int KeyBorderRadius
        {
            get { return m_keyBorderRadius; }
            // Unlike most setters here, this one does not call Refresh, so a new radius shows only
            // on each key's next repaint.
            set { m_keyBorderRadius = value; }
        }
        /// <summary>
        /// 获取或设置按键点击前景颜色
        /// </summary>
        public Color KeyClickForeColor
        {
            get { return m_keyClickForeColor; }
            // The click colours are read only while a key is pressed, so no repaint is forced when
            // they change.
            set { m_keyClickForeColor = value; }
        }
        /// <summary>
        /// 获取或设置按键点击背景颜色
        /// </summary>
        public Color KeyClickBackColor
        {
            get { return m_keyClickBackColor; }
            set { m_keyClickBackColor = value; }
        }
        /// <summary>
        /// 获取或设置按键的样式
        /// </summary>
        public KeyBoardStyle KeyStyle
        {
            get { return m_keyStyle; }
            set
            {
                m_keyStyle = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置确认键的样式
        /// </summary>
        public KeyBoardStyle KeyConfirmStyle
        {
            get { return m_keyConfirmStyle; }
            set
            {
                m_keyConfirmStyle = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置确认键按键的前景颜色
        /// </summary>
        public Color KeyConfirmForeColor
        {
            get { return m_keyConfirmForeColor; }
            set
            {
                m_keyConfirmForeColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置确认键的背景颜色
        /// </summary>
        public Color KeyConfirmBackColor
        {
            get { return m_keyConfirmBackColor; }
            set
            {
                m_keyConfirmBackColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置删除键的样式
        /// </summary>
        public KeyBoardStyle KeyDeleteStyle
        {
            get { return m_keyDeleteStyle; }
            set
            {
                m_keyDeleteStyle = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置删除键的前景颜色
        /// </summary>
        public Color KeyDeleteForeColor
        {
            get { return m_keyDeleteForeColor; }
            set
            {
                m_keyDeleteForeColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置删除键的背景颜色
        /// </summary>
        public Color KeyDeleteBackColor
        {
            get { return m_keyDeleteBackColor; }
            set
            {
                m_keyDeleteBackColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// 获取或设置回车键当做 Tab 用
        /// </summary>
        public bool IsEnterAsTab { get; set; }
        /// <summary>
        /// 获取或设置是否禁用收缩键
        /// </summary>
        public bool IsDisabledHideKey { get; set; }
        /// <summary>
        /// 该方法是为重置键盘上按键的大小、显示名称和值，以保证键盘的按键可以满足您的个性化需求。
        /// </summary>
        /// <param name="_key">单键对象，此对象将包含在键容器中</param>
        /// <param name="_text">按键显示名称</param>
        /// <param name="_code">按键的值</param>
        /// <param name="_style">按键的样式</param>
        /// <param name="_foreColor">按键中间部分文字的显示颜色</param>
        /// <param name="_rowSpan">按键的纵向跨度</param>
        /// <param name="_icon">按键上显示的图标，如删除键</param>
        public void ResetKey(Label _key, string _text, string _code, KeyBoardStyle _style, Color _foreColor, int _rowSpan = 1, Bitmap _icon = null)
        {
            _key.Text = _text;
            _key.Tag = _code;
            _key.ForeColor = _foreColor;
            // The label's parent is the key container, which carries the TagData that KeyPaint
            // reads; the container's parent is cast to the TableLayoutPanel used below for row
            // spans. A fresh TagData also drops any click state and stored image.
            _key.Parent.Tag = new TagData { Style = _style };
            // Any previous image is cleared first; it is set again below only for the default
            // delete icon or when an icon is passed.
            _key.Image = null;
            TableLayoutPanel _tbl = (_key.Parent.Parent as TableLayoutPanel);
            // The delete key is recognised either by its code or by the control name kdelete, so
            // giving kdelete a different code still updates the keyboard's delete-key settings.
            if (_code == "delete" || _key.Name == "kdelete")
            {
                // With neither an icon nor text the delete key would be blank, so the built-in
                // delete image is shown.
                if (_icon == null && string.IsNullOrEmpty(_text))
                {
                    _key.Image = GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.deleteWhite);
                }
                // These property setters each call Refresh, so the whole keyboard repaints with
                // the new delete-key look.
                this.KeyDeleteStyle = _style;
                this.KeyDeleteForeColor = _foreColor;
            }
            else if (_key.Name == "kenter")
            {
                this.KeyConfirmStyle = _style;
                this.KeyConfirmForeColor = _foreColor;
            }
            //针对占位键
            if (string.IsNullOrEmpty(_code))
            {
                // An empty code marks a placeholder: its container is taken out of the table and
                // hidden, and no row span is applied to it afterwards.
                _key.Parent.Parent.Controls.Remove(_key.Parent);
                _key.Parent.Visible = false;
            }
            if (_icon != null)
            {
                _key.Image = _icon;
            }
            if (!string.IsNullOrEmpty(_code))
            {
                // The row span is set on the container, not the label; for example, 2 makes an
                // Enter key cover two rows.
                _tbl.SetRowSpan(_key.Parent, _rowSpan);
            }
            // RefreshFace is a virtual hook, empty in this class, so a derived keyboard can
            // reapply its styles before the key itself is repainted.
            this.RefreshFace();
            _key.Refresh();
        }

        /// <summary>
        /// 该方法是为重置键盘上按键的大小、显示名称和值，以保证键盘的按键可以满足您的个性化需求。
        /// </summary>
        /// <param name="_key">单键对象，此对象将包含在键容器中</param>
        /// <param name="_text">按键显示名称</param>
        /// <param name="_code">按键的值</param>
        /// <param name="_bgColor">按键的背景色</param>
        /// <param name="_foreColor">按键中间部分文字的显示颜色</param>
        /// <param name="_rowSpan">按键的纵向跨度</param>
        /// <param name="_icon">按键上显示的图标，如删除键</param>
        public void ResetKey(Label _key, string _text, string _code, Color _bgColor, Color _foreColor, int _rowSpan = 1, Bitmap _icon = null)
        {
            _key.Text = _text;
            _key.Tag = _code;
            _key.ForeColor = _foreColor;
            // This overload stores colours rather than a style, so Style keeps its default value;
            // KeyPaint fills BackColor only when the style equals None and the colour is not
            // empty.
            _key.Parent.Tag = new TagData { BackColor = _bgColor, ForeColor = _foreColor };
            _key.Image = null;
            TableLayoutPanel _tbl = _key.Parent.Parent as TableLayoutPanel;
            if (_code == "delete" || _key.Name == "kdelete")
            {
                if (_icon == null && string.IsNullOrEmpty(_text))
                {
                    _key.Image = GraphicsTool.GetTransparentBackgroundImage(Microsoft.WinControls.Properties.Resources.deleteWhite);
                }
                // The delete and confirm groups switch to style None so that their custom colours
                // are used instead of a built-in image style.
                this.KeyDeleteStyle = KeyBoardStyle.None;
                this.KeyDeleteBackColor = _bgColor;
                this.KeyDeleteForeColor = _foreColor;
            }
            else if (_key.Name == "kenter")
            {
                this.KeyConfirmStyle = KeyBoardStyle.None;
                this.KeyConfirmForeColor = _foreColor;
                this.KeyConfirmBackColor = _bgColor;
            }
            //针对占位键
            if (string.IsNullOrEmpty(_code))
            {
                // The span is reset to one row before removal so the placeholder no longer takes
                // up extra rows in the table.
                _tbl.SetRowSpan(_key.Parent, 1);
                _key.Parent.Parent.Controls.Remove(_key.Parent);
                _key.Parent.Visible = false;
            }
            if (_icon != null)
            {
                _key.Image = _icon;
            }
            if (!string.IsNullOrEmpty(_code))
            {
                _tbl.SetRowSpan(_key.Parent, _rowSpan);
            }
            this.RefreshFace();
            _key.Refresh();
        }
        /// <summary>
        /// 刷新键盘界面
        /// </summary>
        public virtual void RefreshFace()
        {
        }
        /// <summary>
        /// 获取内建样式类型的的图片
        /// </summary>
        /// <param name="_keycc"></param>
        /// <param name="_style"></param>
        protected void SetKeyStyle(Panel _keycc, KeyBoardStyle _style)
        {
            // Maps each built-in style to its resource bitmap. Any other value, such as None,
            // leaves the bitmap null, which clears the container's background image.
            Bitmap _bitmap = null;
            switch (_style)
            {
                case KeyBoardStyle.Blue:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyBlue;
                    break;
                case KeyBoardStyle.DeepBlue:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyDeepBlue;
                    break;
                case KeyBoardStyle.Silver:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keySilver;
                    break;
                case KeyBoardStyle.Gray:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyGray;
                    break;
                case KeyBoardStyle.White:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyWhite;
                    break;
                case KeyBoardStyle.White01:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyWite01;
                    break;
                case KeyBoardStyle.Black:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyBlack;
                    break;
                case KeyBoardStyle.LightRed:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyLightRed;
                    break;
                case KeyBoardStyle.LightRed01:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyLightRed01;
                    break;
                case KeyBoardStyle.LightRed02:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyLightRed02;
                    break;
                case KeyBoardStyle.Yellow:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyYellow;
                    break;
                case KeyBoardStyle.Orange:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyOrange;
                    break;
                case KeyBoardStyle.Orange02:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyOrange02;
                    break;
                case KeyBoardStyle.Green:
                    _bitmap = Microsoft.WinControls.Properties.Resources.keyGreen;
                    break;
            }
            if(_bitmap!=null)
            {
                // The transparent-background copy is the image that becomes the stretched
                // background of the key container.
                _bitmap = GraphicsTool.GetTransparentBackgroundImage(_bitmap);
            }
            _keycc.BackgroundImageLayout = ImageLayout.Stretch;
            _keycc.BackgroundImage = _bitmap;
            // The image is also saved in the TagData when the container already has one, so the
            // chosen face stays with the key's data.
            TagData tag = _keycc.Tag as TagData;
            if (tag != null)
            {
                tag.BackgroundImage = _keycc.BackgroundImage;
            }
        }
        /// <summary>
        /// 键盘按键鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void keyMouseDown(object sender, MouseEventArgs e)
        {
            // The linked control only takes focus back when an icon opens the keyboard, so
            // SendKeys input goes to that control. Under Mono a control whose inner box holds the
            // focus is left alone, as focusing it again selects all its text.
            if (this.KeyBoardIcon != null)
            {
                if (LinkControl != null && !LinkControl.Focused && (Environment.OSVersion.Platform == PlatformID.Win32NT || !LinkControl.ContainsFocus))
                {
                    LinkControl.Focus();
                }
            }
            // Marking the TagData as clicking and repainting makes KeyPaint draw the pressed
            // colours; TagData reports the flag for at most one second.
            Label lbl = sender as Label;
            (lbl.Parent.Tag as TagData).IsClicking = true;
            lbl.Refresh();
        }
        /// <summary>
        /// 键盘按键鼠标松开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void keyMouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the flag and repainting restores the normal look; KeyPaint brings back the
            // fore colour it saved on press.
            Label lbl = sender as Label;
            (lbl.Parent.Tag as TagData).IsClicking = false;
            lbl.Refresh();
        }
        /// <summary>
        /// 处理按键事件
        /// </summary>
        /// <param name="_key">Key值</param>
        /// <param name="_keyccName">键盘Name</param>
        protected void ProcessKey(string _key, string _keyccName = null)
        {
            // BeforeKeyProcess is raised with null event arguments before any focus change or key
            // handling.
            if (this.BeforeKeyProcess != null)
            {
                this.BeforeKeyProcess(this, null);
            }
            // Activating the linked form and focusing the linked control makes the following
            // SendKeys calls reach that control rather than the keyboard.
            if (this.LinkForm != null)
            {
                this.LinkForm.Activate();
                if (this.LinkControl != null)
                {
                    this.LinkControl.Focus();
                }
            }
            // Key codes are compared in lower case, so Enter, ENTER and enter are handled alike;
            // unmatched codes go to the default branch.
            switch (_key.ToLower())
            {
                case "collapse":
                    // Collapse hides the hosting form unless there is no form or the hide key is
                    // disabled.
                    if (this.ParentForm == null || this.IsDisabledHideKey)
                    {
                        break;
                    }
                    this.ParentForm.Visible = false;
                    break;
                case "capslock":
                    SetCapslock();
                    break;
                case "del":
                case "delete":
                    ProcessLinkControlDel();
                    break;
                case "back":
                    SendKeys.Send("{Backspace}");
                    break;
                case "clear":
                    ClearLinkControl();
                    break;
                case "enter":
                case "confirm":
                    // When the keyboard was opened from an icon, confirming also hides it before
                    // the keystroke is sent. IsEnterAsTab then chooses Tab, which moves to the
                    // next field, or Enter.
                    if (this.KeyBoardIcon != null)
                    {
                        this.ParentForm.Visible = false;
                    }
                    if (this.IsEnterAsTab)
                    {
                        SendKeys.Send("{Tab}");
                    }
                    else
                    {
                        SendKeys.Send("{Enter}");
                    }
                    break;
                case "cancel":
                    if (this.KeyBoardIcon != null)
                    {
                        this.ParentForm.Visible = false;
                    }
                    break;
                case "close":
                    this.ParentForm.Visible = false;
                    break;
                case ".":
                    SendKeys.Send(".");
                    break;
                default:
                    // A container longer than four characters whose name contains keym marks an
                    // amount key. Its code is parsed as a decimal and added to the target's value;
                    // for example, a container keym50 with code 50 turns 100 into 150. Every other
                    // code is typed as text.
                    if (_keyccName != null && _keyccName.Length > 4 && _keyccName.IndexOf("keym") >= 0)
                    {
                        SetLinkControlMoney(decimal.Parse(_key));
                    }
                    else
                    {
                        SendKeys.Send(_key);
                    }
                    break;
            }
            // Setting the icon's IsFocused after each key stops the pending DelayHide in
            // KeyBoardForm from hiding the keyboard when focus has moved to the linked control.
            if (this.ParentForm is KeyBoardForm)
            {
                (this.ParentForm as KeyBoardForm).KeyIcon.IsFocused = true;
            }
        }
        /// <summary>
        /// 键盘按键处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void KeyClick(object sender, EventArgs e)
        {
            Label _key = sender as Label;
            // BeforeKeyPress receives the key's Tag string; returning true consumes the key, so
            // ProcessKey never runs.
            if (this.BeforeKeyPress != null && this.BeforeKeyPress(this, _key, _key.Tag.ToString()))
            {
                return;
            }

            // The container name is passed so that ProcessKey can recognise amount keys by name.
            ProcessKey(_key.Tag.ToString(), _key.Parent.Name);
        }
        /// <summary>
        /// 键盘按键绘制事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void KeyPaint(object sender, PaintEventArgs e)
        {
            // Paints one key label. Its colours come from the container's TagData and switch to
            // the click colours while the key is pressed.
            Label _key = sender as Label;
            Control _keycc = _key.Parent;
            TagData _tag = _keycc.Tag as TagData;
            // Without a TagData the style reads as 0 and no fill colour is used, so only the
            // style-0 border can be drawn.
            int _style = _tag != null ? (int)_tag.Style : 0;
            Color _bgColor = _tag == null ? Color.Empty : _tag.BackColor;
            string _text = _key.Text;
            // The label's fore colour is saved into the TagData before it is replaced, unless it
            // already is the click colour, so that release can restore it.
            if (_tag != null && _tag.IsClicking)
            {
                if (_key.ForeColor != KeyClickForeColor)
                {
                    _tag.ForeColor = _key.ForeColor;
                }
                _bgColor = KeyClickBackColor;
                _key.ForeColor = KeyClickForeColor;
            }
            else
            {
                // After release, a label still showing the click colour gets its saved colour
                // back.
                if (_key.ForeColor == KeyClickForeColor)
                {
                    _key.ForeColor = _tag.ForeColor;
                }
            }
            int padding = KeyBorderIndent;
            // The key is inset by KeyBorderIndent on every side; a clip at (0,0) of size 60×50
            // with indent 3 gives (3,3) with size 54×44.
            Rectangle _rect = new Rectangle(e.ClipRectangle.Left + padding, e.ClipRectangle.Top + padding, e.ClipRectangle.Width - 2 * padding, e.ClipRectangle.Height - 2 * padding);
            
            // Custom colours are drawn only for style None with a non-empty background. The
            // rectangle shrinks by one pixel so the rounded fill stays inside it.
            if (_style == (int)KeyBoardStyle.None && _bgColor != Color.Empty)
            {
                Rectangle rect1 = new Rectangle(_rect.Left, _rect.Top, _rect.Width - 1, _rect.Height - 1);
                BorderTool.FillArcArea(e.Graphics, rect1,_bgColor, this.BackColor, this.KeyBorderRadius);
                Graphics p = e.Graphics;
                p.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                if (!string.IsNullOrEmpty(_text))
                {
                    SizeF _fontSize = p.MeasureString(_key.Text, _key.Font);
                    // Text is centred on the container's size, not the label's; for example, text
                    // 20 pixels wide in a 60-pixel container starts at x = 20.
                    float _x = (_keycc.Width - _fontSize.Width) / 2;
                    float _y = (_keycc.Height - _fontSize.Height) / 2;

                    p.DrawString(_key.Text, _key.Font, new SolidBrush(_key.ForeColor), new PointF(_x, _y));
                }

                else if (_key.Image != null)
                {
                    // Keys with an image but no text, such as the default delete key, draw the
                    // picture centred in the same way.
                    Size _picsize = _key.Image.Size;

                    int _x = (_keycc.Width - _picsize.Width) / 2;
                    int _y = (_keycc.Height - _picsize.Height) / 2;
                    Bitmap _pic = _key.Image as Bitmap;
                    _pic = GraphicsTool.GetTransparentBackgroundImage(_pic);
                    p.DrawImage(_pic, new PointF(_x, _y));
                }
            }
            // Style 0 keys get a one-pixel rounded border in KeyBorderColor.
            if (_style == 0)
            {
                BorderTool.DrawArcBorder(e.Graphics, _rect, KeyBorderColor, this.KeyBorderRadius, 1, false);
            }
        }
        /// <summary>
        /// 清除文本
        /// </summary>
        private void ClearLinkControl()
        {
            // Without a linked control, the parent form's active control is cleared; if neither
            // exists, nothing happens.
            Control _ctl = this.LinkControl;
            if (_ctl == null)
            {
                _ctl = this.ParentForm.ActiveControl;
            }
            if (_ctl == null)
            {
                return;
            }
            // Types are matched by exact runtime type name, so a subclass of one of these controls
            // goes to the default case and only has its Text cleared.
            string _typeName = _ctl.GetType().Name;
            switch (_typeName)
            {
                // The numeric control is reset to zero rather than emptied.
                case "NumericUpDownUC":
                    (_ctl as NumericUpDownUC).Value = 0;
                    break;
                case "TextBoxUC":
                    (_ctl as TextBoxUC).Text = "";
                    break;
                case "TextBoxEx":
                    (_ctl as TextBoxEx).Text = "";
                    break;
                // A WinSelect has both its shown text and its value cleared.
                case "WinSelect":
                    (_ctl as Microsoft.WinControls.Default.SelectControl.WinSelect).Text = "";
                    (_ctl as Microsoft.WinControls.Default.SelectControl.WinSelect).Value = "";
                    break;
                default:
                    _ctl.Text = "";
                    break;
            }
        }
        /// <summary>
        /// Adds an amount to the target control. An empty field takes the amount, and a field with
        /// selected text is replaced by it; otherwise the current text is parsed as a decimal and
        /// the amount is added. For example, text 100 with amount 50 gives 150, or 50 when the 100
        /// is selected. The existing text must parse as a decimal.
        /// </summary>
        private void SetLinkControlMoney(decimal _val)
        {
            Control _ctl = this.LinkControl;
            if (_ctl == null)
            {
                _ctl = this.ParentForm.ActiveControl;
            }
            if (_ctl == null)
            {
                return;
            }
            string _typeName = _ctl.GetType().Name;
            switch (_typeName)
            {
                // Numeric controls simply add the amount to their Value.
                case "NumericUpDownUC":
                    (_ctl as NumericUpDownUC).Value = (_ctl as NumericUpDownUC).Value + _val;
                    break;
                case "TextBoxUC":
                    // TextBoxUC tests its inner TextBox for emptiness and selection, but reads and
                    // writes its own Text.
                    if (string.IsNullOrEmpty((_ctl as TextBoxUC).TextBox.Text))
                    {
                        (_ctl as TextBoxUC).Text = _val.ToString();
                    }
                    else
                    {
                        var _input = (_ctl as TextBoxUC).Text;
                        if(!string.IsNullOrEmpty((_ctl as TextBoxUC).TextBox.SelectedText))
                        {
                            _input = _val.ToString();
                        }
                        else
                        {
                            _input = (decimal.Parse(_input) + _val).ToString();
                        }
                        (_ctl as TextBoxUC).Text = _input;
                    }
                    break;
                case "TextBoxEx":
                    if (string.IsNullOrEmpty((_ctl as TextBoxEx).Text))
                    {
                        (_ctl as TextBoxEx).Text = _val.ToString();
                    }
                    else
                    {
                        var _input = (_ctl as TextBoxEx).Text;
                        if (!string.IsNullOrEmpty((_ctl as TextBoxEx).SelectedText))
                        {
                            _input = _val.ToString();
                        }
                        else
                        {
                            _input = (decimal.Parse(_input) + _val).ToString();
                        }
                        (_ctl as TextBoxEx).Text = _input;
                    }
                    break;
                case "WinSelect":
                    if (string.IsNullOrEmpty((_ctl as Microsoft.WinControls.Default.SelectControl.WinSelect).Text))
                    {
                        (_ctl as Microsoft.WinControls.Default.SelectControl.WinSelect).Text = _val.ToString();
                        (_ctl as Microsoft.WinControls.Default.SelectControl.WinSelect).Value = _val.ToString();
                    }
                    else
                    {
                        var _select = _ctl as Microsoft.WinControls.Default.SelectControl.WinSelect;
                        if (!string.IsNullOrEmpty(_select.TextBox.SelectedText))
                        {
                            // With a selection only the WinSelect value is set, while the summing
                            // branch writes its inner text box.
                            _select.Value = _val.ToString();
                        }
                        else
                        {
                            _select.TextBox.Text = (decimal.Parse(_select.TextBox.Text) + _val).ToString();
                        }
                    }
                    break;
                default:
                    // For any other control, empty text takes the amount; otherwise the amount is
                    // added, so a field showing 2.5 with amount 10 becomes 12.5.
                    if (string.IsNullOrEmpty(_ctl.Text))
                    {
                        _ctl.Text = _val.ToString();
                    }
                    else
                    {
                        _ctl.Text = (decimal.Parse(_ctl.Text) + _val).ToString();
                    }
                    break;
            }
        }
        /// <summary>
        /// 链接文本退格
        /// </summary>
        private void ProcessLinkControlDel()
        {
            // Uses the same target rule as clearing: the linked control, else the active control,
            // else nothing.
            Control _ctl = this.LinkControl;
            if (_ctl == null)
            {
                _ctl = this.ParentForm.ActiveControl;
            }
            if (_ctl == null)
            {
                return;
            }
            TextBox _textBox = null;
            NumericUpDown _numericTextBox = null;
            // Finds the text box behind the target so the caret position can be checked. Unknown
            // types leave both variables null and fall through to sending Delete.
            switch (_ctl.GetType().Name)
            {
                case "NumericUpDown":
                    _numericTextBox = _ctl as NumericUpDown;
                    break;
                case "NumericUpDownUC":
                    _numericTextBox = (_ctl as NumericUpDownUC).NumericBox;
                    break;
                case "TextBox":
                    _textBox = _ctl as TextBox;
                    break;
                case "TextBoxUC":
                    _textBox = (_ctl as TextBoxUC).TextBox;
                    break;
                case "TextBoxEx":
                    _textBox = _ctl as TextBox;
                    break;
                case "WinSelect":
                    _textBox = (_ctl as Microsoft.WinControls.Default.SelectControl.WinSelect).TextBox;
                    break;
            }
            bool _applyedBS = false;
            // With the caret at the end of non-empty text there is nothing to its right, so the
            // key acts as Backspace. For example, 123 with the caret at 3 becomes 12, while the
            // caret at 1 falls through to Delete and gives 13.
            if (_textBox != null && !string.IsNullOrEmpty(_textBox.Text))
            {
                if (_textBox.SelectionStart == _textBox.Text.Length)
                {
                    SendKeys.Send("{Backspace}");
                    _applyedBS = true;
                }
            }
            else if (_numericTextBox != null && !string.IsNullOrEmpty(_numericTextBox.Text))
            {
                // NumericUpDown does not expose its caret, so the selection start is read through
                // the nested TextBox property path.
                if (Microsoft.Common.Entity.GetValue<int>(_numericTextBox, "TextBox.SelectionStart") == _numericTextBox.Text.Length)
                {
                    SendKeys.Send("{Backspace}");
                    _applyedBS = true;
                }
            }
            if (!_applyedBS && _textBox != null && Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // Mono's SendKeys types {Delete} as ".", so there the selection, or else the
                // character after the caret, is removed directly.
                _textBox.SelectionLength = Math.Max(_textBox.SelectionLength, 1);
                // Without a selection the length becomes 1, so with the caret at 1 in 123 the 2 is
                // removed; a longer selection is removed as it is.
                _textBox.SelectedText = "";
            }
            else if(!_applyedBS)
            {
                // On Windows, or when no text box was found, a forward Delete is sent to the
                // focused control.
                SendKeys.Send("{Delete}");
            }
        }
        /// <summary>
        /// 大小写切换
        /// </summary>
        private void SetCapslock()
        {
            // Requires a child named tblcc; a keyboard without one ignores caps lock.
            if (!this.Controls.ContainsKey("tblcc"))
            {
                return;
            }
            Control _keycc = this.Controls["tblcc"] as Control;
            this.m_isLock = !this.m_isLock;
            // The caps key is found at the fixed path tblcc, tbl2, keyCAPSLOCK, and its first
            // child's caption changes with the new state.
            _keycc.Controls["tbl2"].Controls["keyCAPSLOCK"].Controls[0].Text = m_isLock ? "小写" : "大写";
            List<TableLayoutPanel> _tblList = new List<TableLayoutPanel>();
            // Each child of tblcc is cast to TableLayoutPanel, and the first child of each cell is
            // taken as a key label with a string Tag.
            foreach (var obj in _keycc.Controls)
            {
                _tblList.Add((TableLayoutPanel)obj);
            }
            foreach (TableLayoutPanel _tbl in _tblList)
            {
                foreach (Control _keycctn in _tbl.Controls)
                {
                    Label _key = _keycctn.Controls[0] as Label;
                    string _text = _key.Tag as string;
                    // Only single-character codes from a to z or A to Z count as letters; for
                    // example, q becomes Q when locking and goes back to q when unlocking. The Tag
                    // is updated too, so the sent key matches the caption.
                    if (_text.Length == 1)
                    {
                        if ((_text.CompareTo("a") >= 0 && _text.CompareTo("z") <= 0)
                            || (_text.CompareTo("A") >= 0 && _text.CompareTo("Z") <= 0))
                        {
                            _key.Text = m_isLock ? _text.ToUpper() : _text.ToLower();
                            _key.Tag = _key.Text;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container created in InitializeComponent before the base
            // control cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the components container and sets font-based auto-scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
