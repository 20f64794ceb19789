/*
 * ADO.NET helper contract over one connection. It checks for tables, columns and column
 * constraints, and builds adapters, command builders, readers and non-query executions from SQL
 * text.
 */
using System;
using System.Data;

namespace SyriFen.Database.ADONET
{
	public interface IConnectionHelper
	{
		bool ColumnConstraintExists(string tableName, string columnName, string constraintName);
		bool ColumnExists(string tableName, string columnName);
		IDbDataAdapter CreateAdapter(string sql);
		IDisposable CreateCommandBuilder(IDbDataAdapter adapter);
		IDataReader Execute(string sql);
		int ExecuteNonQuery(string sql);
		bool TableExists(string tableName);
		IDbConnection Connection { get; }
	}
}
