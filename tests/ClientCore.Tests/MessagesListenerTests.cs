using System.Reflection;
using System.Runtime.Serialization;
using Common.Logging;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Listeners;
using Elderix.Communicator.Models;
using GalaSoft.MvvmLight.Threading;
using Xunit;

namespace ClientCore.Tests
{
    // The mailbox's counts, as the listener updates them when the messages view asks (UpdateMissedMessagesCountMessage)
    // or a synchronization ends. Its constructor registers through WPF's dispatcher (Mono has none): the listener is
    // taken without it, holding the provider. The provider raises its changes through the UI dispatcher, which is set
    // for the whole process, so this runs apart from the event channel's tests.
    [Collection(nameof(EventChannelTests))]
    public class MessagesListenerTests
    {
        [Fact]
        public void UnreadFaxesCountTheFaxesAndNotTheMissedCalls()
        {
            DispatcherHelper.Initialize();
            try
            {
                var provider = new MessagesProvider();
                provider.Messages.Add(new MessageEntry { Id = 1, Type = MessageType.MissedCall });
                provider.Messages.Add(new MessageEntry { Id = 2, Type = MessageType.MissedCall });
                provider.Messages.Add(new MessageEntry { Id = 3, Type = MessageType.Fax });
                provider.Messages.Add(new MessageEntry { Id = 4, Type = MessageType.Fax, Read = true });
                provider.Messages.Add(new MessageEntry { Id = 5, Type = MessageType.Voicemail });
                var listener = FormatterServices.GetUninitializedObject(typeof(MessagesListener));
                typeof(MessagesListener).GetField("logger", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(listener, LogManager.GetLogger<MessagesListener>());
                typeof(MessagesListener).GetField("messagesProvider", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(listener, provider);

                typeof(MessagesListener).GetMethod("UpdateMessageCounts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(listener, null);

                Assert.Equal(1, provider.NumberOfUnreadFaxes);
                Assert.Equal(1, provider.NumberOfUnreadVoiceMessages);
            }
            finally
            {
                DispatcherHelper.Reset();
            }
        }
    }
}
