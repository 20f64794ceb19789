/*
 * Gives the change handlers an entity with nothing recorded when the table has no entry for an id.
 * Every text member and GetId return empty, ActEntity is null and LastModified is
 * DateTime.MinValue. Comparing a new entity against it reports a change for any field whose new
 * value differs from the empty string.
 */
using System;

namespace EvnoLia
{
	class NullEntity : BaseEntity
	{
		public override string CompanyName
		{
			get
			{
				return string.Empty;
			}
		}

		public override object ActEntity
		{
			get
			{
				return null;
			}
		}

		public override DateTime LastModified
		{
			get
			{
				return DateTime.MinValue;
			}
		}

		public override string Email
		{
			get
			{
				return string.Empty;
			}
		}

		public override string Fax
		{
			get
			{
				return string.Empty;
			}
		}

		public override string FirstName
		{
			get
			{
				return string.Empty;
			}
		}

		public override string LastName
		{
			get
			{
				return string.Empty;
			}
		}

		public override string Mobile
		{
			get
			{
				return string.Empty;
			}
		}

		public override string Phone
		{
			get
			{
				return string.Empty;
			}
		}

		public override string GetId()
		{
			return string.Empty;
		}

		public override string TollFree
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
