/*
 * Stands in for an entity missing from the cache. Every field is empty and ActEntity is null, so
 * any tracked field that now has a value compares as changed.
 */
namespace EvnoLia {
   class NullEntity : BaseEntity {

      public override string CompanyName {
         get { return string.Empty; }
      }

      public override object ActEntity {
         get { return null; }
      }

      public override string Email {
         get { return string.Empty; }
      }

      public override string Fax {
         get { return string.Empty; }
      }

      public override string FirstName {
         get { return string.Empty; }
      }

      public override string LastName {
         get { return string.Empty; }
      }

      public override string Mobile {
         get { return string.Empty; }
      }

      public override string Phone {
         get { return string.Empty; }
      }

      /// <summary>
      /// Returns an empty id rather than null, so a serialised id element would be present but
      /// blank.
      /// </summary>
      public override string GetId() {
         return string.Empty;
      }

      public override string TollFree {
         get { return string.Empty; }
      }

   }
}
