using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

namespace SyriFen.Database {

	/// <summary>
	/// <para>
	/// Class to aid in formatting the string components that make up a SQL string.  This formatting
	/// will escape any special characters, and does the appropriate date conversions.
	/// </para>
	/// </summary>
    public class SQLFormatter {
		
		/// <summary>
		/// Value that specifies that a field has an invalid value, or that a field should
		/// not be used in an SQL search.
		/// </summary>
        public static readonly int InvalidId = -1;

		/// <summary>
		/// These characters are wrapped in brackets so LIKE treats them literally. They include %
		/// and _, the LIKE wildcards.
		/// </summary>
		private const string AccessSpecialCharacters = "[^.$()|*+?{%_";
		
		private SQLFormatter() { }
    
		/// <summary>
		/// Turns a wildcard pattern into the body of a LIKE literal. * becomes %, ? becomes _, and
		/// a backslash makes the next character literal. Examples: a*b gives a%b, a\*b gives a[*]b,
		/// 50% gives 50[%], and O'Neil gives O''Neil.
		/// </summary>
		private static string ConvertRegexp(IEnumerable<char> source) {
			string rc = string.Empty;
			bool haveBackslash = false;
            foreach(char c in source) {
				if(c == '\\')	{
					// Two backslashes in a row emit one literal backslash and clear the escape, so
					// backslash, backslash, * gives \%.
					if(haveBackslash) rc += "\\";
					haveBackslash = !haveBackslash;
					continue;
				} else if(c == '*') {
					// I've got to convert * -> % and escape the characters represented
					// by % and _
					if(haveBackslash) rc += "[*]";
					else rc += '%';
				} else if(c == '?') {
					// An escaped ? becomes a bracketed literal instead of the single-character
					// wildcard.
					if(haveBackslash) rc += "[?]";
					else rc += '_';
				} else if(c == '\'') {
					// Ah, we've got to escape the '
					if(haveBackslash) rc += "\\";
					// The quote is always doubled so it cannot end the SQL literal. A preceding
					// backslash is kept in front of it.
					rc += "''";
				} else {
					// Check for special regular expression characters, and only escape them
					// if the previous character wasn't a \
					if(AccessSpecialCharacters.IndexOf(c) >= 0)	{
						if(haveBackslash) rc += "\\";
						rc += "[" + c + "]";
					} else {
						// An escaped ordinary character keeps its backslash: \a stays \a.
						if(haveBackslash) rc += "\\";
						rc += c;
					}
				}
				// Resets so an escape covers exactly one character. A backslash at the very end is
				// dropped.
				haveBackslash = false;
			} // for
        	
			return rc;
		}

		/// <summary>
		/// <para>
		/// Returns an escaped value for a search string.  This function escapes the
		/// special characters that the VB SQL interpreter uses and converts it to
		/// a SQL literal.
		/// </para>
		/// <example>
		/// VB transforms \ -> \\; * -> \*; ? -> \? before passing arguments to SQL.
		/// </example>
		/// </summary>
		/// <param name="source">
		/// The string to escape
		/// </param>
		/// <returns>
		/// The escaped string.
		/// </returns>
		public static string EscapeSpecialCharacters(string source) {
			// This is what Access requires
			source = source.Replace("\\", "\\\\");
			// Backslashes were doubled first, so the backslashes added here for * and ? stay
			// single. Example: 5* becomes 5\*, which ConvertRegexp then turns into 5[*].
			source = source.Replace("*", "\\*");
			source = source.Replace("?", "\\?");
			return source;
		}
		
        /// <summary>
        /// <para>
        /// Converts the incoming string to a SQL string.  This currently only escapes single return quotes.
        /// </para>
        /// <example>
        /// <code>
        /// "Hello"<br/>
        /// "Don't"<br/>
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="inputString">The string to convert.</param>
        /// <returns>The converted string.</returns>
        public static string StringToSQLString(string inputString) {
        	
			if(inputString == null) throw new ArgumentNullException("inputString");
			// Only quotes are touched: Don't gives 'Don''t'.
			return "'" + inputString.Replace("'", "''") + "'";
        }
        
