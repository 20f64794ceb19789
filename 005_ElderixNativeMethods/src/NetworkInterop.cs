using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Elderix.NativeMethods
{
	/// <summary>
	/// One network adapter: its MAC address (12 hex digits), first IPv4 address and description.
	/// </summary>
	public class AdapterProperties
	{
		public string MAC { get; set; }

		public string IP { get; set; }

		public string Description { get; set; }
	}

	/// <summary>
	/// Address look-ups for the softphone registration and the error report.
	/// </summary>
	public static class NetworkInterop
	{
		/// <summary>
		/// Resolves a host name to its first IPv4 address (else its first address); empty when it
		/// does not resolve.
		/// </summary>
		public static string GetFqdnIP( string fqdn )
		{
			try
			{
				IPAddress[] addresses = Dns.GetHostAddresses( fqdn );
				IPAddress address = addresses.FirstOrDefault( a => a.AddressFamily == AddressFamily.InterNetwork ) ?? addresses.FirstOrDefault();
				return address == null ? string.Empty : address.ToString();
			}
			catch ( Exception )
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// The MAC address (for example "00AABBCCDDEE") of the first adapter that is up and is not
		/// a loopback or tunnel; else of any adapter that has one; else empty.
		/// </summary>
		public static string GetMacAddress()
		{
			var adapters = NetworkInterface.GetAllNetworkInterfaces()
				.Where( n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0 )
				.ToList();
			var adapter = adapters.FirstOrDefault( n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel )
				?? adapters.FirstOrDefault();
			return adapter == null ? string.Empty : adapter.GetPhysicalAddress().ToString();
		}

		/// <summary>
		/// The MAC address with its last digits replaced by the directory number, so that each
		/// softphone DN on this machine gets its own address (MAC "00AABBCCDDEE", DN "4001" gives
		/// "00AABBCC4001"). A DN of 12 or more digits gives its last 12.
		/// </summary>
		public static string GetMacAddressEndWithDN( string dn )
		{
			string mac = GetMacAddress();
			if ( string.IsNullOrEmpty( dn ) )
			{
				return mac;
			}

			if ( dn.Length >= mac.Length )
			{
				return dn.Substring( dn.Length - mac.Length );
			}

			return mac.Substring( 0, mac.Length - dn.Length ) + dn;
		}

		/// <summary>
		/// Every adapter that has a MAC address, loopback excluded.
		/// </summary>
		public static List<AdapterProperties> GetAdapterProperties()
		{
			var result = new List<AdapterProperties>();
			foreach ( NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces() )
			{
				string mac = adapter.GetPhysicalAddress().ToString();
				if ( adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback || mac.Length == 0 )
				{
					continue;
				}

				UnicastIPAddressInformation ip = adapter.GetIPProperties().UnicastAddresses
					.FirstOrDefault( a => a.Address.AddressFamily == AddressFamily.InterNetwork );
				result.Add( new AdapterProperties
				{
					MAC = mac,
					IP = ip == null ? string.Empty : ip.Address.ToString(),
					Description = adapter.Description,
				} );
			}

			return result;
		}
	}
}
