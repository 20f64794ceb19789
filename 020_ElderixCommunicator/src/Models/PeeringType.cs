/*
 * None aliases Native (0); Network, EPRPeering and OfflineExchange are External + 1..3, giving 3
 * to 5.
 */
namespace Elderix.Communicator.Models
{
    public enum PeeringType
    {
        Native,
        UCS,
        External,

        // Names the other parts use.
        None = Native,
        Network = External + 1,
        EPRPeering = External + 2,
        OfflineExchange = External + 3,
    }
}
