/*
 * Binding settings for a list control: list name plus display, value and tail member names, each a
 * plain string with a Description attribute for property editors.
 */
using System.ComponentModel;
using Microsoft.WinControls.Base;
using System.Windows.Forms;
using Microsoft.WinControls.Default;

namespace Microsoft.WinControls.ComModel
{
    /// <summary>
    /// 属性绑定配置
    /// </summary>
    public class BindConfig: PropertyBase
    {
        public BindConfig() {

        }

        [Description("list name")]
        public string ListName { get; set; }

        [Description("display member")]
        public string DisplayMember { get; set; }

        [Description("value member")]
        public string ValueMemeber { get; set; }
        [Description("value member")]
        public string TailMemeber { get; set; }
    }
}
