using System.ComponentModel;

namespace Elderix.Windows.Controls
{
	/// <summary>
	/// A minimal title bar.
	/// </summary>
	[Description("A minimal title bar.")]
	public partial class PopupTitleBarControl
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the PopupTitleBarControl class.
		/// </summary>
		public PopupTitleBarControl()
		{
			// Loads the XAML layout, which has the title text and only a close button.
			InitializeComponent();
		}

		#endregion
	}
}
