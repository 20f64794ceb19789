using System;
using System.Data;
using System.Data.OleDb;
using SyriFen.Utilities;

namespace SyriFen.Search.KMSearch {
  /// <summary>
  /// This is a generator of unique ids.  It needs to be initialized at
  /// some point (QueryID) so the unique ids are not just a simple
  /// sequence of integers.  QueryID examines the SQL storage and uses that
  /// as the initial state for this generator.
  /// </summary>
  public class IDMaker {
    private static readonly LockHelper typeLock = new LockHelper (LockHelper.ID.KMSearchIDMaker_typeLock);
    private static int ID = 0;
    private static bool started = false;
    private const string associationsTableName = "ASSOCIATIONS";
    
    /// <summary>
    /// The first call after start or RecountId seeds the counter from the stored maximum. For
    /// example, with a highest ASSOCIATIONID of 41, calls return 42, 43, and so on. It throws at
    /// int.MaxValue instead of wrapping.
    /// </summary>
    public static int GetNextId(OleDbConnection connection) {
      using (TimedLock.Lock (typeLock, "SyriFen.Search.KMSearch.IDMaker.GetNextId")) {
        if (!started) {
          QueryID(connection);
          started = true;
        }
        if (ID == int.MaxValue) {
          throw new ApplicationException("Knowledge Management Service: No more id is available");
        }
        return ++ID;
      }
    }

    /// <summary>
    /// Forces the next GetNextId to query storage again. The counter itself is not reset.
    /// </summary>
    public static void RecountId() {
      started = false;
    }

    private static void QueryID(OleDbConnection connection) {
      using (TimedLock.Lock (typeLock, "SyriFen.Search.KMSearch.IDMaker.QueryID")) {
        if (started) {
          return;
        }

        OleDbCommand command = new OleDbCommand();
        command.Connection = connection;
        OleDbDataAdapter adapter = new OleDbDataAdapter();
        adapter.SelectCommand = command;

        int associationId = SearchDb(adapter, associationsTableName, "ASSOCIATIONID");

        // Math.Max keeps a recount from moving the counter backwards, even if rows with higher ids
        // were deleted.
        ID = Math.Max(ID, associationId);
        started = true;

        adapter.Dispose();
        command.Dispose();
      }

    }

    /// <summary>
    /// Search a field in a table for the largest id found.  This can be used to
    /// prime initial value for IDMaker.
    /// </summary>
    /// <param name="adapter">
    /// An OleDbDataAdapter holding a connection string that is to be queried.
    /// </param>
    /// <param name="table">
    /// The table to be examined.</param>
    /// <param name="field">
    /// The field to be examined for its maximum value.
    /// </param>
    private static int SearchDb(OleDbDataAdapter adapter, string table, string field) {
      string strSearch = "SELECT MAX(" + field + ") FROM " + table;

      adapter.SelectCommand.CommandText = strSearch;
      DataSet results = new DataSet();
      adapter.Fill(results);
      DataTable selectedTable = results.Tables[0];

      object objID = selectedTable.Rows[0].ItemArray[0];
      // On an empty table MAX gives DBNull, which becomes 0, so the first id handed out is 1. The
      // cast assumes an integer column.
      if (!Convert.IsDBNull(objID)) {
        return (int)objID;
      }
      return 0;
    }
  }
}
