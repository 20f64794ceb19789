/*
 * Lets any thread send a messenger message by queuing the send on the UI dispatcher.
 */
using System;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;

namespace SyriFen.PIM.Framework
{
    internal static class MessengerExtensionMethods
    {
        public static void ThreadSafeSend<TMessage>(this IMessenger messenger, TMessage message)
        {
            // With no application or dispatcher the message is dropped without error.
            if (System.Windows.Application.Current != null && DispatcherHelper.UIDispatcher != null)
            {
                // BeginInvoke returns at once, so the caller never waits for recipients.
                DispatcherHelper.UIDispatcher.BeginInvoke(
                    (Action)(() => messenger.Send(message)));
            }
        }
    }
}
