namespace Elderix.Communicator.Views
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using SyriFen.Library;

    /// <summary>
    /// Converter for camera bitrate. Should be capable of converting individual bitrates, as well as lists of bitrates.
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    public class BitrateConverter : IValueConverter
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
            // The sequence test comes first; an int is never an IEnumerable<int>, so the two
            // branches cannot overlap.
            if (value is IEnumerable<int>)
            {
                var list = value as IEnumerable<int>;
                // Select is lazy: the strings are built, and the localized text looked up, each
                // time the result is enumerated.
                return list.Select(a => ConvertBitrate(a));
            }
            else if (value is int)
            {
                return ConvertBitrate((int)value);
            }

            // Other input, including null, gives null here, while ConvertBack gives -1.
            return null;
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
            if (value is IEnumerable<string>)
            {
                var list = value as IEnumerable<string>;
                return list.Select(a => ConvertBackBitrate(a));
            }
            else if (value is string)
            {
                return ConvertBackBitrate((string)value);
            }

            // -1 marks an unsupported or unparsable value, matching ConvertBackBitrate's failure
            // result.
            return -1;
        }

        /// <summary>
        /// Converts the bitrate from int to string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A string representing the bitrate.</returns>
        public static string ConvertBitrate(int value)
        {
            string readable = string.Empty;

            // Thresholds in kbps are tested from highest down, so their order matters: 700 to 1599
            // is High, 576 to 699 Medium, and anything below 576, including zero and negatives,
            // Low.
            if (value >= 1600)
            {
                readable = LocalizationHelper.FindString("VideoBitrateHighest");
            }
            else if (value >= 700)
            {
                readable = LocalizationHelper.FindString("VideoBitrateHigh");
            }
            else if (value >= 576)
            {
                readable = LocalizationHelper.FindString("VideoBitrateMedium");
            }
            else
            {
                readable = LocalizationHelper.FindString("VideoBitrateLow");
            }

            // Example: 800 becomes "<High text> (800 kbps)"; ConvertBackBitrate depends on exactly
            // this shape.
            return string.Format("{0} ({1} kbps)", readable, value);
        }

        /// <summary>
        /// Converts the string bitrate back to an integer
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>An integer representing the bitrate</returns>
        public static int ConvertBackBitrate(string value)
        {
            // The last '(' is used so a parenthesis inside the localized label does not shift the
            // parse. Example: "Medium (576 kbps)" yields 576.
            int startIndex = value.LastIndexOf('(') + 1;

            if (startIndex == 0)
            {
                return -1;
            }

            // Look for space immediately after number.
            var endIndex = value.IndexOf(' ', startIndex);

            // Without a space after the number, e.g. "Low (300)", the result is -1.
            if (endIndex == -1)
            {
                return -1;
            }

            int bitrate;
            var token = value.Substring(startIndex, endIndex - startIndex);

            // Non-numeric text between '(' and the space gives -1.
            if (!int.TryParse(token, out bitrate))
            {
                return -1;
            }

            return bitrate;
        }
    }
}
