/*
 * Offers three static string helpers. One maps the numbers 0 to 12 to Chinese numerals, and the
 * other two test for a suffix and strip it, with RemoveTail relying on IsIncludeTail's test before
 * it cuts.
 */
using System;

namespace Microsoft.WinControls.Common
{
    public class NumericTool
    {
        /// <summary>
        /// 简单处理，目前支持 12 个月以下
        /// </summary>
        public static string ConvertNumberToChinese(int _vaue)
        {
            string numstr = "";
            // Values outside 0 to 12, negatives included, match no case and return the empty
            // string; for example, 11 gives "十一" and 13 gives "".
            switch (_vaue)
            {
                case 0:
                    numstr = "零";
                    break;
                case 1:
                    numstr = "一";
                    break;
                case 2:
                    numstr = "二";
                    break;
                case 3:
                    numstr = "三";
                    break;
                case 4:
                    numstr = "四";
                    break;
                case 5:
                    numstr = "五";
                    break;
                case 6:
                    numstr = "六";
                    break;
                case 7:
                    numstr = "七";
                    break;
                case 8:
                    numstr = "八";
                    break;
                case 9:
                    numstr = "九";
                    break;
                case 10:
                    numstr = "十";
                    break;
                case 11:
                    numstr = "十一";
                    break;
                case 12:
                    numstr = "十二";
                    break;
            }
            return numstr;
        }

        /// <summary>
        /// 是否包含尾数字符串
        /// </summary>
        public static bool IsIncludeTail(string _text, string _tail)
        {
            if (!string.IsNullOrEmpty(_text) && !string.IsNullOrEmpty(_tail))
            {
                // Requires the tail to first occur after position 0, and together with the length
                // check below, text equal to the tail returns false.
                if (_text.IndexOf(_tail) > 0)
                {
                    int index = _text.Length - _tail.Length;
                    if (index > 0)
                    {
                        // Compares the last tail-length characters with the tail to confirm that
                        // the text really ends with it.
                        string tmp = _text.Substring(index);
                        if (_tail.Equals(tmp))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 返回移除尾数后的字符串
        /// </summary>
        public static string RemoveTail(string _text, string _tail)
        {
            if (IsIncludeTail(_text, _tail))
            {
                // Example: "12px" with the tail "px" finds "px" at index 2, keeps the first 4 - 2
                // = 2 characters and returns "12". When the test fails, the text comes back
                // unchanged, null included.
                return _text.Substring(0, _text.Length - _tail.Length);
            }
            return _text;
        }
    }
}
