/*
 * Carries one contact; the private setter fixes it at construction.
 */
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.Messaging {
	public class AddContactMessage {
		public AddContactMessage(IContact contact) {
			Contact = contact;
		}

		public IContact Contact { get; private set; }
	}
}
