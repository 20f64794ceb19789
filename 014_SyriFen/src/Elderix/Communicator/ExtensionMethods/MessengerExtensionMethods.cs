using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;


namespace Elderix.Communicator.ExtensionMethods
{
    internal static class MessengerExtensionMethods
    {
        /// <summary>
        /// Sends a message in a thread safe manner, using the DispatcherHelper.UIDispatcher 
        /// to dispatch the delegate call if the UI is enabled.
        /// </summary>
        public static void ThreadSafeSend<TMessage>(this IMessenger messenger, TMessage message)
        {
            // Without a running application or UI dispatcher, the message is silently dropped, not
            // sent on the calling thread.
            if (Application.Current != null && DispatcherHelper.UIDispatcher != null)
            {
                // BeginInvoke only queues the send. This returns before any recipient runs.
                DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() => messenger.Send<TMessage>(message)));
            }
        }
    }
}
