/*
 * Lets XAML move keyboard focus through a bound bool: setting the attached IsFocused value to true
 * calls Focus on the element, while false does nothing.
 */
namespace Elderix.Windows.Behaviors
{
    /// <summary>
    /// Provides a set of attached DependancyProperties that control focus.
    /// </summary>
    public static class FocusBehavior
	{
		/// <summary>
		/// The callback runs only when the value changes, so it must go back to false before a
		/// second true can refocus.
		/// </summary>
		public static readonly System.Windows.DependencyProperty IsFocusedProperty =
			System.Windows.DependencyProperty.RegisterAttached(
				"IsFocused", 
				typeof(bool), 
				typeof(FocusBehavior),
				new System.Windows.UIPropertyMetadata(
					false,
					new System.Windows.PropertyChangedCallback(HandleIsFocusedPropertyChanged)));

		public static bool GetIsFocused(System.Windows.DependencyObject dependencyObject)
		{
			return (bool)dependencyObject.GetValue(IsFocusedProperty);
		}

		public static void SetIsFocused(System.Windows.DependencyObject dependencyObject, bool value)
		{
			dependencyObject.SetValue(IsFocusedProperty, value);
		}
		
		private static void HandleIsFocusedPropertyChanged(System.Windows.DependencyObject dependencyObject, System.Windows.DependencyPropertyChangedEventArgs args)
		{
			// Targets that are not UIElements are skipped without error.
			var d = dependencyObject as System.Windows.UIElement;

			if ((bool)args.NewValue && d != null)
			{
				d.Focus();
			}
		}
    }
}
