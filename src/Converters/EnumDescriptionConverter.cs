using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace UILayer.Converters
{
    /// <summary>
    /// Converts an enum member to the text of its Description attribute, or to its name when it
    /// has none.
    /// </summary>
    public class EnumDescriptionConverter : EnumConverter
    {
        public EnumDescriptionConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                FieldInfo field = value.GetType().GetField(value.ToString());
                if (field != null)
                {
                    var description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                    return description == null ? value.ToString() : description.Description;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
