/*
 * Carries one contact, set once by the constructor and read-only for receivers afterwards.
 */
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Messaging {
	public class ShowKnowledgeManagementWindowMessage {
		public ShowKnowledgeManagementWindowMessage(IContact contact) {
			Contact = contact;
		}

		public IContact Contact { get; private set; }
	}
}
