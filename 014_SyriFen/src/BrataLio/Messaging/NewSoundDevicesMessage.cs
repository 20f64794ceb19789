/*
 * Message listing speaker, microphone and alert device names. The constructor copies each sequence
 * into a new list, so later changes to the caller's collections do not show here. A null sequence
 * makes the List constructor throw.
 */
using System;
using System.Collections.Generic;

namespace SyriFen.BrataLio.Messaging
{
    public class NewSoundDevicesMessage
    {
        public NewSoundDevicesMessage(IEnumerable<String> speakerDevices, IEnumerable<String> microphoneDevices, IEnumerable<String> alertDevices)
        {
            this.SpeakerDevices = new List<String>(speakerDevices);
            this.MicrophoneDevices = new List<String>(microphoneDevices);
            this.AlertDevices = new List<String>(alertDevices);
        }

        public IList<String> SpeakerDevices
        {
            get;
            internal set;
        }

        public IList<String> MicrophoneDevices
        {
            get;
            internal set;
        }

        public IList<String> AlertDevices
        {
            get;
            internal set;
        }
    }
}
