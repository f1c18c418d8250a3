/*
 * Renders one thumbnail tile in a picture browser. A caller fills Data.Content (a file name, byte
 * array or Image), sets sizes and flags, then calls InitFace. InitFace turns the content into an
 * ImageInstanceData through GetImage, places the close label, fills a default size footer and
 * repaints. OnPaint draws only from that stored instance: a rounded border moved down by
 * ZoomMargin, the scaled image inset by 3 pixels, any error text centred in the border and an
 * optional footer below. Clicks raise ItemClick and, depending on ShowOrginalTriggerMode, open a
 * reused popup with the full image; the close label raises ItemClosing after a Yes/No prompt.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls;

namespace Microsoft.WinControls.PictureBrowser
{
    /// <summary>
    /// Nothing is loaded until InitFace runs, so a new item paints only its border and, if enabled,
    /// its footer.
    /// </summary>
    public class pictureItem : UserControl
    {
        #region 变量列表

        private Color m_itemBorderColor = Color.Silver;
        private Color m_itemForeColor = Color.Black;
        private Color m_itemBackColor = Color.White;
        private Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);
        private Color m_selectedItemBackColor = Color.White;
        private int m_pictureWidth = 80;
        private int m_pictureHeight = 80;
        private int m_footerHeight = 0;
        /// <summary>
        /// Vertical offset of the border from the top of the control; OnPaint also subtracts it
        /// when centring the footer horizontally.
        /// </summary>
        private int m_zoomMargin = 12;
        private int m_index = 0;
        private string m_path = null;
        private bool m_isShowCloseButton = false;
        private bool m_isShowFooter = false;
        /// <summary>
        /// Result of the last GetImage call, set by InitFace and read by OnPaint and
        /// ShowOrginalImage; it is not rebuilt when sizes or Data change later.
        /// </summary>
        ImageInstanceData m_instance = null;
        private bool m_checked = false;
        /// <summary>
        /// Created with the item and exposed only through a getter, so callers fill its members
        /// rather than replace it.
        /// </summary>
        PictureItemData m_data = new PictureItemData();

        /// <summary>
        /// The click handler opens the popup only in Click mode, the double-click handler only in
        /// DoubleClick mode.
        /// </summary>
        ShowOrginalTriggerMode m_showOrginalTriggerMode = ShowOrginalTriggerMode.Click;

        /// <summary>
        /// Created on the first ShowOrginalImage call and reused by later calls on this item.
        /// </summary>
        private FrmOrginalImage m_popupForm = null;

        private Label btnClose;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 属性列表

        /// <summary>
        /// 选项边框色
        /// </summary>
        public Color ItemBorderColor
        {
            get
            {
                return m_itemBorderColor;
            }
            set
            {
                m_itemBorderColor = value;
            }
        }

        /// <summary>
        /// 选项前景色
        /// </summary>
        public Color ItemForeColor
        {
            get
            {
                return m_itemForeColor;
            }
            set
            {
                m_itemForeColor = value;
            }
        }

        /// <summary>
        /// 选项背景色
        /// </summary>
        public Color ItemBackColor
        {
            get
            {
                return m_itemBackColor;
            }
            set
            {
                m_itemBackColor = value;
            }
        }

        /// <summary>
        /// 选择项前景色
        /// </summary>
        public Color SelectedItemForeColor
        {
            get
            {
                return m_selectedItemForeColor;
            }
            set
            {
                m_selectedItemForeColor = value;
            }
        }

        /// <summary>
        /// 选择项背景色
        /// </summary>
        public Color SelectedItemBackColor
        {
            get
            {
                return m_selectedItemBackColor;
            }
            set
            {
                m_selectedItemBackColor = value;
            }
        }

        /// <summary>
        /// 图片宽
        /// </summary>
        public int PictureWidth
        {
            get
            {
                return m_pictureWidth;
            }
            set
            {
                // Values below 16 are raised to 16, e.g. 10 becomes 16. GetImage derives the
                // scaled image size from this, so the image follows a new width only after the
                // next InitFace, while Refresh redraws the border at once.
                m_pictureWidth = value >= 16 ? value : 16;
                Refresh();
            }
        }

        /// <summary>
        /// 图片高
        /// </summary>
        public int PictureHeight
        {
            get
            {
                return m_pictureHeight;
            }
            set
            {
                // Same 16-pixel floor and InitFace dependency as PictureWidth.
                m_pictureHeight = value >= 16 ? value : 16;
                Refresh();
            }
        }

        /// <summary>
        /// 显示本图信息的脚注高
        /// </summary>
        public int FooterHeight
        {
            get
            {
                return m_footerHeight;
            }
            set
            {
                m_footerHeight = value;
                Refresh();
            }
        }

        /// <summary>
        /// 选项缩略状态下的边距
        /// </summary>
        public int ZoomMargin
        {
            get
            {
                return m_zoomMargin;
            }
            set
            {
                // OnPaint reads this field directly, so the border and image move on the next
                // paint without reloading.
                m_zoomMargin = value;
                Refresh();
            }
        }


        /// <summary>
        /// 点是可显示"原图"的触发方式
        /// </summary>
        public ShowOrginalTriggerMode ShowOrginalTriggerMode
        {
            get
            {
                return m_showOrginalTriggerMode;
            }
            set
            {
                m_showOrginalTriggerMode = value;
            }
        }

        /// <summary>
        /// 当前选择项的索引
        /// </summary>
        public int Index
        {
            get
            {
                return m_index;
            }
            set
            {
                m_index = value;
            }
        }

        /// <summary>
        /// 文件目录
        /// </summary>
        public string Path
        {
            get
            {
                return m_path;
            }
            // Folder that GetImage joins with a string Content; when null or empty the string is
            // used as given.
            set
            {
                m_path = value;
            }
        }

        /// <summary>
        /// 是否需要显示关闭按钮
        /// </summary>
        public bool IsShowCloseButton
        {
            get
            {
                return m_isShowCloseButton;
            }
            set
            {
                // Read only by InitFace, so a change shows after the next InitFace.
                m_isShowCloseButton = value;
            }
        }

        /// <summary>
        /// 是否显示图片数据信息(如尺寸）
        /// </summary>
        public bool IsShowFooter
        {
            get
            {
                return m_isShowFooter;
            }
            set
            {
                // Read by OnPaint to draw the footer and by InitFace to fill a default footer
                // text.
                m_isShowFooter = value;
            }
        }

        /// <summary>
        /// 图片实例（已缩放）
        /// </summary>
        public ImageInstanceData Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// 获取或设置选择控件的当前状态
        /// </summary>
        public bool Checked
        {
            get
            {
                return m_checked;
            }
            set
            {
                m_checked = value;
            }
        }

        /// <summary>
        /// 图片项的数据
        /// </summary>
        public PictureItemData Data
        {
            get
            {
                return m_data;
            }
        }
        #endregion

        #region 事件列表

        /// <summary>
        /// 选择项事件（POOL通知）
        /// </summary>
        public event EventHandler ItemClick;

        /// <summary>
        /// 通知池数据删除
        /// </summary>
        public event EventHandler ItemClosing;
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化实例
        /// </summary>
        public pictureItem()
        {
            InitializeComponent();
        }
        #endregion

        #region 内部函数
        //==============================================================
        private void tabHeaderControl_load(object sender, EventArgs e)
        {

        }

        private void pictureItem_click(object sender, EventArgs e)
        {
            // ItemClick is raised on every click, before the popup opens in Click mode.
            if (ItemClick != null)
            {
                ItemClick(this, e);
            }
            if (ShowOrginalTriggerMode == ShowOrginalTriggerMode.Click)
            {
                ShowOrginalImage();
            }
        }
       
        private void pictureItem_doubleClick(object sender, EventArgs e)
        {
            if (ShowOrginalTriggerMode == ShowOrginalTriggerMode.DoubleClick)
            {
                ShowOrginalImage();
            }
        }

        private void btnClose_click(object sender, EventArgs e)
        {
			// The item removes nothing itself; on Yes it only raises ItemClosing for the owner to
			// act on, and on No nothing happens.
			if (MessageBox.Show("真的删除吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
                != DialogResult.Yes)
            {
                return;
            }
			Focus();
            if (ItemClosing != null)
            {
                ItemClosing(this, e);
            }
        }

        /// <summary>
        /// The five locals reduce to a border rectangle of (0, ZoomMargin, PictureWidth,
        /// PictureHeight), e.g. (0, 12, 80, 80) with the defaults.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            int x = m_zoomMargin;
            int y = 0;
            int cx = x;
            int cy = PictureWidth;
            int cw = PictureHeight;


            #region 绘制边框
            var rect = new Rectangle(y, cx, cy, cw);
            BorderTool.DrawArcBorder(g, rect, ItemBorderColor, 8);
            #endregion

            ImageInstanceData ins = m_instance;

            #region 绘制图片
            // The scaled bitmap is drawn at its own size 3 pixels inside the border, matching the
            // 6 pixels GetImage takes off each scale dimension.
            if (ins != null && ins.ScaleImage != null)
            {
                g.DrawImage(ins.ScaleImage, y + 3, cx + 3);
            }
            #endregion 

            #region 绘制错误信息
            // Error text is centred in the border and clamped to its edge when too large, e.g.
            // 50x12 text in an 80x80 border at top 12 lands at (15, 46).
            if (ins != null && !(string.IsNullOrEmpty(ins.ErrMessage)))
            {
                string text = ins.ErrMessage;
                var brush = new SolidBrush(Color.Silver);
                var size = g.MeasureString(text, Font);
                int xx = (int)(rect.Width - size.Width) / 2;
                int yy = (int)(rect.Height - size.Height) / 2;
                if (xx < 0) xx = 0;
                if (yy < 0) yy = 0;
                g.DrawString(ins.ErrMessage, Font, brush, y + xx, cx + yy);
            }
            #endregion

            #region 绘制脚注
            // Centred horizontally in the width less ZoomMargin and vertically in the space below
            // the border; e.g. Height 120, border bottom 92 and text height 12 give strY = 92 +
            // (120 - 92 - 12) / 2 = 100. Negative positions are clamped to 0.
            if (IsShowFooter)
            {
                string text = Data.Footer;
                var size = g.MeasureString(text, Font);

                float strX = (Width - size.Width - m_zoomMargin) / 2; 
                float strY = rect.Top + rect.Height + (Height - rect.Top - rect.Height - size.Height) / 2;
                if (strX < 0) strX = 0;
                if (strY < 0) strY = 0;

                var brush = new SolidBrush(ItemForeColor);
                g.DrawString(text, Font, brush, strX, strY);
            }
            #endregion

        }
        
        public virtual void InitFace()
        {
            // The only place the image is loaded, so Data, Path and the picture sizes must be set
            // before this call.
            ImageInstanceData ins = m_instance = GetImage();

            if (IsShowCloseButton)
            {
                btnClose.Top = 0;
                // Pins the close label to the top-right corner using the current control width.
                btnClose.Left = this.Width - btnClose.Width;
                btnClose.Visible = true;
            }
            else
            {
                btnClose.Visible = false;
            }


            // GetImage always returns an instance, so ins is non-null here; a footer set by the
            // caller is kept, otherwise it becomes the original size such as 1024×768.
            if (IsShowFooter && string.IsNullOrEmpty(Data.Footer) && ins.Image != null)
            {
                Data.Footer = string.Format("{0}×{1}", ins.Image.Size.Width, ins.Image.Size.Height);
            }

            Refresh();
        }

        public virtual void SetStatus(bool _checked)
        {
        }

        /// <summary>
        /// 显示本图片的弹出框
        /// </summary>
        public void ShowOrginalImage()
        {
            // Uses the instance from the last InitFace; the popup is sized to the full, unscaled
            // image rather than the thumbnail.
            ImageInstanceData ins = m_instance;
            if (!(ins.IsNotNull))
            {
                return;
            }

            var form = m_popupForm;
            if (form == null)
            {
                form = m_popupForm = new FrmOrginalImage();
            }

            int w = ins.Image.Width;
            int h = ins.Image.Height;
            form.SetSize(w, h);
            // Position is computed after SetSize, from this control and the sized form.
            form.Location = Common.UIAssistor.GetPopupFormLoction(this, form);
            form.ShowIcon = false;
            form.Show();
            form.BringToFront();

            // The picture is assigned after Show and BringToFront, and Refresh then repaints the
            // form with it.
            form.Picture = ins.Image;
            form.Refresh();

        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Builds a new ImageInstanceData from Data.Content, choosing the loader by the content's
        /// runtime type name; failures are reported through ErrMessage with Image left null instead
        /// of throwing.
        /// </summary>
        private ImageInstanceData GetImage()
        {

            // Missing content yields an instance holding only an error message, which OnPaint
            // shows inside an empty border.
            if (Data == null || Data.Content == null)
            {
                var inss = new ImageInstanceData();
                inss.ErrMessage = "图片未设置";
                return inss;
            }

            string imageErrMsg = "";
            Image image = null;
            object obj = Data.Content;

            switch (obj.GetType().Name)
            {
                // A string is a file name; System.IO.Path is spelled out because the Path property
                // of this class would be found first.
                case "String":
                    string filename = obj as string;
                    if (!string.IsNullOrEmpty(Path))
                        filename = System.IO.Path.Combine(Path, filename);
                    if (System.IO.File.Exists(filename))
                    {
                        try
                        {
                            // On success Data records the joined file name and the encoded bytes;
                            // any exception while loading becomes an error message.
                            image = new Bitmap(filename);
                            Data.FileName = filename;
                            Data.Bytes = GraphicsTool.GetBytes(image);
                        }
                        catch
                        {
                            imageErrMsg = "文件无效！";
                        }
                    }
                    else
                    {
                        imageErrMsg = "文件丢失！";
                    }
                    break;

                // Bytes are stored in Data even when decoding fails.
                case "Byte[]":
                    byte[] bts = obj as byte[];
                    var s = new MemoryStream(bts);
                    try
                    {
                        image = Image.FromStream(s, true);
                    }
                    catch
                    {
                        imageErrMsg = "数据无效！";
                    }
                    Data.Bytes = bts;
                    break;

                default:
                    // A Bitmap arrives here because its type name is neither String nor Byte[];
                    // any non-Image type leaves Image null with an error message.
                    if (obj is Image)
                    {
                        image = Data.Content as Image;
                        Data.Bytes = GraphicsTool.GetBytes(image);
                        break;
                    }
                    
                    imageErrMsg = "类型无效！";
                    break;
            }
            ImageInstanceData ins = new ImageInstanceData();
            ins.Image = image;
            // Scale target is the picture size less 6, leaving the 3-pixel inset on each side that
            // OnPaint uses, e.g. 80 gives 74.
            ins.ScaleWidth = m_pictureWidth - 6;
            ins.ScaleHeight = m_pictureHeight - 6;
            ins.ErrMessage = imageErrMsg;

            return ins;
        }


        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// The designer container owns toolTip1; btnClose is a child control and is disposed by the
        /// base call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Click and DoubleClick are wired on the control itself, so clicks on the close label
        /// reach only btnClose_click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Image = Microsoft.WinControls.Properties.Resources.btnClose1;
            this.btnClose.ImageAlign = ContentAlignment.TopRight;
            this.btnClose.Location = new Point(120, -2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(28, 28);
            this.btnClose.TabIndex = 0;
            this.btnClose.Click += new EventHandler(this.btnClose_click);
            // 
            // pictureItem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.btnClose);
            this.Name = "pictureItem";
            this.Padding = new Padding(0, 1, 0, 0);
            this.toolTip1.SetToolTip(this, "点击可显示\"原图\"");
            this.Click += new EventHandler(this.pictureItem_click);
            this.DoubleClick += new EventHandler(this.pictureItem_doubleClick);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
