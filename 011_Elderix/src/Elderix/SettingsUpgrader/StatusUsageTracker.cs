/*
 * Holds a serializable usage record made of an identifier, how many times it has been used, and
 * when it was last used. Every field can be read and overwritten through a public property.
 */
using System;

namespace Elderix.SettingsUpgrader
{
   [Serializable]
   public class StatusUsageTracker
   {
      private long id ;
      private long useCount ;
      private DateTime lastUsed ;

      /// <summary>
      /// Starts the count at zero and stamps the current local time as the last use.
      /// </summary>
      public StatusUsageTracker( long id ) : this( id, 0, DateTime.Now )
      {
      }

      public StatusUsageTracker( long id, long count, DateTime lastUsed )
      {
         this.id = id;
         this.useCount = count;
         this.lastUsed = lastUsed;
      }

      public long Id
      {
         get { return id ; }
         set { id = value ; }
      }

      public long UseCount
      {
         get { return useCount ; }
         set { useCount = value ; }
      }

      public DateTime LastUsed
      {
         get { return lastUsed ; }
         set { lastUsed = value ; }
      }
   }
}
