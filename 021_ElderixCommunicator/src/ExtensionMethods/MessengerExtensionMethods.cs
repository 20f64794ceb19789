/*
 * Wraps MVVM Light messenger calls so they run on the WPF UI dispatcher. Sends, registrations and
 * unregistrations are queued with BeginInvoke, and one send variant blocks with Invoke instead.
 * Each method does nothing when there is no current Application or DispatcherHelper has no UI
 * dispatcher, so calls made before startup or after shutdown are dropped. Queued work runs in
 * order, so a registration takes effect only once the dispatcher reaches it.
 */
using System;
using System.Windows;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;

namespace Elderix.Communicator.ExtensionMethods
{
    public static class MessengerExtensionMethods
    {
        /// <summary>
        /// One logger shared by every method of this static class.
        /// </summary>
        private static ILog logger = LogManager.GetLogger("MessengerExtensionMethods");

        // Sends the provided message out to recipients
        public static void ThreadSafeSend<TMessage>(this IMessenger messenger, TMessage message)
        {
            // Ensure the main UI dispatcher has been initialized
            if (Application.Current != null && DispatcherHelper.UIDispatcher != null)
            {
                // The caller returns at once. Exceptions other than TargetInvocationException
                // surface on the dispatcher thread, not to the caller.
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(delegate
                {
                    try
                    {
                        messenger.Send(message);
                    }
                    catch (System.Reflection.TargetInvocationException tie)
                    {
                        try
                        {
                            // This overload takes the exception separately, so {0} receives the
                            // message's text and the exception is logged with it. The inner try
                            // keeps a failure in logging or in the message's ToString inside the
                            // callback.
                            logger.WarnFormat("Target invocation exception while sending asynchronous message {0}.", tie, message?.ToString());
                        }
                        catch (Exception e)
                        {
                            logger.ErrorFormat("Exception:", e);
                        }
                    }
                }));
            }
        }

        // Sends the provided message out to recipients
        public static void ThreadSafeSendSync<TMessage>(this IMessenger messenger, TMessage message)
        {
            // Ensure the main UI dispatcher has been initialized
            if (Application.Current != null && DispatcherHelper.UIDispatcher != null)
            {
                // Blocks until the send and every handler finish; when already on the UI thread it
                // runs inline. It must not be called from a thread that the UI thread is waiting
                // on, or neither can proceed.
                DispatcherHelper.UIDispatcher.Invoke(delegate
                {
                    try
                    {
                        messenger.Send(message);
                    }
                    catch (System.Reflection.TargetInvocationException tie)
                    {
                        try
                        {
                            logger.WarnFormat("Target invocation exception while sending asynchronous message {0}.", tie, message?.ToString());
                        }
                        catch (Exception e)
                        {
                            logger.ErrorFormat("Exception:", e);
                        }
                    }
                });
            }
        }

        public static void ThreadSafeRegister<TMessage>(this IMessenger messenger, object recipient, Action<TMessage> action)
        {
            // Ensure the main UI dispatcher has been initialized
            if (Application.Current != null && DispatcherHelper.UIDispatcher != null)
            {
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(delegate
                {
                    // Registration happens only when the dispatcher runs this, not when the method
                    // returns.
                    messenger.Register(recipient, action);
                }));
            }
        }

        public static void ThreadSafeUnregister<TMessage>(this IMessenger messenger, object recipient, Action<TMessage> action)
        {
            // Ensure the main UI dispatcher has been initialized
            if (Application.Current != null && DispatcherHelper.UIDispatcher != null)
            {
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(delegate
                {
                    // Sends queued before this call still reach the recipient, because the
                    // dispatcher runs queued items in order.
                    messenger.Unregister(recipient, action);
                }));
            }
        }
    }
}
