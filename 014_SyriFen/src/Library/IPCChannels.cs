/*
 * Registers and removes .NET Remoting IPC channels named from a base name plus ".Client" or
 * ".Server", so the two sides of one base name get distinct ports. Registration is skipped when a
 * channel of that name already exists, and removal is skipped when none does, so repeated calls
 * register or remove only once. Both register methods build the channel the same way: binary
 * formatters, full type filtering on the server sink, and access limited to the current Windows
 * account.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using Common.Logging;

namespace SyriFen.Library
{
    /// <summary>
    /// IPC Communication channels used between the back-end services and the UI.
    /// </summary>
    public class IPCChannels
    {

        public static void RegisterClientSide(string chName, Type t, bool registerClientChannel)
        {
            if (registerClientChannel)
            {
                String clientChannelName = chName + ".Client";
                if (ChannelServices.GetChannel(clientChannelName) == null)
                {
                    BinaryServerFormatterSinkProvider binaryServerFormatter = new BinaryServerFormatterSinkProvider();
                    // The Full level lets the server sink deserialize types that the default Low
                    // level rejects, such as object references passed in from the other side.
                    binaryServerFormatter.TypeFilterLevel = TypeFilterLevel.Full;
                    BinaryClientFormatterSinkProvider binaryClientFormatter =  new BinaryClientFormatterSinkProvider();
                    

                    IDictionary clientProperties = new Hashtable();
                    clientProperties["portName"] = clientChannelName;
                    // Only the account running this process may connect to this port, so both ends
                    // must run under the same account.
                    clientProperties["authorizedGroup"] = CurrentAccountName();
                    
                    IpcChannel clientChannel = new IpcChannel(clientProperties, binaryClientFormatter, binaryServerFormatter);
                    ChannelServices.RegisterChannel(clientChannel, false /* dont ensureSecurity */);
                }
            }
        }

        /// <summary>
        /// Unlike the client side, this always registers t for client activation. That includes the
        /// case where the channel already exists, which is only logged as a warning.
        /// </summary>
        public static void RegisterServerSide(string chName, Type t)
        {
            String serverChannelName = chName + ".Server";

            if (ChannelServices.GetChannel(serverChannelName) == null)
            {
                BinaryServerFormatterSinkProvider binaryServerFormatter = new BinaryServerFormatterSinkProvider();
                binaryServerFormatter.TypeFilterLevel = TypeFilterLevel.Full;
                BinaryClientFormatterSinkProvider binaryClientFormatter = new BinaryClientFormatterSinkProvider();

                IDictionary clientProperties = new Hashtable();
                clientProperties["portName"] = serverChannelName;
                clientProperties["authorizedGroup"] = CurrentAccountName();

                IpcChannel clientChannel = new IpcChannel(clientProperties, binaryClientFormatter, binaryServerFormatter);
                ChannelServices.RegisterChannel(clientChannel, false /* dont ensureSecurity */);
            }
            else
            {
                LogManager.GetCurrentClassLogger().WarnFormat("Channel name: {0} is already in used!!", serverChannelName);
            }

            RemotingConfiguration.RegisterActivatedServiceType(t);
        }

        public static void DeregisterClientSide(string chName)
        {
            String clientChannelName = chName + ".Client";

            IChannel c = ChannelServices.GetChannel(clientChannelName);
            if (c != null)
            {
                ChannelServices.UnregisterChannel(c);
            }
        }

        private static string CurrentAccountName()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return identity.Name;
            }
        }

        public static void DeregisterServerSide(string chName)
        {
            String serverChannelName = chName + ".Server";

            IChannel c = ChannelServices.GetChannel(serverChannelName);
            if (c != null)
            {
                ChannelServices.UnregisterChannel(c);
            }
        }
    }
}
