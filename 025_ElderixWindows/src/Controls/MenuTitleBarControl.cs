using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Windows.Controls
{
	/// <summary>
	/// A title bar containing standard windows buttons and the Elderix logo with main menu
	/// </summary>
	[Description("A title bar containing standard windows buttons and the Elderix logo with main menu")]
	public partial class MenuTitleBarControl
	{
		#region Dependency Properties Declarations

		/// <summary>
		/// Identifies the ShowCompactMode attached property. 
		/// This field is read-only.
		/// </summary>
		public static readonly DependencyProperty ShowCompactModeProperty =
			DependencyProperty.RegisterAttached("ShowCompactMode", typeof(bool), typeof(MenuTitleBarControl), new UIPropertyMetadata(null));

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the MenuTitleBarControl class.
		/// </summary>
		public MenuTitleBarControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Dependency Properties

		/// <summary>
		/// Reads the attached value from any UIElement. A null element throws ArgumentNullException
		/// instead of failing inside GetValue.
		/// </summary>
		public static bool GetShowCompactMode(UIElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			return (bool)element.GetValue(ShowCompactModeProperty);
		}

		/// <summary>
		/// Stores the attached value on any UIElement. A null element throws ArgumentNullException.
		/// </summary>
		public static void SetShowCompactMode(UIElement element, bool showCompactMode)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			element.SetValue(ShowCompactModeProperty, showCompactMode);
		}

		#endregion
	}
}
