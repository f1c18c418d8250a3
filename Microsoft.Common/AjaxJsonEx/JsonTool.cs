using Newtonsoft.Json;

namespace Microsoft.AjaxJsonEx
{
    /// <summary>
    /// JSON工具，交由Newtonsoft.Json处理
    /// </summary>
    public static class JsonTool
    {
        /// <summary>
        /// 把对象序列化为JSON文本
        /// </summary>
        public static string Serialize(object _data)
        {
            return JsonConvert.SerializeObject(_data);
        }
    }
}
