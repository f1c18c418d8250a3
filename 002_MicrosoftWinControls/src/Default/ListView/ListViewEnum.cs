namespace Microsoft.WinControls.Default.ListView {
    /// <summary>
    /// 列表的视图样式
    /// </summary>
    public enum ListViewViewMode {
        /// <summary>
        /// 图文模式
        /// </summary>
        Text = 0,
        /// <summary>
        /// 图片模式
        /// </summary>
        Picture = 1,
        /// <summary>
        /// 表格模式
        /// </summary>
        Grid = 2,
    }

    /// <summary>
    /// Where a content item sits inside its area; only Float_Left follows the content, every other
    /// value docks to a fixed edge or corner.
    /// </summary>
    public enum ContentItemDockStyle {

        /// <summary>
        /// 跟随内容移动
        /// </summary>
        Float_Left = 0,

        /// <summary>
        /// 停靠在区域上方
        /// </summary>
        Top = 1,
        /// <summary>
        /// 停靠在区域上左
        /// </summary>
        Top_Left = 2,
        /// <summary>
        /// 停靠在区域上中
        /// </summary>
        Top_Center = 3,
        /// <summary>
        /// 停靠在区域上右
        /// </summary>
        Top_Right = 4,

        /// <summary>
        /// 停靠在区域中间
        /// </summary>
        Center = 5,

        /// <summary>
        /// 停靠在区域下方
        /// </summary>
        Bottom = 6,

        /// <summary>
        /// 停靠在区域下左
        /// </summary>
        Bottom_Left = 7,
        /// <summary>
        /// 停靠在区域下中
        /// </summary>
        Bottom_Center = 8,
        /// <summary>
        /// 停靠在区域下右
        /// </summary>
        Bottom_Right = 9,

        /// <summary>
        /// 停靠在区域左侧
        /// </summary>
        Middle_Left = 10,
        /// <summary>
        /// 停靠在区域右侧
        /// </summary>
        Middle_Right = 11,
    }

    /// <summary>
    ///  显示内容-控件状态
    /// </summary>
    public enum ContentType {
        /// <summary>
        /// 文本
        /// </summary>
        Text = 0,
        /// <summary>
        /// 图片
        /// </summary>
        Picture = 1,
        /// <summary>
        /// 图标
        /// </summary>
        Icon = 2,
        /// <summary>
        /// 数字递增数组控件
        /// </summary>
        NumericAddSub = 3
    }

    /// <summary>
    /// 内容项类型
    /// </summary>
    public enum ContentItemType {

        /// <summary>
        /// 文本
        /// </summary>
        Label = 0,

        /// <summary>
        /// 图片
        /// </summary>
        Picture = 1,

        /// <summary>
        /// Shares the numeric add/sub control with ContentType.NumericAddSub, though the two enums
        /// number it differently.
        /// </summary>
        Numeric_Add_Sub = 2,

        /// <summary>
        /// 换行
        /// </summary>
        NewLine = 3,
    }

    /// <summary>
    /// Direction a size is scaled in, with Auto leaving the choice to the control.
    /// </summary>
    public enum SizeZoomMode {
        /// <summary>
        /// 自动适应
        /// </summary>
        Auto = 0,

        /// <summary>
        /// 缩小
        /// </summary>
        Reduce = 1,

        /// <summary>
        /// 放大
        /// </summary>
        Enlarge = 2,
    }

    /// <summary>
    /// Line style for borders; None draws no border.
    /// </summary>
    public enum BorderStyle {
        None = 0,
        Solid = 1,
        Dot = 2,
    }

    /// <summary>
    /// 文本水平对齐方式
    /// </summary>
    public enum TextHorizontalAlign {
        /// <summary>
        /// 自动适应
        /// </summary>
        None = 0,
        /// <summary>
        /// 左对齐
        /// </summary>
        Left = 1,
        /// <summary>
        /// 中间对齐
        /// </summary>
        Center = 2,
        /// <summary>
        /// 右对齐
        /// </summary>
        Right = 3
    }

    /// <summary>
    ///  文本垂直对齐方式
    /// </summary>
    public enum TextVerticalAlign {
        /// <summary>
        /// None leaves vertical placement to automatic fitting, as in TextHorizontalAlign.
        /// </summary>
        None = 0,
        Top = 1,
        Middle = 2,
        Bottom = 3,
    }

    /// <summary>
    /// Whether the icon is drawn before or after the text.
    /// </summary>
    public enum IconAlign {
        Head = 0,
        Tail = 1
    }

    /// <summary>
    /// Up moves to a higher page number and Down to a lower one, despite the name.
    /// </summary>
    public enum PageDiction {
        /// <summary>
        /// 增加页数
        /// </summary>
        Up = 0,
        /// <summary>
        /// 减少页数
        /// </summary>
        Down = 1,
    }
}
