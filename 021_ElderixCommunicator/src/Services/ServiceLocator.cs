namespace Elderix.Communicator.Services
{
    using GalaSoft.MvvmLight.Ioc;

    /// <summary>
    /// The client's container: the services registered with MvvmLight's SimpleIoc by the client's
    /// start, looked up by type.
    /// </summary>
    public static class ServiceLocator
    {
        public static T Get<T>()
        {
            return SimpleIoc.Default.GetInstance<T>();
        }
    }
}
