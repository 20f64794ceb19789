/*
 * Turns an Office UC click-to-call request into a dial through the application's dial service;
 * StartConversation carries the behaviour, and the other automation members throw
 * NotImplementedException. StartConversation logs its arguments and stops if the click-to-call
 * setting is off. It then picks a phone number from the participant URIs or, failing that, from
 * the context data. For audio requests it lets the user edit the number in a dialog on the UI
 * thread before calling IDialService.Dial. It returns null on every path, so the caller never
 * receives a conversation window.
 */
using Common.Logging;
using GalaSoft.MvvmLight.Threading;
using Microsoft.Office.Uc;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using SyriFen.Library;
using System;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Automation))]
    [ComVisible(true)]
    public class UCAutomation : Automation, IAutomation
    {
        private readonly ILog logger = LogManager.GetLogger<UCAutomation>();

        public ConversationWindow GetConversationWindow(Conversation _conversation)
        {
            throw new NotImplementedException();
        }

        public ConversationWindow JoinConference(string _conferenceUrl)
        {
            throw new NotImplementedException();
        }

        public AsynchronousOperation JoinConferenceEx(string _conferenceUrl, int _parentHWND, object _callback, object _state)
        {
            throw new NotImplementedException();
        }

        public void LaunchAddContactWizard(string _contactEmail)
        {
            throw new NotImplementedException();
        }

        public ConversationWindow StartConversation(AutomationModalities _conversationModes, string[] _participantUris, AutomationModalitySettings[] _contextTypes, object[] _contextDatas)
        {
            logger.InfoFormat("StartConversation: mode = {0}, number of uris = {1}, Context Type count={2}, Contexxt data count={3}", _conversationModes, _participantUris.Length, _contextTypes.Length, _contextDatas.Length);
            // Each logging loop has its own try/catch, so a null array or null element only loses
            // that part of the log and does not stop the request.
            try
            {
                foreach (string participantUri in _participantUris)
                {
                    logger.InfoFormat("participantUris = {0}", participantUri);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("exception (participantUris):", e);
            }
            try
            {
                for (int i = 0; i < _contextTypes.Length; i++)
                {
                    logger.InfoFormat("_contextTypes = {0}", _contextTypes[i].ToString());
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("exception (_contextTypes):", e);
            }
            try
            {
                for (int i = 0; i < _contextDatas.Length; i++)
                {
                    logger.InfoFormat("_contextDatas = {0}", _contextDatas[i].ToString());
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("exception (_contextDatas):", e);
            }
            // The setting is checked after logging, so disabled requests are still recorded.
            if (!ApplicationSettings.Default.OutlookClickToCallEnabled)
            {
                logger.InfoFormat("Skipping event as user has disabled the OutlookClickToCallEnabled setting");
                return null;
            }

            // Participant URIs take priority; the context data is consulted only while number is
            // still empty.
            string number = string.Empty;
            // first try participantUris
            if (string.IsNullOrEmpty(number)
                && _participantUris != null
                && _participantUris.Length > 0)
            {
                // Takes the first URI that StringTools.IsValidPhone accepts; later valid URIs are
                // ignored.
                foreach(var aUri in _participantUris)
                {
                    if (!string.IsNullOrEmpty(aUri)
                        && StringTools.IsValidPhone(aUri))
                    {
                        number = aUri;
                        break;
                    }
                }
            }

            // check context types (it seems as we only get a context that is not supported we'll get a UI_E_INCOMPATIBLE_MODALITIES error)
            // e.g. in contextTypes we get uiaConversationContextRemoteEndpointUri
            if (string.IsNullOrEmpty(number)
                && _contextTypes != null 
                && _contextTypes.Length > 0)
            {
                // There is no break, so when several entries are RemoteEndpointUri the last one
                // with non-empty data wins. For example, types [RemoteEndpointUri, other,
                // RemoteEndpointUri] with data ["a", "b", "c"] give "c". Context data is not
                // checked with IsValidPhone.
                for (int i = 0; i < _contextTypes.Length; i++)
                {
                    if (_contextTypes[i] == AutomationModalitySettings.uiaConversationContextRemoteEndpointUri
                        && _contextDatas != null
                        && _contextDatas.Length > i
                        && !string.IsNullOrEmpty(_contextDatas[i].ToString()))
                    {
                        number = _contextDatas[i].ToString();
                    }
                }
            }
            // A non-audio mode, or no number found, skips dialing and returns null.
            if (_conversationModes == AutomationModalities.uiaConversationModeAudio
                && !string.IsNullOrEmpty(number))
            {
                logger.InfoFormat("StartConversation: for number {0}", number);
                var dialService = ServiceLocator.Get<IDialService>();

                string extractedNumber = number;
                IDialHandler dh;
                // When PrepareToDial returns false, the dialog is skipped and dh.EditedNumber is
                // dialed as prepared.
                if (dialService.PrepareToDial(extractedNumber, out dh))
                {
                    logger.InfoFormat("StartConversation: call ShowEditPhoneDialog!");
                    string digitsToDial = string.Empty;
                    // make sure to execute on UI thread
                    DispatcherHelper.UIDispatcher.Invoke(() => { return dialService.ShowEditPhoneDialog(extractedNumber, dh.EditedNumber, out digitsToDial); });
                    // A blank or whitespace result is treated as the user cancelling, so nothing
                    // is dialed.
                    if (!string.IsNullOrWhiteSpace(digitsToDial))
                    {
                        logger.WarnFormat("StartConversation: ShowEditPhoneDialog returns {0}", digitsToDial);
                        dh.EditedNumber = digitsToDial;
                    }
                    else
                    {
                        logger.WarnFormat("StartConversation: ShowEditPhoneDialog returns empty string => ignore call request!");
                        return null;
                    }
                }
                logger.WarnFormat("StartConversation: use number {0}", dh.EditedNumber);
                // Dials with an empty second argument and false; both are fixed for every
                // click-to-call.
                dialService.Dial(dh, string.Empty, false);
            }

            return null;
        }

        public AsynchronousOperation StartConversationEx(AutomationModalities _conversationModes, string[] _participantUris, AutomationModalitySettings[] _contextTypes, object[] _contextDatas, object _callback, object _state)
        {
            throw new NotImplementedException();
        }
    }
}
