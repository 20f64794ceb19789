using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Elderix.Phone.Programming.Chameleon
{
    /// <summary>
    /// Fixed-size pool of background threads that run queued callbacks in arrival order; threads
    /// are created lazily on the first queued item.
    /// </summary>
    public class SimpleThreadPool : IThreadPool
    {
        private class WorkItem
        {
            WaitCallback Work { get; set; }
            object Data { get; set; }

            internal WorkItem( WaitCallback work, object data )
            {
                Work = work;
                Data = data;
            }

            internal void DoWork()
            {
                Work.Invoke( Data );
            }
        }

        /// <summary>
        /// The queue doubles as the monitor for waiting and pulsing; every read or change of it and
        /// of threadsWaiting happens under lock(queue).
        /// </summary>
        private readonly Queue<WorkItem> queue = new Queue<WorkItem>();
        private readonly int threadCount;
        private Thread[] threads;
        /// <summary>
        /// Count of workers blocked in Monitor.Wait; enqueue pulses only when this is above zero.
        /// </summary>
        private int threadsWaiting;
        private object threadsLock = new object();
        private string threadsName = string.Empty;
        private bool shutdown = false;

        public SimpleThreadPool()
            : this( Environment.ProcessorCount )
        {
        }

        /// <summary>
        /// Rejects zero or negative counts, since a pool with no threads would never run queued
        /// work.
        /// </summary>
        public SimpleThreadPool( int threadCount )
        {
            if (threadCount <= 0) 
                throw new ArgumentOutOfRangeException( "threadCount" );

            this.threadCount = threadCount;
        }
        
        private void StartThreads() 
        {
            // The purpose of this extra check is so that ordinary calls to ThreadPool.QueueUserWorkItem
            // don't need - themselves - to take a lock on the threadsLock object.
            if( threads == null ) 
            {
                // Double-checked so that only one caller creates the threads, even if several
                // queue work at once.
                lock( threadsLock ) 
                {
                    // Inside the lock, do this check again
                    if( threads == null ) 
                    {
                        threads = new Thread[threadCount];

                        // Create each thread in the pool
                        for( int i = 0; i < threads.Length; i++ ) 
                        {
                            // Background threads do not keep the process alive if Dispose is never
                            // called.
                            threads[i] = new Thread( WorkLoop ) { IsBackground = true, Name = "SimpleThreadPool." + threadsName + "." + i };
                            threads[i].Start();
                        }
                    }
                }
            }
        }

        private void WorkLoop()
        {
            while( true ) 
            {
                WorkItem workItem = null;
                lock( queue ) 
                {
                    // After shutdown, workers keep draining the queue and exit only once it is
                    // empty.
                    if( shutdown && queue.Count == 0 )
                        break;
                    
                    // Look for work to do until there is work to do
                    while( queue.Count == 0 ) 
                    {
                        try 
                        {
                            // Indicate that we're waiting so that our internal workings indicate that our threads are doing work
                            threadsWaiting++;
                            // Releases the queue lock while waiting; the loop re-checks Count
                            // because a wake-up does not guarantee an item is still there.
                            Monitor.Wait( queue );
                        }
                        finally 
                        {
                            threadsWaiting--;
                        }

                        // Woken by PulseAll in Dispose with nothing left to do, so the thread
                        // ends.
                        if( shutdown && queue.Count == 0 )
                            return;
                    }

                    // Get some work to do
                    workItem = queue.Dequeue();
                }

                // Do the work; when it is done, go back and examine our work queue
                workItem.DoWork();
            }
        }

        #region IThreadPool

        public bool QueueUserWorkItem( WaitCallback work )
        {
            return QueueUserWorkItem( work, null );
        }

        /// <summary>
        /// Returns false once Dispose has started; otherwise the item is queued and true is
        /// returned.
        /// </summary>
        public bool QueueUserWorkItem( WaitCallback work, object data )
        {
            if( shutdown )
                return false;

            WorkItem workItem = new WorkItem( work, data );

            // Threads must exist before pulsing, otherwise the first item would sit with no worker
            // to take it.
            StartThreads();
            
            lock( queue ) 
            {
                queue.Enqueue( workItem );

                // If one or more threads are waiting, get one running again
                if( threadsWaiting > 0 ) 
                    Monitor.Pulse( queue );
            }

            return true;
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Lets queued items finish before returning; already queued work still runs after shutdown
        /// is set.
        /// </summary>
        public void Dispose()
        {
            shutdown = true;

            // Make sure that all threads are running, then tell them to shut down

            lock( queue ) 
            {
                // Wakes every waiting worker so each sees the shutdown flag.
                Monitor.PulseAll( queue );
            }

            lock( threadsLock ) 
            {
                if( threads != null ) 
                {
                    // Wait for all threads to shut down, except this one (in case we happen to be using this
                    // ThreadPool in some way from within a work item)
                    foreach( Thread t in threads ) 
                    {
                        // Joining the current thread would block forever when Dispose is called
                        // from inside a work item.
                        if( Thread.CurrentThread != t )
                            t.Join();
                    }
                }
            }
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Renames threads that already exist and sets the name used for threads started later;
        /// threads appear as "SimpleThreadPool.&lt;name&gt;.&lt;index&gt;".
        /// </summary>
        public void SetThreadNames( string newThreadsName )
        {
            lock( threadsLock ) 
            {
                threadsName = newThreadsName;

                if( threads != null ) 
                {
                    for( int i = 0; i < threads.Length; i++ ) 
                    {
                        threads[i].Name = "SimpleThreadPool." + threadsName + "." + i;
                    }
                }
            }
        }
        #endregion
    }
}
