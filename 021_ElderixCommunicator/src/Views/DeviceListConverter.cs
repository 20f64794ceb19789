namespace Elderix.Communicator.Views
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Data;
    using SyriFen.Library;

    /// <summary>
    /// The device List converter
    /// </summary>
    [ValueConversion(typeof(List<string>), typeof(List<string>))]
    public class DeviceListConverter : IValueConverter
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
            // Accepts any string sequence, such as an array or a list; anything else, including
            // null, gives null.
            if (!(value is IEnumerable<string>))
            {
                return null;
            }

            // A new list is built so the source collection is never altered; item order is kept.
            var newValue = new List<string>();

            foreach (var v in (IEnumerable<string>)value)
            {
                newValue.Add(DeviceConverter.ConvertDevice(v, targetType, parameter, culture));
            }

            return newValue;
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
            // Only List<string> is accepted here, unlike Convert; other sequences give null.
            if (!(value is List<string>))
            {
                return null;
            }

            var newValue = new List<string>();

            foreach (var v in (List<string>)value)
            {
                // Each entry maps through ConvertBackDevice, so the localized "none" entry returns
                // as "rs_none".
                newValue.Add(DeviceConverter.ConvertBackDevice(v, targetType, parameter, culture));
            }

            return newValue;
        }
    }
}
