/*
 * Identifies the source defined by OutlookDataSource to the engine through its DataSourceTypeID,
 * with no extra parameters; Passwords always reads null and ignores any value assigned to it.
 */
using SyriFen.Search.Engine;

namespace SyriFen.Search.KMSearch
{
    public class OutlookDataSourceParameters : IDataSourceParameters
    {
        #region IDataSourceParameters Members

        public string DataSourceTypeID
        {
            get
            {
                return OutlookDataSource.DataSourceTypeID;
            }
        }

        public object Parameters
        {
            get { return null; }
        }

        public string[] Passwords
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        #endregion
    }
}
