/*
 * Pairs an account's settings with a list of feature names. The constructor stores both references
 * as given, and both properties stay writable afterwards.
 */
namespace Elderix.Communicator.Licensing
{
    using System;
    using System.Collections.Generic;
    using Elderix.Communicator.Models;

    [Serializable]
    public class ClientProfile : IClientProfile
    {
        public ClientProfile(IClientAccountInfo accountInfo, IList<string> features)
        {
            AccountInfo = accountInfo;
            Features = features;
        }

        public IClientAccountInfo AccountInfo { get; set; }

        public IList<string> Features { get; set; }
    }
}
