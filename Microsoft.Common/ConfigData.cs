namespace Microsoft.Common
{
    /// <summary>
    /// 嵌套对象的字段对照：把带前缀的列（如Paper_Width）读入实体的子对象
    /// </summary>
    public class CollapseData
    {
        /// <summary>
        /// 子对象的属性名称
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// 字段对照，如"Paper_Width as Width,..."
        /// </summary>
        public string Mapping { get; set; }

        /// <summary>
        /// 判断子对象为空的列，为空时不判断
        /// </summary>
        public string EmptyField { get; set; }

        /// <summary>
        /// EmptyField列等于此值时子对象为null
        /// </summary>
        public string EmptyValue { get; set; }
    }

    /// <summary>
    /// 排序字段
    /// </summary>
    public class SortData
    {
        /// <summary>
        /// 字段名称，可为多级路径
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 字段标题
        /// </summary>
        public string FieldCaption { get; set; }
    }

    /// <summary>
    /// 选择结果的汇总数据
    /// </summary>
    public class SummaryEntityData
    {
    }
}
