using System;
using System.Globalization;

namespace DorteLor
{
    /// <summary>
    /// Conversions that never throw: 0 or the given default when the value can't be read.
    /// </summary>
    public static class SIString
    {
        public static decimal TryDec(object o)
        {
            decimal d;
            if (o != null && decimal.TryParse(o.ToString().Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out d))
            {
                return d;
            }
            return 0M;
        }

        public static int TryInt(object o)
        {
            int i;
            if (o != null && int.TryParse(o.ToString().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
            {
                return i;
            }
            return 0;
        }

        public static DateTime TryDateTime(object o, DateTime defaultValue)
        {
            if (o is DateTime)
            {
                return (DateTime)o;
            }
            DateTime dt;
            if (o != null && DateTime.TryParse(o.ToString().Trim(), out dt))
            {
                return dt;
            }
            return defaultValue;
        }
    }
}
