using System;

namespace Elderix.Phone.Programming
{
    /// <summary>
    /// Presence-style state. None (-1) appears to mean no state, separate from Offline.
    /// </summary>
    public enum ButtonState
    {
        None = -1,
        Offline = 0,
        Online = 1,
        Busy = 2,
        Away = 3,
    }

	/// <summary>
	/// One programmable key on a phone; Index is its position and ID its identifier.
	/// </summary>
	public interface IButton : IDisposable
	{
		#region Basic functions

        /// <summary>
		/// Program the phone button with the specified label, function and number.
		/// </summary>
		bool Program(string label, Function function, string number, ButtonState state);

		/// <summary>
		/// Program the phone button with the specified label, function and number
		/// and don't set the state.
		/// </summary>
		bool Program(string label, Function function, string number);

		/// <summary>
		/// Program the button state.
		/// </summary>
		bool Program(ButtonState state);

		#endregion

		#region Change event

		event EventHandler Changed;

		#endregion

		#region Properties

		string ID { get; }

		int Index { get; }

		/// <summary>
		/// The setters are public as well as the Program methods, so both can change a key.
		/// </summary>
		string Label { get; set; }

		Function Function { get; set; }

        bool IsReadOnly { get; }

		string Number { get; set; }

		ButtonState State { get; set; }

		#endregion

    }
}
