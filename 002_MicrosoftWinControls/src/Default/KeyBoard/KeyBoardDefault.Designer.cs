namespace Microsoft.WinControls.Default.KeyBoard
{
    public partial class KeyBoardDefault
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblcc = new System.Windows.Forms.TableLayoutPanel();
            this.tbl3 = new System.Windows.Forms.TableLayoutPanel();
            this.keynb = new System.Windows.Forms.Panel();
            this.kb = new System.Windows.Forms.Label();
            this.keyEnter = new System.Windows.Forms.Panel();
            this.kenter = new System.Windows.Forms.Label();
            this.keyn = new System.Windows.Forms.Panel();
            this.kn = new System.Windows.Forms.Label();
            this.keym = new System.Windows.Forms.Panel();
            this.km = new System.Windows.Forms.Label();
            this.keyv = new System.Windows.Forms.Panel();
            this.kv = new System.Windows.Forms.Label();
            this.keyz = new System.Windows.Forms.Panel();
            this.kz = new System.Windows.Forms.Label();
            this.keyCollapse = new System.Windows.Forms.Panel();
            this.kcollapse = new System.Windows.Forms.Label();
            this.keyc = new System.Windows.Forms.Panel();
            this.kc = new System.Windows.Forms.Label();
            this.keyx = new System.Windows.Forms.Panel();
            this.kx = new System.Windows.Forms.Label();
            this.key0 = new System.Windows.Forms.Panel();
            this.k0 = new System.Windows.Forms.Label();
            this.key1 = new System.Windows.Forms.Panel();
            this.k1 = new System.Windows.Forms.Label();
            this.key2 = new System.Windows.Forms.Panel();
            this.k2 = new System.Windows.Forms.Label();
            this.key3 = new System.Windows.Forms.Panel();
            this.k3 = new System.Windows.Forms.Label();
            this.tbl2 = new System.Windows.Forms.TableLayoutPanel();
            this.keyh = new System.Windows.Forms.Panel();
            this.kh = new System.Windows.Forms.Label();
            this.keyg = new System.Windows.Forms.Panel();
            this.kg = new System.Windows.Forms.Label();
            this.keyj = new System.Windows.Forms.Panel();
            this.kj = new System.Windows.Forms.Label();
            this.keyl = new System.Windows.Forms.Panel();
            this.jl = new System.Windows.Forms.Label();
            this.keyk = new System.Windows.Forms.Panel();
            this.kk = new System.Windows.Forms.Label();
            this.keya = new System.Windows.Forms.Panel();
            this.ka = new System.Windows.Forms.Label();
            this.keyCAPSLOCK = new System.Windows.Forms.Panel();
            this.kCAPSLOCK = new System.Windows.Forms.Label();
            this.keys = new System.Windows.Forms.Panel();
            this.ks = new System.Windows.Forms.Label();
            this.keyf = new System.Windows.Forms.Panel();
            this.kf = new System.Windows.Forms.Label();
            this.keyd = new System.Windows.Forms.Panel();
            this.kd = new System.Windows.Forms.Label();
            this.key4 = new System.Windows.Forms.Panel();
            this.k4 = new System.Windows.Forms.Label();
            this.keyDot = new System.Windows.Forms.Panel();
            this.kdot = new System.Windows.Forms.Label();
            this.key5 = new System.Windows.Forms.Panel();
            this.k5 = new System.Windows.Forms.Label();
            this.key6 = new System.Windows.Forms.Panel();
            this.k6 = new System.Windows.Forms.Label();
            this.tbl1 = new System.Windows.Forms.TableLayoutPanel();
            this.keyu = new System.Windows.Forms.Panel();
            this.ku = new System.Windows.Forms.Label();
            this.keyy = new System.Windows.Forms.Panel();
            this.ky = new System.Windows.Forms.Label();
            this.keyi = new System.Windows.Forms.Panel();
            this.ki = new System.Windows.Forms.Label();
            this.keyp = new System.Windows.Forms.Panel();
            this.kp = new System.Windows.Forms.Label();
            this.keyo = new System.Windows.Forms.Panel();
            this.ko = new System.Windows.Forms.Label();
            this.keyw = new System.Windows.Forms.Panel();
            this.kw = new System.Windows.Forms.Label();
            this.keyq = new System.Windows.Forms.Panel();
            this.kq = new System.Windows.Forms.Label();
            this.keye = new System.Windows.Forms.Panel();
            this.ke = new System.Windows.Forms.Label();
            this.keyt = new System.Windows.Forms.Panel();
            this.kt = new System.Windows.Forms.Label();
            this.keyr = new System.Windows.Forms.Panel();
            this.kr = new System.Windows.Forms.Label();
            this.keyDelete = new System.Windows.Forms.Panel();
            this.kdelete = new System.Windows.Forms.Label();
            this.key7 = new System.Windows.Forms.Panel();
            this.k7 = new System.Windows.Forms.Label();
            this.key8 = new System.Windows.Forms.Panel();
            this.k8 = new System.Windows.Forms.Label();
            this.key9 = new System.Windows.Forms.Panel();
            this.k9 = new System.Windows.Forms.Label();
            this.tblcc.SuspendLayout();
            this.tbl3.SuspendLayout();
            this.keynb.SuspendLayout();
            this.keyEnter.SuspendLayout();
            this.keyn.SuspendLayout();
            this.keym.SuspendLayout();
            this.keyv.SuspendLayout();
            this.keyz.SuspendLayout();
            this.keyCollapse.SuspendLayout();
            this.keyc.SuspendLayout();
            this.keyx.SuspendLayout();
            this.key0.SuspendLayout();
            this.key1.SuspendLayout();
            this.key2.SuspendLayout();
            this.key3.SuspendLayout();
            this.tbl2.SuspendLayout();
            this.keyh.SuspendLayout();
            this.keyg.SuspendLayout();
            this.keyj.SuspendLayout();
            this.keyl.SuspendLayout();
            this.keyk.SuspendLayout();
            this.keya.SuspendLayout();
            this.keyCAPSLOCK.SuspendLayout();
            this.keys.SuspendLayout();
            this.keyf.SuspendLayout();
            this.keyd.SuspendLayout();
            this.key4.SuspendLayout();
            this.keyDot.SuspendLayout();
            this.key5.SuspendLayout();
            this.key6.SuspendLayout();
            this.tbl1.SuspendLayout();
            this.keyu.SuspendLayout();
            this.keyy.SuspendLayout();
            this.keyi.SuspendLayout();
            this.keyp.SuspendLayout();
            this.keyo.SuspendLayout();
            this.keyw.SuspendLayout();
            this.keyq.SuspendLayout();
            this.keye.SuspendLayout();
            this.keyt.SuspendLayout();
            this.keyr.SuspendLayout();
            this.keyDelete.SuspendLayout();
            this.key7.SuspendLayout();
            this.key8.SuspendLayout();
            this.key9.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblcc
            // 
            this.tblcc.ColumnCount = 1;
            this.tblcc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblcc.Controls.Add(this.tbl3, 0, 2);
            this.tblcc.Controls.Add(this.tbl2, 0, 1);
            this.tblcc.Controls.Add(this.tbl1, 0, 0);
            this.tblcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblcc.Location = new System.Drawing.Point(3, 3);
            this.tblcc.Name = "tblcc";
            this.tblcc.RowCount = 3;
            this.tblcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblcc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblcc.Size = new System.Drawing.Size(894, 194);
            this.tblcc.TabIndex = 2;
            // 
            // tbl3
            // 
            this.tbl3.ColumnCount = 14;
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.904897F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.007315F));
            this.tbl3.Controls.Add(this.keynb, 0, 0);
            this.tbl3.Controls.Add(this.keyEnter, 8, 0);
            this.tbl3.Controls.Add(this.keyn, 0, 0);
            this.tbl3.Controls.Add(this.keym, 0, 0);
            this.tbl3.Controls.Add(this.keyv, 0, 0);
            this.tbl3.Controls.Add(this.keyz, 0, 0);
            this.tbl3.Controls.Add(this.keyCollapse, 0, 0);
            this.tbl3.Controls.Add(this.keyc, 0, 0);
            this.tbl3.Controls.Add(this.keyx, 0, 0);
            this.tbl3.Controls.Add(this.key0, 10, 0);
            this.tbl3.Controls.Add(this.key1, 11, 0);
            this.tbl3.Controls.Add(this.key2, 12, 0);
            this.tbl3.Controls.Add(this.key3, 13, 0);
            this.tbl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl3.Location = new System.Drawing.Point(0, 128);
            this.tbl3.Margin = new System.Windows.Forms.Padding(0);
            this.tbl3.Name = "tbl3";
            this.tbl3.RowCount = 1;
            this.tbl3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl3.Size = new System.Drawing.Size(894, 66);
            this.tbl3.TabIndex = 5;
            // 
            // keynb
            // 
            this.keynb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keynb.Controls.Add(this.kb);
            this.keynb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keynb.Location = new System.Drawing.Point(327, 0);
            this.keynb.Margin = new System.Windows.Forms.Padding(0);
            this.keynb.Name = "keynb";
            this.keynb.Size = new System.Drawing.Size(62, 66);
            this.keynb.TabIndex = 23;
            // 
            // kb
            // 
            this.kb.BackColor = System.Drawing.Color.Transparent;
            this.kb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kb.Location = new System.Drawing.Point(0, 0);
            this.kb.Name = "kb";
            this.kb.Size = new System.Drawing.Size(62, 66);
            this.kb.TabIndex = 1;
            this.kb.Tag = "b";
            this.kb.Text = "b";
            this.kb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kb.Click += new System.EventHandler(this.key_click);
            this.kb.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyEnter
            // 
            this.keyEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbl3.SetColumnSpan(this.keyEnter, 2);
            this.keyEnter.Controls.Add(this.kenter);
            this.keyEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyEnter.Location = new System.Drawing.Point(513, 0);
            this.keyEnter.Margin = new System.Windows.Forms.Padding(0);
            this.keyEnter.Name = "keyEnter";
            this.keyEnter.Size = new System.Drawing.Size(124, 66);
            this.keyEnter.TabIndex = 11;
            // 
            // kenter
            // 
            this.kenter.BackColor = System.Drawing.Color.Transparent;
            this.kenter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kenter.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.kenter.Location = new System.Drawing.Point(0, 0);
            this.kenter.Name = "kenter";
            this.kenter.Size = new System.Drawing.Size(124, 66);
            this.kenter.TabIndex = 1;
            this.kenter.Tag = "enter";
            this.kenter.Text = "确定";
            this.kenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kenter.Click += new System.EventHandler(this.key_click);
            this.kenter.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kenter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kenter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyn
            // 
            this.keyn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyn.Controls.Add(this.kn);
            this.keyn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyn.Location = new System.Drawing.Point(389, 0);
            this.keyn.Margin = new System.Windows.Forms.Padding(0);
            this.keyn.Name = "keyn";
            this.keyn.Size = new System.Drawing.Size(62, 66);
            this.keyn.TabIndex = 22;
            // 
            // kn
            // 
            this.kn.BackColor = System.Drawing.Color.Transparent;
            this.kn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kn.Location = new System.Drawing.Point(0, 0);
            this.kn.Name = "kn";
            this.kn.Size = new System.Drawing.Size(62, 66);
            this.kn.TabIndex = 1;
            this.kn.Tag = "n";
            this.kn.Text = "n";
            this.kn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kn.Click += new System.EventHandler(this.key_click);
            this.kn.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keym
            // 
            this.keym.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keym.Controls.Add(this.km);
            this.keym.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keym.Location = new System.Drawing.Point(451, 0);
            this.keym.Margin = new System.Windows.Forms.Padding(0);
            this.keym.Name = "keym";
            this.keym.Size = new System.Drawing.Size(62, 66);
            this.keym.TabIndex = 21;
            // 
            // km
            // 
            this.km.BackColor = System.Drawing.Color.Transparent;
            this.km.Cursor = System.Windows.Forms.Cursors.Hand;
            this.km.Dock = System.Windows.Forms.DockStyle.Fill;
            this.km.Location = new System.Drawing.Point(0, 0);
            this.km.Name = "km";
            this.km.Size = new System.Drawing.Size(62, 66);
            this.km.TabIndex = 1;
            this.km.Tag = "m";
            this.km.Text = "m";
            this.km.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.km.Click += new System.EventHandler(this.key_click);
            this.km.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.km.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.km.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyv
            // 
            this.keyv.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyv.Controls.Add(this.kv);
            this.keyv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyv.Location = new System.Drawing.Point(265, 0);
            this.keyv.Margin = new System.Windows.Forms.Padding(0);
            this.keyv.Name = "keyv";
            this.keyv.Size = new System.Drawing.Size(62, 66);
            this.keyv.TabIndex = 18;
            // 
            // kv
            // 
            this.kv.BackColor = System.Drawing.Color.Transparent;
            this.kv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kv.Location = new System.Drawing.Point(0, 0);
            this.kv.Name = "kv";
            this.kv.Size = new System.Drawing.Size(62, 66);
            this.kv.TabIndex = 1;
            this.kv.Tag = "v";
            this.kv.Text = "v";
            this.kv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kv.Click += new System.EventHandler(this.key_click);
            this.kv.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kv.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyz
            // 
            this.keyz.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyz.Controls.Add(this.kz);
            this.keyz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyz.Location = new System.Drawing.Point(79, 0);
            this.keyz.Margin = new System.Windows.Forms.Padding(0);
            this.keyz.Name = "keyz";
            this.keyz.Size = new System.Drawing.Size(62, 66);
            this.keyz.TabIndex = 17;
            // 
            // kz
            // 
            this.kz.BackColor = System.Drawing.Color.Transparent;
            this.kz.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kz.Location = new System.Drawing.Point(0, 0);
            this.kz.Name = "kz";
            this.kz.Size = new System.Drawing.Size(62, 66);
            this.kz.TabIndex = 1;
            this.kz.Tag = "z";
            this.kz.Text = "z";
            this.kz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kz.Click += new System.EventHandler(this.key_click);
            this.kz.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kz.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kz.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyCollapse
            // 
            this.keyCollapse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyCollapse.Controls.Add(this.kcollapse);
            this.keyCollapse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyCollapse.Location = new System.Drawing.Point(0, 0);
            this.keyCollapse.Margin = new System.Windows.Forms.Padding(0);
            this.keyCollapse.Name = "keyCollapse";
            this.keyCollapse.Size = new System.Drawing.Size(79, 66);
            this.keyCollapse.TabIndex = 16;
            // 
            // kcollapse
            // 
            this.kcollapse.BackColor = System.Drawing.Color.Transparent;
            this.kcollapse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kcollapse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kcollapse.Image = global::Microsoft.WinControls.Properties.Resources.arrow_s5_down;
            this.kcollapse.Location = new System.Drawing.Point(0, 0);
            this.kcollapse.Name = "kcollapse";
            this.kcollapse.Size = new System.Drawing.Size(79, 66);
            this.kcollapse.TabIndex = 1;
            this.kcollapse.Tag = "collapse";
            this.kcollapse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kcollapse.Click += new System.EventHandler(this.key_click);
            this.kcollapse.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kcollapse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kcollapse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyc
            // 
            this.keyc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyc.Controls.Add(this.kc);
            this.keyc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyc.Location = new System.Drawing.Point(203, 0);
            this.keyc.Margin = new System.Windows.Forms.Padding(0);
            this.keyc.Name = "keyc";
            this.keyc.Size = new System.Drawing.Size(62, 66);
            this.keyc.TabIndex = 15;
            // 
            // kc
            // 
            this.kc.BackColor = System.Drawing.Color.Transparent;
            this.kc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kc.Location = new System.Drawing.Point(0, 0);
            this.kc.Name = "kc";
            this.kc.Size = new System.Drawing.Size(62, 66);
            this.kc.TabIndex = 1;
            this.kc.Tag = "c";
            this.kc.Text = "c";
            this.kc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kc.Click += new System.EventHandler(this.key_click);
            this.kc.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyx
            // 
            this.keyx.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyx.Controls.Add(this.kx);
            this.keyx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyx.Location = new System.Drawing.Point(141, 0);
            this.keyx.Margin = new System.Windows.Forms.Padding(0);
            this.keyx.Name = "keyx";
            this.keyx.Size = new System.Drawing.Size(62, 66);
            this.keyx.TabIndex = 14;
            // 
            // kx
            // 
            this.kx.BackColor = System.Drawing.Color.Transparent;
            this.kx.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kx.Location = new System.Drawing.Point(0, 0);
            this.kx.Name = "kx";
            this.kx.Size = new System.Drawing.Size(62, 66);
            this.kx.TabIndex = 1;
            this.kx.Tag = "x";
            this.kx.Text = "x";
            this.kx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kx.Click += new System.EventHandler(this.key_click);
            this.kx.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key0
            // 
            this.key0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key0.Controls.Add(this.k0);
            this.key0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key0.Location = new System.Drawing.Point(637, 0);
            this.key0.Margin = new System.Windows.Forms.Padding(0);
            this.key0.Name = "key0";
            this.key0.Size = new System.Drawing.Size(62, 66);
            this.key0.TabIndex = 13;
            // 
            // k0
            // 
            this.k0.BackColor = System.Drawing.Color.Transparent;
            this.k0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k0.Location = new System.Drawing.Point(0, 0);
            this.k0.Name = "k0";
            this.k0.Size = new System.Drawing.Size(62, 66);
            this.k0.TabIndex = 1;
            this.k0.Tag = "0";
            this.k0.Text = "0";
            this.k0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k0.Click += new System.EventHandler(this.key_click);
            this.k0.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key1
            // 
            this.key1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key1.Controls.Add(this.k1);
            this.key1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key1.Location = new System.Drawing.Point(699, 0);
            this.key1.Margin = new System.Windows.Forms.Padding(0);
            this.key1.Name = "key1";
            this.key1.Size = new System.Drawing.Size(62, 66);
            this.key1.TabIndex = 0;
            // 
            // k1
            // 
            this.k1.BackColor = System.Drawing.Color.Transparent;
            this.k1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k1.Location = new System.Drawing.Point(0, 0);
            this.k1.Name = "k1";
            this.k1.Size = new System.Drawing.Size(62, 66);
            this.k1.TabIndex = 0;
            this.k1.Tag = "1";
            this.k1.Text = "1";
            this.k1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k1.Click += new System.EventHandler(this.key_click);
            this.k1.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key2
            // 
            this.key2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key2.Controls.Add(this.k2);
            this.key2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key2.Location = new System.Drawing.Point(761, 0);
            this.key2.Margin = new System.Windows.Forms.Padding(0);
            this.key2.Name = "key2";
            this.key2.Size = new System.Drawing.Size(62, 66);
            this.key2.TabIndex = 1;
            // 
            // k2
            // 
            this.k2.BackColor = System.Drawing.Color.Transparent;
            this.k2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k2.Location = new System.Drawing.Point(0, 0);
            this.k2.Name = "k2";
            this.k2.Size = new System.Drawing.Size(62, 66);
            this.k2.TabIndex = 1;
            this.k2.Tag = "2";
            this.k2.Text = "2";
            this.k2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k2.Click += new System.EventHandler(this.key_click);
            this.k2.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key3
            // 
            this.key3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key3.Controls.Add(this.k3);
            this.key3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key3.Location = new System.Drawing.Point(823, 0);
            this.key3.Margin = new System.Windows.Forms.Padding(0);
            this.key3.Name = "key3";
            this.key3.Size = new System.Drawing.Size(71, 66);
            this.key3.TabIndex = 2;
            // 
            // k3
            // 
            this.k3.BackColor = System.Drawing.Color.Transparent;
            this.k3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k3.Location = new System.Drawing.Point(0, 0);
            this.k3.Name = "k3";
            this.k3.Size = new System.Drawing.Size(71, 66);
            this.k3.TabIndex = 1;
            this.k3.Tag = "3";
            this.k3.Text = "3";
            this.k3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k3.Click += new System.EventHandler(this.key_click);
            this.k3.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // tbl2
            // 
            this.tbl2.ColumnCount = 14;
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.884501F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.008885F));
            this.tbl2.Controls.Add(this.keyh, 0, 0);
            this.tbl2.Controls.Add(this.keyg, 0, 0);
            this.tbl2.Controls.Add(this.keyj, 0, 0);
            this.tbl2.Controls.Add(this.keyl, 0, 0);
            this.tbl2.Controls.Add(this.keyk, 0, 0);
            this.tbl2.Controls.Add(this.keya, 0, 0);
            this.tbl2.Controls.Add(this.keyCAPSLOCK, 0, 0);
            this.tbl2.Controls.Add(this.keys, 0, 0);
            this.tbl2.Controls.Add(this.keyf, 0, 0);
            this.tbl2.Controls.Add(this.keyd, 0, 0);
            this.tbl2.Controls.Add(this.key4, 11, 0);
            this.tbl2.Controls.Add(this.keyDot, 10, 0);
            this.tbl2.Controls.Add(this.key5, 12, 0);
            this.tbl2.Controls.Add(this.key6, 13, 0);
            this.tbl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl2.Location = new System.Drawing.Point(0, 64);
            this.tbl2.Margin = new System.Windows.Forms.Padding(0);
            this.tbl2.Name = "tbl2";
            this.tbl2.RowCount = 1;
            this.tbl2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl2.Size = new System.Drawing.Size(894, 64);
            this.tbl2.TabIndex = 4;
            // 
            // keyh
            // 
            this.keyh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyh.Controls.Add(this.kh);
            this.keyh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyh.Location = new System.Drawing.Point(389, 0);
            this.keyh.Margin = new System.Windows.Forms.Padding(0);
            this.keyh.Name = "keyh";
            this.keyh.Size = new System.Drawing.Size(62, 64);
            this.keyh.TabIndex = 24;
            // 
            // kh
            // 
            this.kh.BackColor = System.Drawing.Color.Transparent;
            this.kh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kh.Location = new System.Drawing.Point(0, 0);
            this.kh.Name = "kh";
            this.kh.Size = new System.Drawing.Size(62, 64);
            this.kh.TabIndex = 1;
            this.kh.Tag = "h";
            this.kh.Text = "h";
            this.kh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kh.Click += new System.EventHandler(this.key_click);
            this.kh.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyg
            // 
            this.keyg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyg.Controls.Add(this.kg);
            this.keyg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyg.Location = new System.Drawing.Point(327, 0);
            this.keyg.Margin = new System.Windows.Forms.Padding(0);
            this.keyg.Name = "keyg";
            this.keyg.Size = new System.Drawing.Size(62, 64);
            this.keyg.TabIndex = 23;
            // 
            // kg
            // 
            this.kg.BackColor = System.Drawing.Color.Transparent;
            this.kg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kg.Location = new System.Drawing.Point(0, 0);
            this.kg.Name = "kg";
            this.kg.Size = new System.Drawing.Size(62, 64);
            this.kg.TabIndex = 1;
            this.kg.Tag = "g";
            this.kg.Text = "g";
            this.kg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kg.Click += new System.EventHandler(this.key_click);
            this.kg.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyj
            // 
            this.keyj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyj.Controls.Add(this.kj);
            this.keyj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyj.Location = new System.Drawing.Point(451, 0);
            this.keyj.Margin = new System.Windows.Forms.Padding(0);
            this.keyj.Name = "keyj";
            this.keyj.Size = new System.Drawing.Size(62, 64);
            this.keyj.TabIndex = 22;
            // 
            // kj
            // 
            this.kj.BackColor = System.Drawing.Color.Transparent;
            this.kj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kj.Location = new System.Drawing.Point(0, 0);
            this.kj.Name = "kj";
            this.kj.Size = new System.Drawing.Size(62, 64);
            this.kj.TabIndex = 1;
            this.kj.Tag = "j";
            this.kj.Text = "j";
            this.kj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kj.Click += new System.EventHandler(this.key_click);
            this.kj.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kj.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyl
            // 
            this.keyl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyl.Controls.Add(this.jl);
            this.keyl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyl.Location = new System.Drawing.Point(575, 0);
            this.keyl.Margin = new System.Windows.Forms.Padding(0);
            this.keyl.Name = "keyl";
            this.keyl.Size = new System.Drawing.Size(62, 64);
            this.keyl.TabIndex = 21;
            // 
            // jl
            // 
            this.jl.BackColor = System.Drawing.Color.Transparent;
            this.jl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jl.Location = new System.Drawing.Point(0, 0);
            this.jl.Name = "jl";
            this.jl.Size = new System.Drawing.Size(62, 64);
            this.jl.TabIndex = 1;
            this.jl.Tag = "l";
            this.jl.Text = "l";
            this.jl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.jl.Click += new System.EventHandler(this.key_click);
            this.jl.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.jl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.jl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyk
            // 
            this.keyk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyk.Controls.Add(this.kk);
            this.keyk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyk.Location = new System.Drawing.Point(513, 0);
            this.keyk.Margin = new System.Windows.Forms.Padding(0);
            this.keyk.Name = "keyk";
            this.keyk.Size = new System.Drawing.Size(62, 64);
            this.keyk.TabIndex = 20;
            // 
            // kk
            // 
            this.kk.BackColor = System.Drawing.Color.Transparent;
            this.kk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kk.Location = new System.Drawing.Point(0, 0);
            this.kk.Name = "kk";
            this.kk.Size = new System.Drawing.Size(62, 64);
            this.kk.TabIndex = 1;
            this.kk.Tag = "k";
            this.kk.Text = "k";
            this.kk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kk.Click += new System.EventHandler(this.key_click);
            this.kk.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keya
            // 
            this.keya.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keya.Controls.Add(this.ka);
            this.keya.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keya.Location = new System.Drawing.Point(79, 0);
            this.keya.Margin = new System.Windows.Forms.Padding(0);
            this.keya.Name = "keya";
            this.keya.Size = new System.Drawing.Size(62, 64);
            this.keya.TabIndex = 19;
            // 
            // ka
            // 
            this.ka.BackColor = System.Drawing.Color.Transparent;
            this.ka.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ka.Location = new System.Drawing.Point(0, 0);
            this.ka.Name = "ka";
            this.ka.Size = new System.Drawing.Size(62, 64);
            this.ka.TabIndex = 1;
            this.ka.Tag = "a";
            this.ka.Text = "a";
            this.ka.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ka.Click += new System.EventHandler(this.key_click);
            this.ka.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ka.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ka.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyCAPSLOCK
            // 
            this.keyCAPSLOCK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyCAPSLOCK.Controls.Add(this.kCAPSLOCK);
            this.keyCAPSLOCK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyCAPSLOCK.Location = new System.Drawing.Point(0, 0);
            this.keyCAPSLOCK.Margin = new System.Windows.Forms.Padding(0);
            this.keyCAPSLOCK.Name = "keyCAPSLOCK";
            this.keyCAPSLOCK.Size = new System.Drawing.Size(79, 64);
            this.keyCAPSLOCK.TabIndex = 18;
            // 
            // kCAPSLOCK
            // 
            this.kCAPSLOCK.BackColor = System.Drawing.Color.Transparent;
            this.kCAPSLOCK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kCAPSLOCK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kCAPSLOCK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.kCAPSLOCK.Location = new System.Drawing.Point(0, 0);
            this.kCAPSLOCK.Name = "kCAPSLOCK";
            this.kCAPSLOCK.Size = new System.Drawing.Size(79, 64);
            this.kCAPSLOCK.TabIndex = 1;
            this.kCAPSLOCK.Tag = "CAPSLOCK";
            this.kCAPSLOCK.Text = "大写";
            this.kCAPSLOCK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kCAPSLOCK.Click += new System.EventHandler(this.key_click);
            this.kCAPSLOCK.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kCAPSLOCK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kCAPSLOCK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keys
            // 
            this.keys.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keys.Controls.Add(this.ks);
            this.keys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keys.Location = new System.Drawing.Point(141, 0);
            this.keys.Margin = new System.Windows.Forms.Padding(0);
            this.keys.Name = "keys";
            this.keys.Size = new System.Drawing.Size(62, 64);
            this.keys.TabIndex = 17;
            // 
            // ks
            // 
            this.ks.BackColor = System.Drawing.Color.Transparent;
            this.ks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ks.Location = new System.Drawing.Point(0, 0);
            this.ks.Name = "ks";
            this.ks.Size = new System.Drawing.Size(62, 64);
            this.ks.TabIndex = 1;
            this.ks.Tag = "s";
            this.ks.Text = "s";
            this.ks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ks.Click += new System.EventHandler(this.key_click);
            this.ks.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyf
            // 
            this.keyf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyf.Controls.Add(this.kf);
            this.keyf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyf.Location = new System.Drawing.Point(265, 0);
            this.keyf.Margin = new System.Windows.Forms.Padding(0);
            this.keyf.Name = "keyf";
            this.keyf.Size = new System.Drawing.Size(62, 64);
            this.keyf.TabIndex = 16;
            // 
            // kf
            // 
            this.kf.BackColor = System.Drawing.Color.Transparent;
            this.kf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kf.Location = new System.Drawing.Point(0, 0);
            this.kf.Name = "kf";
            this.kf.Size = new System.Drawing.Size(62, 64);
            this.kf.TabIndex = 1;
            this.kf.Tag = "f";
            this.kf.Text = "f";
            this.kf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kf.Click += new System.EventHandler(this.key_click);
            this.kf.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kf.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyd
            // 
            this.keyd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyd.Controls.Add(this.kd);
            this.keyd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyd.Location = new System.Drawing.Point(203, 0);
            this.keyd.Margin = new System.Windows.Forms.Padding(0);
            this.keyd.Name = "keyd";
            this.keyd.Size = new System.Drawing.Size(62, 64);
            this.keyd.TabIndex = 15;
            // 
            // kd
            // 
            this.kd.BackColor = System.Drawing.Color.Transparent;
            this.kd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kd.Location = new System.Drawing.Point(0, 0);
            this.kd.Name = "kd";
            this.kd.Size = new System.Drawing.Size(62, 64);
            this.kd.TabIndex = 1;
            this.kd.Tag = "d";
            this.kd.Text = "d";
            this.kd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kd.Click += new System.EventHandler(this.key_click);
            this.kd.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key4
            // 
            this.key4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key4.Controls.Add(this.k4);
            this.key4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key4.Location = new System.Drawing.Point(699, 0);
            this.key4.Margin = new System.Windows.Forms.Padding(0);
            this.key4.Name = "key4";
            this.key4.Size = new System.Drawing.Size(62, 64);
            this.key4.TabIndex = 4;
            // 
            // k4
            // 
            this.k4.BackColor = System.Drawing.Color.Transparent;
            this.k4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k4.Location = new System.Drawing.Point(0, 0);
            this.k4.Name = "k4";
            this.k4.Size = new System.Drawing.Size(62, 64);
            this.k4.TabIndex = 1;
            this.k4.Tag = "4";
            this.k4.Text = "4";
            this.k4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k4.Click += new System.EventHandler(this.key_click);
            this.k4.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyDot
            // 
            this.keyDot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyDot.Controls.Add(this.kdot);
            this.keyDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDot.Location = new System.Drawing.Point(637, 0);
            this.keyDot.Margin = new System.Windows.Forms.Padding(0);
            this.keyDot.Name = "keyDot";
            this.keyDot.Size = new System.Drawing.Size(62, 64);
            this.keyDot.TabIndex = 14;
            // 
            // kdot
            // 
            this.kdot.BackColor = System.Drawing.Color.Transparent;
            this.kdot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kdot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kdot.Location = new System.Drawing.Point(0, 0);
            this.kdot.Name = "kdot";
            this.kdot.Size = new System.Drawing.Size(62, 64);
            this.kdot.TabIndex = 1;
            this.kdot.Tag = ".";
            this.kdot.Text = ".";
            this.kdot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kdot.Click += new System.EventHandler(this.key_click);
            this.kdot.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kdot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kdot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key5
            // 
            this.key5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key5.Controls.Add(this.k5);
            this.key5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key5.Location = new System.Drawing.Point(761, 0);
            this.key5.Margin = new System.Windows.Forms.Padding(0);
            this.key5.Name = "key5";
            this.key5.Size = new System.Drawing.Size(62, 64);
            this.key5.TabIndex = 5;
            // 
            // k5
            // 
            this.k5.BackColor = System.Drawing.Color.Transparent;
            this.k5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k5.Location = new System.Drawing.Point(0, 0);
            this.k5.Name = "k5";
            this.k5.Size = new System.Drawing.Size(62, 64);
            this.k5.TabIndex = 1;
            this.k5.Tag = "5";
            this.k5.Text = "5";
            this.k5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k5.Click += new System.EventHandler(this.key_click);
            this.k5.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key6
            // 
            this.key6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key6.Controls.Add(this.k6);
            this.key6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key6.Location = new System.Drawing.Point(823, 0);
            this.key6.Margin = new System.Windows.Forms.Padding(0);
            this.key6.Name = "key6";
            this.key6.Size = new System.Drawing.Size(71, 64);
            this.key6.TabIndex = 6;
            // 
            // k6
            // 
            this.k6.BackColor = System.Drawing.Color.Transparent;
            this.k6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k6.Location = new System.Drawing.Point(0, 0);
            this.k6.Name = "k6";
            this.k6.Size = new System.Drawing.Size(71, 64);
            this.k6.TabIndex = 1;
            this.k6.Tag = "6";
            this.k6.Text = "6";
            this.k6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k6.Click += new System.EventHandler(this.key_click);
            this.k6.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // tbl1
            // 
            this.tbl1.ColumnCount = 14;
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tbl1.Controls.Add(this.keyu, 0, 0);
            this.tbl1.Controls.Add(this.keyy, 0, 0);
            this.tbl1.Controls.Add(this.keyi, 0, 0);
            this.tbl1.Controls.Add(this.keyp, 0, 0);
            this.tbl1.Controls.Add(this.keyo, 0, 0);
            this.tbl1.Controls.Add(this.keyw, 0, 0);
            this.tbl1.Controls.Add(this.keyq, 0, 0);
            this.tbl1.Controls.Add(this.keye, 0, 0);
            this.tbl1.Controls.Add(this.keyt, 0, 0);
            this.tbl1.Controls.Add(this.keyr, 0, 0);
            this.tbl1.Controls.Add(this.keyDelete, 10, 0);
            this.tbl1.Controls.Add(this.key7, 11, 0);
            this.tbl1.Controls.Add(this.key8, 12, 0);
            this.tbl1.Controls.Add(this.key9, 13, 0);
            this.tbl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl1.Location = new System.Drawing.Point(0, 0);
            this.tbl1.Margin = new System.Windows.Forms.Padding(0);
            this.tbl1.Name = "tbl1";
            this.tbl1.RowCount = 1;
            this.tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl1.Size = new System.Drawing.Size(894, 64);
            this.tbl1.TabIndex = 2;
            // 
            // keyu
            // 
            this.keyu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyu.Controls.Add(this.ku);
            this.keyu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyu.Location = new System.Drawing.Point(378, 0);
            this.keyu.Margin = new System.Windows.Forms.Padding(0);
            this.keyu.Name = "keyu";
            this.keyu.Size = new System.Drawing.Size(63, 64);
            this.keyu.TabIndex = 26;
            // 
            // ku
            // 
            this.ku.BackColor = System.Drawing.Color.Transparent;
            this.ku.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ku.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ku.Location = new System.Drawing.Point(0, 0);
            this.ku.Name = "ku";
            this.ku.Size = new System.Drawing.Size(63, 64);
            this.ku.TabIndex = 1;
            this.ku.Tag = "u";
            this.ku.Text = "u";
            this.ku.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ku.Click += new System.EventHandler(this.key_click);
            this.ku.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ku.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ku.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyy
            // 
            this.keyy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyy.Controls.Add(this.ky);
            this.keyy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyy.Location = new System.Drawing.Point(315, 0);
            this.keyy.Margin = new System.Windows.Forms.Padding(0);
            this.keyy.Name = "keyy";
            this.keyy.Size = new System.Drawing.Size(63, 64);
            this.keyy.TabIndex = 25;
            // 
            // ky
            // 
            this.ky.BackColor = System.Drawing.Color.Transparent;
            this.ky.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ky.Location = new System.Drawing.Point(0, 0);
            this.ky.Name = "ky";
            this.ky.Size = new System.Drawing.Size(63, 64);
            this.ky.TabIndex = 1;
            this.ky.Tag = "y";
            this.ky.Text = "y";
            this.ky.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ky.Click += new System.EventHandler(this.key_click);
            this.ky.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ky.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ky.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyi
            // 
            this.keyi.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyi.Controls.Add(this.ki);
            this.keyi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyi.Location = new System.Drawing.Point(441, 0);
            this.keyi.Margin = new System.Windows.Forms.Padding(0);
            this.keyi.Name = "keyi";
            this.keyi.Size = new System.Drawing.Size(63, 64);
            this.keyi.TabIndex = 24;
            // 
            // ki
            // 
            this.ki.BackColor = System.Drawing.Color.Transparent;
            this.ki.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ki.Location = new System.Drawing.Point(0, 0);
            this.ki.Name = "ki";
            this.ki.Size = new System.Drawing.Size(63, 64);
            this.ki.TabIndex = 1;
            this.ki.Tag = "i";
            this.ki.Text = "i";
            this.ki.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ki.Click += new System.EventHandler(this.key_click);
            this.ki.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ki.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ki.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyp
            // 
            this.keyp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyp.Controls.Add(this.kp);
            this.keyp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyp.Location = new System.Drawing.Point(567, 0);
            this.keyp.Margin = new System.Windows.Forms.Padding(0);
            this.keyp.Name = "keyp";
            this.keyp.Size = new System.Drawing.Size(63, 64);
            this.keyp.TabIndex = 23;
            // 
            // kp
            // 
            this.kp.BackColor = System.Drawing.Color.Transparent;
            this.kp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kp.Location = new System.Drawing.Point(0, 0);
            this.kp.Name = "kp";
            this.kp.Size = new System.Drawing.Size(63, 64);
            this.kp.TabIndex = 1;
            this.kp.Tag = "p";
            this.kp.Text = "p";
            this.kp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kp.Click += new System.EventHandler(this.key_click);
            this.kp.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyo
            // 
            this.keyo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyo.Controls.Add(this.ko);
            this.keyo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyo.Location = new System.Drawing.Point(504, 0);
            this.keyo.Margin = new System.Windows.Forms.Padding(0);
            this.keyo.Name = "keyo";
            this.keyo.Size = new System.Drawing.Size(63, 64);
            this.keyo.TabIndex = 22;
            // 
            // ko
            // 
            this.ko.BackColor = System.Drawing.Color.Transparent;
            this.ko.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ko.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ko.Location = new System.Drawing.Point(0, 0);
            this.ko.Name = "ko";
            this.ko.Size = new System.Drawing.Size(63, 64);
            this.ko.TabIndex = 1;
            this.ko.Tag = "o";
            this.ko.Text = "o";
            this.ko.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ko.Click += new System.EventHandler(this.key_click);
            this.ko.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ko.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ko.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyw
            // 
            this.keyw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyw.Controls.Add(this.kw);
            this.keyw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyw.Location = new System.Drawing.Point(63, 0);
            this.keyw.Margin = new System.Windows.Forms.Padding(0);
            this.keyw.Name = "keyw";
            this.keyw.Size = new System.Drawing.Size(63, 64);
            this.keyw.TabIndex = 21;
            // 
            // kw
            // 
            this.kw.BackColor = System.Drawing.Color.Transparent;
            this.kw.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kw.Location = new System.Drawing.Point(0, 0);
            this.kw.Name = "kw";
            this.kw.Size = new System.Drawing.Size(63, 64);
            this.kw.TabIndex = 1;
            this.kw.Tag = "w";
            this.kw.Text = "w";
            this.kw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kw.Click += new System.EventHandler(this.key_click);
            this.kw.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kw.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyq
            // 
            this.keyq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyq.Controls.Add(this.kq);
            this.keyq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyq.Location = new System.Drawing.Point(0, 0);
            this.keyq.Margin = new System.Windows.Forms.Padding(0);
            this.keyq.Name = "keyq";
            this.keyq.Size = new System.Drawing.Size(63, 64);
            this.keyq.TabIndex = 20;
            // 
            // kq
            // 
            this.kq.BackColor = System.Drawing.Color.Transparent;
            this.kq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kq.Location = new System.Drawing.Point(0, 0);
            this.kq.Name = "kq";
            this.kq.Size = new System.Drawing.Size(63, 64);
            this.kq.TabIndex = 1;
            this.kq.Tag = "q";
            this.kq.Text = "q";
            this.kq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kq.Click += new System.EventHandler(this.key_click);
            this.kq.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kq.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kq.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keye
            // 
            this.keye.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keye.Controls.Add(this.ke);
            this.keye.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keye.Location = new System.Drawing.Point(126, 0);
            this.keye.Margin = new System.Windows.Forms.Padding(0);
            this.keye.Name = "keye";
            this.keye.Size = new System.Drawing.Size(63, 64);
            this.keye.TabIndex = 19;
            // 
            // ke
            // 
            this.ke.BackColor = System.Drawing.Color.Transparent;
            this.ke.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ke.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ke.Location = new System.Drawing.Point(0, 0);
            this.ke.Name = "ke";
            this.ke.Size = new System.Drawing.Size(63, 64);
            this.ke.TabIndex = 1;
            this.ke.Tag = "e";
            this.ke.Text = "e";
            this.ke.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ke.Click += new System.EventHandler(this.key_click);
            this.ke.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.ke.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.ke.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyt
            // 
            this.keyt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyt.Controls.Add(this.kt);
            this.keyt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyt.Location = new System.Drawing.Point(252, 0);
            this.keyt.Margin = new System.Windows.Forms.Padding(0);
            this.keyt.Name = "keyt";
            this.keyt.Size = new System.Drawing.Size(63, 64);
            this.keyt.TabIndex = 18;
            // 
            // kt
            // 
            this.kt.BackColor = System.Drawing.Color.Transparent;
            this.kt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kt.Location = new System.Drawing.Point(0, 0);
            this.kt.Name = "kt";
            this.kt.Size = new System.Drawing.Size(63, 64);
            this.kt.TabIndex = 1;
            this.kt.Tag = "t";
            this.kt.Text = "t";
            this.kt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kt.Click += new System.EventHandler(this.key_click);
            this.kt.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyr
            // 
            this.keyr.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyr.Controls.Add(this.kr);
            this.keyr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyr.Location = new System.Drawing.Point(189, 0);
            this.keyr.Margin = new System.Windows.Forms.Padding(0);
            this.keyr.Name = "keyr";
            this.keyr.Size = new System.Drawing.Size(63, 64);
            this.keyr.TabIndex = 17;
            // 
            // kr
            // 
            this.kr.BackColor = System.Drawing.Color.Transparent;
            this.kr.Cursor = System.Windows.Forms.Cursors.Hand;
            this.kr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kr.Location = new System.Drawing.Point(0, 0);
            this.kr.Name = "kr";
            this.kr.Size = new System.Drawing.Size(63, 64);
            this.kr.TabIndex = 1;
            this.kr.Tag = "r";
            this.kr.Text = "r";
            this.kr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kr.Click += new System.EventHandler(this.key_click);
            this.kr.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kr.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // keyDelete
            // 
            this.keyDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyDelete.Controls.Add(this.kdelete);
            this.keyDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyDelete.Location = new System.Drawing.Point(630, 0);
            this.keyDelete.Margin = new System.Windows.Forms.Padding(0);
            this.keyDelete.Name = "keyDelete";
            this.keyDelete.Size = new System.Drawing.Size(63, 64);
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
            this.kdelete.Size = new System.Drawing.Size(63, 64);
            this.kdelete.TabIndex = 1;
            this.kdelete.Tag = "delete";
            this.kdelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kdelete.Click += new System.EventHandler(this.key_click);
            this.kdelete.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.kdelete.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.kdelete.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key7
            // 
            this.key7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key7.Controls.Add(this.k7);
            this.key7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key7.Location = new System.Drawing.Point(693, 0);
            this.key7.Margin = new System.Windows.Forms.Padding(0);
            this.key7.Name = "key7";
            this.key7.Size = new System.Drawing.Size(63, 64);
            this.key7.TabIndex = 8;
            // 
            // k7
            // 
            this.k7.BackColor = System.Drawing.Color.Transparent;
            this.k7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k7.Location = new System.Drawing.Point(0, 0);
            this.k7.Name = "k7";
            this.k7.Size = new System.Drawing.Size(63, 64);
            this.k7.TabIndex = 1;
            this.k7.Tag = "7";
            this.k7.Text = "7";
            this.k7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k7.Click += new System.EventHandler(this.key_click);
            this.k7.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key8
            // 
            this.key8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key8.Controls.Add(this.k8);
            this.key8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key8.Location = new System.Drawing.Point(756, 0);
            this.key8.Margin = new System.Windows.Forms.Padding(0);
            this.key8.Name = "key8";
            this.key8.Size = new System.Drawing.Size(63, 64);
            this.key8.TabIndex = 9;
            // 
            // k8
            // 
            this.k8.BackColor = System.Drawing.Color.Transparent;
            this.k8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k8.Location = new System.Drawing.Point(0, 0);
            this.k8.Name = "k8";
            this.k8.Size = new System.Drawing.Size(63, 64);
            this.k8.TabIndex = 1;
            this.k8.Tag = "8";
            this.k8.Text = "8";
            this.k8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k8.Click += new System.EventHandler(this.key_click);
            this.k8.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // key9
            // 
            this.key9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.key9.Controls.Add(this.k9);
            this.key9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.key9.Location = new System.Drawing.Point(819, 0);
            this.key9.Margin = new System.Windows.Forms.Padding(0);
            this.key9.Name = "key9";
            this.key9.Size = new System.Drawing.Size(75, 64);
            this.key9.TabIndex = 10;
            // 
            // k9
            // 
            this.k9.BackColor = System.Drawing.Color.Transparent;
            this.k9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.k9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.k9.Location = new System.Drawing.Point(0, 0);
            this.k9.Name = "k9";
            this.k9.Size = new System.Drawing.Size(75, 64);
            this.k9.TabIndex = 1;
            this.k9.Tag = "9";
            this.k9.Text = "9";
            this.k9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.k9.Click += new System.EventHandler(this.key_click);
            this.k9.Paint += new System.Windows.Forms.PaintEventHandler(this.key_paint);
            this.k9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.key_mouseDown);
            this.k9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.key_mouseUp);
            // 
            // KeyBoardDefault
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblcc);
            this.Name = "KeyBoardDefault";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(900, 200);
            this.tblcc.ResumeLayout(false);
            this.tbl3.ResumeLayout(false);
            this.keynb.ResumeLayout(false);
            this.keyEnter.ResumeLayout(false);
            this.keyn.ResumeLayout(false);
            this.keym.ResumeLayout(false);
            this.keyv.ResumeLayout(false);
            this.keyz.ResumeLayout(false);
            this.keyCollapse.ResumeLayout(false);
            this.keyc.ResumeLayout(false);
            this.keyx.ResumeLayout(false);
            this.key0.ResumeLayout(false);
            this.key1.ResumeLayout(false);
            this.key2.ResumeLayout(false);
            this.key3.ResumeLayout(false);
            this.tbl2.ResumeLayout(false);
            this.keyh.ResumeLayout(false);
            this.keyg.ResumeLayout(false);
            this.keyj.ResumeLayout(false);
            this.keyl.ResumeLayout(false);
            this.keyk.ResumeLayout(false);
            this.keya.ResumeLayout(false);
            this.keyCAPSLOCK.ResumeLayout(false);
            this.keys.ResumeLayout(false);
            this.keyf.ResumeLayout(false);
            this.keyd.ResumeLayout(false);
            this.key4.ResumeLayout(false);
            this.keyDot.ResumeLayout(false);
            this.key5.ResumeLayout(false);
            this.key6.ResumeLayout(false);
            this.tbl1.ResumeLayout(false);
            this.keyu.ResumeLayout(false);
            this.keyy.ResumeLayout(false);
            this.keyi.ResumeLayout(false);
            this.keyp.ResumeLayout(false);
            this.keyo.ResumeLayout(false);
            this.keyw.ResumeLayout(false);
            this.keyq.ResumeLayout(false);
            this.keye.ResumeLayout(false);
            this.keyt.ResumeLayout(false);
            this.keyr.ResumeLayout(false);
            this.keyDelete.ResumeLayout(false);
            this.key7.ResumeLayout(false);
            this.key8.ResumeLayout(false);
            this.key9.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tblcc;
        private System.Windows.Forms.TableLayoutPanel tbl3;
        private System.Windows.Forms.TableLayoutPanel tbl2;
        private System.Windows.Forms.TableLayoutPanel tbl1;
        private System.Windows.Forms.Panel key0;
        private System.Windows.Forms.Label k0;
        private System.Windows.Forms.Panel key1;
        private System.Windows.Forms.Label k1;
        private System.Windows.Forms.Panel key2;
        private System.Windows.Forms.Label k2;
        private System.Windows.Forms.Panel key3;
        private System.Windows.Forms.Label k3;
        private System.Windows.Forms.Panel key4;
        private System.Windows.Forms.Label k4;
        private System.Windows.Forms.Panel keyDot;
        private System.Windows.Forms.Label kdot;
        private System.Windows.Forms.Panel key5;
        private System.Windows.Forms.Label k5;
        private System.Windows.Forms.Panel key6;
        private System.Windows.Forms.Label k6;
        private System.Windows.Forms.Panel keyDelete;
        public System.Windows.Forms.Label kdelete;
        private System.Windows.Forms.Panel key7;
        private System.Windows.Forms.Label k7;
        private System.Windows.Forms.Panel key8;
        private System.Windows.Forms.Label k8;
        private System.Windows.Forms.Panel key9;
        private System.Windows.Forms.Label k9;
        private System.Windows.Forms.Panel keyEnter;
        public System.Windows.Forms.Label kenter;
        private System.Windows.Forms.Panel keynb;
        private System.Windows.Forms.Label kb;
        private System.Windows.Forms.Panel keyn;
        private System.Windows.Forms.Label kn;
        private System.Windows.Forms.Panel keym;
        private System.Windows.Forms.Label km;
        private System.Windows.Forms.Panel keyv;
        private System.Windows.Forms.Label kv;
        private System.Windows.Forms.Panel keyz;
        private System.Windows.Forms.Label kz;
        private System.Windows.Forms.Panel keyCollapse;
        private System.Windows.Forms.Label kcollapse;
        private System.Windows.Forms.Panel keyc;
        private System.Windows.Forms.Label kc;
        private System.Windows.Forms.Panel keyx;
        private System.Windows.Forms.Label kx;
        private System.Windows.Forms.Panel keyh;
        private System.Windows.Forms.Label kh;
        private System.Windows.Forms.Panel keyg;
        private System.Windows.Forms.Label kg;
        private System.Windows.Forms.Panel keyj;
        private System.Windows.Forms.Label kj;
        private System.Windows.Forms.Panel keyl;
        private System.Windows.Forms.Label jl;
        private System.Windows.Forms.Panel keyk;
        private System.Windows.Forms.Label kk;
        private System.Windows.Forms.Panel keya;
        private System.Windows.Forms.Label ka;
        private System.Windows.Forms.Panel keyCAPSLOCK;
        private System.Windows.Forms.Label kCAPSLOCK;
        private System.Windows.Forms.Panel keys;
        private System.Windows.Forms.Label ks;
        private System.Windows.Forms.Panel keyf;
        private System.Windows.Forms.Label kf;
        private System.Windows.Forms.Panel keyd;
        private System.Windows.Forms.Label kd;
        private System.Windows.Forms.Panel keyu;
        private System.Windows.Forms.Label ku;
        private System.Windows.Forms.Panel keyy;
        private System.Windows.Forms.Label ky;
        private System.Windows.Forms.Panel keyi;
        private System.Windows.Forms.Label ki;
        private System.Windows.Forms.Panel keyp;
        private System.Windows.Forms.Label kp;
        private System.Windows.Forms.Panel keyo;
        private System.Windows.Forms.Label ko;
        private System.Windows.Forms.Panel keyw;
        private System.Windows.Forms.Label kw;
        private System.Windows.Forms.Panel keyq;
        private System.Windows.Forms.Label kq;
        private System.Windows.Forms.Panel keye;
        private System.Windows.Forms.Label ke;
        private System.Windows.Forms.Panel keyt;
        private System.Windows.Forms.Label kt;
        private System.Windows.Forms.Panel keyr;
        private System.Windows.Forms.Label kr;
    }
}
