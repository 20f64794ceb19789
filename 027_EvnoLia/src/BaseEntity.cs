/*
 * Turns an entity into one XML <contact> element and defines the members that derived types
 * provide. Derived types supply the phone numbers, company name, id, last-modified time and
 * underlying object. First, middle and last name, mobile and email default to empty strings unless
 * a derived type overrides them. ToXML fills eleven placeholders in a fixed order and escapes each
 * text value. The last-modified time is formatted with the invariant culture, so the output does
 * not depend on the machine's locale.
 */
using System;
using System.Globalization;

namespace EvnoLia
{
	abstract class BaseEntity
	{
		public virtual string FirstName
		{
			get
			{
				return string.Empty;
			}
		}

		public virtual string LastName
		{
			get
			{
				return string.Empty;
			}
		}

		public virtual string MiddleName
		{
			get
			{
				return string.Empty;
			}
		}

		public virtual string Mobile
		{
			get
			{
				return string.Empty;
			}
		}

		public virtual string Email
		{
			get
			{
				return string.Empty;
			}
		}

		public abstract object ActEntity
		{
			get;
		}

		public abstract DateTime LastModified
		{
			get;
		}

		public string ToXML()
		{
			const string xml = "<contact>\r\n"+
				"            <firstname>{0}</firstname>\r\n"+
				"            <middlename>{1}</middlename>\r\n"+
				"            <lastname>{2}</lastname>\r\n"+
				"            <phone>{3}</phone>\r\n"+
				"            <fax>{4}</fax>\r\n"+
				"            <mobilephone>{5}</mobilephone>\r\n"+
				"            <email>{6}</email>\r\n"+
				"            <id>{7}</id>\r\n"+
				"            <tollfreephone>{8}</tollfreephone>\r\n"+
				"            <companyname>{9}</companyname>\r\n"+
				"            <lastmodified>{10}</lastmodified>\r\n"+
				"         </contact>";

			// Arguments follow placeholder order {0} to {10}; the id at {7} is the only value not
			// passed through Escape.
			string result = string.Format(xml ,
				Escape(FirstName),
				Escape(MiddleName),
				Escape(LastName),
				Escape(Phone),
				Escape(Fax),
				Escape(Mobile),
				Escape(Email),
				GetId(),
				Escape(TollFree),
				Escape(CompanyName),
				Escape(LastModified.ToString(CultureInfo.InvariantCulture)));

			return result;
		}

		/// <summary>
		/// Returns an empty string for null; otherwise it replaces the five XML special characters,
		/// so Tom &amp; "Jo" becomes Tom &amp;amp; &amp;quot;Jo&amp;quot;.
		/// </summary>
		private static string Escape(string input)
		{
			if(input != null)
			{
				// Ampersand must be replaced first; done later it would re-escape the ampersands
				// of the other entities, e.g. "<" would end up as "&amp;lt;".
				string result = input.Replace("&" ,"&amp;");
				result = result.Replace("<" ,"&lt;");
				result = result.Replace(">" ,"&gt;");
				result = result.Replace("'" ,"&apos;");
				result = result.Replace("\"" ,"&quot;");

				return result;
			}
			return string.Empty;
		}


		public abstract string GetId();

		public abstract string Phone
		{
			get;
		}

		public abstract string Fax
		{
			get;
		}

		public abstract string TollFree
		{
			get;
		}

		public abstract string CompanyName
		{
			get;
		}
	}
}
