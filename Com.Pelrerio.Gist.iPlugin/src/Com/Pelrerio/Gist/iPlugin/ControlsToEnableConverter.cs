using System;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Com.Pelrerio.Gist.iPlugin
{
    class ControlsToEnableConverter : TypeConverter
    {
        // this method override informs the runtime that you can convert from a string
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type destType)
        {
            if (destType == typeof(string))
            {
                return true;   // tells the runtime that you can convert from a string
            }
            return base.CanConvertFrom(context, destType);
        }

        // this method override informs the runtime that you can convert to an InstanceDescriptor or a string array
        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destType)
        {
            if ((destType == typeof(InstanceDescriptor)) || (destType == typeof(string[])))
            {
                return true;  // tells the runtime that you can convert to an InstanceDescriptor or a string array
            }
            return base.CanConvertTo(context, destType);
        }
        // converts from a comma delimited string to a string array
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string stringValue = value as string;
            if (stringValue != null)
            {
                // Split keeps empty entries: "a,,b" gives three items and "" gives one empty item,
                // so an empty string does not round-trip to an empty array.
                string[] splits = stringValue.Split(',');
                return splits;
            }
            return base.ConvertFrom(context, culture, value);
        }

        // converts from a string array to a comma delimited string, or to an InstanceDescriptor
        // that splits that string again. other destination types are handled by the base converter.
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
            {
                return new InstanceDescriptor(typeof(Regex).GetMethod("Split", new Type[] { typeof(string), typeof(string) }),
                    new object[] { ConvertTo(context, culture, value, typeof(string)), "," });
            }
            if (destinationType == typeof(string))
            {
                // Only a string array or null is expected here; other types throw on this cast.
                string[] splitter = (string[])value;
                StringBuilder theString = new StringBuilder();
                if (splitter != null && splitter.Length > 0)
                {
                    foreach (string splits in splitter)
                    {
                        // Items are joined without escaping, so an item containing a comma splits
                        // into two on the way back.
                        theString.Append(splits + ",");
                    }
                    // Drops the trailing comma: {"a","b"} builds "a,b," and becomes "a,b".
                    theString.Remove(theString.Length - 1, 1);
                    return theString.ToString();
                }
                else
                {
                    // Null and empty arrays both become "", which converts back to a one-item
                    // array.
                    return "";
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
