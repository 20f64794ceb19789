namespace Elderix.Communicator.Views
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Elderix.Communicator.Views;
    using SyriFen.Library;

    /// <summary>
    ///  The device converter
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class DeviceConverter : IValueConverter
    {
        /// <summary>
        /// Converts the device.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// Return a string representation of the value
        /// </returns>
        public static string ConvertDevice(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // "rs_none" is the stored value for no device; only that exact, case-sensitive string
            // shows as the localized "none" text, and other names pass through unchanged. A null
            // value would throw here, so direct callers must pass a string.
            if (value.Equals("rs_none"))
            {
                value = LocalizationHelper.FindString("HandleCallsConfigUsbDeviceStateNone");
            }

            return value;
        }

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
            // Non-string input, including null, yields null and never reaches ConvertDevice.
            if (!(value is string))
            {
                return null;
            }

            return ConvertDevice((string)value, targetType, parameter, culture);
        }

        /// <summary>
        /// Converts the back device.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// Return a string right representation of the sting
        /// </returns>
        public static string ConvertBackDevice(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reverse of ConvertDevice, so the localized "none" text round-trips to "rs_none". A
            // device whose name equals that text also comes back as "rs_none".
            if (value == LocalizationHelper.FindString("HandleCallsConfigUsbDeviceStateNone"))
            {
                value = "rs_none";
            }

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
            if (!(value is string))
            {
                return null;
            }

            return ConvertBackDevice((string)value, targetType, parameter, culture);
        }
    }
}
