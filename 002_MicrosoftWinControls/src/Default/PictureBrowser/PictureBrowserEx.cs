/*
 * Shows a row of image tiles next to an add button and keeps them in step with a bound data
 * source. Create rebuilds the tiles from DataSource by reading each record's ImageMember through
 * CreateItem. The add button picks a file, makes a tile for it, appends a new DataTable row or
 * list element through ModifySource, and raises AfterAdd with that record. SetItemAttributes
 * copies this control's sizes, colours and flags into each PictureItem, so these must be set
 * before tiles are created. Closing a tile removes it from the panel and the item list and raises
 * AfterDelete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
 
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.PictureBrowser
{
    public partial class PictureBrowserEx : UserControl
    {
        Color m_itemBorderColor = Color.Silver;
        Color m_itemForeColor = Color.Black;
        Color m_itemBackColor = Color.White;
        Color m_selectedItemForeColor = Color.FromArgb(108, 139, 211);
        Color m_selectedItemBackColor = Color.White;

        /// <summary>
        /// Default picture area. Each tile and the add button are PictureWidth + m_zoomMargin wide
        /// and PictureHeight + FooterHeight + m_zoomMargin high, so 92 by 92 when there is no
        /// footer.
        /// </summary>
        int m_pictureWidth = 80;
        int m_pictureHeight = 80;
        int m_footerHeight;
        /// <summary>
        /// Gap above the picture frame. The tile width grows by the same amount.
        /// </summary>
        int m_zoomMargin = 12;

        /// <summary>
        /// Chooses whether a newly added record stores the tile's file path or its image bytes, as
        /// ModifySource does.
        /// </summary>
        public PictureSaveMethod m_pictureSaveMethod;

        public PictureBrowserEx()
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
                // Values below 16 are raised to 16. Refresh only repaints, and existing tiles keep
                // the sizes copied into them, so Create must run to rebuild them at the new size.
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
            // Neither clamped nor repainted here. The value reaches the add button when
            // RefreshFace runs on Load, and reaches tiles when they are created.
            get { return m_footerHeight; }
            set { m_footerHeight = value; }
        }

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool IsShowCloseButton { get; set; }

        /// <summary>
        /// 是否显示文件尾
        /// </summary>
        public bool IsShowFooter { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImagePath { get; set; }

 
         /// <summary>
        /// 数据源
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// 图片成员
        /// </summary>
        public string ImageMember { get; set; }

        /// <summary>
        /// 图片信息尾
        /// </summary>
        public string FooterMember { get; set; }

        /// <summary>
        /// 图片保存方式
        /// </summary>
        public PictureSaveMethod PictureSaveMethod
        {
            get { return m_pictureSaveMethod; }
            set { m_pictureSaveMethod = value; }
        }

        #endregion

        /// <summary>
        /// Tiles in creation order. GetImageList reads this list, and Clear and tile closing remove
        /// entries from it along with the panel.
        /// </summary>
        List<PictureItem> m_items = new List<PictureItem>();
        public event EventHandler AfterAdd;
        public event EventHandler AfterDelete;
        /// <summary>
        /// Sizes the add button once, when the control loads.
        /// </summary>
        private void pictureBrowser_load(object sender, EventArgs e)
        {
            RefreshFace();
        }

        private void btnAdd_click(object sender, EventArgs e)
        {
            Focus();
            browser.Filter = "(*.jpg,*.png,*.jpeg,*.bmp,*.gif)|*.jpg;*.png;*.jpeg;*.bmp;*.gif";
            if (browser.ShowDialog() == DialogResult.OK)
            {
                string fileName = browser.FileName;
                // CreateItem has to run first, because loading the tile fills Data.FileName and
                // Data.Bytes, which ModifySource then writes into the new record.
                PictureItem item = CreateItem(fileName);
                // result is the new DataRow or list element, or null when DataSource or
                // ImageMember is not set, and AfterAdd receives it as sender.
                object result = ModifySource(item);

                if (AfterAdd != null)
                {
                    AfterAdd(result, e);
                }

                // The footer is read back from the new record, so an AfterAdd handler can fill
                // FooterMember before the tile shows it.
                if (DataSource != null && !String.IsNullOrEmpty(FooterMember))
                {
                    item.Data.Footer = Entity.GetValue<string>(result, FooterMember);
                    item.Refresh();
                }
            }
        }

        private void btnAdd_paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Draws the same rounded frame as a tile's picture area, offset by m_zoomMargin from
            // the top, and centres a "+" inside it.
            int x = 0, y = m_zoomMargin, w = PictureWidth, h = PictureHeight;
            Rectangle r = new Rectangle(x, y, w, h);
            BorderTool.DrawArcBorder(g, r, ItemBorderColor, 8, 1, false);
            SolidBrush brush = new SolidBrush(Color.Gray);
            Font font = new Font("微软雅黑", 30F, FontStyle.Bold);
            SizeF sf = g.MeasureString("+", font);
            // The cast applies to the difference before the integer halving. For example, if "+"
            // measured 40 by 53 in an 80 by 80 frame, x = 20 and y = 12 + 13 - 1 = 24.
            x = x + (int)(w - sf.Width) / 2;
            y = y + (int)(h - sf.Height) / 2 - 1;
            g.DrawString("+", font, brush, x, y);
        }

        private void item_click(object sender, EventArgs e)
        {
             
        }

        /// <summary>
        /// Handles a tile's ItemClosing, which the tile raises only after the user confirms. Only
        /// the panel and m_items change here, and AfterDelete gets this browser as sender, not the
        /// tile.
        /// </summary>
        private void item_colsing(object sender, EventArgs e)
        {
            icc.Controls.Remove(sender as Control);
            m_items.Remove(sender as PictureItem);

            if (AfterDelete != null)
            {
                AfterDelete(this, e);
            }
        }

        #region 方法           

        /// <summary>
        /// Rebuilds every tile from DataSource. The panel is hidden and layout suspended so tiles
        /// do not reflow one by one, and both are restored on the early return as well.
        /// </summary>
        public void Create()
        {
            icc.Visible = false;
            SuspendLayout();
            Clear();

            // With no source or no ImageMember, the browser is left holding only the add button.
            if (DataSource == null || String.IsNullOrEmpty(ImageMember))
            {
                ResumeLayout();
                icc.Visible = true;
                return;
            }

            CreateGraphics();
            object result = this.DataSource;
            string typeName = result.GetType().Name;
            // A DataTable is read row by row, and a table without an ImageMember column yields no
            // tiles.
            if (typeName == "DataTable")
            {
                DataTable dt = result as DataTable;
                 
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    DataRow row = dt.Rows[r];
                    if (dt.Columns.Contains(ImageMember))
                    {
                        object source = row[ImageMember];
                        CreateItem(source);
                    }
                }
            }
            else
            {
                // Any other source is turned into a list, and each element's ImageMember value
                // becomes a tile's content.
                List<object> list = Entity.ConvertObjectToList<object>(result);
                for (int i = 0; i < list.Count; i++)
                {
                    object source = Entity.GetValue<object>(list[i], ImageMember);
                    CreateItem(source);
                }
            }
            ResumeLayout();
            icc.Visible = true;
        }

        /// <summary>
        /// Removes every tile but keeps btnAdd, matched by name. After a removal the next control
        /// slides into index i, so i is stepped back. For example, with [btnAdd, a, b], a is
        /// removed at index 1, b moves to index 1 and is removed next.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < icc.Controls.Count; i++)
            {
                Control control = icc.Controls[i];
                if (control.Name != "btnAdd")
                {
                    icc.Controls.Remove(control);
                    i--;
                }
            }
            m_items.Clear();
        }

        /// <summary>
        /// Returns each tile's loaded image data in creation order. An entry whose image failed to
        /// load carries a non-empty ErrMessage.
        /// </summary>
        public List<ImageInstanceData> GetImageList()
        {
            List<ImageInstanceData> list = new List<ImageInstanceData>();
            foreach (PictureItem item in m_items)
            {
                list.Add(item.Instance);
            }
            return list;
        }

        #endregion

        #region 辅助函数
        /// <summary>
        /// Gives the add button the same outer size as a tile, so it lines up with the tiles in the
        /// flow panel.
        /// </summary>
        private void RefreshFace()
        {
            btnAdd.Cursor = Cursors.Hand;
            btnAdd.Width = PictureWidth + m_zoomMargin;
            btnAdd.Height = PictureHeight + FooterHeight + m_zoomMargin;
        }

        /// <summary>
        /// Makes a tile for one content value, which may be a path string, a byte array or an
        /// Image. It adds the tile to the panel, copies the browser's settings into it and then
        /// loads it. SetItemAttributes must come before InitFace, because the tile loads and scales
        /// its image with the copied Path and picture sizes and places its close button by its
        /// Width.
        /// </summary>
        private PictureItem CreateItem(object _data)
        {
            PictureItem item = new PictureItem();
            item.Data.Content = _data;
            icc.Controls.Add(item);
            SetItemAttributes(item);

            // SendToBack puts the tile last in the panel's control order, and the flow layout
            // follows that order.
            item.SendToBack();
            item.InitFace();
            m_items.Add(item);

            return item;
        }

        /// <summary>
        /// Settings are copied by value, so later changes on the browser do not reach existing
        /// tiles. Width and height match the add button in RefreshFace: 80 + 12 = 92 wide by
        /// default.
        /// </summary>
        private void SetItemAttributes(PictureItem _item)
        {
            int margin = m_zoomMargin;
            _item.Font = Font;
            _item.Path = ImagePath;
            _item.Width = PictureWidth + margin;
            _item.Height = PictureHeight + FooterHeight + margin;
            _item.PictureWidth = PictureWidth;
            _item.PictureHeight = PictureHeight;
            _item.FooterHeight = FooterHeight;
            _item.ZoomMargin = m_zoomMargin;
            _item.ItemBorderColor = ItemBorderColor;
            _item.ItemForeColor = ItemForeColor;
            _item.ItemBackColor = ItemBackColor;
            _item.SelectedItemForeColor = SelectedItemForeColor;
            _item.SelectedItemBackColor = SelectedItemBackColor;
            _item.IsShowCloseButton = IsShowCloseButton;
            _item.IsShowFooter = IsShowFooter;
            // Each tile is wired once, when it is created, to the browser's click and close
            // handlers.
            _item.ItemClick += new EventHandler(item_click);
            _item.ItemClosing += new EventHandler(item_colsing);
        }

        /// <summary>
        /// Appends a record for a newly added tile to DataSource and returns that record.
        /// PictureSaveMethod.File stores the tile's resolved file path, and any other value stores
        /// the image bytes read when the tile loaded.
        /// </summary>
        private object ModifySource(PictureItem _item)
        {
            if (DataSource == null || ImageMember == null)
            {
                return null;
            }
            object result = DataSource;
            string typeName = result.GetType().Name;
            object ret = null;

            if (typeName == "DataTable")
            {
                DataTable dt = result as DataTable;
                // ImageMember must name an existing column of the table, since DataRow's string
                // indexer throws for an unknown column.
                DataRow dr = dt.NewRow();
                if (this.PictureSaveMethod == PictureSaveMethod.File)
                {
                    dr[ImageMember] = _item.Data.FileName;
                }
                else
                {
                    dr[ImageMember] = _item.Data.Bytes;
                }
                dt.Rows.Add(dr);
                ret = dr;
            }
            else
            {
                // The new element is created from the list's generic argument and added to that
                // list, so DataSource must be a generic list of the element type.
                object obj = Assemble.CreateInstance(result.GetType().GetGenericArguments()[0]);
                if (this.PictureSaveMethod == PictureSaveMethod.File)
                {
                    Entity.SetProperty(obj, ImageMember, _item.Data.FileName);
                }
                else
                {
                    Entity.SetProperty(obj, ImageMember, _item.Data.Bytes);
                }
                ((System.Collections.IList)result).Add(obj);
                ret = obj;
            }
            return ret;
        }
        #endregion
    }
}
