/*
 * Code-behind for a title bar whose minimize, restore, maximize and close button clicks are each
 * passed straight to a matching Manage method on the BaseTitleBarControl base, so the window
 * handling lives in the base rather than here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using Elderix.Windows.Common;

namespace Elderix.Windows.Controls
{
    [Description("A title bar containing standard windows buttons and the Elderix logo")]
    public partial class TitleBarControl : BaseTitleBarControl
    {
        #region Constructor
        /// <summary>
        /// Initialize a new instance of the <see cref="TitleBarControl"/> class.
        /// </summary>
        public TitleBarControl()
            : base()
        {
            // Loads the control's XAML markup, and the markup's named elements exist only after
            // this call.
            InitializeComponent();       
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// The click handlers do nothing of their own and ignore the sender and event arguments.
        /// </summary>
        private void PART_MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            ManageMinimize();
        }

        private void PART_RestoreButton_Click(object sender, RoutedEventArgs e)
        {
            ManageRestore();
        }

        private void PART_MaximizeButton_Click(object sender, RoutedEventArgs e)
        {
            ManageMaximize();
        }

        private void PART_CloseButton_Click(object sender, RoutedEventArgs e)
        {
            ManageClose();
        }

        #endregion

    }
}
