/*
 * Exposes fixed accessors for the known PIM sources. Three of them forward to each backend's
 * Instance property, while the Google source is created once, when this class is initialized, and
 * held in a static field.
 */
using SyriFen.PIM.Act;
using SyriFen.PIM.LotusNotes;

namespace SyriFen.PIM
{
	public sealed class PIMSources
	{
		static readonly IPIMSource GoogleSource = new Elderix.Communicator.PIM.Sources.Google.PIMSource();

		private PIMSources()
		{}

		public static IPIMSource OutlookEx
		{
			get { return SyriFen.PIM.OutlookEx.PIMSource.Instance; }
		}
		
		public static ILotusNotesPIMSource LotusNotes
		{
			get { return SyriFen.PIM.LotusNotes.PIMSource.Instance; }
		}
		
		public static IPIMSource Act
		{
			get { return SyriFen.PIM.Act.PIMSource.Instance; }
		}

		public static IPIMSource Google
		{
			get { return GoogleSource;}
		}
	}
}
