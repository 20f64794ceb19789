/*
 * Connects PasswordBox, whose Password cannot be bound, to an attached Password property that can
 * be bound. Setting Attach to true subscribes PasswordChanged, which copies the typed text into
 * the attached property; a change of the attached property is written back into the box. The
 * private IsUpdating flag and the brief unsubscribe stop these two directions from feeding each
 * other in a loop.
 */
namespace Elderix.Communicator.Helpers
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Lets a PasswordBox's password be bound: with Attach set, the attached Password property
    /// follows what is typed and typing follows the bound value.
    /// </summary>
    public static class PasswordHelper
    {
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password", typeof(string), typeof(PasswordHelper), new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));

        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(bool), typeof(PasswordHelper), new PropertyMetadata(false, OnAttachChanged));

        private static readonly DependencyProperty IsUpdatingProperty =
            DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordHelper));

        public static string GetPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }

        public static bool GetAttach(DependencyObject dp)
        {
            return (bool)dp.GetValue(AttachProperty);
        }

        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttachProperty, value);
        }

        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            // While PasswordChanged copies the box's text into the property, IsUpdating is true
            // and this callback returns, so the box is not rewritten with the value it just
            // produced.
            if (passwordBox == null || (bool)passwordBox.GetValue(IsUpdatingProperty))
            {
                return;
            }

            // The handler is removed during the write so that setting Password does not raise
            // PasswordChanged and echo the value back. A null value is written as an empty string.
            passwordBox.PasswordChanged -= PasswordChanged;
            passwordBox.Password = (string)e.NewValue ?? string.Empty;
            passwordBox.PasswordChanged += PasswordChanged;
        }

        private static void OnAttachChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            if (passwordBox == null)
            {
                return;
            }

            // Removing the handler first means the box holds it only once after Attach becomes
            // true.
            passwordBox.PasswordChanged -= PasswordChanged;
            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += PasswordChanged;
            }
        }

        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = (PasswordBox)sender;
            passwordBox.SetValue(IsUpdatingProperty, true);
            SetPassword(passwordBox, passwordBox.Password);
            passwordBox.SetValue(IsUpdatingProperty, false);
        }
    }
}
