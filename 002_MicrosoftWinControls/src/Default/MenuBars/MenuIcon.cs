using Microsoft.WinControls.Default.Buttons;

namespace Microsoft.WinControls.Default.MenuBars
{
    /// <summary>
    /// 菜单条上的图标按钮
    /// </summary>
    public class MenuIcon : ButtonEx
    {
    }

    /// <summary>
    /// 图标集合
    /// </summary>
    public class MenuIconCollection : System.Collections.CollectionBase
    {
        public MenuIcon this[int _index]
        {
            get { return (MenuIcon)this.List[_index]; }
            set { this.List[_index] = value; }
        }

        public void Add(MenuIcon _item)
        {
            this.List.Add(_item);
        }
    }
}
