/*
 * Settings object derived from PropertyBase. It names the members of a selected item that supply
 * the text, the value and the tail, and also holds a ReturnValueType and a required flag.
 * ValueType and IsRequired read and write private backing fields, and the other members are
 * auto-properties.
 */
using System;
using Microsoft.WinControls.Base;
using System.ComponentModel;
using System.Drawing.Design;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 
    /// </summary>
    public class SaveReturnConfig : PropertyBase
    {
        /// <summary>
        /// 
        /// </summary>
        private ReturnValueType m_valueType;
        /// <summary>
        /// 
        /// </summary>
        private bool m_isRequired;
        /// <summary>
        /// initialize object.
        /// </summary>
        public SaveReturnConfig()
        {

        }

        /// <summary>
        /// mean column name.
        /// </summary>
        [Description("display member")]
        public string TextMemeber { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Description("value member")]
        public string TailMemeber { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public ReturnValueType ValueType
        {
            get
            {
                return m_valueType;
            }
            set
            {
                // The setter only stores the value; no check or other call happens here.
                m_valueType = value;
            }
        }


        /// <summary>
        /// 
        /// </summary>
        [Description("value member")]
        public string ValueMemeber { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return m_isRequired;
            }
            set
            {
                // Stored as given; nothing in this class reads the flag.
                m_isRequired = value;
            }
        }
    }
}
