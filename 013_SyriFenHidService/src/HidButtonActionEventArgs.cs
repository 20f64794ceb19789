using System;

namespace SyriFen.HidService
{
    /// <summary>
    /// Hid Button Action Event Args
    /// </summary>
    public class HidButtonActionEventArgs 
    {
        /// <summary>
        /// The action
        /// </summary>
        public HidButtonAction action;
        /// <summary>
        /// The button
        /// </summary>
        public IHidButtonControl button;

        /// <summary>
        /// Initializes a new instance of the HidButtonActionEventArgs class.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="button">The button.</param>
        public HidButtonActionEventArgs(HidButtonAction action, IHidButtonControl button)
        {
            // When raised by HidDevice, action is Undefined if no mapping matched, and button is
            // never null. It falls back to a control built from the raw codes.
            this.action = action;
            this.button = button;
        }
    }
}
