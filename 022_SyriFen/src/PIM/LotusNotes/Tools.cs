using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using Domino;
using Elderix.Communicator.Models;

namespace SyriFen.PIM.LotusNotes
{
	/// <summary>
	/// Reads values from Notes documents and databases, and finds the Notes client.
	/// </summary>
	internal static class Tools
	{
		/// <summary>
		/// The first value of the document's item as T. A missing item, or a value that does not
		/// convert to T, gives default(T), so null for text.
		/// </summary>
		public static T GetItemValue<T>(IDocument doc, string itemName)
		{
			if (doc == null || !doc.HasItem(itemName))
				return default(T);
			object[] values = doc.GetItemValue(itemName) as object[];
			if (values == null || values.Length == 0)
				return default(T);
			return ConvertValue<T>(values[0]);
		}

		private static T ConvertValue<T>(object value)
		{
			if (value is T)
				return (T)value;
			if (typeof(T) == typeof(DateTime) && value is string)
				return (T)(object)StringToDate((string)value);
			try
			{
				return (T)Convert.ChangeType(value, typeof(T), CultureInfo.CurrentCulture);
			}
			catch (Exception)
			{
				return default(T);
			}
		}

		/// <summary>
		/// The document's universal id, the same in every replica of its database.
		/// </summary>
		public static string GetID(IDocument doc)
		{
			return doc.UniversalID;
		}

		public static string GetNotesUrl(IDocument doc)
		{
			return doc == null ? string.Empty : doc.NotesURL ?? string.Empty;
		}

		/// <summary>
		/// The database title, or its file name when it has none.
		/// </summary>
		public static string GetDbTitle(Domino.IDatabase db)
		{
			return string.IsNullOrEmpty(db.Title) ? db.FileName : db.Title;
		}

		/// <summary>
		/// An e-mail from a Notes or Internet address: "Jane Roe &lt;jane@acme.com&gt;" gives the
		/// name and the address between the brackets, "CN=Jane Roe/O=Acme" the common name "Jane
		/// Roe" and the full Notes name as the address. An empty address gives an empty e-mail.
		/// </summary>
		public static IEmail CreateEmail(string address)
		{
			if (string.IsNullOrEmpty(address))
				return new Email(string.Empty, string.Empty);

			int open = address.IndexOf('<');
			int close = address.LastIndexOf('>');
			if (open >= 0 && close > open)
				return new Email(address.Substring(0, open).Trim().Trim('"'), address.Substring(open + 1, close - open - 1).Trim());

			string name = address;
			if (name.StartsWith("CN=", StringComparison.OrdinalIgnoreCase))
				name = name.Substring(3);
			int slash = name.IndexOf('/');
			if (slash > 0)
				name = name.Substring(0, slash);
			return new Email(name, address);
		}

		/// <summary>
		/// One e-mail for each non-empty address of the item, e.g. SendTo or RequiredAttendees.
		/// </summary>
		public static IEmail[] GetRecipients(IDocument doc, string itemName)
		{
			var result = new List<IEmail>();
			if (doc != null && doc.HasItem(itemName))
			{
				foreach (object value in (object[])doc.GetItemValue(itemName))
				{
					string address = Convert.ToString(value, CultureInfo.CurrentCulture);
					if (!string.IsNullOrEmpty(address))
						result.Add(CreateEmail(address));
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// True for a repeating appointment (Repeats is "1").
		/// </summary>
		public static bool GetRepeat(IDocument doc)
		{
			return GetItemValue<string>(doc, "Repeats") == "1";
		}

		/// <summary>
		/// The start of every instance of a repeating appointment, from its CalendarDateTime item.
		/// </summary>
		public static IList<DateTime> GetRepeatDates(IDocument doc)
		{
			var result = new List<DateTime>();
			if (doc != null && doc.HasItem(Constants.CalendarDateTime))
			{
				foreach (object value in (object[])doc.GetItemValue(Constants.CalendarDateTime))
				{
					DateTime date = ConvertValue<DateTime>(value);
					if (date != DateTime.MinValue)
						result.Add(date);
				}
			}
			return result;
		}

		/// <summary>
		/// A date written in the current culture; DateTime.MinValue when it is not one.
		/// </summary>
		public static DateTime StringToDate(string text)
		{
			DateTime date;
			return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
		}

		/// <summary>
		/// The Notes client's program from its App Paths key: the key's default value, else
		/// notes.exe in the key's Path; plain "notes.exe" when Notes is not registered.
		/// </summary>
		public static string NotesExe
		{
			get
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Constants.NotesAppPathRegKey))
				{
					if (key != null)
					{
						string exe = key.GetValue(null) as string;
						if (!string.IsNullOrEmpty(exe))
							return exe;
						string path = key.GetValue(Constants.PathKeyName) as string;
						if (!string.IsNullOrEmpty(path))
							return Path.Combine(path, "notes.exe");
					}
				}
				return "notes.exe";
			}
		}
	}
}
