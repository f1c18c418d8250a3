using System;
using System.Drawing;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using Newtonsoft.Json;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// 标签元素配置：位置与大小（像素）、内容及字体，随标签一起保存
    /// </summary>
    [Serializable]
    public class DesignerElementConfig
    {
        /// <summary>
        /// 元素类型
        /// </summary>
        public DesignerElementType ElementType { get; set; }

        /// <summary>
        /// 呈现方式：默认（文字）、条码、二维码
        /// </summary>
        public DesignerElementPresentType PresentType { get; set; }

        /// <summary>
        /// X坐标
        /// </summary>
        public int Left { get; set; }

        /// <summary>
        /// Y坐标
        /// </summary>
        public int Top { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        private int m_width = 80;

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        /// <summary>
        /// 高度
        /// </summary>
        private int m_height = 20;

        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        /// <summary>
        /// 是否按内容自动调整大小
        /// </summary>
        public bool AutoSize { get; set; }

        /// <summary>
        /// 固定文字（字段元素为显示名）
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 关联的数据字段
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        private Font m_font = new Font("宋体", 12f);

        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        /// <summary>
        /// 加粗
        /// </summary>
        public bool Bold { get; set; }

        /// <summary>
        /// 换行显示
        /// </summary>
        public bool LineFeed { get; set; }

        /// <summary>
        /// 字体名称
        /// </summary>
        public Typeface Typeface { get; set; }

        /// <summary>
        /// 时间格式
        /// </summary>
        private string m_timeFormat = "HH:mm:ss";

        /// <summary>
        /// 时间格式
        /// </summary>
        public string TimeFormat
        {
            get { return m_timeFormat; }
            set { m_timeFormat = value; }
        }

        /// <summary>
        /// 小数位数
        /// </summary>
        public int DecimalPlace { get; set; }

        /// <summary>
        /// 小数字号，未设置时同字号
        /// </summary>
        private int m_decimalFontSize;

        /// <summary>
        /// 小数字号，未设置时同字号
        /// </summary>
        public int DecimalFontSize
        {
            get { return m_decimalFontSize < 1 ? (int)m_font.Size : m_decimalFontSize; }
            set { m_decimalFontSize = value; }
        }

        /// <summary>
        /// 条码长度
        /// </summary>
        private int m_textLength = 13;

        /// <summary>
        /// 条码长度
        /// </summary>
        public int TextLength
        {
            get { return m_textLength; }
            set { m_textLength = value; }
        }

        /// <summary>
        /// 条码格式（ZXing.BarcodeFormat的值），默认EAN-13
        /// </summary>
        private int m_defaultBarCodeFormat = (int)ZXing.BarcodeFormat.EAN_13;

        /// <summary>
        /// 条码格式（ZXing.BarcodeFormat的值）
        /// </summary>
        public int DefaultBarCodeFormat
        {
            get { return m_defaultBarCodeFormat; }
            set { m_defaultBarCodeFormat = value; }
        }

        /// <summary>
        /// 打印时应用的条码格式，即设计时选定的格式
        /// </summary>
        [JsonIgnore]
        public int ApplyBarCodeFormat
        {
            get { return m_defaultBarCodeFormat; }
        }

        /// <summary>
        /// 图片
        /// </summary>
        private Image m_image;

        /// <summary>
        /// 图片，保存为PNG字节
        /// </summary>
        [JsonConverter(typeof(ImageJsonConverter))]
        public Image Image
        {
            get { return m_image; }
            set { m_image = value; }
        }
    }

    /// <summary>
    /// 图片与JSON的转换：写为PNG字节（Base64文本），读回为图片
    /// </summary>
    internal class ImageJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(Image).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(Microsoft.Common.Pic.ConvertToBytes((Image)value));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            return Microsoft.Common.Pic.ConvertToImage(Convert.FromBase64String((string)reader.Value));
        }
    }
}
