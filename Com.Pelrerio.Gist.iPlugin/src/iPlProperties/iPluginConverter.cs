using System;
using System.Web;
using System.Web.Security;
using System.ComponentModel;
using Com.Pelrerio.Gist.iPlugin;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;

namespace iPlProperties
{
    //This is the converter
    class iPluginConverter : ExpandableObjectConverter
    {
        //Override CanConvertFrom to support from string conversion
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, destType);
        }


        //Override CanConvertTo to support to string conversion.
        //We also support conversion to InstanceDescriptor
        //because Visual Studio persists this object to the
        //generated form code in this way.
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(InstanceDescriptor) || destType == typeof(String) )
            {
                return true;
            }
            return base.CanConvertTo(context, destType);
        }

        //Override ConvertFrom to support parsing a
        //comma-deliminated string into the object
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Text is split on every comma with no trimming, so "a, b, c" keeps the leading
                // spaces in the second and third parts.
                string[] sProp = (((string)value).Split(','));
                // Parts are matched to enum names after upper-casing, so "hindi" parses like
                // "HINDI". Fewer than three comma parts throws IndexOutOfRangeException, and a
                // name matching no member throws ArgumentException.
                return (new iPluginProp((enmLANGUAGE)Enum.Parse(typeof(enmLANGUAGE), sProp[0].ToUpper()),(enmKEYBOARD) Enum.Parse(typeof(enmKEYBOARD), sProp[1].ToUpper()),(enmSCRIPTKEY) Enum.Parse(typeof(enmSCRIPTKEY), sProp[2].ToUpper())));
            }
            return base.ConvertFrom(context, culture, value);
        }

        //Override ConvertTo to support persistence
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The designer asks for an InstanceDescriptor to write the constructor call into the
            // form code.
            if (destinationType == typeof(InstanceDescriptor))
            {
                // The constructor is looked up by exactly these three parameter types in this
                // order; if no such public constructor exists, cs is null.
                ConstructorInfo cs= typeof(iPluginProp).GetConstructor(new Type[] { typeof(enmLANGUAGE), typeof(enmKEYBOARD), typeof(enmSCRIPTKEY) });

                // The values must follow the same order as the constructor parameters above.
                object[] oRuntimeValues= new object[] {((iPluginProp)value).LANGUAGE, ((iPluginProp)value).KEYBOARD, ((iPluginProp)value).SCRIPT_KEY};

                return new InstanceDescriptor(cs, oRuntimeValues);
            }
            else if (destinationType == typeof(string))
            {
                //To String******
                return string.Format("{0},{1},{2}", ((iPluginProp)value).LANGUAGE, ((iPluginProp)value).KEYBOARD, ((iPluginProp)value).SCRIPT_KEY);
            } 
            // The base converter handles any other target type.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
