namespace Elderix.Communicator.Models
{
    /// <summary>
    /// The kind of telephony switch of the account (IClientAccountInfo.SwitchType holds the
    /// number); the same numbers as Views.SwitchType (1 the 3300 family, 2 the 5000, 3 the MX-ONE).
    /// </summary>
    public enum SwitchType
    {
        MiVB = 1,
        CMG = 2,
        Elderix5000 = CMG,
    }
}
