/*
 * Wraps a duplex named-pipe channel to the Outlook service behind the same IOutlookService
 * contract, so callers get retries and channel recovery without handling faults themselves. Most
 * calls go through SafeGetItem, which retries on FaultException and rebuilds the channel when
 * PIMSource reports it is online. CreateProxy makes channels, RebuildChannel replaces one that
 * faults or fails a ping, and a single background loop pings every five minutes. The creatingProxy
 * flag, accessed through volatile reads and writes, makes the rebuild and ping code skip their
 * work while a channel is being built.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using Common.Logging;
using System.ServiceModel.Description;
using Elderix.OutlookContracts;

namespace SyriFen.PIM.OutlookEx
{
    public class SafeProxy : IOutlookService
    {
        private const int False=0;
        private const int True=1;

        private readonly string endPointUri;
        private readonly PIMSource pimSource;
        private readonly EventHandler onFaulted;
        private readonly ILog logger = LogManager.GetLogger<SafeProxy>();
        private readonly NetNamedPipeBinding binding;
        private Task serverLoop;
        private int creatingProxy;

        public SafeProxy(string endpoint, PIMSource pimSource)
        {
            endPointUri = endpoint;
            this.pimSource = pimSource;
            binding = GetBinding();
            // Kept in a field so that the same delegate instance can later be detached from a
            // faulted channel in RebuildChannel.
            onFaulted=(sender, args) => RebuildChannel();
            // Construction fails outright if the first channel cannot be built, so a constructed
            // SafeProxy always has a Proxy in place.
            if(!CreateProxy())throw new GeneralFailureException("A channel to the Outlook service could not be created.");}
        private IOutlookService Proxy { get; set; }
        public OutlookCalendarItem GetFirstCalendarItemForToday(){   
            return SafeGetItem(() => Proxy.GetFirstCalendarItemForToday());}
        public OutlookCalendarItem GetNextCalendarItemForToday(){   
            return SafeGetItem(() => Proxy.GetNextCalendarItemForToday());}
        public OutlookFolder GetNextAddressFolder(string storeId){   
            return SafeGetItem(()=>Proxy.GetNextAddressFolder(storeId));}
        public OutlookFolder GetFirstAddressFolder(string storeId){   
            return SafeGetItem(()=>Proxy.GetFirstAddressFolder(storeId));}
        public OutlookStore GetFirstStore(){   
            return SafeGetItem(() => Proxy.GetFirstStore());}
        public OutlookStore GetNextStore(){   
            return SafeGetItem(() => Proxy.GetNextStore());}
        public OutlookItem GetItemByBytes(byte[] id){   
            return SafeGetItem(()=>Proxy.GetItemByBytes(id));}
        public OutlookItem GetItemById(string id){   
            // Ids containing "AddressBook" get an empty OutlookItem without any call to the
            // service.
            if(id.Contains("AddressBook")) return new OutlookItem();
            try {return SafeGetItem(() => Proxy.GetItemById(id));} catch (FaultException<ExchangeError> ex) {
                logger.Info("Exchange is unavailable.");
                throw new ExchangeUnavailableException(ex.Message);}}
        public bool Display(string id){   
            return SafeGetItem(() => Proxy.Display(id));}
        public OutlookItem GetFirstItem(string folderId){   
            return SafeGetItem(()=>Proxy.GetFirstItem(folderId));}
        public OutlookItem GetNextItem(string folderId){   
            return SafeGetItem(()=>Proxy.GetNextItem(folderId));}
        public OutlookFolder GetFirstFolder(string folderId){
            return SafeGetItem(() => Proxy.GetFirstFolder(folderId));}
        public OutlookFolder GetNextFolder(string folderId){
            return SafeGetItem(() => Proxy.GetNextFolder(folderId));}
        /// <summary>
        /// Ends the session, then closes and disposes the channel. Any exception is logged and
        /// swallowed, so shutdown never throws here.
        /// </summary>
        public void CloseSession(){   
            try{   
                Proxy.CloseSession();
                ((IClientChannel)Proxy).Close();
                ((IDisposable)Proxy).Dispose();
            }
            catch(Exception e){logger.Error(e);}}
        /// <summary>
        /// Unlike calls that go through SafeGetItem, this only logs a FaultException and neither
        /// retries nor rebuilds the channel.
        /// </summary>
        public void SubscribeToEvents(){   
            try{Proxy.SubscribeToEvents();}
            catch(FaultException fe){logger.Error(fe);}}
        public void Ping(){   
            try{Proxy.Ping();}
            catch(FaultException fe){logger.Error(fe);}}
        public string GetDefaultProfileName(){   
            return SafeGetItem(() => Proxy.GetDefaultProfileName());}
        /// <summary>
        /// Each FaultException uses up one of 10 attempts. After a fault, if PIMSource is online,
        /// the channel is rebuilt and the call is retried at once; a failure there is logged and
        /// the loop continues. For example, if the service faults every time while online, each
        /// pass makes two calls, and after 10 passes ExchangeUnavailableException is thrown. An
        /// exception other than FaultException from the first call of a pass is not caught and
        /// reaches the caller.
        /// </summary>
        private T SafeGetItem<T>(Func<T> func)
        {
            var retryCount = 10;
            while (retryCount != 0){
                try{
                    var result=func.Invoke();
                    return result;}
                catch (FaultException fe){
                    retryCount--;
                    logger.Error(fe);
                    if (pimSource.IsOnline) 
                        try {
                            RebuildChannel();
                            var result=func.Invoke();
                            return result;}
                        catch (Exception e) {logger.Error(e);}}}
            if (retryCount == 0) throw new ExchangeUnavailableException("Exchange is unavailable.");
            return default(T);
        }
        private bool CreateProxy()
        {
            try{
                // Raised before the channel exists so that a Faulted event or a ping during setup
                // does not start a second rebuild. It is lowered again on both the success path
                // and the failure path.
                Thread.VolatileWrite(ref creatingProxy,True);
                Proxy = DuplexChannelFactory<IOutlookService>.CreateChannel(
                        new PIMSource.Callbacks(pimSource, logger), binding,
                        new EndpointAddress(new Uri(endPointUri), new AddressHeader[] { }));
                logger.Info("Created new channel.");
                ((ICommunicationObject)Proxy).Faulted+=onFaulted;
                logger.Info("Subscribed to Faulted event.");
                Proxy.SubscribeToEvents();
                logger.Info("Called SubscribeToEvents.");
                // Only the first successful CreateProxy starts the ping loop. Later rebuilds reuse
                // that loop, which reads the Proxy property anew on every pass.
                if (serverLoop == null)
                {
                    serverLoop = Task.Factory.StartNew(PingServer);
                    logger.Info("Started ping loop.");}
                Thread.VolatileWrite(ref creatingProxy, False);
                return true;
            }
            catch (Exception e)
            {
                logger.Error(e);
                Thread.VolatileWrite(ref creatingProxy, False);
                return false;}}
        private void PingServer()
        {
            logger.Info("Starting to ping server...");
            while (true){
                // Waits 60*5*1000 = 300000 ms, or five minutes, between pings. Offline periods and
                // channel creation skip the ping.
                Thread.Sleep(60*5*1000);
                if (!pimSource.IsOnline) continue;
                if(Thread.VolatileRead(ref creatingProxy)==True) 
                    continue;
                // A disposed channel ends the loop for good, a fault triggers a rebuild, and other
                // errors are only logged.
                try{Proxy.Ping();}
                catch (ObjectDisposedException ode) 
                        {logger.Error(ode);break;}
                catch (FaultException fe) 
                        {logger.Error(fe);RebuildChannel();}
                catch (Exception e) 
                        {logger.Error(e);}}}
        private void RebuildChannel()
        {
            // Returns at once while a channel is being created. This also stops the Faulted
            // handler of a channel that fails inside CreateProxy from re-entering here.
            if(Thread.VolatileRead(ref creatingProxy)==True) return ;
            // When no process with the service-host name runs in the current Windows session,
            // pimSource.Open is called before reconnecting.
            if(Process.GetProcessesByName("Elderix.PIM.ServiceHost")
                      .Where(proc => proc.SessionId==Process.GetCurrentProcess().SessionId)
                      .Count()
                      ==0) pimSource.Open();
            logger.Info("Rebuilding faulted channel.");
            // The handler is detached before Abort, so the old channel's Faulted event cannot call
            // back into a rebuild after the channel is replaced.
            try
            {
                ((ICommunicationObject)Proxy).Faulted-=onFaulted;
                ((ICommunicationObject)Proxy).Abort();
                if (!CreateProxy())
                {
                    logger.Error("Failed to recreate channel.");
                    return;}
                logger.Info("Successfully created new channel.");}
            catch (Exception e){logger.Error(e);}}
        private NetNamedPipeBinding GetBinding()
        {
            // String content may reach 20*1024*1000+1000 = 20,481,000 characters, and whole
            // messages are capped at 1,000,000 bytes. All four timeouts are TimeSpan.MaxValue, so
            // calls wait without limit.
            var binding = new NetNamedPipeBinding {
                                                      ReaderQuotas =
                                                          {
                                                              MaxStringContentLength = (20 * 1024 * 1000) +
                                                                                       1000
                                                          },
                                                      CloseTimeout=TimeSpan.MaxValue,
                                                      OpenTimeout=TimeSpan.MaxValue,
                                                      ReceiveTimeout=TimeSpan.MaxValue,
                                                      SendTimeout=TimeSpan.MaxValue,
                                                      MaxReceivedMessageSize=1000000};
            return binding;
        }
    }
}
