using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using System.Windows;
using Common.Logging;
using Elderix.OutlookContracts;
using Elderix.OutlookServices;

namespace Elderix.PIM.ServiceHost
{
    public partial class ServiceHostWindow
    {
        private readonly ILog logger = LogManager.GetLogger<ServiceHostWindow>();

        public ServiceHostWindow()
        {
            var version = Assembly.GetEntryAssembly().GetName().Version;
            logger.InfoFormat("Starting Service Host v{0}", version);

            InitializeComponent();
        }

        public System.ServiceModel.ServiceHost Host { get; private set; }

        public void StartService(string address, string waitHandleName)
        {
            try
            {
                logger.InfoFormat("Opening service on the pipe named 'net.pipe://localhost/OutlookService/{0}'.",
                    address);
                var serviceAdress = new Uri("net.pipe://localhost/OutlookService");
                Host = new System.ServiceModel.ServiceHost(typeof (OutlookService), serviceAdress);
                var pipeBinding = new NetNamedPipeBinding();

                Host.AddServiceEndpoint(typeof (IOutlookService), pipeBinding, address);

                var errorHandlerService = new ErrorHandlerBehavior(logger);
                Host.Description.Behaviors.Add(errorHandlerService);

                // The handler has to be attached before Open, or the Opened event could fire
                // without the client being signalled. The constructor opens the named event, or
                // creates it if missing, and Set releases the waiting client.
                Host.Opened += (sender, args) =>
                {
                    // The client is waiting for a service to be ready for work.
                    using (var endWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, waitHandleName))
                    {
                        endWaitHandle.Set();
                        logger.InfoFormat("Service started at {0}", address);
                    }
                };

                Host.Open();
            }
            catch (Exception ex)
            {
                logger.Error("There was a problem initializing the service.", ex);
                // Rethrowing passes the failure to the caller, whose catch shuts the application
                // down.
                throw;
            }
        }

        internal class ErrorHandlerBehavior : IErrorHandler, IServiceBehavior
        {
            private readonly ILog logger;

            public ErrorHandlerBehavior(ILog logger)
            {
                this.logger = logger;
            }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                // Only the exception message reaches the client, while HandleError logs the source
                // and stack trace on the server side.
                var faultException = new FaultException(error.Message);
                MessageFault messageFault = faultException.CreateMessageFault();
                fault = Message.CreateMessage(version, messageFault, faultException.Action);
            }

            public bool HandleError(Exception error)
            {
                try
                {
                    logger.Error(error.Source);
                    logger.Error(error.StackTrace);
                    // Returning true tells WCF the error was handled, so the session and instance
                    // context are not aborted.
                    return true;
                }
                catch (Exception e)
                {
                    logger.Error(e);
                    return false;
                }
            }

            public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
            }

            public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase,
                Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
            {
            }

            /// <summary>
            /// Channel dispatchers exist only once the host is opening, so the handler is added
            /// here. Entries that are not ChannelDispatcher are skipped by the as cast.
            /// </summary>
            public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
                IErrorHandler behavior = new ErrorHandlerBehavior(logger);

                foreach (var channelDispatcherBase in serviceHostBase.ChannelDispatchers)
                {
                    var channelDispatcher = channelDispatcherBase as ChannelDispatcher;

                    if (channelDispatcher != null)
                    {
                        channelDispatcher.ErrorHandlers.Add(behavior);
                    }
                }
            }
        }
    }
}
