using System;

namespace Microsoft.WinControls.ComModel
{
    /// <summary>
    /// 日期时间范围
    /// </summary>
    public class DateTimeSpan
    {
        /// <summary>
        /// 启始时间
        /// </summary>
        public DateTime From { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime To { get; set; }
    }
}
