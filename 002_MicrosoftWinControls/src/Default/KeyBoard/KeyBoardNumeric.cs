/*
 * Implements an on-screen numeric keypad user control: a 4x4 table of panels, each filled by a
 * label whose Tag holds the key's value ("0"–"9", "00", ".", "-", "delete", "enter", "clear").
 * Every label forwards click, paint, mouse-down and mouse-up to inherited handlers. On load,
 * RefreshFace restyles each key panel and stores its style and colour in the panel's Tag as
 * TagData.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Microsoft.WinControls.Default.KeyBoard
{
    /// <summary>
    /// KeyBoardNumeric 数字键盘
    /// </summary>
    public class KeyBoardNumeric : KeyBoardBase
    {
     
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tbl;
        private Panel keySub;
        private Panel keyDot;
        private Panel key0;
        private Panel key00;
        private Panel keyEnter;
        private Panel key9;
        private Panel key8;
        private Panel key7;
        private Panel key6;
        private Panel key5;
        private Panel key4;
        private Panel keyClear;
        private Panel key3;
        private Panel key2;
        private Panel key1;
        private Label kdot;
        private Label k0;
        private Label k00;
        private Label k9;
        private Label k8;
        private Label k7;
        private Label k6;
        private Label k5;
        private Label k4;
        private Label k3;
        private Label k2;
        private Label k1;
        private Panel keyDelete;
        public Label ksub;
        public Label kenter;
        public Label kdelete;
        public Label kclear;

        public KeyBoardNumeric()
        {
            InitializeComponent();
            if (kdelete.Image != null)
            {
                // The delete key's image is swapped once, at construction, for a copy with a
                // transparent background.
                kdelete.Image = Microsoft.WinControls.Common.GraphicsTool.GetTransparentBackgroundImage((kdelete.Image as Bitmap));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Styling runs only after base loading, so the key colours and styles are applied when
            // the control first appears.
            this.RefreshFace();
        }

        private void key_click(object sender, EventArgs e)
        {
            KeyClick(sender, e);
        }

        private void key_paint(object sender, PaintEventArgs e)
        {
            KeyPaint(sender, e);
        }

        protected void key_mouseDown(object sender, MouseEventArgs e)
        {
           this.keyMouseDown(sender, e);
        }

        protected void key_mouseUp(object sender, MouseEventArgs e)
        {
            this.keyMouseUp(sender, e);
        }

        override public void RefreshFace()
        {
            // The table takes the control's BackColor, so the gaps left by key margins show that
            // colour.
            tbl.BackColor = this.BackColor;
            
            foreach (Control k in tbl.Controls)
            {
                if (k is Panel)
                {
                    // This filters to key panels; a name must be longer than "key", so "key0"
                    // passes and a bare "key" would not.
                    if (k.Name.Length > 3 && k.Name.Substring(0, 3) == "key")
                    {
                        Panel ctl = (k as Panel);
                        // On the first refresh Tag is null, so the shared KeyStyle and
                        // KeyBackColor are used; afterwards ordinary keys keep the style and
                        // colour stored in their TagData.
                        KeyBoardStyle KStyle = ctl.Tag == null ? this.KeyStyle : (ctl.Tag as TagData).Style;
                        Color KColor = ctl.Tag == null ? this.KeyBackColor : (ctl.Tag as TagData).BackColor;
                        // The margin applies on every side, so a KeySpace of 2 leaves a 4-pixel
                        // gap between neighbouring keys.
                        ctl.Margin = new Padding(this.KeySpace);
                        //按键附件属性
                        switch (ctl.Name.ToLower())
                        {
                            // The delete and enter keys re-read their dedicated style and colours
                            // on every refresh, overriding any stored TagData.
                            case "keydelete":
                                KStyle = KeyDeleteStyle;
                                ctl.ForeColor = KeyDeleteForeColor;
                                ctl.Tag = new TagData() { Style = KStyle, BackColor = KeyDeleteBackColor };
                                break;
                            case "keyenter":
                                KStyle = KeyConfirmStyle;
                                ctl.ForeColor = KeyConfirmForeColor;
                                ctl.Tag = new TagData() { Style = KStyle, BackColor = KeyConfirmBackColor };
                                break;
                            default:
                                ctl.Tag = new TagData() { Style = KStyle, BackColor = KColor };
                                break;
                        }
                        // The style is applied only after the panel's Tag is updated.
                        SetKeyStyle(ctl, KStyle);
                    }
                }
            }
        }

        /// <summary>
        /// 回收资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计

        /// <summary>
        /// 组件初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.tbl = new System.Windows.Forms.TableLayoutPanel();
            this.keyDelete = new System.Windows.Forms.Panel();
            this.kdelete = new System.Windows.Forms.Label();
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
            this.keyEnter = new System.Windows.Forms.Panel();
            this.kenter = new System.Windows.Forms.Label();
            this.keySub = new System.Windows.Forms.Panel();
            this.ksub = new System.Windows.Forms.Label();
            this.keyClear = new System.Windows.Forms.Panel();
            this.kclear = new System.Windows.Forms.Label();
            this.tbl.SuspendLayout();
            this.keyDelete.SuspendLayout();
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
            this.keyEnter.SuspendLayout();
            this.keySub.SuspendLayout();
            this.keyClear.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl
            // 
            this.tbl.ColumnCount = 4;
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl.Controls.Add(this.keyDelete, 3, 1);
            this.tbl.Controls.Add(this.keyDot, 2, 3);
            this.tbl.Controls.Add(this.key0, 1, 3);
            this.tbl.Controls.Add(this.key00, 0, 3);
            this.tbl.Controls.Add(this.key6, 2, 1);
            this.tbl.Controls.Add(this.key5, 1, 1);
            this.tbl.Controls.Add(this.key4, 0, 1);
            this.tbl.Controls.Add(this.keyEnter, 3, 3);
            this.tbl.Controls.Add(this.keySub, 3, 0);
            this.tbl.Controls.Add(this.keyClear, 3, 2);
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
            this.tbl.Size = new System.Drawing.Size(358, 283);
            this.tbl.TabIndex = 1;
            // 
            // keyDelete
            // 
            this.keyDelete.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.keyDelete.Controls.Add(this.kdelete);

            this.keyDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDelete.Location = new System.Drawing.Point(267, 70);
            this.keyDelete.Margin = new System.Windows.Forms.Padding(0);
            this.keyDelete.Name = "keyDelete";
            this.keyDelete.Size = new System.Drawing.Size(91, 70);
            this.keyDelete.TabIndex = 16;
            // 
            // kdelete
            // 
            this.kdelete.BackColor = System.Drawing.Color.Transparent;
            this.kdelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdelete.Image = global::Microsoft.WinControls.Properties.Resources.deleteWhite;
            this.kdelete.Location = new System.Drawing.Point(0, 0);
            this.kdelete.Name = "kdelete";
            this.kdelete.Size = new System.Drawing.Size(91, 70);
            this.kdelete.TabIndex = 1;
            this.kdelete.Tag = "delete";
            this.kdelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.kdelete.Click += new EventHandler(key_click);
            this.kdelete.Paint += new PaintEventHandler(key_paint);
            this.kdelete.MouseDown += new MouseEventHandler(key_mouseDown);
            this.kdelete.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // keyDot
            // 
            this.keyDot.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.keyDot.Controls.Add(this.kdot);

            this.keyDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDot.Location = new System.Drawing.Point(178, 210);
            this.keyDot.Margin = new System.Windows.Forms.Padding(0);
            this.keyDot.Name = "keyDot";
            this.keyDot.Size = new System.Drawing.Size(89, 73);
            this.keyDot.TabIndex = 14;
            // 
            // kdot
            // 
            this.kdot.BackColor = System.Drawing.Color.Transparent;
            this.kdot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdot.Location = new System.Drawing.Point(0, 0);
            this.kdot.Name = "kdot";
            this.kdot.Size = new System.Drawing.Size(89, 73);
            this.kdot.TabIndex = 1;
            this.kdot.Tag = ".";
            this.kdot.Text = ".";
            this.kdot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.kdot.Click += new EventHandler(key_click);
            this.kdot.Paint += new PaintEventHandler(key_paint);
            this.kdot.MouseDown += new MouseEventHandler(key_mouseDown);
            this.kdot.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key0
            // 
            this.key0.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key0.Controls.Add(this.k0);

            this.key0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key0.Location = new System.Drawing.Point(89, 210);
            this.key0.Margin = new System.Windows.Forms.Padding(0);
            this.key0.Name = "key0";
            this.key0.Size = new System.Drawing.Size(89, 73);
            this.key0.TabIndex = 13;

            // 
            // k0
            // 
            this.k0.BackColor = System.Drawing.Color.Transparent;
            this.k0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k0.Location = new System.Drawing.Point(0, 0);
            this.k0.Name = "k0";
            this.k0.Size = new System.Drawing.Size(89, 73);
            this.k0.TabIndex = 1;
            this.k0.Tag = "0";
            this.k0.Text = "0";
            this.k0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k0.Click += new EventHandler(key_click);
            this.k0.Paint += new PaintEventHandler(key_paint);
            this.k0.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k0.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key00
            // 
            this.key00.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key00.Controls.Add(this.k00);

            this.key00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key00.Location = new System.Drawing.Point(0, 210);
            this.key00.Margin = new System.Windows.Forms.Padding(0);
            this.key00.Name = "key00";
            this.key00.Size = new System.Drawing.Size(89, 73);
            this.key00.TabIndex = 12;
            // 
            // k00
            // 
            this.k00.BackColor = System.Drawing.Color.Transparent;
            this.k00.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k00.Location = new System.Drawing.Point(0, 0);
            this.k00.Name = "k00";
            this.k00.Size = new System.Drawing.Size(89, 73);
            this.k00.TabIndex = 1;
            this.k00.Tag = "00";
            this.k00.Text = "00";
            this.k00.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k00.Click += new EventHandler(key_click);
            this.k00.Paint += new PaintEventHandler(key_paint);
            this.k00.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k00.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key9
            // 
            this.key9.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key9.Controls.Add(this.k9);

            this.key9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key9.Location = new System.Drawing.Point(178, 0);
            this.key9.Margin = new System.Windows.Forms.Padding(0);
            this.key9.Name = "key9";
            this.key9.Size = new System.Drawing.Size(89, 70);
            this.key9.TabIndex = 10;
            // 
            // k9
            // 
            this.k9.BackColor = System.Drawing.Color.Transparent;
            this.k9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k9.Location = new System.Drawing.Point(0, 0);
            this.k9.Name = "k9";
            this.k9.Size = new System.Drawing.Size(89, 70);
            this.k9.TabIndex = 1;
            this.k9.Tag = "9";
            this.k9.Text = "9";
            this.k9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k9.Click += new EventHandler(key_click);
            this.k9.Paint += new PaintEventHandler(key_paint);
            this.k9.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k9.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key8
            // 
            this.key8.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key8.Controls.Add(this.k8);

            this.key8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key8.Location = new System.Drawing.Point(89, 0);
            this.key8.Margin = new System.Windows.Forms.Padding(0);
            this.key8.Name = "key8";
            this.key8.Size = new System.Drawing.Size(89, 70);
            this.key8.TabIndex = 9;
            // 
            // k8
            // 
            this.k8.BackColor = System.Drawing.Color.Transparent;
            this.k8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k8.Location = new System.Drawing.Point(0, 0);
            this.k8.Name = "k8";
            this.k8.Size = new System.Drawing.Size(89, 70);
            this.k8.TabIndex = 1;
            this.k8.Tag = "8";
            this.k8.Text = "8";
            this.k8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k8.Click += new EventHandler(key_click);
            this.k8.Paint += new PaintEventHandler(key_paint);
            this.k8.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k8.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key7
            // 
            this.key7.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key7.Controls.Add(this.k7);

            this.key7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key7.Location = new System.Drawing.Point(0, 0);
            this.key7.Margin = new System.Windows.Forms.Padding(0);
            this.key7.Name = "key7";
            this.key7.Size = new System.Drawing.Size(89, 70);
            this.key7.TabIndex = 8;
            // 
            // k7
            // 
            this.k7.BackColor = System.Drawing.Color.Transparent;
            this.k7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k7.Location = new System.Drawing.Point(0, 0);
            this.k7.Name = "k7";
            this.k7.Size = new System.Drawing.Size(89, 70);
            this.k7.TabIndex = 1;
            this.k7.Tag = "7";
            this.k7.Text = "7";
            this.k7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k7.Click += new EventHandler(key_click);
            this.k7.Paint += new PaintEventHandler(key_paint);
            this.k7.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k7.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key6
            // 
            this.key6.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key6.Controls.Add(this.k6);

            this.key6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key6.Location = new System.Drawing.Point(178, 70);
            this.key6.Margin = new System.Windows.Forms.Padding(0);
            this.key6.Name = "key6";
            this.key6.Size = new System.Drawing.Size(89, 70);
            this.key6.TabIndex = 6;
            // 
            // k6
            // 
            this.k6.BackColor = System.Drawing.Color.Transparent;
            this.k6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k6.Location = new System.Drawing.Point(0, 0);
            this.k6.Name = "k6";
            this.k6.Size = new System.Drawing.Size(89, 70);
            this.k6.TabIndex = 1;
            this.k6.Tag = "6";
            this.k6.Text = "6";
            this.k6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k6.Click += new EventHandler(key_click);
            this.k6.Paint += new PaintEventHandler(key_paint);
            this.k6.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k6.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key5
            // 
            this.key5.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key5.Controls.Add(this.k5);

            this.key5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key5.Location = new System.Drawing.Point(89, 70);
            this.key5.Margin = new System.Windows.Forms.Padding(0);
            this.key5.Name = "key5";
            this.key5.Size = new System.Drawing.Size(89, 70);
            this.key5.TabIndex = 5;
            // 
            // k5
            // 
            this.k5.BackColor = System.Drawing.Color.Transparent;
            this.k5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k5.Location = new System.Drawing.Point(0, 0);
            this.k5.Name = "k5";
            this.k5.Size = new System.Drawing.Size(89, 70);
            this.k5.TabIndex = 1;
            this.k5.Tag = "5";
            this.k5.Text = "5";
            this.k5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k5.Click += new EventHandler(key_click);
            this.k5.Paint += new PaintEventHandler(key_paint);
            this.k5.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k5.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key4
            // 
            this.key4.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key4.Controls.Add(this.k4);

            this.key4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key4.Location = new System.Drawing.Point(0, 70);
            this.key4.Margin = new System.Windows.Forms.Padding(0);
            this.key4.Name = "key4";
            this.key4.Size = new System.Drawing.Size(89, 70);
            this.key4.TabIndex = 4;
            // 
            // k4
            // 
            this.k4.BackColor = System.Drawing.Color.Transparent;
            this.k4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k4.Location = new System.Drawing.Point(0, 0);
            this.k4.Name = "k4";
            this.k4.Size = new System.Drawing.Size(89, 70);
            this.k4.TabIndex = 1;
            this.k4.Tag = "4";
            this.k4.Text = "4";
            this.k4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k4.Click += new EventHandler(key_click);
            this.k4.Paint += new PaintEventHandler(key_paint);
            this.k4.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k4.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key3
            // 
            this.key3.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key3.Controls.Add(this.k3);

            this.key3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key3.Location = new System.Drawing.Point(178, 140);
            this.key3.Margin = new System.Windows.Forms.Padding(0);
            this.key3.Name = "key3";
            this.key3.Size = new System.Drawing.Size(89, 70);
            this.key3.TabIndex = 2;
            // 
            // k3
            // 
            this.k3.BackColor = System.Drawing.Color.Transparent;
            this.k3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k3.Location = new System.Drawing.Point(0, 0);
            this.k3.Name = "k3";
            this.k3.Size = new System.Drawing.Size(89, 70);
            this.k3.TabIndex = 1;
            this.k3.Tag = "3";
            this.k3.Text = "3";
            this.k3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k3.Click += new EventHandler(key_click);
            this.k3.Paint += new PaintEventHandler(key_paint);
            this.k3.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k3.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key2
            // 
            this.key2.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key2.Controls.Add(this.k2);

            this.key2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key2.Location = new System.Drawing.Point(89, 140);
            this.key2.Margin = new System.Windows.Forms.Padding(0);
            this.key2.Name = "key2";
            this.key2.Size = new System.Drawing.Size(89, 70);
            this.key2.TabIndex = 1;
            // 
            // k2
            // 
            this.k2.BackColor = System.Drawing.Color.Transparent;
            this.k2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k2.Location = new System.Drawing.Point(0, 0);
            this.k2.Name = "k2";
            this.k2.Size = new System.Drawing.Size(89, 70);
            this.k2.TabIndex = 1;
            this.k2.Tag = "2";
            this.k2.Text = "2";
            this.k2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k2.Click += new EventHandler(key_click);
            this.k2.Paint += new PaintEventHandler(key_paint);
            this.k2.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k2.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // key1
            // 
            this.key1.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.key1.Controls.Add(this.k1);

            this.key1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key1.Location = new System.Drawing.Point(0, 140);
            this.key1.Margin = new System.Windows.Forms.Padding(0);
            this.key1.Name = "key1";
            this.key1.Size = new System.Drawing.Size(89, 70);
            this.key1.TabIndex = 0;
            // 
            // k1
            // 
            this.k1.BackColor = System.Drawing.Color.Transparent;
            this.k1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k1.Location = new System.Drawing.Point(0, 0);
            this.k1.Name = "k1";
            this.k1.Size = new System.Drawing.Size(89, 70);
            this.k1.TabIndex = 0;
            this.k1.Tag = "1";
            this.k1.Text = "1";
            this.k1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.k1.Click += new EventHandler(key_click);
            this.k1.Paint += new PaintEventHandler(key_paint);
            this.k1.MouseDown += new MouseEventHandler(key_mouseDown);
            this.k1.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // keyEnter
            // 
            this.keyEnter.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.keyEnter.Controls.Add(this.kenter);

            this.keyEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyEnter.Location = new System.Drawing.Point(267, 210);
            this.keyEnter.Margin = new System.Windows.Forms.Padding(0);
            this.keyEnter.Name = "keyEnter";
            this.keyEnter.Size = new System.Drawing.Size(91, 73);
            this.keyEnter.TabIndex = 11;
            // 
            // kenter
            // 
            this.kenter.BackColor = System.Drawing.Color.Transparent;
            this.kenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kenter.Location = new System.Drawing.Point(0, 0);
            this.kenter.Name = "kenter";
            this.kenter.Size = new System.Drawing.Size(91, 73);
            this.kenter.TabIndex = 1;
            this.kenter.Tag = "enter";
            this.kenter.Text = "确定";
            this.kenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.kenter.Click += new EventHandler(key_click);
            this.kenter.Paint += new PaintEventHandler(key_paint);
            this.kenter.MouseDown += new MouseEventHandler(key_mouseDown);
            this.kenter.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // keySub
            // 
            this.keySub.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.keySub.Controls.Add(this.ksub);

            this.keySub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keySub.Location = new System.Drawing.Point(267, 0);
            this.keySub.Margin = new System.Windows.Forms.Padding(0);
            this.keySub.Name = "keySub";
            this.keySub.Size = new System.Drawing.Size(91, 70);
            this.keySub.TabIndex = 15;
            // 
            // ksub
            // 
            this.ksub.BackColor = System.Drawing.Color.Transparent;
            this.ksub.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ksub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ksub.Location = new System.Drawing.Point(0, 0);
            this.ksub.Name = "ksub";
            this.ksub.Size = new System.Drawing.Size(91, 70);
            this.ksub.TabIndex = 1;
            this.ksub.Tag = "-";
            this.ksub.Text = "-";
            this.ksub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.ksub.Click += new EventHandler(key_click);
            this.ksub.Paint += new PaintEventHandler(key_paint);
            this.ksub.MouseDown += new MouseEventHandler(key_mouseDown);
            this.ksub.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // keyClear
            // 
            this.keyClear.BackgroundImageLayout = ImageLayout.Stretch;
            //---控件加入容器
            this.keyClear.Controls.Add(this.kclear);
           
            this.keyClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyClear.Location = new System.Drawing.Point(267, 140);
            this.keyClear.Margin = new System.Windows.Forms.Padding(0);
            this.keyClear.Name = "keyClear";
            this.keyClear.Size = new System.Drawing.Size(91, 70);
            this.keyClear.TabIndex = 3;
            // 
            // kclear
            // 
            this.kclear.BackColor = System.Drawing.Color.Transparent;
            this.kclear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kclear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kclear.Location = new System.Drawing.Point(0, 0);
            this.kclear.Name = "kclear";
            this.kclear.Size = new System.Drawing.Size(91, 70);
            this.kclear.TabIndex = 1;
            this.kclear.Tag = "clear";
            this.kclear.Text = "清除";
            this.kclear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //按键事件
            this.kclear.Click += new EventHandler(key_click);
            this.kclear.Paint += new PaintEventHandler(key_paint);
            this.kclear.MouseDown += new MouseEventHandler(key_mouseDown);
            this.kclear.MouseUp += new MouseEventHandler(key_mouseUp);
            // 
            // KeyBoardNumeric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tbl);
            this.Name = "KeyBoardNumeric";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(364, 289);
            this.tbl.ResumeLayout(false);
            this.keyDelete.ResumeLayout(false);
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
            this.keyEnter.ResumeLayout(false);
            this.keySub.ResumeLayout(false);
            this.keyClear.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
