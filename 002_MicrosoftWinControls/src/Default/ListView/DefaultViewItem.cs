/*
 * Draws one list entry bound to a data object, laid out from the content items in its ItemConfig.
 * OnPaint fills the work area and the item block, then DrawItems walks the content items in order.
 * Each drawing method asks GetArea for its rectangle. GetArea reads and advances the shared OX/OY
 * cursor and Indent, so the order of the content items decides where each one lands. Numeric items
 * are real NumericUpDownUC child controls, made once per content index and reused; their edits are
 * written back to the bound object through SaveNumericBoxValue. IsProcessing guards painting and
 * numeric updates against re-entry, and the public delegate fields let the owner veto or replace
 * what is drawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Default.Numeric;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.ListView
{
    [ToolboxItem(false)]
    public class DefaultViewItem : UserControl
    {
        #region 属性或字段

        /// <summary>
        /// Content rectangle of the item, rebuilt by CreateIcc in ResetFace. Painting, GetArea and
        /// the border all measure from it, and it stays an empty rectangle until ResetFace runs.
        /// </summary>
        protected Rectangle icc;
        private int m_index;
        private DefaultViewConfig m_viewConfig = new DefaultViewConfig();//样式配置
        private object m_data;//绑定对象值
        private Image m_image;//图片内容
        /// <summary>
        /// Picture last loaded for a named file. SetPicture reuses it while the key matches, and it
        /// is disposed when replaced or when this control is disposed.
        /// </summary>
        private Image m_fileImage;
        /// <summary>
        /// Key of m_fileImage, built from the picture path, a bar and the file name. It is null
        /// until a named picture has been loaded.
        /// </summary>
        private string m_fileImageKey;
        private Color m_workAreaColor = Color.White;
        private bool m_isBorderVisible = true;
        /// <summary>
        /// The numeric child created most recently. SetStatus gives it focus when the item becomes
        /// checked.
        /// </summary>
        private Control m_ctlCurrent;
        /// <summary>
        /// Numeric child controls keyed by the index of their content item in ContentItems. This
        /// lets each paint reuse the control made for that index on the first paint.
        /// </summary>
        private Dictionary<int, Control> m_activeItems = new Dictionary<int, Control>();//数字控件
        private IContainer components = null;

        /// <summary>
        /// The hooks are plain delegate fields, each invoked only when non-null. ItemClick fires on
        /// a mouse down on the item and when a numeric child enters.
        /// </summary>
        public EventHandler ItemClick;//点击项
        public MouseEventHandler ContentMouseDown;//项中内容的mouse_down事件
        public EventHandler ValueChanged;
        public KeyEventHandler KeyDown;
        /// <summary>
        /// Asked with the bound data for each picture or label item; returning false skips drawing
        /// that item. Numeric items do not consult it.
        /// </summary>
        public BeforeShowItemHandler BeforeShowItem;
        /// <summary>
        /// Receives the text built by GetLabelText and returns the text to show, where null shows
        /// as empty. It runs before measuring, so the replaced text decides the size.
        /// </summary>
        public AfterGetContentHandler AfterGetContent;
        /// <summary>
        /// Called with a DrawEventArgs before each picture, label, icon or numeric item is drawn.
        /// The drawing code then honours IsCancel and uses the Bounds, Content, Font, Brush and
        /// format the hook left.
        /// </summary>
        public BeforeDrawContentHandler BeforeDrawContent;

        public DefaultViewItem()
        {
            InitializeComponent();
            // UserPaint with double buffering makes OnPaint and OnPaintBackground do all the
            // drawing, off screen first, which avoids flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        #endregion

        #region 对外属性

        /// <summary>
        /// 标识是否正在刷新
        /// </summary>
        [Browsable(false)]
        protected bool IsProcessing
        {
            get;
            set;
        }

        /// <summary>
        /// 项内容左上角起始X坐标
        /// </summary>
        protected int OX
        {
            get;
            set;
        }

        /// <summary>
        /// 项内容左上角起始Y坐标
        /// </summary>
        protected int OY
        {
            get;
            set;
        }

        /// <summary>
        /// 项内容的缩进位,用于当含有序号格式时,数值向后边显示.
        /// 在x轴方向偏移
        /// </summary>
        protected int Indent
        {
            get;
            set;
        }

        /// <summary>
        /// 自动模式
        /// </summary>
        [DefaultValue(true)]
        public bool IsAutoSaveValue { get; set; }

        /// <summary>
        /// 头显示
        /// </summary>
        public Panel Header { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderStyle HeaderStyle { get; set; }

        /// <summary>
        /// 样式配置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewConfig ViewConfig
        {
            get { return m_viewConfig; }
            set { m_viewConfig = value; }
        }

        /// <summary>
        /// 项样式配置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DefaultViewItemConfig ItemConfig
        {
            // A shortcut through ViewConfig, so replacing ViewConfig changes what every drawing
            // method reads.
            get { return this.ViewConfig.ItemConfig; }
        }

        /// <summary>
        /// 当前元素的序号
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// 是否选择
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// 绑定对象值
        /// </summary>
        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        /// <summary>
        /// 表明是否是进入状态
        /// </summary>
        public bool IsIn { get; set; }

        public bool IsBorderVisible
        {
            get { return m_isBorderVisible; }
            set { m_isBorderVisible = value; }
        }

        /// <summary>
        /// 图标列表
        /// </summary>
        public ImageList IconList { get; set; }

        /// <summary>
        /// 工作区的背景颜色
        /// </summary>
        public Color WorkAreaColor
        {
            get { return m_workAreaColor; }
            set { m_workAreaColor = value; }
        }

        #endregion

        #region 事件

        /// <summary>
        /// Wired to a numeric child's BeforeEnter, so entering the child counts as a click on the
        /// item. ItemClick receives this item as sender, not the child.
        /// </summary>
        private void ctl_beforeEnter(object sender, EventArgs e)
        {
            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
        }

        /// <summary>
        /// Forwards key presses from the inner numeric box, keeping the original sender.
        /// </summary>
        private void ctl_keyDown(object sender, KeyEventArgs e)
        {
            if (KeyDown != null)
            {
                KeyDown(sender, e);
            }
        }

        /// <summary>
        /// Forwards mouse downs inside a numeric child, keeping the child as sender.
        /// </summary>
        private void content_mouseDown(object sender, MouseEventArgs e)
        {
            if (ContentMouseDown != null)
            {
                ContentMouseDown(sender, e);
            }
        }

        /// <summary>
        /// 根据数字显示框的值改变历史
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void num_valueChanged(object sender, EventArgs e)
        {
            // Skips a change that arrives while the item is already handling one, or while
            // DrawNumeric_Add_Sub is pushing values into its children.
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;

            // Precondition: sender must be a SysNumericUpDown. Its Owner is the numeric control
            // whose Config names the data member to save.
            Control numSender = (sender as SysNumericUpDown).Owner;

            #region 保存到绑定数据中

            SaveNumericBoxValue(numSender);

            #endregion

            if (ValueChanged != null)
            {
                ValueChanged(numSender, e);
            }

            // Refresh clears IsProcessing itself, so the item repaints with the new value. The
            // flag is then cleared once more.
            this.Refresh();
            IsProcessing = false;
        }

        /// <summary>
        /// 刷新前的准备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void num_beforeValueChanged(object sender, EventArgs e)
        {
            //激活
            this.SetStatus(true);

            // As the control's BeforeValueChanged hook, this checks the item first, which focuses
            // the latest numeric child and repaints if the state flipped. It then writes the
            // control's current Value to the bound object.
            NumericUpDownUC num = sender as NumericUpDownUC;

            SaveNumericBoxValue(num);
        }

        #endregion

        #region 外部接口

        /// <summary>
        /// 初始化外观
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_data"></param>
        public void InitFace(Graphics _g, object _data)
        {
            this.AutoSize = false;
            this.Cursor = Cursors.Hand;

            // Only binds the data, without repainting. Layout waits for ResetFace, which builds
            // icc.
            m_data = _data;
        }

        /// <summary>
        /// 重置外观
        /// </summary>
        public void ResetFace()
        {
            // Call this after sizing or binding: CreateIcc reads Width and Height, so icc is only
            // as current as the last call.
            IsProcessing = false;

            //更新项矩形区域
            this.icc = this.CreateIcc();

            //初始化
            this.Refresh();
        }

        /// <summary>
        /// 重置工具项的状态
        /// </summary>
        /// <param name="_checked">是否选择</param>
        public void SetStatus(bool _checked)
        {
            // Focus moves to the latest numeric child before Checked changes. The children always
            // get the new button color through RefreshChild, but the item repaints only when the
            // checked state actually flips.
            bool oldChecked = Checked;
            if (_checked && m_ctlCurrent != null)
            {
                m_ctlCurrent.Focus();
            }
            Checked = _checked;

            this.RefreshChild();

            if (oldChecked != Checked)
            {
                this.Refresh();
            }
        }

        #endregion

        #region 重载方法

        public override void Refresh()
        {
            // OnPaint draws nothing while IsProcessing is set, so it is cleared before repainting.
            IsProcessing = false;
            base.Refresh();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Fills only icc with the item color and skips the base background; OnPaint covers the
            // rest.
            Rectangle rect = this.icc;

            DefaultViewItemConfig cfg = this.ItemConfig;

            SolidBrush brushItemBack = new SolidBrush(Checked ? cfg.CheckedBackColor : cfg.BackColor);
            g.FillRectangle(brushItemBack, rect);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing is drawn while UIAssistor reports the control hidden, or while a numeric
            // update is in progress.
            if (!UIAssistor.GetControlVisible(this) || IsProcessing)
            {
                return;
            }

            // The layout cursor and indent start over on each paint, so GetArea lays out the
            // content again from the top left of icc.
            OX = 0;
            OY = 0;
            Indent = 0;

            Graphics g = e.Graphics;

            DefaultViewItemConfig cfg = this.ItemConfig;//item的配置

            //画工作区背景区域
            Color workAreaColor = this.WorkAreaColor;
            SolidBrush brushWorkArea = new SolidBrush(workAreaColor);
            // The work area color covers the clip rectangle, including the Space margin left of
            // and above icc. The item block is then painted over it.
            g.FillRectangle(brushWorkArea, e.ClipRectangle);

            //画Item区域背景
            Color blockColor = Checked ? cfg.CheckedBackColor : cfg.BackColor;
            SolidBrush brushItemBack = new SolidBrush(blockColor);
            g.FillRectangle(brushItemBack, icc);

            // Content is drawn first and the border last, so the frame sits on top.
            this.DrawItems(g);
            this.DrawBorder(g);

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // MouseDown is passed to the base and then raises ItemClick.
            base.OnMouseDown(e);
            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // IsIn only switches the border color in DrawBorder. No repaint is requested here, so
            // the change shows on the next paint.
            this.IsIn = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.IsIn = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The cached file picture belongs to this item and is released here.
            if (disposing && m_fileImage != null)
            {
                m_fileImage.Dispose();
                m_fileImage = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 绘制主体内容

        /// <summary>
        /// 创建内容矩形
        /// </summary>
        /// <returns></returns>
        protected virtual Rectangle CreateIcc()
        {
            // The rectangle is shifted by Space at left and top, and its size is reduced by Space
            // only once, so it reaches the right and bottom edges. For example, Space 5 on a 200
            // by 105 item gives (5, 5, 195, 100).
            int space = this.ItemConfig.Space;
            int ox = space;//起始点
            int oy = space;

            int cw = this.Width - space;
            int ch = this.Height - space;

            return new Rectangle(ox, oy, cw, ch);
        }

        /// <summary>
        /// 绘制整个Item的子项目集合
        /// </summary>
        /// <param name="_g"></param>
        protected virtual void DrawItems(Graphics _g)
        {
            // Items are drawn in collection order, and GetArea advances OX and OY as it goes, so
            // reordering them changes the layout. Item types other than these three are not drawn.
            ContentLabelCollection ccfgs = this.ItemConfig.ContentItems;
            for (int i = 0; i < ccfgs.Count; i++)
            {
                ContentItemConfig e = ccfgs[i];
                switch (e.ItemType)
                {
                    case ContentItemType.Picture:
                        this.DrawPicture(_g, e);
                        break;
                    case ContentItemType.Label:
                        this.DrawLabel(_g, e, i);
                        break;
                    case ContentItemType.Numeric_Add_Sub:
                        this.DrawNumeric_Add_Sub(_g, e, i);
                        break;
                }
            }
        }

        /// <summary>
        /// 绘制图片
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        protected virtual void DrawPicture(Graphics _g, ContentItemConfig _ccfg)
        {
            // Loads or reuses m_image before measuring, falling back to the no-picture resource
            // when nothing loads.
            this.SetPicture(_ccfg);

            Rectangle rect_cr = this.icc;//项内容的区域
            Padding padding = this.ItemConfig.Padding;
            // A zero height is written back into the config object, so it stays 100 on later
            // paints.
            if (_ccfg.Height == 0)
            {
                _ccfg.Height = 100;//图片高度设置成100
            }

            // With no text, GetArea sizes the picture from the config's Width and Height plus any
            // icon width, and it advances the layout cursor.
            Rectangle rect = this.GetArea(_g, _ccfg);

            #region 显示图片

            // The veto runs before BeforeDrawContent, so a vetoed picture reaches neither the hook
            // nor the graphics.
            if (BeforeShowItem == null || BeforeShowItem(this.Data, _ccfg))
            {
                if (BeforeDrawContent != null)
                {
                    DrawEventArgs e = new DrawEventArgs();
                    e.Type = ContentType.Picture;
                    e.IsCancel = false;
                    e.Bounds = rect;
                    e.Content = m_image;
                    e.Config = _ccfg;

                    BeforeDrawContent(this, e);

                    if (!e.IsCancel && e.Content != null)
                    {
                        // With the hook set, the image is drawn at its natural size at the Bounds
                        // origin, not stretched to Bounds as in the branch below.
                        _g.DrawImage(e.Content as Image, e.Bounds.X, e.Bounds.Y);
                    }
                }
                else if (m_image != null)
                {
                    _g.DrawImage(m_image, rect);
                }
            }

            #endregion
        }

        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_ix">第几个Label</param>
        protected virtual void DrawLabel(Graphics _g, ContentItemConfig _ccfg, int _ix)
        {
            Rectangle rect_cr = this.icc;//项内容的区域
            Padding padding = this.ItemConfig.Padding;
            Padding pItem = _ccfg.Padding;

            // The text is built before measuring, so the prefix, the number and any replacement
            // from the hook all count toward the width.
            string text = this.GetLabelText(_g, _ccfg);
            if (AfterGetContent != null)
            {
                object newObject = AfterGetContent(this.Data, _ccfg, text);
                text = newObject == null ? "" : newObject.ToString();
            }
            //计算出内容区域的大小
            Rectangle rect = this.GetArea(_g, _ccfg, text);

            #region 显示文本

            if (BeforeShowItem == null || BeforeShowItem(this.Data, _ccfg))
            {
                // Indent is measured only for a numbered label at the start of a line, as the
                // width of Index written in the label font. It is set after this label's area was
                // computed, so it only shifts later items: Top items without a number, and
                // Float_Left items that start a line.
                if (this.OX == 0 && _ccfg.IsShowNo)
                {
                    Font font = _ccfg.Font == null ? this.Font : _ccfg.Font;
                    Indent = (int)_g.MeasureString(Index.ToString(), font).Width;
                }
                // Head icons are drawn before the text at the left edge of the rectangle. Tail
                // icons are drawn after it, offset by the measured text width.
                if (_ccfg.IconAlign == IconAlign.Head)
                {
                    this.DrawLabel_Icons(_g, _ccfg, rect, text);
                }

                this.DrawLabel_Text(_g, _ccfg, rect, text);

                if (_ccfg.IconAlign == IconAlign.Tail)
                {
                    this.DrawLabel_Icons(_g, _ccfg, rect, text);
                }
            }

            #endregion
        }

        /// <summary>
        /// 数值控件，内含数值设定上限与下限，内部做滮数值检查。
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_ix"></param>
        protected void DrawNumeric_Add_Sub(Graphics _g, ContentItemConfig _ccfg, int _ix)
        {
            // Returns at once while another numeric update is running; the flag is cleared at the
            // end of this method.
            if (IsProcessing)
            {
                return;
            }
            IsProcessing = true;

            // Defaults of 120 by 35 are written back into the config, like the picture height.
            if (_ccfg.Width == 0)
            {
                _ccfg.Width = 120;
            }
            if (_ccfg.Height == 0)
            {
                _ccfg.Height = 35;
            }

            Rectangle rect = this.GetArea(_g, _ccfg);
            // Without auto size, the control gets the configured height instead of the height from
            // GetArea, which was clipped to icc.
            if (!_ccfg.IsAutoSize)
            {

                rect.Height = _ccfg.Height == 0 ? icc.Height : _ccfg.Height;
            }

            int diffx = rect.Left + _ccfg.OffsetX;
            int diffy = rect.Top;

            // Middle alignment centres the control vertically in icc, counted from zero and
            // ignoring GetArea's y. For example, icc height 100 and control height 35 give 32. A
            // negative result becomes 0.
            if (_ccfg.TextVerticalAlign == TextVerticalAlign.Middle)
            {
                diffy = (icc.Height - rect.Height) / 2;
                if (diffy < 0) diffy = 0;
            }

            NumericUpDownUC num;
            // The child is created and wired only on the first paint for this content index. Later
            // paints reuse it and update only its color and value, so its position, size and
            // limits stay as first set.
            if (!m_activeItems.ContainsKey(_ix))
            {
                num = new NumericUpDownUC();
                num.Owner = this;
                num.IsAutoSaveValue = this.IsAutoSaveValue;
                num.Config = _ccfg;
                num.ButtonStyle = NumeriButtonStyle.Circle;
                num.Font = _ccfg.Font;
                num.Name = "numeric" + _ix;
                num.Top = diffy;
                num.Left = diffx;
                num.Width = rect.Width;
                num.Height = rect.Height;
                //按钮颜色
                num.BorderColor = Color.Transparent;
                num.ButtonBackColor = Color.Transparent;
                num.ButtonBackOverColor = Color.Transparent;
                num.IsIgnoreButtonOver = true;
                //文字按钮样式
                num.CharButtonBorderColor = Color.FromArgb(235, 217, 222, 231);
                num.CharButtonBorderOverColor = Color.FromArgb(235, 197, 202, 221);
                num.CharButtonSubOffsetX = 0;
                num.CharButtonSubOffsetY = 0;
                num.CharButtonAddOffsetX = 1;
                num.CharButtonAddOffsetY = 0;
                num.CharButtonTextPixel = 20;
                num.CharButtonRadius = 12;
                //数值输入框样式
                num.NumericBox.ForeColor = _ccfg.Color;
                num.NumericBox.DecimalPlaces = _ccfg.NumericConfig.DecimalPlaces;
                num.NumericBox.Minimum = _ccfg.NumericConfig.MinValue;
                num.NumericBox.Maximum = _ccfg.NumericConfig.MaxValue;
                num.NumericBox.Enabled = false;
                // The box carries its content config in Tag, while the outer control keeps it in
                // Config, which SaveNumericBoxValue reads.
                num.NumericBox.Tag = _ccfg;

                num.BeforeEnter = ctl_beforeEnter;
                num.NumericBox.CustomKeyDown = ctl_keyDown;
                num.BeforeValueChanged = num_beforeValueChanged;
                num.AfterValueChanged = num_valueChanged;
                num.ContentMouseDown = content_mouseDown;
                // num_valueChanged is attached to two sources, the control's AfterValueChanged and
                // the box's CustomValueChanged. IsProcessing stops a change raised while one is
                // being handled from being handled again.
                num.NumericBox.CustomValueChanged = num_valueChanged;

                m_activeItems.Add(_ix, num);
                // Each newly created child becomes m_ctlCurrent, so with several numeric items,
                // SetStatus focuses the last one created.
                m_ctlCurrent = num;
                this.Controls.Add(num);
            }
            else
            {
                num = (m_activeItems[_ix]) as NumericUpDownUC;
            }

            // IsIgnoreValueChanged is held true while the value is pushed from the data, and it is
            // set back to false at the end.
            num.NumericBox.IsIgnoreValueChanged = true;
            // The unchecked color is the control's own BackColor, not ItemConfig.BackColor.
            num.NumericBox.BackColor = Checked ? this.ItemConfig.CheckedBackColor : this.BackColor;

            if (Data != null && !string.IsNullOrEmpty(_ccfg.DisplayMember))
            {
                // An empty data value falls back to the configured default. decimal.Parse throws
                // on text that is not a number in the current culture.
                string valStr = Microsoft.Common.Entity.GetValue<string>(Data, _ccfg.DisplayMember);
                if (string.IsNullOrEmpty(valStr))
                {
                    valStr = _ccfg.NumericConfig.DefaultValue.ToString();
                }
                decimal val = decimal.Parse(valStr);
                // An out-of-range value shows as 0, or the nearest limit to 0 when 0 is itself out
                // of range; for example 150 with a maximum of 99 and a minimum of 0 shows 0.
                if (val > num.NumericBox.Maximum || val < num.NumericBox.Minimum)
                {
                    val = Math.Min(Math.Max(0, num.NumericBox.Minimum), num.NumericBox.Maximum);
                }
                num.NumericBox.Value = val;
            }

            //绘制数字显示框,用于自绘修改

            if (BeforeDrawContent != null)
            {
                DrawEventArgs e = new DrawEventArgs();
                e.Type = ContentType.NumericAddSub;
                e.IsCancel = false;
                e.Content = num;
                e.Config = _ccfg;

                BeforeDrawContent(this, e);
                // Cancelling only hides the child, and nothing in this method makes it visible
                // again on later paints.
                if (e.IsCancel)
                {
                    num.Visible = false;
                }
            }
            num.Refresh();
            num.NumericBox.IsIgnoreValueChanged = false;

            IsProcessing = false;
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="_g"></param>
        protected virtual void DrawBorder(Graphics _g)
        {
            Rectangle rect = this.icc;
            // The border is orange while the mouse is over the item, otherwise the configured line
            // color. The frame is drawn one pixel up and left of icc, with the same size.
            Pen penBorder = this.IsIn ? new Pen(Color.Orange, 1) : new Pen(this.ItemConfig.BorderLineColor);
            Rectangle rectFrame = new Rectangle(icc.Left - 1, rect.Top - 1, rect.Width, rect.Height);
            _g.DrawRectangle(penBorder, rectFrame);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 计算item子项的区域
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_text"></param>
        /// <returns></returns>
        private Rectangle GetArea(Graphics _g, ContentItemConfig _ccfg, string _text = null)
        {
            Rectangle rect_cr = this.icc;//项内容的区域
            Padding padding = this.ItemConfig.Padding;
            Padding pItem = _ccfg.Padding;
            // Text items measure their text, while pictures and numeric items use the configured
            // Width and Height.
            SizeF size;
            if (_text != null)
            {
                size = GetTextSize(_g, _ccfg, _text);
            }
            else
            {
                size = new SizeF(_ccfg.Width, _ccfg.Height);
            }

            int ox = 0, oy = 0;
            // The width includes the icons the label will draw, counted as each icon's width plus
            // 4.
            int cw = (int)size.Width + this.GetItemIconsWidth(_ccfg);
            int ch = (int)size.Height;
            // Block padding is added only at the start of a line or column, where the cursor is
            // zero. Later items on the same line get only their own padding.
            int spaceX = OX == 0 ? padding.Left + pItem.Left : pItem.Left;
            int spaceY = OY == 0 ? padding.Top + pItem.Top : pItem.Top;

            switch (_ccfg.Dock)
            {
                // Top spans the full content width and ends the line: OX returns to 0 and OY
                // becomes this item's bottom. For example, with icc top 5, padding top 3 and text
                // height 20, oy is 8 and OY becomes 28. Indent applies only when the item shows no
                // number itself.
                case ContentItemDockStyle.Top:
                    int indent = _ccfg.IsShowNo ? 0 : Indent;
                    ox = rect_cr.Left + OX + spaceX + indent + _ccfg.OffsetX;
                    oy = rect_cr.Top + OY + spaceY + _ccfg.OffsetY;
                    cw = rect_cr.Width - spaceX - padding.Right - pItem.Right;
                    OX = 0;
                    OY = oy + (int)size.Height;
                    break;
                // Float_Left places items side by side, starting at OX. Its y is only the padding
                // plus OY, and OffsetX counts only for left alignment.
                case ContentItemDockStyle.Float_Left:
                    indent = (OX == 0) ? Indent : 0;
                    int offsetX = _ccfg.TextHorizontalAlign == TextHorizontalAlign.Left ? _ccfg.OffsetX : 0;
                    ox = rect_cr.Left + spaceX + OX + indent + offsetX;
                    oy = spaceY + OY;
                    // Auto fill takes what remains of icc after the fixed widths minus 10; for
                    // example, 195 minus 120 minus 10 gives 65. A right-aligned item with a Width
                    // uses Width minus OffsetX. Otherwise the measured width is used, or Width
                    // minus OffsetX when Width is set.
                    if (_ccfg.IsAutoFillWidth)
                    {
                        cw = this.icc.Width - this.GetFixedWidth() - 10;
                    }
                    else if (_ccfg.TextHorizontalAlign == TextHorizontalAlign.Right && _ccfg.Width > 0)
                    {
                        cw = _ccfg.Width - _ccfg.OffsetX;
                    }
                    else
                    {
                        cw = _ccfg.Width == 0 ? (int)size.Width : _ccfg.Width - _ccfg.OffsetX;
                    }
                    ch = (int)size.Height;

                    // A break-line item ends the row like Top does. Otherwise OX moves to this
                    // item's right edge, or to ox plus the full Width when right-aligned, so the
                    // next float item follows it.
                    if (_ccfg.IsBreakLine)
                    {
                        OX = 0;
                        OY = oy + (int)size.Height;
                    }
                    else if (_ccfg.Width > 0 && _ccfg.TextHorizontalAlign == TextHorizontalAlign.Right)
                    {
                        OX = ox + _ccfg.Width;
                    }
                    else if (_ccfg.Width == 0)
                    {
                        OX = ox + cw;
                    }
                    else
                    {
                        OX = ox + cw;
                    }
                    break;
                case ContentItemDockStyle.Bottom_Right:
                    // Anchored to the lower right of icc with small fixed nudges, without moving
                    // the cursor. For icc 195 by 100 and a 50 by 20 item, ox is 147 and oy is 85.
                    ox = rect_cr.Width - cw + 2 + _ccfg.OffsetX;
                    oy = rect_cr.Height - ch + 5 + _ccfg.OffsetY;
                    cw += 2;
                    break;
            }

            // The height is clipped so the area ends within icc's height and never goes negative.
            // In the example above, 85 plus 20 exceeds 100, so ch becomes 15.
            if ((oy + ch) > rect_cr.Height)
            {
                ch = rect_cr.Height - oy;
            }
            if (ch < 0)
            {
                ch = 0;
            }

            return new Rectangle(ox, oy, cw, ch);
        }

        /// <summary>
        /// 设置图片
        /// </summary>
        /// <param name="_ccfg"></param>
        private void SetPicture(ContentItemConfig _ccfg)
        {
            if (Data != null)
            {
                // A picture named by a file is loaded once per name and path; the previous one is
                // disposed.
                string name = Entity.GetValue<object>(Data, _ccfg.DisplayMember) as string;
                // A value that is missing or not a string gives no key. Such pictures are fetched
                // from GraphicsTool on every paint and are neither cached nor disposed here.
                string key = name == null ? null : _ccfg.PicturePath + "|" + name;
                if (key == null || key != m_fileImageKey)
                {
                    m_image = GraphicsTool.GetImageByData(Data, _ccfg.DisplayMember, _ccfg.PicturePath);
                    if (key != null)
                    {
                        if (m_fileImage != null) m_fileImage.Dispose();
                        m_fileImage = m_image;
                        m_fileImageKey = key;
                    }
                }
                else
                {
                    // For the same path and name, the cached image is reused without reloading.
                    m_image = m_fileImage;
                }
            }
            // When Data is null, m_image keeps whatever the last call left, and it falls back to
            // the resource only when that is null too.
            if (m_image == null)
            {
                m_image = Microsoft.WinControls.Properties.Resources.noPicture;
            }
        }

        /// <summary>
        /// 保存数值
        /// </summary>
        /// <param name="sender"></param>
        private void SaveNumericBoxValue(object sender)
        {
            // sender must be a NumericUpDownUC whose Config is a ContentItemConfig. Its Value goes
            // to the data member named by DisplayMember, and nothing is saved when Data or the
            // member is missing.
            NumericUpDownUC num = sender as NumericUpDownUC;
            ContentItemConfig cfg = num.Config as ContentItemConfig;
            //保存文本框的内容到绑定对象
            if (Data != null && !string.IsNullOrEmpty(cfg.DisplayMember))
            {
                //更新到对象
                Entity.SetProperty(Data, cfg.DisplayMember, num.Value);
            }
        }

        /// <summary>
        /// 绘制Label文本
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_rect"></param>
        /// <param name="_text"></param>
        private void DrawLabel_Text(Graphics _g, ContentItemConfig _ccfg, Rectangle _rect, string _text)
        {
            // Items other than Top get a fill of the item color at alpha 160 behind the text.
            if (_ccfg.Dock != ContentItemDockStyle.Top)
            {
                //绘制文本背景
                Color workAreaColor = Checked ? this.ItemConfig.CheckedBackColor : this.ItemConfig.BackColor;
                SolidBrush semiTransBrushItemBack = new SolidBrush(Color.FromArgb(160, workAreaColor.R, workAreaColor.G, workAreaColor.B));
                _g.FillRectangle(semiTransBrushItemBack, _rect);
            }

            //绘制文本
            Font font = _ccfg.Font == null ? this.Font : _ccfg.Font;
            SolidBrush sb = new SolidBrush(_ccfg.Color);

            //设置y从中间开始绘制
            Rectangle rectLabel = _rect;
            // Middle alignment moves only Y, down by half the free height. Width and height stay
            // the same, so the rectangle can reach below _rect.
            if (_ccfg.TextVerticalAlign == TextVerticalAlign.Middle)
            {
                rectLabel.Y = _rect.Top + this.GetTextMiddleY(_g, _rect, font, _text);
                rectLabel.X = _rect.Left;
                rectLabel.Width = _rect.Width;
                rectLabel.Height = _rect.Height;
            }
            int dx = rectLabel.Left;
            int dy = rectLabel.Top;

            rectLabel = new Rectangle(dx, dy, rectLabel.Width, rectLabel.Height);//设置文本框的Width后,会导致画图区域扩大
            StringFormat format = GraphicsTool.ConvertToFormat(_ccfg.TextHorizontalAlign);

            if (BeforeDrawContent != null)
            {
                DrawEventArgs e = new DrawEventArgs();
                e.Type = ContentType.Text;
                e.IsCancel = false;
                e.Bounds = rectLabel;
                e.Brush = sb;
                e.Font = font;
                e.TextFomrat = format;
                e.Content = _text;
                e.Config = _ccfg;

                BeforeDrawContent(this, e);

                // With the hook set, the text, font, brush, bounds and format all come from the
                // event args, so the hook can replace any of them.
                if (!e.IsCancel)
                {
                    _g.DrawString(e.Content.ToString(), e.Font, e.Brush, e.Bounds, e.TextFomrat);
                }
            }
            else
            {
                _g.DrawString(_text, font, sb, rectLabel, format);
            }
        }

        /// <summary>
        /// 绘制图标
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_rect"></param>
        /// <param name="_text"></param>
        private void DrawLabel_Icons(Graphics _g, ContentItemConfig _ccfg, Rectangle _rect, string _text)
        {
            // Icon keys come from the IconMember value as a comma-separated list. Keys not found
            // in IconList are skipped and take no space.
            if ((Data == null) || string.IsNullOrEmpty(_ccfg.IconMember) || IconList == null) return;

            string iconKeys = Microsoft.Common.Entity.GetValue<string>(Data, _ccfg.IconMember);
            if (string.IsNullOrEmpty(iconKeys)) return;

            //从对象中刷新图标
            Font font = _ccfg.Font == null ? this.Font : _ccfg.Font;
            SizeF size = _g.MeasureString(_text, font);

            int x = _rect.X;
            if (_ccfg.IconAlign == IconAlign.Tail)
            {
                // Tail icons start 2 pixels after the measured text width.
                x += (int)size.Width + 2;
            }

            string[] keys = iconKeys.Split(',');
            foreach (string key in keys)
            {
                if (IconList.Images.ContainsKey(key))
                {
                    Image img = IconList.Images[key];
                    // Each icon is centred vertically in the label rectangle and drawn at its
                    // natural size. The hook instead sees a fixed 20 by 20 Bounds at the same
                    // spot, of which only the origin is used.
                    int y = _rect.Y + ((_rect.Height - img.Height) / 2);
                    int w = img.Width;
                    if (BeforeDrawContent != null)
                    {
                        DrawEventArgs e = new DrawEventArgs();
                        e.Type = ContentType.Icon;
                        e.IsCancel = false;
                        e.Bounds = new Rectangle(x, y, 20, 20);
                        e.Content = img;
                        e.Config = _ccfg;

                        BeforeDrawContent(this, e);

                        if (!e.IsCancel && e.Content != null)
                        {
                            _g.DrawImage(e.Content as Image, e.Bounds.X, e.Bounds.Y);
                        }
                    }
                    else if (img != null)
                    {
                        _g.DrawImage(img, x, y);
                    }

                    // Advances by the icon width plus a 4 pixel gap, the same step
                    // GetItemIconsWidth counts.
                    x += (w + 4);
                }
            }
        }

        /// <summary>
        /// 获取要在Label中绘制的文本
        /// </summary>
        /// <param name="g"></param>
        /// <param name="ccfg"></param>
        /// <returns></returns>
        private string GetLabelText(Graphics g, ContentItemConfig ccfg)
        {
            // An empty or missing value gives an empty label, even when a prefix or numbering is
            // configured.
            string txt = Entity.GetValue<string>(Data, ccfg.DisplayMember);
            if (string.IsNullOrEmpty(txt)) return "";

            // With Format set, numeric text is reformatted; for example, 12.5 with format 0.00
            // gives 12.50. Text that does not parse is kept as it was.
            if (!string.IsNullOrEmpty(ccfg.Format))
            {
                try
                {
                    txt = decimal.Parse(txt).ToString(ccfg.Format);
                }
                catch { }
            }
            txt = (ccfg.Prefix == null ? "" : ccfg.Prefix) + txt;

            if (string.IsNullOrEmpty(txt)) return "";

            if (!string.IsNullOrEmpty(ccfg.Tail))
            {
                txt += "元";
            }

            // The shown number is one-based: Index 2 with the text Tea gives 3.Tea.
            if (ccfg.IsShowNo)
            {
                txt = ((this.Index + 1) + ".") + txt;
            }
            return txt;
        }

        /// <summary>
        /// 获取显示图标的宽度
        /// </summary>
        /// <returns></returns>
        private int GetItemIconsWidth(ContentItemConfig _ccfg)
        {
            // Uses the same key list and the same step of width plus 4 as DrawLabel_Icons, so
            // measured and drawn widths agree. Two 16 pixel icons give 40.
            if ((Data == null) || string.IsNullOrEmpty(_ccfg.IconMember) || IconList == null) return 0;

            string iconKeys = Microsoft.Common.Entity.GetValue<string>(Data, _ccfg.IconMember);
            if (string.IsNullOrEmpty(iconKeys)) return 0;

            string[] keys = iconKeys.Split(',');
            int width = 0;
            foreach (string key in keys)
            {
                if (IconList.Images.ContainsKey(key))
                {
                    Image img = IconList.Images[key];
                    width += (img.Width + 4);
                }
            }
            return width;
        }

        /// <summary>
        /// 重绘子控件
        /// </summary>
        private void RefreshChild()
        {
            // Only numeric children are stored in m_activeItems, and their button background
            // follows the checked color.
            DefaultViewItemConfig cfg = this.ItemConfig;
            Color blockColor = Checked ? cfg.CheckedBackColor : cfg.BackColor;
            foreach (Control ctl in m_activeItems.Values)
            {
                if (ctl is NumericUpDownUC)
                {
                    NumericUpDownUC num = ctl as NumericUpDownUC;
                    num.ButtonBackColor = blockColor;
                    num.Refresh();
                }
            }
        }

        /// <summary>
        /// 获取文本垂直方向居中绘制的部分Y坐标
        /// 如果文本高度大于绘制区域,则返回0
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_rect"></param>
        /// <param name="_font"></param>
        /// <param name="_text"></param>
        /// <returns></returns>
        private int GetTextMiddleY(Graphics _g, Rectangle _rect, Font _font, string _text)
        {
            // The text is measured wrapped to the rectangle width. For a 30 pixel high rectangle
            // and 18 pixel high text, this returns 6.
            SizeF size = _g.MeasureString(_text, _font, _rect.Width);
            if (_rect.Height > size.Height)
            {
                double d = (_rect.Height - size.Height) / 2;
                return (int)d;
            }
            return 0;
        }

        /// <summary>
        /// 获取影响宽度的内容宽度
        /// </summary>
        /// <returns></returns>
        private int GetFixedWidth()
        {
            // Sums the configured Width of every content item not set to auto fill, including zero
            // widths and items on other lines.
            int width = 0;
            ContentLabelCollection ccfgs = this.ItemConfig.ContentItems;
            foreach (ContentItemConfig e in ccfgs)
            {
                if (!e.IsAutoFillWidth)
                {
                    width += e.Width;
                }
            }
            return width;
        }

        /// <summary>
        /// 获取对应ccfg的文本大小
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="_ccfg"></param>
        /// <param name="_text"></param>
        /// <returns></returns>
        public SizeF GetTextSize(Graphics _g, ContentItemConfig _ccfg, string _text)
        {
            Rectangle rect_cr = this.icc;//项内容的区域
            Font font = _ccfg.Font == null ? this.Font : _ccfg.Font;
            // Text wraps at icc width minus 4, and 2 pixels are added to the measured width.
            SizeF size = _g.MeasureString(_text, font, rect_cr.Width - 4);

            size.Width = size.Width + 2;
            // Without auto size, the height becomes the configured height, or all of icc when that
            // is zero. The width is raised to the configured width when that is larger; for
            // example, text 40 wide with Width 120 gives 120.
            if (!_ccfg.IsAutoSize)
            {
                size.Height = _ccfg.Height == 0 ? this.icc.Height : _ccfg.Height;

                //检查文本
                if (_ccfg.Width > size.Width)
                {
                    size.Width = _ccfg.Width;
                }
            }

            return size;
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer defaults give a 200 by 105 item with font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PictureViewItem";
            this.Size = new Size(200, 105);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
