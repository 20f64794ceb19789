/*
 * Read-only wrapper around a conference contract for the conference information window. It
 * extracts access codes from the leader and participant links, builds https URIs from the external
 * host name and those links, and maps the conference type to the sections that should be visible.
 */
using Elderix.Collaboration.Models;
using Elderix.Communicator.Models;
using System;

namespace Elderix.Communicator.Views.ViewModels
{
    public class ConferenceInformationViewModel
    {
        private ConferenceContract contract;

        public ConferenceInformationViewModel(ConferenceContract contract, bool isLeader)
        {
            this.contract = contract;
            IsLeader = isLeader;
        }

        public ConferenceContract Contract
        {
            get { return contract; }
        }

        /// <summary>
        /// The access code is whatever follows the last '/', e.g. "/meet/4711" gives "4711". A null
        /// link, a link without '/', a link whose only '/' is at index 0, or a link with a trailing
        /// '/' all yield an empty string; ParticipantAccessCode follows the same rule.
        /// </summary>
        public string LeaderAccessCode
        {
            get
            {
                if (contract.LeaderLink == null)
                {
                    return string.Empty;
                }
                int index = contract.LeaderLink.LastIndexOf('/');
                if (index > 0)
                {
                    return contract.LeaderLink.Substring(index + 1);
                }
                return string.Empty;
            }
        }
        public string ParticipantAccessCode
        {
            get
            {
                if (contract.ParticipantLink == null)
                {
                    return string.Empty;
                }
                int index = contract.ParticipantLink.LastIndexOf('/');
                if (index > 0)
                {
                    return contract.ParticipantLink.Substring(index + 1);
                }
                return string.Empty;
            }
        }

        public string LeaderUri
        {
            // Nothing separates the two parts, so the link has to supply its own leading '/'; a
            // null link leaves just the host after the scheme.
            get { return string.Format("https://{0}{1}", contract.ExternalHostname, contract.LeaderLink); }
        }

        public string ParticipantUri
        {
            get { return string.Format("https://{0}{1}", contract.ExternalHostname, contract.ParticipantLink); }
        }

        public bool IsAudioVisible
        {
            get
            {
                switch(Contract.Type)
                {
                    case ConferenceType.AudioBasic:
                    case ConferenceType.AudioAdvanced:
                    case ConferenceType.AudioAdvancedCollaborated:
                    case ConferenceType.AudioAdHoc:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// AudioAdvanced, AudioAdvancedCollaborated and AudioAdHoc are visible here as well as in
        /// IsAudioVisible. AudioBasic shows only the audio section, while the video and
        /// collaboration types show only this one.
        /// </summary>
        public bool IsVideoOrWebVisible
        {
            get
            {
                switch (Contract.Type)
                {
                    case ConferenceType.AudioAdvanced:
                    case ConferenceType.AudioAdvancedCollaborated:
                    case ConferenceType.VideoBasic:
                    case ConferenceType.VideoBasicCollaborated:
                    case ConferenceType.CollaborationBasic:
                    case ConferenceType.AudioAdHoc:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsLeader { get; private set; }
    }
}
