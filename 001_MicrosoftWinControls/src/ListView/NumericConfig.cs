/*
 * Holds numeric input settings for a minimum, a maximum, a starting value and a number of decimal
 * places, on top of PropertyBase. Each setter stores its value as given, with no NotifyParent call
 * and no cross-check between the values.
 */
using System;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Default.ListView
{
    public class NumericConfig : PropertyBase
    {
        /// <summary>
        /// Defaults are a 0 to 9999 range, a starting value of 0 and whole numbers (0 decimal
        /// places).
        /// </summary>
        private Decimal m_minValue = 0;
        private Decimal m_maxValue = 9999;
        private Decimal m_defaultValue = 0;
        private Int32 m_decimalPlaces = 0;

        public NumericConfig()
        {
        }

        public Decimal MinValue
        {
            get
            {
                return m_minValue;
            }
            set
            {
                m_minValue = value;
            }
        }

        public Decimal MaxValue
        {
            get
            {
                return m_maxValue;
            }
            set
            {
                m_maxValue = value;
            }
        }

        public Decimal DefaultValue
        {
            get
            {
                return m_defaultValue;
            }
            set
            {
                m_defaultValue = value;
            }
        }

        public Int32 DecimalPlaces
        {
            get
            {
                return m_decimalPlaces;
            }
            set
            {
                m_decimalPlaces = value;
            }
        }
    }
}
