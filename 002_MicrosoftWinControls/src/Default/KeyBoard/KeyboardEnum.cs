namespace Microsoft.WinControls.Default.KeyBoard {
    /// <summary>
    /// 键盘显示样式
    /// </summary>
    public enum KeyBoardStyle {
        /// <summary>
        /// 无样式
        /// </summary>
        None = 0,
        /// <summary>
        /// 白色
        /// </summary>
        White = 1,
        /// <summary>
        /// 白色2
        /// </summary>
        White01 = 2,
        /// <summary>
        /// 蓝色
        /// </summary>
        Blue = 3,
        /// <summary>
        /// 深蓝色
        /// </summary>
        DeepBlue = 4,
        /// <summary>
        /// 白银色
        /// </summary>
        Silver = 5,
        /// <summary>
        /// 灰色
        /// </summary>
        Gray = 6,
        /// <summary>
        /// 黑色
        /// </summary>
        Black = 7,
        /// <summary>
        /// 浅红色1
        /// </summary>
        LightRed = 8,
        /// <summary>
        ///  浅红色2
        /// </summary>
        LightRed01 = 9,
        /// <summary>
        ///  浅红色3
        /// </summary>
        LightRed02 = 10,
        /// <summary>
        ///  暗黄色
        /// </summary>
        Yellow = 11,
        /// <summary>
        /// 浅橘黄色1
        /// </summary>
        Orange = 12,
        /// <summary>
        ///  浅橘黄色2
        /// </summary>
        Orange02 = 13,
        /// <summary>
        /// 浅绿色
        /// </summary>
        Green = 14,
    }

    /// <summary>
    /// 键盘程序事件
    /// </summary>
    public delegate void SetKeyBoardStyleHandler(KeyBoardIcon _keyBoardIcon, KeyBoardBase _keyBoard);
}
