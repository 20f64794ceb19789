/*
 * Completion lives in one int that moves from pending to one of two completed states by an atomic
 * exchange, so SetAsCompleted can record it only once. The wait handle is made only when a caller
 * asks for it, and SetAsCompleted signals the handle and then runs the callback after the state
 * has changed.
 */
using System;
using System.Threading;

namespace SyriFen.PIM.BaseClasses
{
    /// <summary>
    /// An IAsyncResult for operations without a result: the operation calls SetAsCompleted once,
    /// which runs the callback; EndInvoke waits for completion and rethrows the operation's
    /// exception.
    /// </summary>
    internal class AsyncResultNoResult : IAsyncResult
    {
        private const int StatePending = 0;
        private const int StateCompletedSynchronously = 1;
        private const int StateCompletedAsynchronously = 2;

        private readonly AsyncCallback asyncCallback;
        private readonly object asyncState;
        private int completedState = StatePending;
        /// <summary>
        /// Stays null until AsyncWaitHandle is first read; EndInvoke sets it back to null after
        /// waiting on it and closing it.
        /// </summary>
        private ManualResetEvent asyncWaitHandle;
        private Exception exception;

        public AsyncResultNoResult(AsyncCallback asyncCallback, object state)
        {
            this.asyncCallback = asyncCallback;
            this.asyncState = state;
        }

        /// <summary>
        /// The exception, null on success, is stored before the state changes, so a thread woken
        /// through the state or the handle finds it already set.
        /// </summary>
        public void SetAsCompleted(Exception exception, bool completedSynchronously)
        {
            this.exception = exception;
            int previous = Interlocked.Exchange(ref completedState,
                completedSynchronously ? StateCompletedSynchronously : StateCompletedAsynchronously);
            if (previous != StatePending)
                throw new InvalidOperationException("You can set a result only once");

            // Setting the handle wakes any thread blocked in EndInvoke; the callback then runs on
            // the thread that completed the operation.
            if (asyncWaitHandle != null)
                asyncWaitHandle.Set();
            if (asyncCallback != null)
                asyncCallback(this);
        }

        /// <summary>
        /// Blocks until SetAsCompleted has run, then throws the stored exception, if there is one,
        /// on the caller's thread.
        /// </summary>
        public void EndInvoke()
        {
            if (!IsCompleted)
            {
                AsyncWaitHandle.WaitOne();
                AsyncWaitHandle.Close();
                asyncWaitHandle = null;
            }
            if (exception != null)
                throw exception;
        }

        public object AsyncState
        {
            get { return asyncState; }
        }

        public bool CompletedSynchronously
        {
            get { return Thread.VolatileRead(ref completedState) == StateCompletedSynchronously; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                // Two threads may race here: each builds an event that is already signalled if the
                // work is done, the first CompareExchange installs its event, and the other thread
                // closes its spare. If completion comes between reading done and installing the
                // handle, SetAsCompleted may have seen no handle, so the handle is set here.
                if (asyncWaitHandle == null)
                {
                    bool done = IsCompleted;
                    var handle = new ManualResetEvent(done);
                    if (Interlocked.CompareExchange(ref asyncWaitHandle, handle, null) != null)
                        handle.Close();
                    else if (!done && IsCompleted)
                        asyncWaitHandle.Set();
                }
                return asyncWaitHandle;
            }
        }

        public bool IsCompleted
        {
            get { return Thread.VolatileRead(ref completedState) != StatePending; }
        }
    }
}
