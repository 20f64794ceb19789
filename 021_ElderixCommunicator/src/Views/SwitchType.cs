namespace Elderix.Communicator.Views
{
    /// <summary>
    /// The PBX kinds the server reports in the account's SwitchType: 1 is the 3300 family (hot
    /// desking through EHDU, phone connection), 2 the 5000 (CMG), 3 the CSTA-only PBX.
    /// </summary>
    public static class SwitchType
    {
        public const int Unknown = 0;
        public const int Sx200 = 1;
        public const int Elderix = 2;
        public const int Welralin = 3;
    }

    /// <summary>
    /// The same PBX kinds as SwitchType, by the names the dynamic status window uses.
    /// </summary>
    public enum Switchhook
    {
        Unknown = SwitchType.Unknown,
        PBX3300 = SwitchType.Sx200,
        PBX5000 = SwitchType.Elderix,
        MXONE = SwitchType.Welralin
    }
}
