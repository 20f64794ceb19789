using System;
using System.Runtime.InteropServices;
using Interop.WAVEAndSoftphoneLib;

namespace SyriFen.BrataLio
{
    public partial class SoftphoneRemoted
    {
        /// <summary>
        /// Runs on the synchronizing thread: creates the softphone COM object of the given class
        /// from wave.dll and hooks its events to the handlers above.
        /// </summary>
        private void CreateModule(Type type)
        {
            try
            {
                softphone = (VDPSoftphone)ClassFactory.GetObject(type);
                softphone.OnPhoneState += softphone_OnPhoneState;
                softphone.OnPhoneDTMFDigit += softphone_OnPhoneDTMFDigit;
                softphone.OnMediaRXOpen += softphone_OnMediaRXOpen;
                softphone.OnMediaRxClose += softphone_OnMediaRxClose;
                softphone.OnMediaTxOpen += softphone_OnMediaTxOpen;
                softphone.OnMediaTxClose += softphone_OnMediaTxClose;
                softphone.OnDescriptionChange += softphone_OnDescriptionChange;
                logger.InfoFormat("CreateModule ({0}) successful", type);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("CreateModule ({0}) failed: {1}!", type, e);
                throw;
            }
        }

        /// <summary>
        /// Runs on the synchronizing thread: unhooks the events and releases the COM object.
        /// </summary>
        private void ReleaseModule()
        {
            if (softphone == null)
            {
                return;
            }
            softphone.OnPhoneState -= softphone_OnPhoneState;
            softphone.OnPhoneDTMFDigit -= softphone_OnPhoneDTMFDigit;
            softphone.OnMediaRXOpen -= softphone_OnMediaRXOpen;
            softphone.OnMediaRxClose -= softphone_OnMediaRxClose;
            softphone.OnMediaTxOpen -= softphone_OnMediaTxOpen;
            softphone.OnMediaTxClose -= softphone_OnMediaTxClose;
            softphone.OnDescriptionChange -= softphone_OnDescriptionChange;
            Marshal.ReleaseComObject(softphone);
            softphone = null;
        }
    }
}
