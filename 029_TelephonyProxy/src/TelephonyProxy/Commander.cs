using System;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TelephonyProxy
{
	// Overview of UML/COM concepts in this thing:
	// Class name, for CreateObject: "TelephonyProxy.Commander"
	// Programmatic identifier: "TelephonyProxy.Commander"
	// Library: "TelephonyProxy"
	// Default interface: "ICommander"
	// COM dispatch: "IDispatch", and it provides late binding
	// Coclass: "TelephonyProxy.Commander"
	// TypeLib: "TelephonyProxy"
	// ClassID: "B27CAA9A-0A24-42e9-A4E3-1AD9239CA12D"
	// InterfaceID: "678E2EA4-46C1-4937-AABD-A02D85F6ACD8"
	// GUIDs and data types are nothing more than different ways
	// of naming things, count the Interface name. In a COM
	// server, when naming things there is no room for ambiguities!

	// Interface description
	[ComVisible(true)]
	[Guid("678E2EA4-46C1-4937-AABD-A02D85F6ACD8")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICommander
	{
		[ComVisible(true)]
		void Dial(string number);
		[ComVisible(true)]
		void GetLastEvent();
	}
	
	[ComVisible(true)]
	[ProgId("TelephonyProxy.Commander")]
	[Guid("B27CAA9A-0A24-42e9-A4E3-1AD9239CA12D")]
	public class Commander: ICommander
	{		
		[DispId(1)]
		public void Dial(string number)
		{
			SendCommand("dial", number);
		}
		
		[DispId(2)]
		public void GetLastEvent()
		{
			SendCommand("getlastevent", string.Empty);
		}
		
		private static void SendCommand(string cmd, string number)
		{
			SyriFen.Library.MailslotStreamClient mails;
			// A failed open is treated as the client not running, and the user is told through a
			// message box rather than an exception reaching the COM caller.
			if (!IsYARunning(out mails))
			{
				MessageBox.Show("YA must be running and online to perform the " + cmd + " action. Please start YA and try again.");
				return;
			}			
			mails.Send(BuildCommand(cmd, number));
			// Closing after every command means each call opens a fresh mailslot handle.
			mails.Close();
		}
		
		private static bool IsYARunning(out SyriFen.Library.MailslotStreamClient mails)
		{
			mails = null;
					
			try
			{
				// Any exception from opening is swallowed here, so every failure reads as "not
				// running".
				mails = new SyriFen.Library.MailslotStreamClient(MailslotName);
				if (mails.IsCreated)
				{
					return true;
				}				
			}
			catch (Exception)
			{
			}

			return false;
		}
		
		private static string MailslotName
		{
			get
			{
				// Build the full mailslot client path.
				string name = WindowsIdentity.GetCurrent().Name;				
				name = name.Substring(name.LastIndexOf(@"\") + 1);
				// The verbatim string keeps both backslashes, so the name is sent with doubled
				// separators, such as "SyriFen\\API\\jdoe\\Local".
				return @"SyriFen\\API\\" + name + @"\\" + "Local";
			}
		}

		private static string BuildCommand(string command, string number)
		{
			string s = "Command: " + command + "\r\n"; 
			// GetLastEvent passes an empty number, so its message still carries an empty "Number:"
			// line.
			s += "Number: " + RemoveBlanksExt(number) + "\r\n";
			
			return s;
		}
		
		private static string RemoveBlanksExt(string s)
		{
			// Longer forms come first so "ext." is removed whole before "ext". Every "x" is also
			// removed, wherever it occurs in the string.
			string[] list = new string[]{"ext.", "Ext.", "ext", "Ext", "x"};
			if (s == null)
			{
				return string.Empty;
			}

			string result = s;
			foreach (string ext in list)
			{
				result = result.Replace(ext, string.Empty);
			}

			result = result.Trim();
			// Inner spaces are removed as well as outer ones, so "555 123 ext 4" becomes
			// "5551234".
			return result.Replace(" ", string.Empty);
		}
	}
}