        /// <summary>
        /// <para>
        /// Converts the incoming string to a valid SQL string literal.  This properly converts wildcards
        /// found in the incoming regular expression.
        /// </para>
        /// <example>
        /// <code>
        /// "Hello"    -> 'Hello'<br/>
        /// "Don't"    -> 'Don''t'
        /// "*"        -> '%'
        /// "?"        -> '_'
        /// "Don't"    -> 'Don''t'<br/>
        /// L"Doo\*"   -> 'Doo[*]'<br/>
        /// L"Doo\?"   -> 'Doo[?]'<br/>
        /// L"Doo\\*"  -> 'Doo\\%'<br/>
        /// L"Doo\\?"  -> 'Doo\\_'
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="source">The string to convert.</param>
        /// <returns>The converted string.</returns>
        public static string RegexpToSQLString(string source) {
        
			// source must not be null. ConvertRegexp already doubles quotes, so adding the outer
			// quotes is enough.
			source = ConvertRegexp(source);
			return "'" + source + "'";
        }

        /// <summary>
        /// <para>
        /// Formats an input data for a lookup criteria.  This results in
        /// '(field= new Date('mm/dd/yyyy').
        /// </para>
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="date">The date in question.</param>
        /// <returns>The string to use in the criteria.</returns>
        public static string FormatDateCriteria(string fieldName, DateTime date) {
			// new DateTime(0) marks "no upper bound", so a range ending at exactly that value
			// cannot be asked for.
			return FormatDateCriteria(fieldName, date, new DateTime(0));
        }
        
        /// <summary>
        /// <para>
        /// Formats an input data for a search criteria.  If the upperBound is the minimum
        /// possible value, then an equality is generated (fieldName = new Date(dd/mm/yyyy)),
        /// otherwise a range is generated (fieldName BETWEEN new Date(dd/mm/yyyy) AND
        /// new Date(dd/mm/yyyy)).
        /// </para>
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="lowerBound">The lowerBound.</param>
        /// <param name="upperBound">The upperBound.</param>
        /// <returns>The string to use in the criteria.</returns>
        public static string FormatDateCriteria(string fieldName, DateTime lowerBound, DateTime upperBound) {
			if(fieldName == null) throw new ArgumentNullException("fieldName");
			string rc;
			
			if (upperBound == new DateTime(0)) {
				// Invariant "d" is MM/dd/yyyy, and # delimits a date literal. BETWEEN includes
				// both ends.
				rc = "(" + fieldName + "= #" + lowerBound.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "#)";
			} else {
				rc = "(" + fieldName + " BETWEEN #" + lowerBound.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo)
								+ "# AND #" + upperBound.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "#)";
			}

			return rc;
        }

        /// <summary>
        /// <para>
        /// Formats an input data for a lookup criteria.  This results in
        /// '(field= new Date('mm/dd/yyyy hh:mm:ss').
        /// </para>
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="dateTime">The date in question.</param>
        /// <returns>The string to use in the criteria.</returns>
        public static string FormatDateTimeCriteria(string fieldName, DateTime dateTime) {
			return FormatDateTimeCriteria(fieldName, dateTime, new DateTime(0));
        }

        /// <summary>
        /// <para>
        /// Formats an input data for a search criteria.  If the upperBound is the minimum
        /// possible value, then an equality is generated (fieldName = new Date(dd/mm/yyyy hh:mm:ss)),
        /// otherwise a range is generated (fieldName BETWEEN new Date(dd/mm/yyyy hh:mm:ss) AND
        /// new Date(dd/mm/yyyy hh:mm:ss)).
        /// </para>
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="lowerBound">The lowerBound.</param>
        /// <param name="upperBound">The upperBound.</param>
        /// <returns>The string to use in the criteria.</returns>
        public static string FormatDateTimeCriteria(string fieldName, DateTime lowerBound, DateTime upperBound) {
			if(fieldName == null) throw new ArgumentNullException("fieldName");
			string rc;
			
			if (upperBound == new DateTime(0)) {
				// "d" plus " " plus "T" gives MM/dd/yyyy HH:mm:ss, the same text the invariant "G"
				// pattern gives for the range.
				rc = "(" + fieldName + "= #" + lowerBound.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo) + " " 
						+ lowerBound.ToString("T", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "#)";
			} else {
				rc = "(" + fieldName + " BETWEEN #" + lowerBound.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo)
						+ "# AND #" + upperBound.ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "#)";
			}

