/*
 * Runs a contact lookup in the background for UCContactManager.Lookup. The constructor stores the
 * caller's callback, state and address, and Start queues ThreadFunc on the thread pool and returns
 * at once. ThreadFunc then resolves the contact through the shared UCContactManager and reports it
 * through the callback. The status members are constants, so callers see a finished, successful
 * operation whether or not the queued work has run.
 */
using Microsoft.Office.Uc;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;

namespace Elderix.Communicator.OfficeIntegration
{
    [ComSourceInterfaces(typeof(IAsynchronousOperation))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCAsynchronousOperation : AsynchronousOperation, IAsynchronousOperation
    {
        private object m_callback;
        private string m_uri;

        public UCAsynchronousOperation(object callback, object state, string uri)
        {
            this.AsyncState = state;
            this.m_callback = callback;
            this.m_uri = uri;
        }

        /// <summary>
        /// Any exception from queuing is swallowed, so Start never throws and a failed queue leaves
        /// the callback uncalled.
        /// </summary>
        public void Start()
        {
            try
            {
                WaitCallback wc = new WaitCallback(ThreadFunc);
                ThreadPool.QueueUserWorkItem(wc);
            }
            catch
            {
            }
        }

        private void ThreadFunc(object state)
        {
            try
            {
                // The lookup runs even when the callback is not an _IContactsAndGroupsCallback. An
                // empty address gives a null contact, which is still passed to OnLookup.
                _IContactsAndGroupsCallback callback = this.m_callback as _IContactsAndGroupsCallback;
                Contact contact = UCContactManager.Instance.LookupAndCreateContactByAddr(this.m_uri);
                if (callback != null)
                {
                    callback.OnLookup(UCContactManager.Instance, contact, this);
                }
            }
            catch
            {
            }
        }

        #region IAsynchronousOperation Members

        public object AsyncState
        {
            get
            {
                return this.m_state;
            }
            set
            {
                this.m_state = value;
            }
        }

        /// <summary>
        /// Does nothing, which matches IsCancelable reporting false.
        /// </summary>
        public void CancelOperation()
        {
        }

        public int DiagnosticCode
        {
            get { return 0; }
        }

        public bool IsCancelable
        {
            get { return false; }
        }

        public bool IsCompleted
        {
            get { return true; }
        }

        public bool IsSucceeded
        {
            get { return true; }
        }

        public int StatusCode
        {
            get { return 0; }
        }
        #endregion

        private object m_state;
    }
}
