/*
 * Keeps a node's OptionStyle in its StateImageKey as the member's name, and reads it back by
 * parsing that name.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 为树添加扩展属性
    /// </summary>
    public static class TreeExtension
    {
        public static void SetOptionStyle(this TreeNode _node, OptionStyle _optionStyle)
        {
            _node.StateImageKey = _optionStyle.ToString();
        }

        public static OptionStyle GetOptionStyle(this TreeNode _node)
        {
            OptionStyle optionStyle = OptionStyle.DefaultCheckBox;
            // An empty or null key gives DefaultCheckBox. A key that names no OptionStyle member
            // makes Enum.Parse throw.
            if (!string.IsNullOrEmpty(_node.StateImageKey))
            {
                optionStyle = (OptionStyle)Enum.Parse(typeof(OptionStyle), _node.StateImageKey);
            }
            return optionStyle;
        }
    }
}
