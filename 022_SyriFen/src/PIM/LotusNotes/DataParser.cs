/*
 * Turns text such as dragged Notes data into ids or address-book entries. GetNotes8Ids reads ids
 * from an XML list of links. GetNotes7Ids cuts fixed-position ids out of text split on a HYPERLINK
 * marker. GetData6 parses tab-separated contact rows into AddressBookItem objects with emails,
 * phones and a company.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Domino;
using Common.Logging;
using Elderix.Communicator.Models;
using SyriFen.PIM.BaseClasses;
using SyriFen.Text;

namespace SyriFen.PIM.LotusNotes
{
	public class DataParser
	{
		public static string[] GetNotes8Ids(string data)
		{
			var output = new ArrayList();

			if (null != data)
			{
				try
				{
					var doc = new XmlDocument();
					// With no resolver, external entities or DTDs referenced by the input are not
					// fetched.
					doc.XmlResolver = null;
					// Malformed XML throws here, before any id is collected, and the XmlException
					// handler below turns that into an empty array.
					doc.Load(new StringReader(data));

					XmlElement root = doc.DocumentElement;
					XmlNodeList outerNodes = root.ChildNodes;

					foreach (XmlNode outerNode in outerNodes)
					{
						XmlNodeList children = outerNode.ChildNodes;

						if (children.Count == 2)
						{
							XmlNode urlNode = children[0];
							// The id is the last path segment of the url, ahead of its query string.
							string id = ExtractId(urlNode.InnerText);
							output.Add(id);
						}
					}
				}
				catch (XmlException)
				{

				}
			}

			return output.ToArray(typeof (string)) as string[];
		}

		/// <summary>
		/// Example: "a/b/c?x=1" is cut at the first '?' to "a/b/c" and yields the last segment,
		/// "c". Text without a slash comes back whole, up to any '?'.
		/// </summary>
		private static string ExtractId(string text)
		{
			var split = text.Split(new[]{'?'});
			if (split.Length > 0)
			{
				var csv = split[0];
				var segments = csv.Split('/');
				var len = segments.Length;
				if (len>0)
				{
					return segments[len-1];
				}
			}

			return string.Empty;
		}

		public static string[] GetNotes7Ids(string data)
		{
			var output = new ArrayList();

			if (null != data)
			{
				// The piece before the first marker is skipped. Each later piece gives the 32
				// characters starting at index 61, and a piece shorter than 93 characters makes
				// Substring throw.
				string[] split = SplitByString(data, "HYPERLINK");
				if (split.Length > 1)
				{
					for (int i = 1; i < split.Length; i++)
					{
						string substring = split[i].Substring(61, 32);
						output.Add(substring);
					}
				}
			}

			return output.ToArray(typeof(string)) as string[];
		}

		public static ArrayList GetData6(string data)
		{
			var result = new ArrayList();
			if (data == null || data.Length == 0)
			{
				return result;
			}

			// The first row must be a Name header, and each later row becomes one AddressBookItem.
			// An empty row ends the parse and returns the items built so far.
			string[] rows = ParseData(data);
			if (rows.Length == 1 && rows[0].Length == 0)
			{
				return result;
			}
			// format of header row is:
			// Name	CompanyName	MailAddress	MiscPhone1	MiscPhone2	MiscPhone3	OfficeFAXPhoneNumber	OfficePhoneNumber	PersPager	PhoneNumber	HomeFAXPhoneNumber	CellPhoneNumber	PhoneNumber_6	PhoneNumber_7	PhoneNumber_8
			if (!IsValidDragData(rows[0].Trim(new[] { '\t', '\r', ' ' })))
			{
				return result;
			}

			// parse out addresses
			for (int i = 1; i < rows.Length; ++i)
			{
				ArrayList columns = GetColumns(rows[i]);
				if (columns.Count == 0)
				{
					return result;
				}

				// process emails and phone numbers
				var phones = new ArrayList();
				var emails = new ArrayList();

				// first column is always name
				string name = (string)columns[0];
				string company = string.Empty;

				columns.RemoveAt(0);// delete the first column which is the notes user name

				// found lets only the first column that is not an email, not phone-like and
				// contains no slash become the company.
				bool found = false;
				foreach (string column in columns)
				{
					if (AddressValidator.IsValidEmail(column) || IsNotesAddress(name, column))
					{
						emails.Add(
							new Email(
								LabelStrings.EMail,
								column)
						);
					}
					else
					{
						// The label ends at the first ':' or, if there is none, at the first ')'.
						// So "(Office) 123" gives the header "Office" and the contact "123".
						int pos = column.IndexOf(':');
						int pos2 = column.IndexOf(')');

						if (pos == -1)
							pos = pos2;

						bool isPhone = false;
						if (pos != -1)
						{
							string header = StringTools.LeftString(column, pos).Trim('(', ')');
							string contact = StringTools.RightString(column, column.Length - pos - 1).Trim();

							// A column whose extracted number is longer than two characters counts
							// as phone-like, so it cannot become the company even when the
							// validation below rejects it.
							if (PhoneParser.ExtractNumber(contact).Length > 2)
								isPhone = true;

							if (PhoneParser.IsValidPhone(contact) || AddressValidator.IsValidSipAddress(contact))
							{
								phones.Add(new Phone(header, contact));
								continue;
							}
						}

						if (!isPhone && !found && column.IndexOf('/') == -1)
						{
							company = column;
							found = true;
						}
					}

				}

				IAddressBookItem output = new AddressBookItem(name, company, emails, phones);
				result.Add(output);
			}

			return result;
		}

		private static string[] SplitByString(string stringToSplit, string splitterString)
		{
			int offset = 0;
			// GetOffsets records the start of each non-overlapping match and the match count, and
			// GetStrings then cuts the text around them. Example: "xHYPERLINKabHYPERLINKc" gives
			// offsets 1 and 12, a count of 2, and the pieces "x", "ab" and "c".
			int[] offsets = GetOffsets(stringToSplit, splitterString, ref offset);

			return GetStrings(stringToSplit, splitterString, offset, offsets);
		}

		private static string[] GetStrings(string stringToSplit, string splitterString, int offset, int[] offsets)
		{
			var output = new string[offset + 1];

			if (offset == 0)
			{
				output[0] = stringToSplit;
			}
			else
			{
				offset--;

				output[0] = stringToSplit.Substring(0, offsets[0]);

				for (int i = 0; i < offset; ++i)
				{
					output[i + 1] = stringToSplit.Substring(
						(offsets[i] + splitterString.Length),
						offsets[i + 1] - offsets[i] - splitterString.Length);
				}

				output[offset + 1] = stringToSplit.Substring(offsets[offset] + splitterString.Length);
			}

			return output;
		}

		private static int[] GetOffsets(string stringToSplit, string splitterString, ref int offset)
		{
			int start = 0;
			var offsets = new int[stringToSplit.Length + 1];

			while (start < stringToSplit.Length)
			{
				int pos = stringToSplit.IndexOf(splitterString, start);
				if (pos != -1)
				{
					offsets[offset++] = pos;
					start = pos + splitterString.Length;
				}
				else
				{
					start = stringToSplit.Length;
				}
			}

			return offsets;
		}

		private static bool IsNotesAddress(string name, string input)
		{
			var output = false;

			// look for name
			if (input.IndexOf(name) != -1
				// it uses the slash as a delimiter
				&& input.IndexOf('/') != -1
				// it has an '@' sign
				&& input.IndexOf('@') != -1
				)
			{
				output = true;
			}

			return output;
		}

		private static ArrayList GetColumns(string row)
		{
			string[] separated = row.Split('\r', '\n', '\t');
			var result = new ArrayList();
			foreach (string s in separated)
			{
				if (s.Length != 0)
				{
					result.Add(s);
				}
			}

			return result;
		}

		private static bool IsValidDragData(string row)
		{
			// The header needs at least two tab-separated columns and must start with "Name". A
			// "ContactGroup" header, or any other first column, is logged and rejected.
			string[] columns = row.Split('\t');
			if (columns.Length <= 1)
			{
				return false;
			}

			string firstColumn = columns[0];
			if ("ContactGroup" == firstColumn)
			{
				LogManager.GetCurrentClassLogger().Error(Constants.CantDragGroups);
				return false;
			}

			if ("Name" != firstColumn)
			{
				LogManager.GetCurrentClassLogger().ErrorFormat(Constants.CantDragThis, firstColumn);
				return false;
			}

			return true;
		}

		private static string[] ParseData(string data)
		{
			string workspace = data;
			// This replacement must run before the next one, because "\t\r\n\t\t" contains
			// "\r\n\t". It joins continuation lines with a tab, and the next turns each remaining
			// "\r\n\t" into a backspace that serves as the row separator.
			workspace = workspace.Replace("\t\r\n\t\t", "\t");
			workspace = workspace.Replace("\r\n\t", "\b");
			return workspace.Split('\b');
		}

	}
}
