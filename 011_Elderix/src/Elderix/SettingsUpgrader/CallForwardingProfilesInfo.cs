/*
 * A serializable type with no state of its own: both GetObjectData and the serialization
 * constructor are empty, so nothing is written or read.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Common.Logging;


namespace Elderix.SettingsUpgrader
{
	[Serializable]
	public class CallForwardingProfilesInfo : ISerializable
	{
		internal CallForwardingProfilesInfo() { }

		#region ISerializable Members

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		protected CallForwardingProfilesInfo (SerializationInfo info, StreamingContext context)
		{
		}

		#endregion

	}

}
