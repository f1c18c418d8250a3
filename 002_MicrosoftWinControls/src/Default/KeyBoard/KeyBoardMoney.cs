/*
 * Builds an on-screen amount keypad as a 5×4 grid: digit keys, a "00" key and a dot in the first
 * three columns, ¥100/¥50/¥20/¥10 keys in the fourth, and minus, delete, clear and Enter in the
 * last. Each key is a Panel filling its cell, holding a Label whose string Tag (such as "10" or
 * "delete") marks the key. Every label's click, paint and mouse events go to the base class
 * handlers. On load, RefreshFace walks the grid's panels and stores a TagData style and back color
 * on each one before handing it to SetKeyStyle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// 货币面值键盘
    /// </summary>
    public class KeyBoardMoney : KeyBoardBase
    {
        #region 定义组件 
        private System.ComponentModel.IContainer components;
        #endregion 定义组件

        /// <summary>
        /// The three money-key settings below are read only by RefreshFace, and only for panels
        /// whose names start with "keym".
        /// </summary>
        private KeyBoardStyle m_keyMoneyStyle = KeyBoardStyle.LightRed;
        private System.Drawing.Color m_keyMoneyForeColor = System.Drawing.Color.White;
        private System.Drawing.Color m_keyMoneyBackColor = System.Drawing.Color.Empty;

        public KeyBoardMoney()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent because kdelete is created there; the null check
            // skips the transparency conversion if the label has no image.
            if (this.kdelete.Image != null)
            {
                this.kdelete.Image = (System.Drawing.Image)Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage(this.kdelete.Image as System.Drawing.Bitmap);
            }
        }

        /// <summary>
        /// 设置金额按钮颜色
        /// </summary>
        [Description("金额按钮颜色"), Category("Appearance")]
        public System.Drawing.Color KeyMoneyForeColor
        {
            get { return m_keyMoneyForeColor; }
            // The setter only stores the value, so a change shows up at the next RefreshFace,
            // either on load or through an explicit call.
            set 
            {
                m_keyMoneyForeColor = value;
            }
        }

        /// <summary>
        /// 设置金额按钮背景颜色
        /// </summary>
        [Description("金额按钮背景颜色"), Category("Appearance")]
        public System.Drawing.Color KeyMoneyBackColor
        {
            get { return m_keyMoneyBackColor; }
            set
            {
                m_keyMoneyBackColor = value;
                
            }
        }

        /// <summary>
        /// 金额按钮风格
        /// </summary>
        [Description("金额按钮风格"), Category("Appearance")]
        public KeyBoardStyle KeyMoneyStyle
        {
            get { return m_keyMoneyStyle; }
            set { m_keyMoneyStyle = value; }
        }

        #region Overrides
        /// <summary>
        /// 重载Form.OnLoad方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Styles are applied here rather than in the constructor, so property values set after
            // construction are already in place.
            this.RefreshFace();
        }

        /// <summary>
        /// Every key label shares these four handlers, which pass the sender label straight to the
        /// base class.
        /// </summary>
        private void key_click(object sender, EventArgs e)
        {
            this.KeyClick(sender, e);
        }

        private void key_paint(object sender, PaintEventArgs e)
        {
            this.KeyPaint(sender, e);
        }

        protected void key_mouseDown(object sender, MouseEventArgs e)
        {
            keyMouseDown(sender, e);
        }

        protected void key_mouseUp(object sender, MouseEventArgs e)
        {
            keyMouseUp(sender, e);
        }

        /// <summary>
        /// 刷新键盘样式
        /// </summary>
        public override void RefreshFace()
        {
            this.tbl.BackColor = this.BackColor;

            foreach (Control c in this.tbl.Controls)
            {
                if (c is Panel)
                {
                    // A name longer than three characters keeps both Substring calls in range:
                    // (0,3) here and (0,4) below.
                    if (c.Name.Length > 3)
                    {
                        if (c.Name.Substring(0, 3) == "key")
                        {
                            Panel key = c as Panel;
                            // A panel's Tag is null only before its first refresh; after that the
                            // stored TagData wins over KeyStyle and KeyBackColor.
                            System.Drawing.Color IfBackColor = key.Tag == null ? this.KeyBackColor : ((TagData)key.Tag).BackColor;
                            KeyBoardStyle style = key.Tag == null ? this.KeyStyle : ((TagData)key.Tag).Style;
                            key.Margin = new Padding(this.KeySpace);

                            // Four characters separate the money keys from the rest: "keym10"
                            // gives "keym", while "key5" gives "key5" and goes to the last branch.
                            string head=key.Name.Substring(0, 4);
                            if (head == "keym")//金额按钮
                            {
                                style=this.KeyMoneyStyle;
                                key.ForeColor = this.KeyMoneyForeColor;
                                key.Tag = new TagData { Style = style,BackColor=this.KeyMoneyBackColor };
                            }
                            else if (key.Name.ToLower() == "keydelete")//删除按钮
                            {
                                style = this.KeyDeleteStyle;
                                key.ForeColor = this.KeyDeleteForeColor;
                                key.Tag = new TagData { Style = style, BackColor = this.KeyDeleteBackColor };
                            }
                            else if (key.Name.ToLower()== "keyenter")
                            {
                                style = this.KeyConfirmStyle;
                                key.ForeColor = this.KeyConfirmForeColor;
                                key.Tag = new TagData { Style = style, BackColor = this.KeyConfirmBackColor };
                            }
                            else
                            {
                                // Digit, dot, minus and clear panels keep their earlier style,
                                // while the money, delete and Enter panels are restyled from their
                                // properties on every refresh.
                                key.Tag = new TagData { Style = style, BackColor = IfBackColor };
                            }
                            this.SetKeyStyle(key, style);
                        }
                    }
                }
            }
        }

        #endregion
        #region 对象块

        /// <summary>
        /// 清除使用资源.释放对象池
        /// </summary>
        /// <param name="disposing">是否释放对象池</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion 对象块


        #region Component 设计器生成的代码
        /// <summary>
        /// Every column has a 20% width and every row a 25% height, so the keys resize with the
        /// control.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tbl;
        private Panel keySub;
        private Panel keyDot;
        private Label kdot;
        private Panel key0;
        private Label k0;
        private Panel key00;
        private Label k00;
        private Panel keyEnter;
        private Panel key9;
        private Label k9;
        private Panel key8;
        private Label k8;
        private Panel key7;
        private Label k7;
        private Panel key6;
        private Label k6;
        private Panel key5;
        private Label k5;
        private Panel key4;
        private Label k4;
        private Panel keyClear;
        private Panel key3;
        private Label k3;
        private Panel key2;
        private Label k2;
        private Panel key1;
        private Label k1;
        private Panel keym10;
        private Label km10;
        private Panel keym20;
        private Label km20;
        private Panel keym50;
        private Label km50;
        private Panel keym100;
        private Label km100;
        private Panel keyDelete;
        /// <summary>
        /// These four labels are public, unlike the digit and money labels.
        /// </summary>
        public Label ksub;
        public Label kenter;
        public Label kclear;
        public Label kdelete;

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.tbl = new System.Windows.Forms.TableLayoutPanel();
            this.keyDelete = new System.Windows.Forms.Panel();
            this.kdelete = new System.Windows.Forms.Label();
            this.keym10 = new System.Windows.Forms.Panel();
            this.km10 = new System.Windows.Forms.Label();
            this.keym20 = new System.Windows.Forms.Panel();
            this.km20 = new System.Windows.Forms.Label();
            this.keym50 = new System.Windows.Forms.Panel();
            this.km50 = new System.Windows.Forms.Label();
            this.keyDot = new System.Windows.Forms.Panel();
            this.kdot = new System.Windows.Forms.Label();
            this.key0 = new System.Windows.Forms.Panel();
            this.k0 = new System.Windows.Forms.Label();
            this.key00 = new System.Windows.Forms.Panel();
            this.k00 = new System.Windows.Forms.Label();
            this.key9 = new System.Windows.Forms.Panel();
            this.k9 = new System.Windows.Forms.Label();
            this.key8 = new System.Windows.Forms.Panel();
            this.k8 = new System.Windows.Forms.Label();
            this.key7 = new System.Windows.Forms.Panel();
            this.k7 = new System.Windows.Forms.Label();
            this.key6 = new System.Windows.Forms.Panel();
            this.k6 = new System.Windows.Forms.Label();
            this.key5 = new System.Windows.Forms.Panel();
            this.k5 = new System.Windows.Forms.Label();
            this.key4 = new System.Windows.Forms.Panel();
            this.k4 = new System.Windows.Forms.Label();
            this.key3 = new System.Windows.Forms.Panel();
            this.k3 = new System.Windows.Forms.Label();
            this.key2 = new System.Windows.Forms.Panel();
            this.k2 = new System.Windows.Forms.Label();
            this.key1 = new System.Windows.Forms.Panel();
            this.k1 = new System.Windows.Forms.Label();
            this.keym100 = new System.Windows.Forms.Panel();
            this.km100 = new System.Windows.Forms.Label();
            this.keyEnter = new System.Windows.Forms.Panel();
            this.kenter = new System.Windows.Forms.Label();
            this.keySub = new System.Windows.Forms.Panel();
            this.ksub = new System.Windows.Forms.Label();
            this.keyClear = new System.Windows.Forms.Panel();
            this.kclear = new System.Windows.Forms.Label();
            this.tbl.SuspendLayout();
            this.keyDelete.SuspendLayout();
            this.keym10.SuspendLayout();
            this.keym20.SuspendLayout();
            this.keym50.SuspendLayout();
            this.keyDot.SuspendLayout();
            this.key0.SuspendLayout();
            this.key00.SuspendLayout();
            this.key9.SuspendLayout();
            this.key8.SuspendLayout();
            this.key7.SuspendLayout();
            this.key6.SuspendLayout();
            this.key5.SuspendLayout();
            this.key4.SuspendLayout();
            this.key3.SuspendLayout();
            this.key2.SuspendLayout();
            this.key1.SuspendLayout();
            this.keym100.SuspendLayout();
            this.keyEnter.SuspendLayout();
            this.keySub.SuspendLayout();
            this.keyClear.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl
            // 
            this.tbl.ColumnCount = 5;
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbl.Controls.Add(this.keyDelete, 4, 1);
            this.tbl.Controls.Add(this.keym10, 3, 3);
            this.tbl.Controls.Add(this.keym20, 3, 2);
            this.tbl.Controls.Add(this.keym50, 3, 1);
            this.tbl.Controls.Add(this.keyDot, 2, 3);
            this.tbl.Controls.Add(this.key0, 1, 3);
            this.tbl.Controls.Add(this.key00, 0, 3);
            this.tbl.Controls.Add(this.key6, 2, 1);
            this.tbl.Controls.Add(this.key5, 1, 1);
            this.tbl.Controls.Add(this.key4, 0, 1);
            this.tbl.Controls.Add(this.keym100, 3, 0);
            this.tbl.Controls.Add(this.keyEnter, 4, 3);
            this.tbl.Controls.Add(this.keySub, 4, 0);
            this.tbl.Controls.Add(this.keyClear, 4, 2);
            this.tbl.Controls.Add(this.key3, 2, 2);
            this.tbl.Controls.Add(this.key9, 2, 0);
            this.tbl.Controls.Add(this.key2, 1, 2);
            this.tbl.Controls.Add(this.key8, 1, 0);
            this.tbl.Controls.Add(this.key1, 0, 2);
            this.tbl.Controls.Add(this.key7, 0, 0);
            this.tbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl.Location = new System.Drawing.Point(3, 3);
            this.tbl.Margin = new System.Windows.Forms.Padding(0);
            this.tbl.Name = "tbl";
            this.tbl.RowCount = 4;
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl.Size = new System.Drawing.Size(318, 238);
            this.tbl.TabIndex = 2;
            // 
            // keyDelete
            // 
            this.keyDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyDelete.Controls.Add(this.kdelete);
            this.keyDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDelete.Location = new System.Drawing.Point(252, 59);
            this.keyDelete.Margin = new System.Windows.Forms.Padding(0);
            this.keyDelete.Name = "keyDelete";
            this.keyDelete.Size = new System.Drawing.Size(66, 59);
            this.keyDelete.TabIndex = 19;
            // 
            // kdelete
            // 
            this.kdelete.BackColor = System.Drawing.Color.Transparent;
            this.kdelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdelete.Image = global::Microsoft.WinControls.Properties.Resources.deleteWhite;
            this.kdelete.Location = new System.Drawing.Point(0, 0);
            this.kdelete.Name = "kdelete";
            this.kdelete.Size = new System.Drawing.Size(66, 59);
            this.kdelete.TabIndex = 1;
            this.kdelete.Tag = "delete";
            this.kdelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kdelete.Click += new System.EventHandler(this.key_click);
            this.kdelete.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kdelete.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kdelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keym10
            // 
            this.keym10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keym10.Controls.Add(this.km10);
            this.keym10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keym10.Location = new System.Drawing.Point(189, 177);
            this.keym10.Margin = new System.Windows.Forms.Padding(0);
            this.keym10.Name = "keym10";
            this.keym10.Size = new System.Drawing.Size(63, 61);
            this.keym10.TabIndex = 17;
            // 
            // km10
            // 
            this.km10.BackColor = System.Drawing.Color.Transparent;
            this.km10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.km10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.km10.Location = new System.Drawing.Point(0, 0);
            this.km10.Name = "km10";
            this.km10.Size = new System.Drawing.Size(63, 61);
            this.km10.TabIndex = 0;
            this.km10.Tag = "10";
            this.km10.Text = "¥10";
            this.km10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.km10.Click += new System.EventHandler(this.key_click);
            this.km10.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.km10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.km10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keym20
            // 
            this.keym20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keym20.Controls.Add(this.km20);
            this.keym20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keym20.Location = new System.Drawing.Point(189, 118);
            this.keym20.Margin = new System.Windows.Forms.Padding(0);
            this.keym20.Name = "keym20";
            this.keym20.Size = new System.Drawing.Size(63, 59);
            this.keym20.TabIndex = 17;
            // 
            // km20
            // 
            this.km20.BackColor = System.Drawing.Color.Transparent;
            this.km20.Cursor = System.Windows.Forms.Cursors.Hand;
            this.km20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.km20.Location = new System.Drawing.Point(0, 0);
            this.km20.Name = "km20";
            this.km20.Size = new System.Drawing.Size(63, 59);
            this.km20.TabIndex = 0;
            this.km20.Tag = "20";
            this.km20.Text = "¥20";
            this.km20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.km20.Click += new System.EventHandler(this.key_click);
            this.km20.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.km20.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.km20.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keym50
            // 
            this.keym50.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keym50.Controls.Add(this.km50);
            this.keym50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keym50.Location = new System.Drawing.Point(189, 59);
            this.keym50.Margin = new System.Windows.Forms.Padding(0);
            this.keym50.Name = "keym50";
            this.keym50.Size = new System.Drawing.Size(63, 59);
            this.keym50.TabIndex = 17;
            // 
            // km50
            // 
            this.km50.BackColor = System.Drawing.Color.Transparent;
            this.km50.Cursor = System.Windows.Forms.Cursors.Hand;
            this.km50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.km50.Location = new System.Drawing.Point(0, 0);
            this.km50.Name = "km50";
            this.km50.Size = new System.Drawing.Size(63, 59);
            this.km50.TabIndex = 0;
            this.km50.Tag = "50";
            this.km50.Text = "¥50";
            this.km50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.km50.Click += new System.EventHandler(this.key_click);
            this.km50.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.km50.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.km50.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyDot
            // 
            this.keyDot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyDot.Controls.Add(this.kdot);
            this.keyDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDot.Location = new System.Drawing.Point(126, 177);
            this.keyDot.Margin = new System.Windows.Forms.Padding(0);
            this.keyDot.Name = "keyDot";
            this.keyDot.Size = new System.Drawing.Size(63, 61);
            this.keyDot.TabIndex = 14;
            // 
            // kdot
            // 
            this.kdot.BackColor = System.Drawing.Color.Transparent;
            this.kdot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdot.Location = new System.Drawing.Point(0, 0);
            this.kdot.Name = "kdot";
            this.kdot.Size = new System.Drawing.Size(63, 61);
            this.kdot.TabIndex = 1;
            this.kdot.Tag = ".";
            this.kdot.Text = ".";
            this.kdot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kdot.Click += new System.EventHandler(this.key_click);
            this.kdot.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kdot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kdot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key0
            // 
            this.key0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key0.Controls.Add(this.k0);
            this.key0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key0.Location = new System.Drawing.Point(63, 177);
            this.key0.Margin = new System.Windows.Forms.Padding(0);
            this.key0.Name = "key0";
            this.key0.Size = new System.Drawing.Size(63, 61);
            this.key0.TabIndex = 13;
            // 
            // k0
            // 
            this.k0.BackColor = System.Drawing.Color.Transparent;
            this.k0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k0.Location = new System.Drawing.Point(0, 0);
            this.k0.Name = "k0";
            this.k0.Size = new System.Drawing.Size(63, 61);
            this.k0.TabIndex = 1;
            this.k0.Tag = "0";
            this.k0.Text = "0";
            this.k0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k0.Click += new System.EventHandler(this.key_click);
            this.k0.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key00
            // 
            this.key00.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key00.Controls.Add(this.k00);
            this.key00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key00.Location = new System.Drawing.Point(0, 177);
            this.key00.Margin = new System.Windows.Forms.Padding(0);
            this.key00.Name = "key00";
            this.key00.Size = new System.Drawing.Size(63, 61);
            this.key00.TabIndex = 12;
            // 
            // k00
            // 
            this.k00.BackColor = System.Drawing.Color.Transparent;
            this.k00.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k00.Location = new System.Drawing.Point(0, 0);
            this.k00.Name = "k00";
            this.k00.Size = new System.Drawing.Size(63, 61);
            this.k00.TabIndex = 1;
            this.k00.Tag = "00";
            this.k00.Text = "00";
            this.k00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k00.Click += new System.EventHandler(this.key_click);
            this.k00.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k00.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k00.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key9
            // 
            this.key9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key9.Controls.Add(this.k9);
            this.key9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key9.Location = new System.Drawing.Point(126, 0);
            this.key9.Margin = new System.Windows.Forms.Padding(0);
            this.key9.Name = "key9";
            this.key9.Size = new System.Drawing.Size(63, 59);
            this.key9.TabIndex = 10;
            // 
            // k9
            // 
            this.k9.BackColor = System.Drawing.Color.Transparent;
            this.k9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k9.Location = new System.Drawing.Point(0, 0);
            this.k9.Name = "k9";
            this.k9.Size = new System.Drawing.Size(63, 59);
            this.k9.TabIndex = 1;
            this.k9.Tag = "9";
            this.k9.Text = "9";
            this.k9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k9.Click += new System.EventHandler(this.key_click);
            this.k9.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key8
            // 
            this.key8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key8.Controls.Add(this.k8);
            this.key8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key8.Location = new System.Drawing.Point(63, 0);
            this.key8.Margin = new System.Windows.Forms.Padding(0);
            this.key8.Name = "key8";
            this.key8.Size = new System.Drawing.Size(63, 59);
            this.key8.TabIndex = 9;
            // 
            // k8
            // 
            this.k8.BackColor = System.Drawing.Color.Transparent;
            this.k8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k8.Location = new System.Drawing.Point(0, 0);
            this.k8.Name = "k8";
            this.k8.Size = new System.Drawing.Size(63, 59);
            this.k8.TabIndex = 1;
            this.k8.Tag = "8";
            this.k8.Text = "8";
            this.k8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k8.Click += new System.EventHandler(this.key_click);
            this.k8.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key7
            // 
            this.key7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key7.Controls.Add(this.k7);
            this.key7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key7.Location = new System.Drawing.Point(0, 0);
            this.key7.Margin = new System.Windows.Forms.Padding(0);
            this.key7.Name = "key7";
            this.key7.Size = new System.Drawing.Size(63, 59);
            this.key7.TabIndex = 8;
            // 
            // k7
            // 
            this.k7.BackColor = System.Drawing.Color.Transparent;
            this.k7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k7.Location = new System.Drawing.Point(0, 0);
            this.k7.Name = "k7";
            this.k7.Size = new System.Drawing.Size(63, 59);
            this.k7.TabIndex = 1;
            this.k7.Tag = "7";
            this.k7.Text = "7";
            this.k7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k7.Click += new System.EventHandler(this.key_click);
            this.k7.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key6
            // 
            this.key6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key6.Controls.Add(this.k6);
            this.key6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key6.Location = new System.Drawing.Point(126, 59);
            this.key6.Margin = new System.Windows.Forms.Padding(0);
            this.key6.Name = "key6";
            this.key6.Size = new System.Drawing.Size(63, 59);
            this.key6.TabIndex = 6;
            // 
            // k6
            // 
            this.k6.BackColor = System.Drawing.Color.Transparent;
            this.k6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k6.Location = new System.Drawing.Point(0, 0);
            this.k6.Name = "k6";
            this.k6.Size = new System.Drawing.Size(63, 59);
            this.k6.TabIndex = 1;
            this.k6.Tag = "6";
            this.k6.Text = "6";
            this.k6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k6.Click += new System.EventHandler(this.key_click);
            this.k6.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key5
            // 
            this.key5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key5.Controls.Add(this.k5);
            this.key5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key5.Location = new System.Drawing.Point(63, 59);
            this.key5.Margin = new System.Windows.Forms.Padding(0);
            this.key5.Name = "key5";
            this.key5.Size = new System.Drawing.Size(63, 59);
            this.key5.TabIndex = 5;
            // 
            // k5
            // 
            this.k5.BackColor = System.Drawing.Color.Transparent;
            this.k5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k5.Location = new System.Drawing.Point(0, 0);
            this.k5.Name = "k5";
            this.k5.Size = new System.Drawing.Size(63, 59);
            this.k5.TabIndex = 1;
            this.k5.Tag = "5";
            this.k5.Text = "5";
            this.k5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k5.Click += new System.EventHandler(this.key_click);
            this.k5.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key4
            // 
            this.key4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key4.Controls.Add(this.k4);
            this.key4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key4.Location = new System.Drawing.Point(0, 59);
            this.key4.Margin = new System.Windows.Forms.Padding(0);
            this.key4.Name = "key4";
            this.key4.Size = new System.Drawing.Size(63, 59);
            this.key4.TabIndex = 4;
            // 
            // k4
            // 
            this.k4.BackColor = System.Drawing.Color.Transparent;
            this.k4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k4.Location = new System.Drawing.Point(0, 0);
            this.k4.Name = "k4";
            this.k4.Size = new System.Drawing.Size(63, 59);
            this.k4.TabIndex = 1;
            this.k4.Tag = "4";
            this.k4.Text = "4";
            this.k4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k4.Click += new System.EventHandler(this.key_click);
            this.k4.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key3
            // 
            this.key3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key3.Controls.Add(this.k3);
            this.key3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key3.Location = new System.Drawing.Point(126, 118);
            this.key3.Margin = new System.Windows.Forms.Padding(0);
            this.key3.Name = "key3";
            this.key3.Size = new System.Drawing.Size(63, 59);
            this.key3.TabIndex = 2;
            // 
            // k3
            // 
            this.k3.BackColor = System.Drawing.Color.Transparent;
            this.k3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k3.Location = new System.Drawing.Point(0, 0);
            this.k3.Name = "k3";
            this.k3.Size = new System.Drawing.Size(63, 59);
            this.k3.TabIndex = 1;
            this.k3.Tag = "3";
            this.k3.Text = "3";
            this.k3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k3.Click += new System.EventHandler(this.key_click);
            this.k3.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key2
            // 
            this.key2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key2.Controls.Add(this.k2);
            this.key2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key2.Location = new System.Drawing.Point(63, 118);
            this.key2.Margin = new System.Windows.Forms.Padding(0);
            this.key2.Name = "key2";
            this.key2.Size = new System.Drawing.Size(63, 59);
            this.key2.TabIndex = 1;
            // 
            // k2
            // 
            this.k2.BackColor = System.Drawing.Color.Transparent;
            this.k2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k2.Location = new System.Drawing.Point(0, 0);
            this.k2.Name = "k2";
            this.k2.Size = new System.Drawing.Size(63, 59);
            this.k2.TabIndex = 1;
            this.k2.Tag = "2";
            this.k2.Text = "2";
            this.k2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k2.Click += new System.EventHandler(this.key_click);
            this.k2.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key1
            // 
            this.key1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key1.Controls.Add(this.k1);
            this.key1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key1.Location = new System.Drawing.Point(0, 118);
            this.key1.Margin = new System.Windows.Forms.Padding(0);
            this.key1.Name = "key1";
            this.key1.Size = new System.Drawing.Size(63, 59);
            this.key1.TabIndex = 0;
            // 
            // k1
            // 
            this.k1.BackColor = System.Drawing.Color.Transparent;
            this.k1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k1.Location = new System.Drawing.Point(0, 0);
            this.k1.Name = "k1";
            this.k1.Size = new System.Drawing.Size(63, 59);
            this.k1.TabIndex = 0;
            this.k1.Tag = "1";
            this.k1.Text = "1";
            this.k1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k1.Click += new System.EventHandler(this.key_click);
            this.k1.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keym100
            // 
            this.keym100.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keym100.Controls.Add(this.km100);
            this.keym100.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keym100.Location = new System.Drawing.Point(189, 0);
            this.keym100.Margin = new System.Windows.Forms.Padding(0);
            this.keym100.Name = "keym100";
            this.keym100.Size = new System.Drawing.Size(63, 59);
            this.keym100.TabIndex = 16;
            // 
            // km100
            // 
            this.km100.BackColor = System.Drawing.Color.Transparent;
            this.km100.Cursor = System.Windows.Forms.Cursors.Hand;
            this.km100.Dock = System.Windows.Forms.DockStyle.Fill;
            this.km100.Location = new System.Drawing.Point(0, 0);
            this.km100.Name = "km100";
            this.km100.Size = new System.Drawing.Size(63, 59);
            this.km100.TabIndex = 0;
            this.km100.Tag = "100";
            this.km100.Text = "¥100";
            this.km100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.km100.Click += new System.EventHandler(this.key_click);
            this.km100.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.km100.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.km100.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyEnter
            // 
            this.keyEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyEnter.Controls.Add(this.kenter);
            this.keyEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyEnter.Location = new System.Drawing.Point(252, 177);
            this.keyEnter.Margin = new System.Windows.Forms.Padding(0);
            this.keyEnter.Name = "keyEnter";
            this.keyEnter.Size = new System.Drawing.Size(66, 61);
            this.keyEnter.TabIndex = 11;
            // 
            // kenter
            // 
            this.kenter.BackColor = System.Drawing.Color.Transparent;
            this.kenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kenter.Location = new System.Drawing.Point(0, 0);
            this.kenter.Name = "kenter";
            this.kenter.Size = new System.Drawing.Size(66, 61);
            this.kenter.TabIndex = 1;
            this.kenter.Tag = "enter";
            this.kenter.Text = "Enter";
            this.kenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kenter.Click += new System.EventHandler(this.key_click);
            this.kenter.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kenter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kenter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keySub
            // 
            this.keySub.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keySub.Controls.Add(this.ksub);
            this.keySub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keySub.Location = new System.Drawing.Point(252, 0);
            this.keySub.Margin = new System.Windows.Forms.Padding(0);
            this.keySub.Name = "keySub";
            this.keySub.Size = new System.Drawing.Size(66, 59);
            this.keySub.TabIndex = 15;
            // 
            // ksub
            // 
            this.ksub.BackColor = System.Drawing.Color.Transparent;
            this.ksub.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ksub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ksub.Location = new System.Drawing.Point(0, 0);
            this.ksub.Name = "ksub";
            this.ksub.Size = new System.Drawing.Size(66, 59);
            this.ksub.TabIndex = 1;
            this.ksub.Tag = "-";
            this.ksub.Text = "-";
            this.ksub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ksub.Click += new System.EventHandler(this.key_click);
            this.ksub.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ksub.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ksub.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyClear
            // 
            this.keyClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyClear.Controls.Add(this.kclear);
            this.keyClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyClear.Location = new System.Drawing.Point(252, 118);
            this.keyClear.Margin = new System.Windows.Forms.Padding(0);
            this.keyClear.Name = "keyClear";
            this.keyClear.Size = new System.Drawing.Size(66, 59);
            this.keyClear.TabIndex = 3;
            // 
            // kclear
            // 
            this.kclear.BackColor = System.Drawing.Color.Transparent;
            this.kclear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kclear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kclear.Location = new System.Drawing.Point(0, 0);
            this.kclear.Name = "kclear";
            this.kclear.Size = new System.Drawing.Size(66, 59);
            this.kclear.TabIndex = 1;
            this.kclear.Tag = "clear";
            this.kclear.Text = "清除";
            this.kclear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kclear.Click += new System.EventHandler(this.key_click);
            this.kclear.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kclear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kclear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // KeyBoardMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbl);
            this.Name = "KeyBoardMoney";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(324, 244);
            this.tbl.ResumeLayout(false);
            this.keyDelete.ResumeLayout(false);
            this.keym10.ResumeLayout(false);
            this.keym20.ResumeLayout(false);
            this.keym50.ResumeLayout(false);
            this.keyDot.ResumeLayout(false);
            this.key0.ResumeLayout(false);
            this.key00.ResumeLayout(false);
            this.key9.ResumeLayout(false);
            this.key8.ResumeLayout(false);
            this.key7.ResumeLayout(false);
            this.key6.ResumeLayout(false);
            this.key5.ResumeLayout(false);
            this.key4.ResumeLayout(false);
            this.key3.ResumeLayout(false);
            this.key2.ResumeLayout(false);
            this.key1.ResumeLayout(false);
            this.keym100.ResumeLayout(false);
            this.keyEnter.ResumeLayout(false);
            this.keySub.ResumeLayout(false);
            this.keyClear.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }  
}
