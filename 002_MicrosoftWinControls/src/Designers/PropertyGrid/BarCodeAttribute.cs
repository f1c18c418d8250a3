/*
 * A marker attribute with no data, applicable only to properties.
 */
using System;
using System.Drawing.Design;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
    [AttributeUsage(AttributeTargets.Property)]
    public class BarCodeAttribute : System.Attribute
    {
        public BarCodeAttribute()
        {
        }
    }
}
