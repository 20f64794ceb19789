namespace Elderix.Communicator.OfficeIntegration
{
    /// <summary>
    /// HRESULT values used by the COM class factory.
    /// </summary>
    public static class ComNativeMethods
    {
        public const int S_OK = 0;

        public const int E_NOINTERFACE = unchecked((int)0x80004002);

        public const int CLASS_E_NOAGGREGATION = unchecked((int)0x80040110);
    }
}
