/*
 * Navigation pad kinds, stored in MainWindowState.NavBarOrder, and visual voicemail page kinds.
 */
namespace Elderix.SettingsUpgrader.ViewStates
{
	internal enum NavpadType
	{
		Contacts,
		History,
		Communications,
		VisualVoiceMail,
		ACD,
		Launchpad,
		VideoContacts
	}

	internal enum VisualVoiceMailActivePageType
	{
		Settings,
		Voicemail,
		Faxes,
		None
	}
}
