/*
 * Declares the callbacks an implementer supplies: handlers shaped like the softphone's media
 * open/close, DTMF digit and phone state events, plus a standard EventHandler-shaped handler for
 * wave module changes.
 */
using System;

namespace SyriFen.Telephony
{
    public interface ISoftPhoneEventHandler
    {

        // Elderix side event handlers
        void softphone_OnMediaTxClose();
        void softphone_OnMediaTxOpen();
        void softphone_OnMediaRxClose();
        void softphone_OnMediaRXOpen();
        void softphone_OnPhoneDTMFDigit(string digit);
        void softphone_OnPhoneState(int status);

        // Microsoft side event handlers
        void sound_WaveModuleChanged(object sender, EventArgs e);
    }    
}
