using System;

namespace Microsoft.WinControls.ComModel
{
    /// <summary>
    /// 起止时间段
    /// </summary>
    public class DateTimeSpan
    {
        /// <summary>
        /// 自
        /// </summary>
        public DateTime From { get; set; }

        /// <summary>
        /// 至
        /// </summary>
        public DateTime To { get; set; }
    }
}
