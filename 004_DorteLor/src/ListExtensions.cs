using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace DorteLor
{
    public static class ListExtensions
    {
        /// <summary>
        /// A table with one column per public property (of its type) and one row per item, so a
        /// grid can bind, sort and filter it.
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> list)
        {
            DataTable dt = new DataTable(typeof(T).Name);
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo p in props)
            {
                dt.Columns.Add(p.Name, p.PropertyType);
            }
            foreach (T item in list)
            {
                DataRow row = dt.NewRow();
                foreach (PropertyInfo p in props)
                {
                    row[p.Name] = p.GetValue(item, null) ?? DBNull.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
