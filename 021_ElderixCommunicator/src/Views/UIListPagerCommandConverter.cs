/*
 * Type converter for UIListPagerCommand values. It reports that it can convert them to ICommand,
 * for binding to a Command property, and to string. Any other target type goes to the
 * TypeConverter base.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Elderix.Communicator.Views
{
    public class UIListPagerCommandConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(System.Windows.Input.ICommand))
            {
                return true;
            }

            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Convert a UIListPagerCommand to a Command, for binding to the Command Property.
            if (destinationType == typeof(System.Windows.Input.ICommand))
            {
                // Only a cast: value must implement ICommand, or an InvalidCastException is
                // thrown.
                return (System.Windows.Input.ICommand) value;
            }

            // Convert a UIListPagerCommand to a string, for serialization.
            if (destinationType == typeof(string))
            {
                // value must be a UIListPagerCommand. Its own ToString supplies the text.
                return ((UIListPagerCommand) value).ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
