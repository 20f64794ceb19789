/*
 * Holds the settings a search engine data source is opened with: a type ID taken from the
 * constructor's name argument, a settable password array and no extra parameters, and can produce
 * a copy through ICloneable.
 */
using System;

using SyriFen.Search.Engine;

namespace SyriFen.DesktopAssistant.PIM.Legacy
{
    public class DataSourceParameters : IDataSourceParameters, ICloneable
    {
        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        private string[] passwords = new string[0];
        private string name;

        public DataSourceParameters(string name)
        {
            this.name = name;
        }

        #region IDataSourceParameters Members

        public string[] Passwords
        {
            get { return passwords; }
            set { passwords = value; }
        }

        public string DataSourceTypeID
        {
            get { return name; }
        }

        public object Parameters
        {
            get { return null; }
        }

        #endregion

        #region ICloneable Members
        public object Clone()
        {
            return new DataSourceParameters(name);
        }

        #endregion
    }
}
