// Stands in for Redemption's RedemptionLoader, which creates Redemption objects without COM registration.
namespace Redemption
{
    public static class RedemptionLoader
    {
        public static RDOSession new_RDOSession()
        {
            return new RDOSession();
        }

        public static MAPIUtils new_MAPIUtils()
        {
            return new MAPIUtils();
        }

        public static MAPITable new_MAPITable()
        {
            return new MAPITable();
        }
    }
}
