/*
 * Pairs a conference contract with an IsLeader flag, both fixed at construction; unlike most
 * messages here it skips MessageBase.
 */
using Elderix.Collaboration.Models;

namespace Elderix.Communicator.Messaging
{
    public class MakeCallToCollaborationServerMessage
    {
        public MakeCallToCollaborationServerMessage(ConferenceContract contract, bool isLeader)
        {
            this.Contract = contract;
            this.IsLeader = isLeader;
        }

        public ConferenceContract Contract { get; private set; }

        public bool IsLeader { get; private set; }
    }
}
