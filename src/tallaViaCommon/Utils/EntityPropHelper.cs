/*
 * Copies property values between two types by reflection, pairing properties through a name map
 * (T1 name to T2 name) or a list of shared names. The entity classes use it both to build
 * themselves from ORM objects and to build ORM objects. Every overload goes through Copy, which
 * skips what it cannot copy, so a misspelled name or a value that can't be converted leaves the
 * target unchanged instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace tallaViaCommon.Utils
{
    /// <summary>
    /// 按属性名映射在两个类型间复制属性值，映射的键是T1的属性名，值是T2的属性名
    /// </summary>
    public static class EntityPropHelper<T1, T2>
    {
        /// <summary>
        /// 从T2对象复制到T1对象
        /// </summary>
        public static void CopyProp(T2 source, T1 target, Dictionary<string, string> map)
        {
            foreach (var pair in map)
            {
                // The argument types choose the direction: here the map value names the source
                // property on T2 and the key names the target property on T1.
                Copy(source, typeof(T2).GetProperty(pair.Value), target, typeof(T1).GetProperty(pair.Key));
            }
        }

        /// <summary>
        /// 从T1对象复制到T2对象
        /// </summary>
        public static void CopyProp(T1 source, T2 target, Dictionary<string, string> map)
        {
            foreach (var pair in map)
            {
                Copy(source, typeof(T1).GetProperty(pair.Key), target, typeof(T2).GetProperty(pair.Value));
            }
        }

        /// <summary>
        /// 复制同名属性
        /// </summary>
        public static void CopyProp(T1 source, T2 target, List<string> propNames)
        {
            foreach (var name in propNames)
            {
                Copy(source, typeof(T1).GetProperty(name), target, typeof(T2).GetProperty(name));
            }
        }

        private static void Copy(object source, PropertyInfo from, object target, PropertyInfo to)
        {
            // A missing property, an unreadable source or a write-only target copies nothing and
            // raises no error.
            if (source == null || target == null || from == null || to == null || !from.CanRead || !to.CanWrite)
            {
                return;
            }
            var value = from.GetValue(source);
            // For a Nullable target this is the underlying type, int for int?, so values are
            // converted to int before being stored.
            var type = Nullable.GetUnderlyingType(to.PropertyType) ?? to.PropertyType;
            if (value == null)
            {
                // Null is stored only in reference and Nullable targets; a plain value-type target
                // such as int keeps its current value.
                if (!to.PropertyType.IsValueType || type != to.PropertyType)
                {
                    to.SetValue(target, null);
                }
                return;
            }
            // Assigned directly when the value already fits, including an int into int?, because
            // type is int.
            if (type.IsInstanceOfType(value))
            {
                to.SetValue(target, value);
                return;
            }
            try
            {
                // Otherwise converts with the invariant culture: decimal 2.5 into a string gives
                // "2.5", and "12" into an int gives 12. "abc" into an int throws FormatException,
                // which the catch below swallows.
                to.SetValue(target, type == typeof(string)
                    ? Convert.ToString(value, CultureInfo.InvariantCulture)
                    : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                // 无法转换的值不复制
            }
        }
    }
}
