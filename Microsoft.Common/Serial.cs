using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;

namespace Microsoft.Common
{
    /// <summary>
    /// 序列化工具
    /// </summary>
    public static class Serial
    {
        /// <summary>
        /// 深拷贝：可序列化的对象（如图片、[Serializable]的实体及其列表）用二进制序列化，其他对象经JSON复制
        /// </summary>
        public static object Copy(object _source)
        {
            if (_source == null) return null;
            if (_source.GetType().IsSerializable)
            {
                BinaryFormatter _formatter = new BinaryFormatter();
                using (MemoryStream _stream = new MemoryStream())
                {
                    try
                    {
                        _formatter.Serialize(_stream, _source);
                        _stream.Position = 0;
                        return _formatter.Deserialize(_stream);
                    }
                    catch (SerializationException)
                    {
                        // A serializable list of items that are not: copied as JSON below.
                    }
                }
            }
            // Type names go along where the declared type says less, so a List<object> keeps its items' types
            JsonSerializerSettings _settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };
            return JsonConvert.DeserializeObject(JsonConvert.SerializeObject(_source, _settings), _source.GetType(), _settings);
        }
    }
}
