/*
 * Pads a number's decimal text with leading zeros to a width, and forwards numeric-string checks
 * to NumericTool.IsNumeric.
 */
namespace Microsoft.Common
{
    /// <summary>
    /// 通用工具
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// 把数值转为定长编码，不足位数时前面补0，如(12,5)为"00012"
        /// </summary>
        public static string ConvertToCode(long _value, int _length)
        {
            // PadLeft never cuts, so a longer value comes back whole: (123456, 5) gives "123456".
            return _value.ToString().PadLeft(_length, '0');
        }

        /// <summary>
        /// 是否为数值，规则同NumericTool.IsNumeric
        /// </summary>
        public static bool IsNumeric(string _value, bool _isIncludeSign)
        {
            return NumericTool.IsNumeric(_value, _isIncludeSign);
        }
    }
}
