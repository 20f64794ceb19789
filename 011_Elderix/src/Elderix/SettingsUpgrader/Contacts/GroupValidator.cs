using System;

namespace Elderix.SettingsUpgrader.Contacts {
	public class GroupValidator {
		#region Constructor
		private GroupValidator() {}
		#endregion
		/// <summary>Verifies the supplied IGroup object.</summary>
		/// <param name="group">A valid IGroup object.</param>
		public static void ValidateGroupID(IGroup group) {
			// A null group passes. Only negative ids throw, so 0 is accepted despite the message
			// text.
			if(group != null && group.ID < 0)
				throw new ArgumentException("The group's ID cannot be less than or equal to 0", "group.ID");
		}
	}
}
