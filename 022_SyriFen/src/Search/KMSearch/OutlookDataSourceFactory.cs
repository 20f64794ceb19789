/*
 * Creates a new OutlookDataSource on each call; the parameters argument is not used.
 */
using SyriFen.Search.Engine;

namespace SyriFen.Search.KMSearch
{
    public class OutlookDataSourceFactory : IDataSourceFactory
    {
        public IDataSource CreateDataSource(object dataSourceParameters)
        {
            return new OutlookDataSource();
        }
    }
}
