/*
 * Carries a conference's session and connection details as a data contract, where only members
 * marked DataMember are serialized.
 */
namespace Elderix.Collaboration.Models
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class ConferenceContract
    {
        [DataMember]
        public string Topic { get; set; }

        [DataMember]
        public ConferenceType Type { get; set; }

        [DataMember]
        public string SessionId { get; set; }

        [DataMember]
        public string ConferenceId { get; set; }

        [DataMember]
        public string ParticipantLink { get; set; }

        [DataMember]
        public string LeaderLink { get; set; }

        [DataMember]
        public string CallId { get; set; }

        [DataMember]
        public string Hostname { get; set; }

        /// <summary>
        /// Port and ExternalPort are plain ints, so a value missing from serialized data stays 0.
        /// </summary>
        [DataMember]
        public int Port { get; set; }

        [DataMember]
        public string ExternalHostname { get; set; }

        [DataMember]
        public int ExternalPort { get; set; }


        [DataMember]
        public List<string> DialInNumbers { get; set; }

        /// <summary>
        /// Without DataMember, this flag is left out of serialization and exists only on the local
        /// instance.
        /// </summary>
        public bool LaunchedAWCClient { get; set; }
    }
}
