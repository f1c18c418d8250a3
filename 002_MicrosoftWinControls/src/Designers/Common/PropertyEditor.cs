/*
 * Lets a property grid edit either a Paper or one designer element through a separate "face"
 * object built for the grid. RefreshData copies values from the designer object into a new face
 * object, shows it in the grid and remembers the source in m_curObject. When the grid reports an
 * edit, SetDesignerData copies the whole face back onto that remembered object, then
 * PropertyChanged is raised. Paper margins are held in pixels but shown divided by
 * DesignerEnvironment.PixelScale. An element's Width and Height are made read-only in the grid
 * whenever its AutoSize is 自动调整.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 属性编辑器
    /// </summary>
    public partial class PropertyEditor : UserControl
    {
        /// <summary>
        /// 属性改变事件
        /// </summary>
        public EventHandler PropertyChanged = null;

        /// <summary>
        /// 保存当前编辑的对象
        /// </summary>
        private object m_curObject = null;

        /// <summary>
        /// 初始化属性编辑器
        /// </summary>
        public PropertyEditor()
        {
            // Creates icc and the grid, so it must run before IsProcessing, OnSizeChanged or
            // RefreshData touch either of them.
            InitializeComponent();
        }

        /// <summary>
        /// PropertyGrid 以及Refresh处理或者更新状态
        /// </summary>
        public bool IsProcessing
        {
            // Passes through the grid's own IsProcessing flag unchanged.
            get { return this.property.IsProcessing; }
        }

        /// <summary>
        /// 属性改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void property_propertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Edits are copied back to the designer object only when a handler is attached; with
            // no subscriber the face object changes but m_curObject does not.
            if (PropertyChanged != null)
            {
                // Runs before the handler so that a handler reading the Paper or element sees the
                // edited values rather than the old ones.
                this.SetDesignerData();             //在弹出弹出触发时间前重新设置正确数据
                PropertyChanged(sender, e);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// 大小改变需要动态修改 property 大小，用于显示上下线数据
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Turns off docking, then places the grid one pixel up and left and two pixels larger
            // than icc, so its border falls just outside the panel on every side; for example, icc
            // at 319x556 gives a grid of 321x558 at (-1,-1).
            this.property.Dock = DockStyle.None;
            this.property.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            this.property.Left = -1;
            this.property.Top = -1;
            this.property.Height = this.icc.Height + 2;
            this.property.Width = this.icc.Width + 2;
        }

        /// <summary>
        /// 绑定编辑数据
        /// </summary>
        /// <param name="_designerObject"></param>
        public void RefreshData(object _designerObject)
        {
            // Clears the grid first, so the old object is dropped even when the new one maps to a
            // null face.
            this.property.SelectedObject = null;
            // Anything that is not a Paper is cast to a list of elements; an object of any other
            // type becomes a null list.
            if (_designerObject is Paper)
            {
                this.RefreshData(_designerObject as Paper);
            }
            else
            {
                this.RefreshData(_designerObject as List<DesignerElementBase>);
            }
        }


        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.property.Enabled = this.Enabled;
            // Greys the grid text when the editor is disabled, so it matches the ruler's Silver
            // colour.
            this.property.ForeColor = this.Enabled ? Color.Black : Color.Silver;
        }

        #region 设置数据
        /// <summary>
        /// Remembers the paper even when its PaperData is null; in that case the grid shows
        /// nothing.
        /// </summary>
        private void RefreshData(Paper _paper)
        {
            m_curObject = _paper;
            this.property.SelectedObject = this.GetFaceData_Paper(_paper);
            this.property.Refresh();
        }

        private void RefreshData(List<DesignerElementBase> _elements)
        {
            object selectedObj = null;
            // Only the first element of a multi-selection is edited; with an empty list the grid
            // is cleared, but m_curObject keeps the previous object.
            if (_elements.Count >= 1)
            {
                selectedObj = GetFaceData_Element(_elements[0]);
                this.m_curObject = _elements[0];
                            
            }
            this.property.SelectedObject = selectedObj;
            //如果选择是自动大小，则不可编辑宽高属性
            Element.PropertyEditor.DefaultFace.FaceElementBase elementBase = selectedObj as Element.PropertyEditor.DefaultFace.FaceElementBase;
            // Only element faces have AutoSize; paper faces and a null face skip the read-only
            // switch.
            if (elementBase != null)
            {
                if (elementBase.AutoSize == Element.PropertyEditor.DefaultFace.EnumBoolSize.自动调整)
                {
                    this.SetPropertyReadOnly(this.property.SelectedObject, "Width", true);
                    this.SetPropertyReadOnly(this.property.SelectedObject, "Height", true);
                }
                else
                {
                    this.SetPropertyReadOnly(this.property.SelectedObject, "Width", false);
                    this.SetPropertyReadOnly(this.property.SelectedObject, "Height", false);
                }
            }
            this.property.Refresh();
        }

        #region 用反射实现动态修改只读属性
        //动态修改只读属性
        private void SetPropertyReadOnly(object obj, string propertyName, bool readOnly)
        {
            // Flips the private field of the ReadOnlyAttribute on the property (isReadOnly in .NET
            // Framework, the IsReadOnly backing field in Mono), so the grid shows the change without
            // a new type; the property must carry a ReadOnlyAttribute, otherwise the indexer
            // returns an attribute without that field or null.
            Type descriptor = typeof(ReadOnlyAttribute);
            // The named property must exist on obj, since the indexer is used without a check.
            AttributeCollection attrCollection = TypeDescriptor.GetProperties(obj)[propertyName].Attributes;
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.CreateInstance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            (descriptor.GetField("isReadOnly", flags) ?? descriptor.GetField("<IsReadOnly>k__BackingField", flags)).SetValue(attrCollection[descriptor], readOnly);
        }
        #endregion
        /// <summary>
        /// Builds the paper face: page counts and spans and the mm sizes are copied as they are,
        /// while the pixel margins are divided by PixelScale using integer division; with a
        /// PixelScale of 4, a 10-pixel margin is shown as 2.
        /// </summary>
        private object GetFaceData_Paper(Paper _paper)
        {
            PaperData pd = _paper.PaperData;
            // Without PaperData no face is built, and the grid stays empty.
            if (pd == null) return null;

            Element.PropertyEditor.DefaultFace.FacePaperConfig fpc = new Element.PropertyEditor.DefaultFace.FacePaperConfig();
            int pixelScale = DesignerEnvironment.PixelScale;            //放大系数
            fpc.PageRowCount = pd.PageRowCount;
            fpc.PageRowSpan = pd.PageRowSpan;
            fpc.PageColCount = pd.PageColCount;
            fpc.PageColSpan = pd.PageColSpan;

            fpc.Width = pd.mmWidth;
            fpc.Height = pd.mmHeight;

            fpc.BackgroundImageMarginLeft = pd.Background.Margin.Left / pixelScale;
            fpc.BackgroundImageMarginTop = pd.Background.Margin.Top / pixelScale;
            fpc.BackgroundImageMarginRight = pd.Background.Margin.Right / pixelScale;
            fpc.BackgroundImageMarginBottom = pd.Background.Margin.Bottom / pixelScale;

            fpc.BackgroundImage = pd.Background.Image;

            return fpc;
        }

        /// <summary>
        /// The element type picks the face class; a Field chooses by PresentType, and a barcode
        /// face also gets the stored integer format cast to ZXing.BarcodeFormat.
        /// </summary>
        private object GetFaceData_Element(DesignerElementBase _element)
        {
            DesignerElementConfig dec = _element.Config;
            if(dec == null) return null;

            Element.PropertyEditor.DefaultFace.FaceElementBase faceEleBase = null;
            switch (dec.ElementType)
            {
                case DesignerElementType.Label:
                    faceEleBase = new Element.PropertyEditor.DefaultFace.FaceLabelConfig();
                    break;

                case DesignerElementType.CurrentTime:
                    faceEleBase = new Element.PropertyEditor.DefaultFace.FaceCurrentTimeConfig();
                    break;

                case DesignerElementType.Picture:
                    faceEleBase = new Element.PropertyEditor.DefaultFace.FacePictureConfig();
                    break;

                case DesignerElementType.Field:
                    if (dec.PresentType == Element.PropertyEditor.DefaultFace.DesignerElementPresentType.默认)
                    {
                        faceEleBase = new Element.PropertyEditor.FieldFace.FieldLabelConfig();
                    }
                    else if (dec.PresentType == Element.PropertyEditor.DefaultFace.DesignerElementPresentType.条码)
                    {
                        faceEleBase = new Element.PropertyEditor.FieldFace.FieldBarCodeConfig();
                        (faceEleBase as Element.PropertyEditor.FieldFace.FieldBarCodeConfig).Format = (ZXing.BarcodeFormat)dec.DefaultBarCodeFormat;
                    }
                    else if (dec.PresentType == Element.PropertyEditor.DefaultFace.DesignerElementPresentType.二维码)
                    {
                        faceEleBase = new Element.PropertyEditor.FieldFace.FieldQRCodeConfig();
                    }
                    break;
            }

            // The shared values are copied for every face class: booleans become the 是/否 or
            // 自动调整/手工调整 enums.
            faceEleBase.AutoSize = dec.AutoSize ? Element.PropertyEditor.DefaultFace.EnumBoolSize.自动调整 : Element.PropertyEditor.DefaultFace.EnumBoolSize.手工调整;
             faceEleBase.Top = dec.Top;
             faceEleBase.Left = dec.Left;
            faceEleBase.Width = dec.Width;
            faceEleBase.Height = dec.Height;
            faceEleBase.Text = dec.Text;
            faceEleBase.Bold = dec.Bold ? Element.PropertyEditor.DefaultFace.EnumBoolEx.是 : Element.PropertyEditor.DefaultFace.EnumBoolEx.否;
            faceEleBase.LineFeed = dec.LineFeed ? Element.PropertyEditor.DefaultFace.EnumBoolEx.是 : Element.PropertyEditor.DefaultFace.EnumBoolEx.否;
            faceEleBase.Typeface = dec.Typeface;
            // The float font size is cut to an int, so 10.5 is shown as 10.
            faceEleBase.FontSize = (int)dec.Font.Size;
            faceEleBase.TextLength = dec.TextLength;
            faceEleBase.Image = dec.Image;
            faceEleBase.FieldName = dec.FieldName;
            faceEleBase.TimeFormat = dec.TimeFormat;
            faceEleBase.DecimalPlace = dec.DecimalPlace;
            faceEleBase.DecimalFontSize = dec.DecimalFontSize;
            faceEleBase.PresentType = dec.PresentType;

            return faceEleBase;
        }

        #endregion

        #region 保存数据
        /// <summary>
        /// Writes back to whichever object RefreshData last remembered, using the face that is in
        /// the grid now.
        /// </summary>
        private void SetDesignerData()
        {
            if (m_curObject is Paper)
            {
                this.SetDesignerData_Paper();
            }
            else
            {
                this.SetDesignerData_Element();
            }
        }

        /// <summary>
        /// Reverses GetFaceData_Paper: margins are multiplied by PixelScale, so a 10-pixel margin
        /// shown as 2 with a scale of 4 is saved back as 8 pixels.
        /// </summary>
        private void SetDesignerData_Paper()
        {
            Element.PropertyEditor.DefaultFace.FacePaperConfig fpc = this.property.SelectedObject as Element.PropertyEditor.DefaultFace.FacePaperConfig;
            PaperData pd = (m_curObject as Paper).PaperData;
            int pixelScale = DesignerEnvironment.PixelScale;            //放大系数
            pd.PageRowCount = fpc.PageRowCount;
            pd.PageRowSpan = fpc.PageRowSpan;
            pd.PageColCount = fpc.PageColCount;
            pd.PageColSpan = fpc.PageColSpan;

            pd.mmWidth = fpc.Width;
            pd.mmHeight = fpc.Height;

            int bl = fpc.BackgroundImageMarginLeft;
            int bt = fpc.BackgroundImageMarginTop;
            int br = fpc.BackgroundImageMarginRight;
            int bb = fpc.BackgroundImageMarginBottom;
            // Replaces the whole Padding, since its parts are set together.
            pd.Background.Margin = new Padding(bl * pixelScale, bt * pixelScale, br * pixelScale, bb * pixelScale);
            pd.Background.Image = fpc.BackgroundImage;
        }

        private void SetDesignerData_Element()
        {
            Element.PropertyEditor.DefaultFace.FaceElementBase faceEleBase = this.property.SelectedObject as Element.PropertyEditor.DefaultFace.FaceElementBase;
            DesignerElementConfig dec = (m_curObject as DesignerElementBase).Config;
            // Only 手工调整 turns AutoSize off; any other enum value turns it on.
            if (faceEleBase.AutoSize == Element.PropertyEditor.DefaultFace.EnumBoolSize.手工调整)
            {
                dec.AutoSize = false;
            }
            else
            {
                dec.AutoSize = true;
            }


            dec.Top = faceEleBase.Top;
            dec.Left = faceEleBase.Left;
            dec.Width = faceEleBase.Width;
            dec.Height = faceEleBase.Height;
            dec.Text = faceEleBase.Text;
            dec.Bold = faceEleBase.Bold == Element.PropertyEditor.DefaultFace.EnumBoolEx.是;
            dec.LineFeed = faceEleBase.LineFeed == Element.PropertyEditor.DefaultFace.EnumBoolEx.是;
            // After Typeface, the Font is rebuilt from its old family and unit with the face's
            // size and only Bold or Regular style, so any other style the font had is lost.
            dec.Typeface = faceEleBase.Typeface;
            //Font.SizeInPoint和Font.Size 水平相同，都是 用1/72英寸表示的 字体大小。
            //选中为粗体，关闭为无样式(Regular)
            dec.Font = new System.Drawing.Font(dec.Font.FontFamily, faceEleBase.FontSize, (System.Drawing.FontStyle)(faceEleBase.Bold == Element.PropertyEditor.DefaultFace.EnumBoolEx.是 ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular), dec.Font.Unit);
            dec.TextLength = faceEleBase.TextLength;
            dec.Image = faceEleBase.Image;
            dec.FieldName = faceEleBase.FieldName;
            dec.TimeFormat = faceEleBase.TimeFormat;
            dec.DecimalPlace = faceEleBase.DecimalPlace;
            dec.DecimalFontSize = faceEleBase.DecimalFontSize;
            dec.PresentType = faceEleBase.PresentType;

            // Only barcode faces carry a format; it is stored back as its integer value.
            if (faceEleBase is Element.PropertyEditor.FieldFace.FieldBarCodeConfig)
            {
                Element.PropertyEditor.FieldFace.FieldBarCodeConfig bc = faceEleBase as Element.PropertyEditor.FieldFace.FieldBarCodeConfig;
                dec.DefaultBarCodeFormat = (int)bc.Format;
            }
            //量取宽度与高度为自动时候，控制为不可编辑
            if (faceEleBase.AutoSize == Element.PropertyEditor.DefaultFace.EnumBoolSize.自动调整)
            {
                // Refreshes after switching read-only, so a change to AutoSize locks or unlocks
                // Width and Height in the grid at once.
                this.SetPropertyReadOnly(this.property.SelectedObject, "Width", true);
                this.SetPropertyReadOnly(this.property.SelectedObject, "Height", true);
                this.property.Refresh();
            }
            else
            {
                this.SetPropertyReadOnly(this.property.SelectedObject, "Width", false);
                this.SetPropertyReadOnly(this.property.SelectedObject, "Height", false);
                this.property.Refresh();
            }
        }
        #endregion

        
    }
}
