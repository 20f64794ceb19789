namespace Elderix.Communicator.Views
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using SyriFen.Library;

    /// <summary>
    /// The item device Converter class.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class ItemDeviceConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                // Any value starting with "rs_", not only "rs_none", shows as the default-feature
                // text; the prefix test is case-sensitive.
                if (((string)value).StartsWith("rs_"))
                {
                    return LocalizationHelper.FindString("UsbButtonProgrammingDefaultFeature");
                }
                else
                {
                    return (string)value;
                }
            }

            // Non-string values, including null, pass through unchanged.
            return value;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                // Mapping back always yields "rs_none", so another "rs_" value shown as the
                // default text returns as "rs_none"; e.g. "rs_x" becomes "rs_none".
                if ((string)value == LocalizationHelper.FindString("UsbButtonProgrammingDefaultFeature"))
                {
                    return "rs_none";
                }

                return value;
            }

            return value;
        }
    }
}
