using System;
using System.Linq;
using System.Reflection;

namespace Microsoft.Common
{
    /// <summary>
    /// 反射调用工具
    /// </summary>
    public static class Assemble
    {
        /// <summary>
        /// 按名称调用对象的方法（非公开方法也可调用），按参数个数与类型选择重载
        /// </summary>
        /// <param name="_target">对象</param>
        /// <param name="_methodName">方法名称</param>
        /// <param name="_parameters">参数</param>
        /// <returns>方法的返回值</returns>
        public static object Call(object _target, string _methodName, params object[] _parameters)
        {
            object[] _args = _parameters ?? new object[0];
            MethodInfo _method = null;
            for (Type _t = _target.GetType(); _t != null && _method == null; _t = _t.BaseType)
            {
                _method = _t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == _methodName && IsMatch(m.GetParameters(), _args));
            }
            if (_method == null)
            {
                throw new MissingMethodException(_target.GetType().FullName, _methodName);
            }
            return _method.Invoke(_target, _args);
        }

        /// <summary>
        /// 以无参构造创建类型的实例（非公开构造也可）
        /// </summary>
        public static object CreateInstance(Type _type)
        {
            return Activator.CreateInstance(_type, true);
        }

        private static bool IsMatch(ParameterInfo[] _infos, object[] _args)
        {
            if (_infos.Length != _args.Length) return false;
            for (int i = 0; i < _infos.Length; i++)
            {
                Type _type = _infos[i].ParameterType;
                if (_args[i] == null ? _type.IsValueType && Nullable.GetUnderlyingType(_type) == null : !_type.IsInstanceOfType(_args[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
