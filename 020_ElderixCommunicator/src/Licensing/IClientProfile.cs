/*
 * Pairs an account's info with its list of feature names, both settable.
 */
using System.Collections.Generic;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Licensing
{
    public interface IClientProfile
    {
        IClientAccountInfo AccountInfo { get; set; }
        IList<string> Features { get; set; }
    }
}
