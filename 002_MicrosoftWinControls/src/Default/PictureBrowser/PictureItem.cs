/*
 * A single image tile. It holds a content value in PictureItemData and turns it into an
 * ImageInstanceData in InitFace. It paints a rounded picture frame, then either the scaled image
 * or an error text, then an optional footer. GetImage accepts a file path (joined with Path when
 * set), a byte array or an Image, and records the resolved FileName and Bytes that the browser
 * later saves. A click or double-click, as ShowOrginalTriggerMode selects, opens a reused popup
 * with the full-size image, and the close label raises ItemClosing after a yes/no prompt.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Default.PictureBrowser
{ 
    public partial class PictureItem : UserControl  
    {
        Color m_itemBorderColor = Color.Silver;  
        Color m_itemForeColor = Color.Black;
        Color m_itemBackColor = Color.White;
        Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);
        Color m_selectedItemBackColor = Color.White;

        /// <summary>
        /// Picture frame size. The owner makes the tile PictureWidth + m_zoomMargin wide and
        /// PictureHeight + FooterHeight + m_zoomMargin high.
        /// </summary>
        int m_pictureWidth = 80;
        int m_pictureHeight = 80;
        int m_footerHeight;
        /// <summary>
        /// Gap above the frame, and also the extra width that footer centring subtracts.
        /// </summary>
        int m_zoomMargin = 12;

        int m_index;
        string m_path;
         
        PictureItemData m_data = new PictureItemData();
        /// <summary>
        /// Null until InitFace runs. ShowOrginalImage reads it directly, so InitFace has to come
        /// before a click can open the popup.
        /// </summary>
        ImageInstanceData m_instance = null;
        ShowOrginalTriggerMode m_showOrginalTriggerMode = ShowOrginalTriggerMode.Click;
        /// <summary>
        /// Created on the first ShowOrginalImage call and reused after that.
        /// </summary>
        FrmOrginalImage m_popupForm;

        public PictureItem()
        {
            InitializeComponent();
        }

        #region

        /// <summary>
        /// 边框颜色
        /// </summary> 
        public Color ItemBorderColor
        {
            get { return m_itemBorderColor; }
            set { m_itemBorderColor = value; }
        }

        /// <summary>
        /// 前景色
        /// </summary>
        public Color ItemForeColor
        {
            get { return m_itemForeColor; }
            set { m_itemForeColor = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Color ItemBackColor
        {
            get { return m_itemBackColor; }
            set { m_itemBackColor = value; }
        }

        /// <summary>
        /// 选中前景色
        /// </summary>
        public Color SelectedItemForeColor
        {
            get { return m_selectedItemForeColor; }
            set { m_selectedItemForeColor = value; }
        }

        /// <summary>
        /// 选中背景色
        /// </summary>
        public Color SelectedItemBackColor
        {
            get { return m_selectedItemBackColor; }
            set { m_selectedItemBackColor = value; }
        }

        /// <summary>
        /// 图片宽度
        /// </summary>
        public int PictureWidth
        {
            get { return m_pictureWidth; }
            set
            {
                // Clamped to at least 16. The new value changes only the frame that OnPaint draws;
                // the scaled image keeps the size it was built with until InitFace loads a new
                // instance.
                m_pictureWidth = value >= 16 ? value : 16;
                Refresh();
            }
        }

        /// <summary>
        /// 图片高度
        /// </summary>
        public int PictureHeight
        {
            get { return m_pictureHeight; }
            set
            {
                m_pictureHeight = value >= 16 ? value : 16;
                Refresh();
            }
        }

        /// <summary>
        /// 页尾高度
        /// </summary>
        public int FooterHeight
        {
            get { return m_footerHeight; }
            set
            {
                m_footerHeight = value;
                Refresh();
            }
        }

        /// <summary>
        /// 缩放边距
        /// </summary>
        public int ZoomMargin
        {
            get { return m_zoomMargin; }
            set 
            { 
                m_zoomMargin = value;
                Refresh();
            }
        }

        /// <summary>
        /// 显示原图的触发模式
        /// </summary>
        public ShowOrginalTriggerMode ShowOrginalTriggerMode
        {
            get { return m_showOrginalTriggerMode; }
            set { m_showOrginalTriggerMode = value; }
        }
         
        /// <summary>
        /// 索引
        /// </summary>
        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        /// <summary>
        /// 是否显示项关闭按钮
        /// </summary>
        public bool IsShowCloseButton { get; set; }

        /// <summary>
        /// 是否显示项页尾
        /// </summary>
        public bool IsShowFooter { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        /// <summary>
        /// 项实例
        /// </summary>
        public ImageInstanceData Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Checked { get; set; }
      
        /// <summary>
        /// 绑定数据
        /// </summary>
        public PictureItemData Data
        {
            get { return m_data; }
        }
        #endregion
       
        #region 事件
        public event EventHandler ItemClick;
        public event EventHandler ItemClosing; 
        #endregion
        #region 响应函数

       private void tabHeaderControl_load(object sender, EventArgs e)
        {
        }

       /// <summary>
       /// ItemClick is raised before the popup opens. In DoubleClick mode, the first click of a
       /// double-click still raises ItemClick here.
       /// </summary>
       private void pictureItem_click(object sender, EventArgs e)
        {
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

       /// <summary>
       /// Asks for confirmation, and only Yes raises ItemClosing with this tile as sender. The
       /// owner removes the tile in its handler.
       /// </summary>
       private void btnClose_click(object sender, EventArgs e)
       {
           DialogResult r = MessageBox.Show("真的删除吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
           if (r != DialogResult.Yes)
           {
               return;
           }
           this.Focus(); 

           if (ItemClosing != null)
           {
               ItemClosing(this, e);
           }
       }

       protected override void OnPaint(PaintEventArgs e)
       {
           base.OnPaint(e);
           Graphics g = e.Graphics;
          
           // The frame starts m_zoomMargin below the top edge, at the left edge.
           int top = m_zoomMargin, left = 0; 
            int w = PictureWidth, h = PictureHeight;
            Rectangle r = new Rectangle(left, top,w, h);
            BorderTool.DrawArcBorder(g, r, ItemBorderColor, 8, 1, false);
            ImageInstanceData instance = m_instance;
            if (instance != null && instance.ScaleImage != null)
            {
                // The scaled image is PictureWidth - 6 wide, so drawing it 3 px in leaves a 3 px
                // gap on each side, for example 74 px inside an 80 px frame.
                g.DrawImage(instance.ScaleImage, left + 3, top + 3);
            }

            // Error text is centred in the frame, and its offsets are clamped to zero when the
            // text is wider or taller than the frame.
            if (instance != null && !String.IsNullOrEmpty(instance.ErrMessage))
            { 
                string msg = instance.ErrMessage;
                SolidBrush brush = new SolidBrush(Color.Silver);
                 
                SizeF sf = g.MeasureString(msg, Font);
                int offsetX = (int)(r.Width - sf.Width) / 2;
                int offsetY = (int)(r.Height - sf.Height) / 2;
                if (offsetX < 0)
                {
                    offsetX = 0;
                }
                if (offsetY < 0)
                {
                    offsetY = 0;
                }
                g.DrawString(instance.ErrMessage, Font, brush, left + offsetX, top + offsetY);
            } 
            
            if (IsShowFooter)
            { 
                string footer = Data.Footer; 
                SizeF sf = g.MeasureString(footer,this.Font);
                // Worked example: with Width = 80 + 12 = 92 and text 40 wide, x = (92 - 40 - 12) /
                // 2 = 20, which centres the text under the 80 px frame. y centres it in the space
                // below the frame: with the frame bottom at 92, Height 112 (footer 20) and text 17
                // high, y = 92 + (112 - 92 - 17) / 2 = 93.5.
                float x =  (Width - sf.Width - m_zoomMargin) / 2; 
                float y = r.Top + r.Height + (Height - r.Top - r.Height -  sf.Height ) / 2;
                if (x < 0)
                {
                    x = 0;
                }
                if (y < 0)
                {
                    y =  0;
                }
                SolidBrush brush=new SolidBrush(ItemForeColor);
                g.DrawString(footer, this.Font, brush, x, y);
            }
        }
        #endregion
        #region 方法

       /// <summary>
       /// Loads the image from Data, places the close button, fills a default footer and then
       /// repaints. It must follow the owner's property settings, because GetImage reads Path and
       /// the picture sizes and the close button reads Width.
       /// </summary>
       public virtual void InitFace()
        {
            ImageInstanceData instance = m_instance = GetImage(); 

            if (IsShowCloseButton)
            {
                btnClose.Top = 0;
                // Pinned to the right edge of the current Width, so Width must already be set.
                btnClose.Left = this.Width - btnClose.Width;
                btnClose.Visible = true;
            }
            else
            {
                btnClose.Visible = false;
            }  

            // An empty footer defaults to the original pixel size, such as 1024×768, but only when
            // the image loaded.
            if (IsShowFooter && String.IsNullOrEmpty(Data.Footer) && instance.Image != null)
            {
                 Data.Footer = String.Format("{0}×{1}", instance.Image.Size.Width, instance.Image.Size.Height);
            }
            Refresh();
        }

        public virtual void SetStatus(bool _checked)
        { 
        }

        /// <summary>
        /// Does nothing when the image failed to load. Otherwise it sizes the popup to the original
        /// image's pixel size, positions it relative to this tile, shows it and then hands it the
        /// image.
        /// </summary>
        public void ShowOrginalImage()
        {
            ImageInstanceData instance = m_instance;
            if (!instance.IsNotNull)
            {
                return;
            }

            FrmOrginalImage popupForm = m_popupForm;
            if (popupForm == null)
            {
                popupForm = m_popupForm = new FrmOrginalImage();
            }

            int w =instance.Image.Width, h = instance.Image.Height;
            popupForm.SetSize(w,h);
            popupForm.Location = UIAssistor.GetPopupFormPosition(this, popupForm);
            popupForm.ShowIcon = false;
            popupForm.Show();
            popupForm.BringToFront();
            popupForm.Picture = instance.Image;

            popupForm.Refresh();

        }

        #endregion

        #region 辅助函数

        /// <summary>
        /// Builds the image data from Data.Content according to the content's runtime type name. On
        /// success ErrMessage stays empty and Image is set; on failure Image stays null and
        /// ErrMessage holds the reason, which OnPaint draws inside the frame.
        /// </summary>
        private ImageInstanceData GetImage()
        {
            if (Data == null || Data.Content == null)
            {
                return new ImageInstanceData() { ErrMessage = "图片未设置" };
            }

            string msg = "";
            Image image = null;
            object source = Data.Content; 
            string type = source.GetType().Name;
            switch (type)
            {
                // A string is a file path. When Path is set it is joined in front, and
                // Path.Combine leaves a rooted value unchanged. FileName keeps the joined path,
                // and Bytes is filled from the loaded bitmap through GraphicsTool.GetBytes.
                case "String": // "文件路径"
                    string value = source as string;
                     
                    if (!String.IsNullOrEmpty(Path))
                    {
                        value = System.IO.Path.Combine(Path, value);
                    }
                    if (File.Exists(value))
                    {
                        try
                        {
                            image = new Bitmap(value);
                            Data.FileName = value;
                            Data.Bytes = GraphicsTool.GetBytes(image);
                        }
                        catch 
                        { 
                            msg = "文件无效！"; 
                        }
                    }
                    else
                    {
                        msg = "文件丢失！";
                    }
                    break;
                case "Byte[]": // "数据流"
                    byte[] bytes = source as byte[];
                    // The stream stays open, because Image.FromStream needs it for as long as the
                    // image lives. Bytes keeps the original array even when decoding fails.
                    MemoryStream ms = new MemoryStream(bytes);
                    try
                    {
                        image = Image.FromStream(ms, true);
                    }
                    catch
                    {
                        msg = "数据无效！"; 
                    }
                    Data.Bytes = bytes;
                    break;
                // Any Image, such as a Bitmap, is used directly, and every other type gets an
                // error text.
                default:
                    if (source is Image)
                    {
                        image = Data.Content as Image;
                        Data.Bytes = GraphicsTool.GetBytes(image);
                    }
                    else
                    {
                        msg = "类型无效！"; 
                    }   
                    break;
            }
            // Scaled size is the frame less 3 px on each side, for example 80 - 6 = 74.
            ImageInstanceData data = new ImageInstanceData
            {
                Image = image,
                ScaleWidth = m_pictureWidth - 6,
                ScaleHeight = m_pictureHeight - 6,
                ErrMessage = msg
            };
            return data;
        }
        #endregion
    }
    
    /// <summary>
    /// Per-tile data. Content is the raw value the owner gives, FileName and Bytes are filled by
    /// GetImage, Footer is the text under the frame, and Tag is left for callers.
    /// </summary>
    public class PictureItemData
    {
        string m_fileName;
        byte[] m_bytes;
        object m_content;
        string m_footer;
        object m_tag; 

        public PictureItemData()
        { 
        }
        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }

        public byte[] Bytes
        {
            get { return m_bytes; }
            set { m_bytes = value; }
        }

        public object Content
        {
            get { return m_content; }
            set { m_content = value; }
        }
        public string Footer
        {
            get { return m_footer; }
            set { m_footer = value; }
        }
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
    }


    /// <summary>
    /// Result of loading one image. A non-empty ErrMessage marks a failed load, and in that case
    /// ScaleImage returns null and IsNotNull is false.
    /// </summary>
    public class ImageInstanceData
    {
        Image m_scaleImage;
        int m_scaleWidth = 80;
        int m_scaleHeight = 80;

        public ImageInstanceData()
        {
        }
         
        public int ScaleWidth
        {
            get { return m_scaleWidth; }
            set { m_scaleWidth = value; }
        }

        public int ScaleHeight
        {
            get { return m_scaleHeight; }
            set { m_scaleHeight = value; }
        }

        public Image Image { get; set; }

        public Image ScaleImage
        {
            get 
            {
                if (String.IsNullOrEmpty(ErrMessage))
                {
                    if (m_scaleImage == null)
                    {
                        // Built on first use and then cached, so later changes to ScaleWidth or
                        // ScaleHeight do not resize it.
                        m_scaleImage = new Bitmap(Image, ScaleWidth, ScaleHeight);
                    }
                    return m_scaleImage; 
                }
                return null;
            }
        }

        public string ErrMessage { get; set; }

        public bool IsNotNull
        {
            // True when there is no error text, meaning the image loaded.
            get { return String.IsNullOrEmpty(ErrMessage); }
        }
    }
}
