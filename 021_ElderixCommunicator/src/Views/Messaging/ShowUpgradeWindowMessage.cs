/*
 * Carries an upgrade version and URL as strings that only the constructor sets; the parameterless
 * constructor leaves both null.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Views.Messaging {
	public class ShowUpgradeWindowMessage : MessageBase {
		public ShowUpgradeWindowMessage() {}

		public ShowUpgradeWindowMessage(string version, string upgradeUrl) {
			Version = version;
			UpgradeUrl = upgradeUrl;
		}

		public string Version { get; private set; }

		public string UpgradeUrl { get; private set; }
	}
}
