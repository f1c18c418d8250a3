/*
 * Carries one content item's drawing details to the BeforeDrawContent hook. The hook may set
 * IsCancel or replace Bounds, Content, Font, Brush or the format before the item is drawn.
 */
using System.Drawing;

namespace Microsoft.WinControls.Default.ListView
{
    public class DrawEventArgs
    {
        public ContentType Type { get; set; }
        public bool IsCancel { get; set; }
        public Rectangle Bounds { get; set; }

        public Font Font { get; set; }
        public Brush Brush { get; set; }
        public StringFormat TextFomrat { get; set; }

        public object Content { get; set; }
        public ContentItemConfig Config { get; set; }
        
    } 
}
