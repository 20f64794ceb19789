/*
 * Connects the PIM layer to an external desktop application through a static WMCOPYDATA channel.
 * Initialize opens the channel and subscribes to it. ShowItem then sends an item id
 * asynchronously; if the send reports -1, the bytes stay queued until the peer sends message 1,
 * which triggers a resend. Any other incoming message is read as XML records and raised through
 * ActUpdateContacts. LaunchAct starts the application from a path found in the registry, and Close
 * unsubscribes and releases the channel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Common.Logging;
using Microsoft.Win32;
using EvnoLia;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
	class Tools
	{
		#region Data Members

		private static readonly ILog logger = LogManager.GetCurrentClassLogger();

		private static WMCOPYDATA Channel;

		private delegate int SendMessageDelegate(int messageID, ref byte[] messageData, string destWindowName);

		private static string ActPath;
		private static RichTextBox rtb;

		/// <summary>
		/// Length of the prefix built for source "act" with an empty plain part; it stays 0 until
		/// Initialize runs.
		/// </summary>
		public static int IDPrefixLength;

		/// <summary>
		/// Holds the last message kept for resending; a type of -1 marks that nothing is queued.
		/// </summary>
		private static byte[] QueuedMessage;
		private static int QueuedType;

		#endregion Data Members

		#region Methods

		public static void Close()
		{
			if (Channel != null)
			{
				Channel.MessageReceived -= OnChannelMessageReceived;
				Channel.Close();

				Channel = null;
			}
		}

		public static void Initialize()
		{
			try
			{
				IDPrefixLength = CreatePrefix("act").Length;

				Channel = new WMCOPYDATA("AA465D73-32A9-4af8-BF99-D4EE42F1E60A");
				Channel.Initialize();
				Channel.MessageReceived += OnChannelMessageReceived;

				QueuedMessage = new byte[36];
				QueuedType = -1;

				logger.Info("Created Act channel.");
			}
			catch (Exception ex)
			{
				logger.Error("Failed to create Act channel.");
				logger.Error(ex);
			}
		}

		public static string CreatePrefix(string source)
		{
			return PIMID.BuildID(source, string.Empty);
		}

		public static void LaunchAct()
		{
			SetActPath();
			var p = Process.Start(ActPath);
			if (p != null)
			{
				p.WaitForInputIdle();
			}
		}

		public static Boolean ShowItem(int itemType, string id)
		{
			var data = Encoding.ASCII.GetBytes(id);
			// The type is stored before sending so that a later resend uses it.
			QueuedType = itemType;
			SendBytesAsync(itemType, data);
			return true;
		}

		private static void SendBytesAsync(int itemType, byte[] data)
		{
			var callback = new AsyncCallback(OnSendMessageComplete);
			var d = new SendMessageDelegate(Channel.SendMessage);
			// The delegate itself is the async state, which lets the callback call EndInvoke on
			// it.
			d.BeginInvoke(itemType, ref data, "7596EBDF-4C59-4e37-8387-6862A16D0B31", callback, d);
		}

		private static void OnSendMessageComplete(IAsyncResult ar)
		{
			var d = (SendMessageDelegate)ar.AsyncState;
			byte[] data = null;
			// EndInvoke returns the ref data. A result of -1 keeps those bytes in the queue, and
			// any other result clears it.
			int id = d.EndInvoke(ref data, ar);

			if (id == -1)
			{
				data.CopyTo(QueuedMessage, 0);
			}
			else
			{
				QueuedMessage = new byte[36];
				QueuedType = -1;
			}
		}

		public static string RtfToText(string rtf)
		{
			if (!string.IsNullOrEmpty(rtf))
			{
				// A single hidden RichTextBox is created on first use and reused for later
				// conversions.
				if (rtb == null)
				{
					rtb = new RichTextBox();
				}

				rtb.Rtf = rtf;
				return rtb.Text;
			}

			return string.Empty;
		}
		#endregion Methods

		#region Channel Event Handlers

		public static event ActContactsDelegate ActUpdateContacts;

		private static int OnChannelMessageReceived(object sender, IPCMessageEventArgs e)
		{
			if (e.MessageID == 1)
			{
				SendQueuedMessage();
			}
			else
			{
				var data = Encoding.ASCII.GetString(e.MessageData);

				bool isUpdate;
				var records = ExtractItems(data, out isUpdate);
				
				var eventData = new ActContactsEventArgs(records, isUpdate);
				var handler = ActUpdateContacts;
				if (handler != null)
				{
					handler(eventData);
				}
			}
			return 0;
		}

		private static void SendQueuedMessage()
		{
			SendBytesAsync(QueuedType, QueuedMessage);
		}

		private static IAddressBookItem[] ExtractItems(string data, out bool isUpdate)
		{
			var document = new XmlDocument();
			// The first node is the root. Its required "update" attribute must parse as a boolean,
			// and each child node becomes one item.
			document.Load(new StringReader(data));

			var records = document.FirstChild;
			isUpdate = bool.Parse(records.Attributes["update"].Value);

			return records.ChildNodes.Cast<XmlNode>().Select(node => new AddressBookItem(node)).Cast<IAddressBookItem>().ToArray();
		}

		private static void SetActPath()
		{
			if (string.IsNullOrEmpty(ActPath))
			{
				// The registry is read only while ActPath is still empty; after that the path is
				// kept for later launches.
				using (var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ACT\Install"))
				{
					if (rk != null)
					{
						var path = rk.GetValue(@"InstallPath").ToString();
						var id = rk.GetValue(@"ProductID").ToString();
						if (id.IndexOf('7') != -1)
						{
							ActPath = path + @"Act7.exe";
						}
						if (id.IndexOf('8') != -1)
						{
							ActPath = path + @"Act8.exe";
						}
						if (id.IndexOf('9') != -1)
						{
							ActPath = path + @"ActSage.exe";
						}
						// Each check overwrites the previous one; an id with "10" gives ActSage.exe,
						// and an id with no match gives ActSage.exe joined with Path.Combine.
						if (id.IndexOf("10", StringComparison.Ordinal) != -1)
						{
							ActPath = path + @"ActSage.exe";
						}

						else if (string.IsNullOrEmpty(ActPath))
						{
							ActPath = Path.Combine(path, @"ActSage.exe");
						}
					}
				}
			}
		}

		#endregion Channel Event Handlers
	}
}
