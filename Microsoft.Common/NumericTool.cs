/*
 * Checks, extracts, range-tests and formats numbers held as text, and computes a per-user id base.
 * CheckRange and the text Format overload test with IsNumeric before calling decimal.Parse, so
 * text the pattern rejects is answered without parsing. The decimal Format rounds first, then pads
 * the fraction, and trims it with TrimTailZero on request.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Common
{
    /// <summary>
    /// 数值工具
    /// </summary>
    public static class NumericTool
    {
        /// <summary>
        /// 是否为数值
        /// </summary>
        /// <param name="_value">文本</param>
        /// <param name="_isIncludeSign">true：可带正负号和小数点；false：只能是数字</param>
        public static bool IsNumeric(string _value, bool _isIncludeSign)
        {
            if (string.IsNullOrEmpty(_value)) return false;
            // With signs allowed, "+12", "-.5" and "12." match but "1e3", "1,000" and a lone "."
            // do not; without them only plain digits match, so "-1" fails.
            string _pattern = _isIncludeSign ? @"^[+-]?([0-9]+(\.[0-9]*)?|\.[0-9]+)$" : "^[0-9]+$";
            return Regex.IsMatch(_value, _pattern);
        }

        /// <summary>
        /// 取出文本中的数值部分，如"12a.5b"为"12.5"
        /// </summary>
        /// <param name="_value">文本</param>
        /// <param name="_isIncludeSign">是否保留开头的正负号和第一个小数点</param>
        public static string GetNumber(string _value, bool _isIncludeSign)
        {
            if (string.IsNullOrEmpty(_value)) return "";
            StringBuilder _sb = new StringBuilder();
            bool _hasPoint = false;
            foreach (char _c in _value)
            {
                // Digits are always kept, a sign only while nothing has been collected yet, and
                // only the first point, so "a-3" gives "-3", "3-" gives "3" and "1.2.3" gives
                // "1.23".
                if (_c >= '0' && _c <= '9') _sb.Append(_c);
                else if (_isIncludeSign && (_c == '-' || _c == '+') && _sb.Length == 0) _sb.Append(_c);
                else if (_isIncludeSign && _c == '.' && !_hasPoint)
                {
                    _hasPoint = true;
                    _sb.Append(_c);
                }
            }
            return _sb.ToString();
        }

        /// <summary>
        /// 数值是否在范围内（含边界），不是数值时为false
        /// </summary>
        public static bool CheckRange(string _value, decimal _min, decimal _max, bool _isIncludeSign)
        {
            if (!IsNumeric(_value, _isIncludeSign)) return false;
            // The text already passed IsNumeric, but a digit string beyond decimal's range still
            // makes decimal.Parse throw.
            decimal _number = decimal.Parse(_value);
            return _number >= _min && _number <= _max;
        }

        /// <summary>
        /// 按小数位数四舍五入并补齐小数位，不是数值时原样返回
        /// </summary>
        /// <param name="_value">数值文本</param>
        /// <param name="_decimalPlaces">小数位数</param>
        /// <param name="_isGroup">是否加千位分隔符</param>
        /// <param name="_isTrimTailZero">是否去掉小数末尾的0</param>
        public static string Format(string _value, int _decimalPlaces, bool _isGroup = false, bool _isTrimTailZero = false)
        {
            if (!IsNumeric(_value, true)) return _value;
            return Format(decimal.Parse(_value), _decimalPlaces, _isGroup, _isTrimTailZero);
        }

        /// <summary>
        /// 按小数位数四舍五入并补齐小数位
        /// </summary>
        public static string Format(decimal _value, int _decimalPlaces, bool _isGroup = false, bool _isTrimTailZero = false)
        {
            // A negative place count is clamped to 0, giving a whole number.
            int _places = Math.Max(_decimalPlaces, 0);
            // AwayFromZero makes 2.345 at 2 places give 2.35 rather than the banker's 2.34; "F2"
            // or "N2" then pads, so 1234.5 gives "1234.50", or "1,234.50" with grouping under a
            // comma-grouping culture.
            decimal _rounded = Math.Round(_value, _places, MidpointRounding.AwayFromZero);
            string _text = _rounded.ToString((_isGroup ? "N" : "F") + _places);
            return _isTrimTailZero ? TrimTailZero(_text) : _text;
        }

        /// <summary>
        /// 去掉小数末尾的0，如"3.50"为"3.5"，"3.00"为"3"
        /// </summary>
        public static string TrimTailZero(string _value)
        {
            // Without a point there is no fraction to trim, and trimming "100" would strip its
            // integer zeros to "1".
            if (string.IsNullOrEmpty(_value) || _value.IndexOf('.') < 0) return _value;
            return _value.TrimEnd('0').TrimEnd('.');
        }

        /// <summary>
        /// 按用户编号取得编号起点：每个用户占_step个编号
        /// </summary>
        /// <param name="_step">每个用户的编号数，如10000000</param>
        /// <param name="_userId">用户编号</param>
        public static long GetId(long _step, long _userId)
        {
            // With step 10000000, user 3 starts at 30000000 and user 4 at 40000000, so each user's
            // range is step ids wide.
            return _step * _userId;
        }
    }
}
