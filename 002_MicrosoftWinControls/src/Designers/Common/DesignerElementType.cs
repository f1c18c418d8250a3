namespace Microsoft.WinControls.Designers.Common {
    /// <summary>
    /// 文本编辑器元素类型
    /// </summary>
    public enum DesignerElementType {
        /// <summary>
        /// 文本
        /// </summary>
        Label = 0,
        /// <summary>
        /// 图片
        /// </summary>
        Picture = 1,
        /// <summary>
        /// 时间项
        /// </summary>
        CurrentTime = 2,
        /// <summary>
        /// 业务字段
        /// </summary>
        Field = 3
    }
}
