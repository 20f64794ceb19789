using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace SyriFen.Database {
    
    /// <summary>
    /// Collects new rows for a table in a data set and writes them to the
    /// database in one update.
    /// </summary>    
    public class LazyAddDataSet {
    
        private OleDbDataAdapter dataAdapter;
        private DataSet dataSet;
        private OleDbCommandBuilder commandBuilder;
        private OleDbConnection connection;
        private string tableName;
        private string[] fieldNames;
        private bool initialized;
        
        /// <summary>
        /// Initializes the data set.
        /// </summary>
        /// <param name="connection">
        /// The existing connection.
        /// </param>
        /// <param name="tableName">
        /// The name of the table
        /// </param>
        /// <param name="fieldNames">
        /// The names of the fields to use in a new row.
        /// </param>
        public LazyAddDataSet(OleDbConnection connection, string tableName, string[] fieldNames) {
        
            if(connection == null) 
                throw new ArgumentNullException("connection");
            if(tableName == null)
                throw new ArgumentNullException("tableName");
            if(tableName.Length == 0) 
                throw new ArgumentException("Argument cannot be empty", "tableName");
            if(fieldNames == null)
                throw new ArgumentNullException("fieldNames");
            if(fieldNames.Length == 0) 
                throw new ArgumentException("There must be at least one field name specified", "fieldNames");
            
            this.connection = connection;
            this.fieldNames = fieldNames;
            this.tableName = tableName;
            // The adapter and data set are built on the first AddRow, because the query's
            // comparison value depends on the type of the first field value.
            initialized = false;
        }
        
        /// <summary>
        /// Adds a row to the database.
        /// </summary>
        /// <param name="fieldValues">
        /// A set of field values. This has to have as many members as there are
        /// field names in the constructor and in the same order.
        /// </param>
        public void AddRow(object[] fieldValues) {
        
            if(fieldValues == null) 
                throw new ArgumentNullException("fieldValues");
            if(fieldValues.Length == 0) 
                throw new ArgumentException("There must be at least one field value specified", "fieldValues");
            if(fieldValues.Length != fieldNames.Length) 
                throw new ArgumentException("fieldNames and fieldValues must have the same length");
        
            try {
                if(!initialized) {
                    // Take an initial snapshot.
                    StringBuilder queryBuilder = new StringBuilder(512);
                    queryBuilder.Append("SELECT * FROM ");
                    queryBuilder.Append(tableName);
                    queryBuilder.Append(" WHERE ");
                    queryBuilder.Append(fieldNames[0]);
                    // The first field is compared with a placeholder value, so Fill normally loads
                    // the table's columns with no rows. The data set then holds only the rows
                    // added here.
                    if(fieldValues[0] is string)
                        queryBuilder.Append(" = \"nothing\"");
                    else queryBuilder.Append(" =  -1");
                
                    dataAdapter = new OleDbDataAdapter(queryBuilder.ToString(), connection);
                    // The command builder derives the INSERT that Update uses from this SELECT.
                    commandBuilder = new OleDbCommandBuilder(dataAdapter);
                    dataSet = new DataSet();
                    dataAdapter.Fill(dataSet, tableName);
                
                    initialized = true;
                }
            
                // Add a new row.
                DataRow newRow = dataSet.Tables[tableName].NewRow();
        
                for(int i = 0; i < fieldNames.Length; i++) {
                    // Empty strings go into the row as null rather than as an empty text value.
                    if(fieldValues[i] is string && fieldValues[i] != null && (fieldValues[i] as string).Length == 0) {
                        newRow[fieldNames[i]] = null;
                    } else {
                        newRow[fieldNames[i]] = fieldValues[i];
                    }
                }
                
                dataSet.Tables[tableName].Rows.Add(newRow);
            } catch(Exception exception) {
                string error = "Failed to add a new entry to table " + tableName + 
                               "; first field: " + fieldNames[0] + " = " + fieldValues[0];
                // On any failure the pending rows are discarded with the adapter. The next AddRow
                // starts a fresh snapshot.
                Cleanup();
                throw new DbOperationException(error, exception);
            }
        }
        
        /// <summary>
        /// Commits the changes to the database and releases all resources.
        /// </summary>        
        public void Commit() {        
            // With no rows added since the last commit or failure, nothing is sent.
            if(!initialized)
                return;
            
            try {
                // Commit the added rows.
                dataAdapter.Update(dataSet, tableName);
            } catch(Exception exception) {
                string error = "Failed to commit new added entry to table " + tableName;
                throw new DbOperationException(error, exception);
            } finally {
                // Cleanup runs even when Update fails, so a failed commit also drops the pending
                // rows.
                Cleanup();
            }
        }
        
        private void Cleanup() {
            if(dataAdapter != null) dataAdapter.Dispose();
            if(dataSet != null) dataSet.Dispose();
            if(commandBuilder != null) commandBuilder.Dispose();
            // The connection is left open and is not disposed; it belongs to the caller.
            initialized = false;
        }
    }
}