			return rc;
        }
        
        /// <summary>
        /// <para>
        /// Formats the input time span for a lookup criteria in seconds.
        /// </para>
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="span">The time span.</param>
        /// <returns>The string to use in the criteria.</returns>
        public static string FormatTimeSpanCriteria(string fieldName, TimeSpan span) {
			return FormatTimeSpanCriteria(fieldName, span, TimeSpan.Zero);
        }
        
        /// <summary>
        /// <para>
        /// Formats an input time span for a search criteria in seconds.  If the upperBound is zero,
        /// then an equality is generated, otherwise a range is generated (fieldName BETWEEN
        /// lowerBound AND upperBound).
        /// </para>
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <param name="lowerBound">The lowerBound.</param>
        /// <param name="upperBound">The upperBound.</param>
        /// <returns>The string to use in the criteria.</returns>
        public static string FormatTimeSpanCriteria(string fieldName, TimeSpan lowerBound, TimeSpan upperBound) {
			
			if(fieldName == null) throw new ArgumentNullException("fieldName");
			string rc;
			
			if (upperBound == TimeSpan.Zero) {
				// Seconds as a number, e.g. a 1.5-minute span gives (Field= 90). A zero upper
				// bound means equality, so a range ending at zero cannot be expressed.
				rc = "(" + fieldName + "= " + lowerBound.TotalSeconds + ")";
			} else {
				rc ="(" + fieldName + " BETWEEN " + lowerBound.TotalSeconds + " AND " + upperBound.TotalSeconds + ")";
			}

			return rc;
        }

        /// <summary>
        /// <para>
        /// Formats an integer criteria.  This simply checks for an invalid id.
        /// 0 is a valid integer id.
        /// </para>
        /// </summary>
        /// <param name="fieldName">The name of the field in the database.</param>
        /// <param name="i">The integer.</param>
        /// <returns>The string that can be used in the criteria.</returns>
        public static string FormatIntegerCriteria(string fieldName, int i) {
			return FormatIntegerCriteria(fieldName, i, InvalidId);
        }

        /// <summary>
        /// <para>
        /// Formats an integer criteria.  If the upperBound is the invalid id, then an equality is formatted,
        /// otherwise a range is formatted.
        /// </para>
        /// </summary>
        /// <param name="fieldName">The name of the field in the database.</param>
        /// <param name="lowerBound">The lowerBound.</param>
        /// <param name="upperBound">The upperBound.</param>
        /// <returns></returns>
        public static string FormatIntegerCriteria(string fieldName, int lowerBound, int upperBound) {
        	
			if(fieldName == null) throw new ArgumentNullException("fieldName");
			// An invalid lower bound means no condition, and the result is empty. WriteCriteria
			// appends every element as given, empty ones included.
			if (lowerBound == InvalidId) {
				return string.Empty;
			}

			if (upperBound == InvalidId) {
				return "(" + fieldName + "=" + lowerBound + ")";
			}

			// Both ends are inclusive: 3 and 7 give (Id>=3 AND Id<=7).
			return "(" + fieldName + ">=" + lowerBound + " AND " + fieldName + "<=" + upperBound + ")";
        }
        
        /// <summary>
        /// <para>
        /// Formats an boolean criteria.  
        /// </para>
        /// </summary>
        /// <param name="fieldName">The name of the field in the database.</param>
        /// <param name="b">The value to check for.</param>
        /// <returns></returns>
        public static string FormatBooleanCriteria(string fieldName, bool b) {
			if(fieldName == null) throw new ArgumentNullException("fieldName");
			return "(" + fieldName + "=" + (b ? "TRUE":"FALSE") + ")";
        }

        /// <summary>
        /// <para>
        /// Formats a string criteria.  Note that how this is formatted depends upon the regexp flag;
        /// if this is true then the fieldValue is converted to a SQL literal; if not, then the fieldValue
        /// is converted to a SQL string.
        /// </para>
        /// </summary>
        /// <param name="fieldName">The field name</param>
        /// <param name="fieldValue">The string to search for</param>
        /// <param name="regexp">Whether or not the string should be interpreted as a regular expression.</param>
        /// <returns></returns>
        public static string FormatStringCriteria(string fieldName, string fieldValue, bool regexp) {

			string rc;
			if (regexp) {
				// A null fieldValue throws either way, as ArgumentNullException only on the
				// non-regexp path. fieldName is not checked here.
				rc = "(" + fieldName + " LIKE " + RegexpToSQLString(fieldValue) + ")";
			} else {
				rc = "(" + fieldName + "=" + StringToSQLString(fieldValue) + ")";
			}

			return rc;
        }

		/// <summary>
		/// <para>
		/// Formats a phone number criteria.  Note that this format will return all
		/// records that match the full number, and all records that match the number
		/// followed by a comma and an extension.
		/// </para>
		/// </summary>
		/// <param name="fieldName">The name of the field in the database.</param>
		/// <param name="fieldValue">The value to search for.</param>
		/// <param name="regexp">Whether or not the value should be interpreted as a regexp.</param>
		/// <returns></returns>
		public static string FormatPhoneNumberCriteria(string fieldName, string fieldValue, bool regexp) {

			string rc = "";
			if (regexp) {
				
				// First check the size of the phone number, ignoring the wildcards.
				int actualLength = fieldValue.Replace("*", "").Replace("?", "").Length;
				if(actualLength >= 2 && actualLength <= 11) {
				
					rc = "((" + fieldName + " LIKE " + RegexpToSQLString(fieldValue) + ") OR ";
					// The second pattern matches the number followed by a comma and an extension:
					// 123 also matches 123,45.
					rc += "(" + fieldName + " LIKE " + RegexpToSQLString(fieldValue + ",*") + ")";
					
					// Each split point allows one separator from "- .," between the two halves.
					// Example: 1234 split after 12 gives '12[- .,]34' and '12[- .,]34,%'.
					for(int i = 1; i < fieldValue.Length; i++) {
						string first = fieldValue.Substring(0, i);
						string second = fieldValue.Substring(i);
							
						// Don't bother if we've found a star; there's a similar search done
						// earlier
						if(!(first == "*" || second == "*")) {
							string intp = ConvertRegexp(first) + "[- .,]" + ConvertRegexp(second);
							// intp is already in LIKE form, so it is only wrapped in quotes. The
							// appended ,% is a raw wildcard.
							rc += " OR (" + fieldName + " LIKE " + StringToSQLString(intp) + ")";
							rc += " OR (" + fieldName + " LIKE " + StringToSQLString(intp + ",%") + ")";
						}
					}
				
					rc += ")";
				} else {
					// Outside 2 to 11 characters, only the plain pattern is tried.
					rc = "(" + fieldName + " LIKE " + RegexpToSQLString(fieldValue) + ")";
				}
			} else {
				rc = "((" + fieldName + "=" + StringToSQLString(fieldValue) + ") OR ";
				// This is an exact match, or the number followed by a comma and anything.
				// EscapeSpecialCharacters makes * and ? in the value literal, so only the appended
				// * is a wildcard. Example: 5*1 gives (F='5*1') OR (F LIKE '5[*]1,%').
				rc += "(" + fieldName + " LIKE " + RegexpToSQLString(EscapeSpecialCharacters(fieldValue) + ",*") + "))";
			}

			return rc;
		}
		
        /// <summary>
        /// <para>
        /// Writes the sort order component of the SQL statement into the StringBuilder argument.
        /// </para>
        /// <example>
        /// <code>
        /// ORDER BY field1, field2 DESC, field3, field4 DESC
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="sql">
        /// The StringBuilder to write the sort order to.
        /// </param>
        /// <param name="sortOrder">
        /// An array of strings in which each element names a field in the query.
        /// </param>
        /// <param name="ascending">
        /// If the sort order should be ascending
        /// </param>
		public static void WriteSortOrder(StringBuilder sql, string[] sortOrder, bool ascending) {
			
			// A null or empty sortOrder appends nothing. DESC is applied to every field: a and b
			// with ascending false give " ORDER BY a DESC, b DESC".
			if(sql == null) throw new ArgumentNullException("sql");
			
			if(sortOrder != null && sortOrder.Length > 0) {
				sql.Append(" ORDER BY " + sortOrder[0]);
				if(!ascending) sql.Append(" DESC");
				for(int i = 1; i < sortOrder.Length; i++) {
					sql.Append(", " + sortOrder[i]);
					if(!ascending) sql.Append(" DESC");
				}
			}
		}

		/// <summary>
		/// <para>
		/// Writes the SQL criteria component of the SQL statement into the StringBuilder 
		/// argument.
		/// </para>
		/// <example>
		/// <code>
		/// WHERE condition1 AND condition2
		/// </code>
		/// </example>
		/// </summary>
		/// <param name="sql">
		/// The StringBuilder to write the transform.
		/// </param>
		/// <param name="criteria">
		/// An array of strings in which each element is a condition in a query.
		/// </param>
		public static void WriteCriteria(StringBuilder sql, string[] criteria) {
			
			if(sql == null) throw new ArgumentNullException("sql");
			
			// A null or empty criteria array appends nothing. The leading space lets this follow
			// the FROM clause directly.
			if(criteria != null && criteria.Length > 0) {
				sql.Append(" WHERE ");
				sql.Append(criteria[0]);
				for(int i = 1; i < criteria.Length; i++) {
					sql.Append(" AND ");
					sql.Append(criteria[i]);
				}
			}
		}
	}	
}
