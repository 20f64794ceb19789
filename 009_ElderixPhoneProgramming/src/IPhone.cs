using System;
using System.Collections;
using System.Collections.Generic;

namespace Elderix.Phone.Programming
{
    /// <summary>
    /// Connection to one phone. Connection changes are reported through events, and request
    /// failures through Error.
    /// </summary>
    public interface IPhone : IDisposable
    {

        #region Connection event

		event EventHandler<DisconnectedEventArgs> Disconnected;

		event EventHandler Disconnecting;

		event EventHandler Connecting;

		event EventHandler Connected;

        event EventHandler<ErrorEventArgs> Error;

		#endregion

		#region Basic function

		/// <summary>
		/// Connect to the phone with the specified IP address and password.
		/// </summary>
		bool Connect(string ipAddress, string password);

		/// <summary>
		/// Disconnect raises Disconnecting, then Disconnected, if the implementation follows
		/// ConnectionState.
		/// </summary>
		void Disconnect();

		#endregion

		#region IP address and password property

		string IpAddress { get; set; }

		string Password { get; set; }

		#endregion

        #region Phone properties

		/// <summary>
		/// Moves Disconnected → Connecting → Connected → Disconnecting → Disconnected.
		/// </summary>
		ConnectionState ConnectionState { get; }

		CommunicationMode CommunicationMode { get; }

		string ModelName { get; }

		string ModelNumber { get; }

		string PhoneMac { get; }

		string Extension { get; }

		PhoneMode PhoneMode { get; }

		/// <summary>
		/// Returns a list of all the phone buttons.
		/// </summary>
        IEnumerable<IButton> Buttons { get; }

        /// <summary>
        /// Functions this phone accepts; Program calls with other values may fail with
        /// ButtonNotSupported.
        /// </summary>
        IEnumerable<Function> SupportedButtonFunctions { get; }

		#endregion

    }
}
