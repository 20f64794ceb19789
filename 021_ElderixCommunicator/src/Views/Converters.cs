namespace Elderix.Communicator.Views
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Value converters that the views' XAML reads with x:Static.
    /// </summary>
    public static class Converters
    {
        /// <summary>
        /// True when the value is not null.
        /// </summary>
        public static readonly IValueConverter IsNotNullConverter = new DelegateConverter(v => v != null);

        /// <summary>
        /// Negates a bool (both ways).
        /// </summary>
        public static readonly IValueConverter NotConverter = new DelegateConverter(v => !(v is bool && (bool)v), v => !(v is bool && (bool)v));

        /// <summary>
        /// Visible when the value is false, collapsed when it is true.
        /// </summary>
        public static readonly IValueConverter InverseBooleanToVisibilityConverter =
            new DelegateConverter(v => v is bool && (bool)v ? Visibility.Collapsed : Visibility.Visible);

        /// <summary>
        /// Visible when the value is not null (and not an empty string).
        /// </summary>
        public static readonly IValueConverter NotNullToVisibilityConverter =
            new DelegateConverter(v => v == null || (v is string && ((string)v).Length == 0) ? Visibility.Collapsed : Visibility.Visible);

        /// <summary>
        /// A border two pixels wide when the value is true, none when it is false.
        /// </summary>
        public static readonly IValueConverter BoolToThicknessConverter =
            new DelegateConverter(v => v is bool && (bool)v ? new Thickness(2) : new Thickness(0));

        private class DelegateConverter : IValueConverter
        {
            private readonly Func<object, object> convert;
            private readonly Func<object, object> convertBack;

            public DelegateConverter(Func<object, object> convert, Func<object, object> convertBack = null)
            {
                this.convert = convert;
                this.convertBack = convertBack;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return this.convert(value);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return this.convertBack == null ? Binding.DoNothing : this.convertBack(value);
            }
        }
    }
}
