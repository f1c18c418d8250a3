/*
 * Settings that name the members used when a selection is returned. TextMemeber, ValueMemeber and
 * TailMemeber are member names. ValueType picks the kind of value returned and defaults to Field,
 * and IsRequired defaults to false. The three member names start as null until set.
 */
using System.ComponentModel;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.SelectControl
{
    public class SaveReturnConfig:PropertyBase
    {
        private string m_textMemeber;
        private string m_valueMemeber;
        private string m_tailMemeber;
        private ReturnValueType m_valueType = ReturnValueType.Field;
        private bool m_isRequired = false;


        public SaveReturnConfig()
        {

            
        }


        /// <summary>
        /// The Description text is what a PropertyGrid shows for this property in the designer.
        /// </summary>
        [Description("display member")]
        public string TextMemeber
        {
            get
            {
                return m_textMemeber;
            }
            set
            {
                m_textMemeber = value;
            }
        }

        [Description("value member")]
        public string TailMemeber
        {
            get
            {
                return m_tailMemeber;
            }
            set
            {
                m_tailMemeber = value;
            }

        }

        /// <summary>
        /// Starts as ReturnValueType.Field through the field initializer, not the enum's zero
        /// value.
        /// </summary>
        public ReturnValueType ValueType
        {
            get
            {
                return m_valueType;
            }
            set
            {
                m_valueType = value;
            }
        }

        [Description("value member")]
        public string ValueMemeber
        {
            get
            {
                return m_valueMemeber;
            }
            set
            {
                m_valueMemeber = value;
            }
        }

        /// <summary>
        /// Defaults to false. The setter only stores the flag.
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return m_isRequired;
            }
            set
            {
                m_isRequired = value;
            }
        }
    }
}
