/*
 * TimedLock wraps Monitor with a timeout, 60 seconds by default, and keeps process-wide static
 * tables of which thread waits on, owns and has re-entered each target, plus a per-thread stack of
 * held locks. Lock registers the caller as a waiter, calls Monitor.TryEnter, and either records
 * ownership or, on timeout, logs both threads' held locks and what the owner waits on before
 * throwing LockTimeoutException. Dispose updates the tables and exits the monitor, so a successful
 * Lock must be disposed on the same thread, usually through using. WaitSafely, Untracker and
 * Unlocker keep the tables in step while the monitor is given up for a time, and the dispatcher
 * helpers run delegates on the WPF UI thread.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows;
using System.Threading;
using Common.Logging;
using Elderix.Communicator.Collections;
using System.Windows.Threading;
using System.IO;

namespace SyriFen.Utilities
{
	/// <summary>
	/// A value type, so copies share target and info; List lookups compare copies by these two
	/// fields, so any copy stands in for the original.
	/// </summary>
	public struct TimedLock : IDisposable
	{
        private readonly object target;
        private readonly string info;

        private static readonly ILog logger = LogManager.GetLogger<TimedLock>();
        /// <summary>
        /// Lock adds the oldest lock still held by a thread that made another thread time out;
        /// LockReleased logs a call stack when that lock is released and removes the entry.
        /// </summary>
        private static readonly List<TimedLock> _timedLockObjectsToPrintCallStackUponExit = new List<TimedLock>();

        private static readonly BooleanSwitch verboseLoggingSwitch = new BooleanSwitch("VerboseMonitorLockSwitch", "A switch to enable monitor locks logging");
	    /// <summary>
	    /// Target hash code to the threads registered as waiting on it, one entry per pending
	    /// attempt. Keys in these tables are boxed int hash codes, not the targets themselves.
	    /// </summary>
	    public static readonly Dictionary<object, List<Thread>> lockedObjectWaiter = new Dictionary<object, List<Thread>>();
        /// <summary>
        /// Each thread's pending attempt, overwritten by its latest registration; the timeout
        /// report reads it to say what the lock owner is blocked on.
        /// </summary>
        public static readonly Dictionary<Thread, TimedLock> threadWaitingOnLock = new Dictionary<Thread, TimedLock>();
        /// <summary>
        /// Target hash code to the owning thread, set by LockAcquired and removed when the reentry
        /// count falls to zero.
        /// </summary>
        public static readonly Dictionary<object, Thread> lockedObjectOwner = new Dictionary<object, Thread>();
        /// <summary>
        /// Recursive depth per target: 1 after the first acquisition, 2 after a nested Lock on the
        /// same thread, and so on.
        /// </summary>
        public static readonly Dictionary<object, int> lockedObjectOwnerReentryCount = new Dictionary<object, int>();
		/// <summary>
		/// ManagedThreadId to a stack of the TimedLocks that thread holds, most recent on top.
		/// </summary>
		public static readonly Dictionary<int, Stack<TimedLock>> threadOwnerToOwnedObjectsStackMap = new Dictionary<int, Stack<TimedLock>>();
        /// <summary>
        /// These two must follow the tables above: static initializers run in textual order, and
        /// the UIThreadLock constructor writes the dispatcher thread into the waiter and owner
        /// tables as owner of UIThreadLockHelper without entering its monitor.
        /// </summary>
        public static LockHelper UIThreadLockHelper = new LockHelper(LockHelper.ID._Thread_UI);
		public static TimedLock UIThreadLock = new TimedLock(UIThreadLockHelper);

        /// <summary>
        /// Call stacks already reported, so each distinct call path is logged only once.
        /// </summary>
        static HashSet<string> reportedViolations = new HashSet<string>();
        private const int DefaultTimeout = 60;
		private static string GetCallStack()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			StackTrace stackTrace = new StackTrace(true);
			var stackFrames = stackTrace.GetFrames();
			bool systemLevelFramePrinted = false;

			//Do we even have frame-level info, ie., is this a Debug build?
			bool bFrameLevel = true;
			if ( stackFrames.Length > 0 && stackFrames[0].GetFileLineNumber() == 0 ) {
				//Nope, debug info has been stripped.
				bFrameLevel = false;
			}

			//Skip the first two frames as they are this and the calling method, which is what we just
			//want exposed at the top of the stack trace.
			for (int i = 2; i < stackFrames.Length; i++)
			{
				StackFrame frame = stackFrames[i];
				var lineNum = frame.GetFileLineNumber();

				if ( bFrameLevel && lineNum == 0)
				{
					//If we are doing frame pointers and the frame doesn't have any, then 
					//it is likely a pre-compiled system method (in the same assembly) so skip it.
					if ( ! systemLevelFramePrinted ) {
						if ( i > 2 ) 
							sb.Append( "\r\n" );
						sb.Append( "\t\t...System level method(s)..." );
						systemLevelFramePrinted = true;
					}
				}
				else
				{
					if ( i > 2 )
						sb.Append("\r\n");
					sb.Append( "\t\t" ).Append( frame.GetMethod().ReflectedType.FullName );
					sb.Append( "::" ).Append( frame.GetMethod().ToString() );
					sb.Append( "  " ).Append( frame.GetFileName() );
					sb.Append( '(' ).Append( lineNum ).Append( ')' );
					systemLevelFramePrinted = false;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Logs the held and attempted lock pair with the current call stack to the error log and
		/// Deadlocks.log, with a timestamp.
		/// </summary>
		private static void ReportPossibleDeadlockCondition( string strReason, LockHelper lockHelperLocked, LockHelper lockHelperAttempted )
		{
			string reason = GetCallStack();

			if ( ! reportedViolations.Contains(reason) ) 
			{
				reportedViolations.Add(reason);

				var sb = new System.Text.StringBuilder();
				sb.Append("Possible Deadlock condition found:");
				sb.Append("\r\n ").Append(strReason).Append(":");
				sb.Append("\r\n  Lock held:").Append(lockHelperLocked.ToString());
				sb.Append("\r\n  Lock attempted:").Append(lockHelperAttempted.ToString());
				sb.Append("\r\n").Append(reason);

				logger.Error( sb.ToString() );

				writeStringsToDeadlockFile( new List<string>() { 
						DateTime.Now.ToString(),
						sb.ToString()
					} );
			}
		}

        /// <summary>
        /// Appends a blank line and then each message line to Elderix\UC\Deadlocks.log under the
        /// ApplicationData folder. File.AppendText creates the file but not the folder, so a
        /// missing folder raises an IOException, which is caught and logged; other exception types
        /// reach the caller.
        /// </summary>
        public static void writeStringsToDeadlockFile( List<string> messageLines )
        {
			// Names the step in progress so the outer catch can report whether opening, writing,
			// flushing or closing failed.
			string semaphore = "opening";
			StreamWriter log = null;
            try
            {
                var elderixFolder = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
                elderixFolder = Path.Combine( elderixFolder, "Elderix" );
                elderixFolder = Path.Combine( elderixFolder, "UC" );
                var logFile = Path.Combine( elderixFolder, "Deadlocks.log" );

				log = File.AppendText( logFile );
				semaphore = "writing to";

                try
                {
                    log.WriteLine( "" );
                    foreach (var message in messageLines) 
					{
						log.WriteLine(message);
					}
                }
                catch ( Exception e )
                {
                    // A failure while writing is recorded in the same file, and the finally still
                    // flushes and closes it.
                    log.WriteLine( e.StackTrace );
                    log.WriteLine( "" );
                }
                finally
                {
                    //Complete writing to the log and close it
					if ( log != null )
					{
						semaphore = "flushing";
						log.Flush();
						semaphore = "closing";
						log.Close();
					}
                }
            }
            catch ( IOException ex )
            {
				LogManager.GetCurrentClassLogger().ErrorFormat( "ReportPossibleDeadlockCondition: while {0} file {1}", ex, semaphore, log );
            }
        }

		public static TimedLock Lock(object o)
		{
            return Lock(o, string.Empty);
		}

		public static TimedLock Lock(object o, string info)
		{
            return Lock(o, TimeSpan.FromSeconds(TimedLock.DefaultTimeout), info);

		}

        /// <summary>
        /// The TimedLock constructor already registers this thread as a waiter, so each outcome
        /// clears that entry: LockAcquired on success, AbortWait on timeout. If an exception is
        /// raised after the monitor has been entered, it is exited before the exception leaves this
        /// method.
        /// </summary>
        public static TimedLock Lock(object o, TimeSpan timeout, string info)
        {
            if ( o == null ) {
                throw new ArgumentNullException( "lock target can not be null!" );
            }

            TimedLock tl = new TimedLock(o, info);
            bool acquired = false;
            try
            {
                //If its one of ours, test it
                if (o is LockHelper)
                {
                    TestAcquisition((LockHelper)o);
                }

                // Monitor is reentrant, so a thread already holding o succeeds at once and
                // LockAcquired raises the reentry count.
                acquired = Monitor.TryEnter(o, timeout);
                if (acquired)
                {
                    tl.LockAcquired();
                    if (o is LockHelper)
                    {
                        LockHelper lockHelper = o as LockHelper;
                        if (lockHelper.PrintDebug)
                        {
                            TimedLock.logger.InfoFormat("Lock {0} acquired. info={1}. Thread={2}, ManagedThreadId={3}", lockHelper.Source, info, Thread.CurrentThread.Name, Thread.CurrentThread.ManagedThreadId);
                        }
                    }
                }
                else
                {
                    tl.AbortWait();
                    // Exact type check, so a subclass of LockHelper is reported by its type name
                    // instead of its Source.
                    if (o.GetType() == typeof(LockHelper))
                    {
                        LockHelper lockHelper = o as LockHelper;
                        logger.ErrorFormat("Time out waiting for lock {0}, info = {1}", lockHelper.Source, info);
                    }
                    else
                    {
                        logger.ErrorFormat("Time out waiting for lock {0}, info = {1}", o.GetType().FullName, info);
                    }

                    string stacktrace = GetCallStack();
                    TimedLock.logger.ErrorFormat("Lock attempt from Stack Frames =\r\n{0}", stacktrace);

                    int currentThreadManagedThreadId = Thread.CurrentThread.ManagedThreadId;
                    string currentThreadName = Thread.CurrentThread.Name;
                    // A copy of this thread's held locks, most recent first, taken under the
                    // stack-map lock so the loop below needs no lock.
                    List<TimedLock> ownedObjects = TimedLock.getListOfOwnedObjectsByThreadId(currentThreadManagedThreadId);
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append("Waiting Thread (which timed-out) has ManagedThreadId = ").Append(currentThreadManagedThreadId);
                    if (!string.IsNullOrEmpty(currentThreadName))
                    {
                        sb.Append(", ThreadName=" + currentThreadName);
                    }
                    sb.Append(", currently owns objects = [");
                    foreach (TimedLock otherlock in ownedObjects)
                    {
                        sb.Append(otherlock.info).Append(", ");
                    }
                    sb.Append("]");
                    TimedLock.logger.Error(sb.ToString());
                    sb.Length = 0;

                    // Null when no owner is recorded for the target's hash code, for example when
                    // the owner released it after the timeout.
                    Thread lockOwnersThread = tl.GetLockOwnersThread();
                    if (lockOwnersThread != null)
                    {
                        currentThreadManagedThreadId = lockOwnersThread.ManagedThreadId;
                        ownedObjects = TimedLock.getListOfOwnedObjectsByThreadId(currentThreadManagedThreadId);
                        // The list is top-first, so the last element is the owner's oldest
                        // still-held lock.
                        if (ownedObjects.Count > 0)
                            TimedLock._timedLockObjectsToPrintCallStackUponExit.Add(ownedObjects[ownedObjects.Count - 1]);
                        sb.Append("Lock held by Thread with ManagedThreadId = ").Append(currentThreadManagedThreadId);
                        sb.Append(", Thread Name = ").Append(lockOwnersThread.Name);
                        sb.Append(", Objects owned = [");
                        foreach (TimedLock otherlock in ownedObjects)
                        {
                            sb.Append(otherlock.info).Append(", ");
                        }

                        sb.Append("]");
                        sb.Append(", waiting on:");
                        TimedLock waitingOn;
                        if (TimedLock.threadWaitingOnLock.TryGetValue(lockOwnersThread, out waitingOn))
                        {
                            sb.Append(waitingOn.info);
                        }
                        else
                            sb.Append("null");
                        TimedLock.logger.Error(sb.ToString());
                    }
                    else
                    {
                        TimedLock.logger.Error("Unable to get lock owner thread information.");
                    }

                    throw (new LockTimeoutException());
                }
            }
            catch (Exception e)
            {
                // Every exception from the try, the timeout included, is logged here; the monitor
                // is exited only if it was acquired, and the exception is rethrown.
                TimedLock.logger.Error(e.ToString());
                if (acquired)
                    Monitor.Exit(o);
                throw;
            }

			return tl;
		}

		public static void TestAcquisition( LockHelper lockHelper )
		{
		}

        /// <summary>
        /// Registers the calling thread as a waiter at once, so each TimedLock built here must
        /// later go through LockAcquired or AbortWait.
        /// </summary>
        private TimedLock(object o, string info) 
        {
            target = o;
            this.info = info;

            RegisterAsWaitingForLock();
        }

		/// <summary>
		/// Used for the static UIThreadLock: records the dispatcher thread as waiter and then owner
		/// of UIThreadLockHelper, without entering the monitor.
		/// </summary>
		private TimedLock( LockHelper o )
		{
			target = o;
			info = "UIThread";

			// Without WPF (under Mono) PresentationFramework does not load and there is no UI thread.
			try { RegisterUIThread(); } catch ( FileNotFoundException ) { }
		}

		/// <summary>
		/// NoInlining keeps the Application reference in its own method, so a PresentationFramework
		/// load failure surfaces as an exception at the call, where the constructor can catch it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void RegisterUIThread()
		{
			if ( Application.Current != null )
			{
				RegisterAsWaitingForLock( Application.Current.Dispatcher.Thread );
				LockAcquired( Application.Current.Dispatcher.Thread );
			}
		}


		//Thread Dispatching
		public static object BeginInvokeOnUIThread( Delegate method, params object[] args ) 
		{
			// Queues the delegate without waiting and returns the DispatcherOperation as object.
			return Application.Current.Dispatcher.BeginInvoke( method, args );
		}
		public static object InvokeOnUIThread( Delegate method, params object[] args ) 
		{
			// On the dispatcher thread the delegate runs inline through DynamicInvoke; from any
			// other thread Dispatcher.Invoke blocks until the UI thread has run it, so the caller
			// waits for as long as the UI thread is busy.
			if ( Application.Current.Dispatcher.Thread == Thread.CurrentThread ) {
				return method.DynamicInvoke( args );
			} else	{
				TestAcquisition( UIThreadLockHelper );
				return Application.Current.Dispatcher.Invoke( method, args );
			}
		}
		public static object BeginInvokeOnUIThread( Delegate method, DispatcherPriority priority, params object[] args ) 
		{
			return Application.Current.Dispatcher.BeginInvoke( method, priority, args );
		}
		public static object InvokeOnUIThread( Delegate method, DispatcherPriority priority, params object[] args )  
		{
			// Same inline-or-block choice as above, with the priority applied only to the
			// cross-thread Invoke.
			if ( Application.Current.Dispatcher.Thread == Thread.CurrentThread ) {
				return method.DynamicInvoke( args );
			} else {
				TestAcquisition( UIThreadLockHelper );
				return Application.Current.Dispatcher.Invoke( method, priority, args );
			}
		}

        //Accessors and status calls

        public Thread GetLockOwnersThread()
        {
			Thread lockOwner;
			// Reads under the same lock that LockAcquired and LockReleased hold while writing the
			// owner table.
			lock ( lockedObjectOwner ) 
			{
				lockedObjectOwner.TryGetValue( target.GetHashCode(), out lockOwner );
			}
			return lockOwner;
        }

        private List<Thread> GetLockWaiterThreads()
        {
			List<Thread> lockWaiters;
			lock ( lockedObjectWaiter ) 
			{
				lockedObjectWaiter.TryGetValue( target.GetHashCode(), out lockWaiters );
			}
			return lockWaiters;
        }

        /// <summary>
        /// Call added to be called by Timedlock.Lock(...) whenever a new lock is acquired, it tracks the object -> thread mapping 
        /// </summary>
        public void LockAcquired()
        {
            LockAcquired(System.Threading.Thread.CurrentThread);
        }

        /// <summary>
        /// Under the owner-table lock it drops the wait entry, records acquiringThread as owner,
        /// adds one to the reentry count and pushes this onto that thread's stack. Nested lock
        /// order is lockedObjectOwner first, then lockedObjectWaiter or the stack map; errors are
        /// kept as strings and logged after all locks are left.
        /// </summary>
        public void LockAcquired(Thread acquiringThread)
        {
			string abortLockInfo = null;
			string lockInfo = null;

            lock (lockedObjectOwner)
            {
				abortLockInfo = AbortWaitWithoutLogging(); //Aborts the wait attempt if the lock was sucessful before the timeout

				//Check to see if we are somehow acquiring the lock from another thread (this could be fatal)
				Thread lockOwner;
				if (lockedObjectOwner.TryGetValue(target.GetHashCode(), out lockOwner) )
				{
					if ( lockOwner != acquiringThread )
					{
						lockInfo = "LockAquired: this object is already locked by Thead " + lockOwner.ManagedThreadId + "! info = " + info;
						if ( !string.IsNullOrEmpty( lockOwner.Name ) ) {
							lockInfo += ". Owner Threadname is: " + lockOwner.Name;
						}

						//Also, re-zero out the reentry count because we don't know what thread is doing the reentry
						lockedObjectOwnerReentryCount[ target.GetHashCode() ] = 0;
					}
				}

				//Now acquire ownership
				lockedObjectOwner[ target.GetHashCode() ] = acquiringThread;

				//Increment the reentry count, if we already have it
				int reentryCount = 0;
				// A missing entry leaves reentryCount at 0, so the first acquisition stores 1;
				// after a foreign owner the count was just reset to 0 and also becomes 1.
				lockedObjectOwnerReentryCount.TryGetValue( target.GetHashCode(), out reentryCount );
				lockedObjectOwnerReentryCount[ target.GetHashCode() ] = reentryCount+1;

				lock (threadOwnerToOwnedObjectsStackMap)
				{
					Stack<TimedLock> lockStack;
					if (!threadOwnerToOwnedObjectsStackMap.TryGetValue(acquiringThread.ManagedThreadId, out lockStack))
					{
						lockStack = new Stack<TimedLock>();
						threadOwnerToOwnedObjectsStackMap[acquiringThread.ManagedThreadId] = lockStack;
					}
					// Pushes a copy of this struct; LockReleased pops whatever is on top.
					lockStack.Push(this);
				}
            }

			if ( ! string.IsNullOrEmpty( abortLockInfo ) )
			{
				logger.ErrorFormat("AbortWaitAttempt(): {0}" , abortLockInfo);
			}
			if ( ! string.IsNullOrEmpty( lockInfo ) )
			{
				logger.ErrorFormat("LockAquired(): {0}" , lockInfo );
			}
        }

        /// <summary>
        /// Undoes LockAcquired for the current thread. A call from a thread that is not the
        /// recorded owner, or for a target with no recorded owner, changes no table and only logs.
        /// </summary>
        public void LockReleased()
        {
			string strLockError = null;

            lock (lockedObjectOwner)
            {
                Thread lockOwner;
				//Check to see if we are somehow releasing the lock from another thread (this could be fatal)
				if ( lockedObjectOwner.TryGetValue(target.GetHashCode(), out lockOwner) ) 
				{
					if ( lockOwner != System.Threading.Thread.CurrentThread) 
					{ 
						strLockError = "this target was registered as being locked by Thread " 
											+ lockOwner.ManagedThreadId + "! target=" + target + ", info = " + info;
						if ( ! string.IsNullOrEmpty( lockOwner.Name ) ) {
							strLockError = strLockError + ", OwnerThreadName=" + lockOwner.Name;
						}
					}
					else
					{
						//Decerement the reentry count, if we already have it
						int reentryCount;
						if ( lockedObjectOwnerReentryCount.TryGetValue( target.GetHashCode(), out reentryCount ) )
						{
							// Count 2 becomes 1 and ownership stays; count 1 becomes 0 and both
							// entries are removed.
							if ( --reentryCount > 0 ) {
								lockedObjectOwnerReentryCount[ target.GetHashCode() ] = reentryCount;
							} else {
								lockedObjectOwnerReentryCount.Remove( target.GetHashCode() );
								lockedObjectOwner.Remove(target.GetHashCode());
							}
						}

						// Pop takes the top entry whatever it is, so the stack matches held locks
						// only when they are released in reverse order; Pop on an empty stack
						// throws, and Dispose and Unlocker catch and log that exception.
						lock (threadOwnerToOwnedObjectsStackMap)
						{
							Stack<TimedLock> lockStack;
							if (threadOwnerToOwnedObjectsStackMap.TryGetValue(System.Threading.Thread.CurrentThread.ManagedThreadId, out lockStack))
							{
								if (lockStack != null)
									lockStack.Pop();
							}
							// Contains compares field values, so any copy with the same target and
							// info matches the entry that Lock queued.
							if (TimedLock._timedLockObjectsToPrintCallStackUponExit.Contains(this))
							{
								logger.ErrorFormat("releasing TimedLock ({0}), printing call stack on release because lock could not acquired by another thread:\r\n{1}", this.info, GetCallStack());
								TimedLock._timedLockObjectsToPrintCallStackUponExit.Remove(this);
							}
						}
					}
				}
				else
				{
					strLockError = "this target was not registered as being locked! target=" + target + ", info = " + info;
				}
            }

			if ( strLockError != null )
			{
				logger.ErrorFormat("LockReleased(): {0}", strLockError);
			}
        }

		/// <summary>
		/// Copies the stack top first under its lock, so callers iterate without holding it; an
		/// unknown thread gives an empty list.
		/// </summary>
		private static List<TimedLock> getListOfOwnedObjectsByThreadId(int threadId)
		{
			var timedLocks = new List<TimedLock>();
			lock (threadOwnerToOwnedObjectsStackMap)
			{
				Stack<TimedLock> lockStack;
				if (threadOwnerToOwnedObjectsStackMap.TryGetValue(threadId, out lockStack) && lockStack != null)
				{
					timedLocks.AddRange(lockStack);
				}
			}
			return timedLocks;
		}
        public void RegisterAsWaitingForLock()
        {
            RegisterAsWaitingForLock(System.Threading.Thread.CurrentThread);
        }

        /// <summary>
        /// Adds the thread to the target's waiter list, creating the list on first use, and makes
        /// this the thread's current wait.
        /// </summary>
        public void RegisterAsWaitingForLock(Thread currentThread)
        {
            lock (lockedObjectWaiter)
            {
                List<Thread> lockWaiters;
                if (!lockedObjectWaiter.TryGetValue(target.GetHashCode(), out lockWaiters))
                {
                    lockWaiters = new List<Thread>();
                    lockedObjectWaiter[target.GetHashCode()] = lockWaiters;
                }

                lockWaiters.Add(currentThread);
                threadWaitingOnLock[currentThread] = this;
            }
        }

        public void AbortWait()
        {
			var strReason = AbortWaitWithoutLogging();

			if ( strReason != null )
			{
				logger.ErrorFormat("AbortLockAttempt(): {0}" , strReason );
			}
        }

		/// <summary>
		/// Removes the current thread's registration and drops the target's list once it is empty;
		/// returns null on success or an error text for the caller to log outside its locks.
		/// </summary>
		public string AbortWaitWithoutLogging()
	    {
			string strLockError = null;
            lock (lockedObjectWaiter)
            {
                List<Thread> lockWaiters;
                if (lockedObjectWaiter.TryGetValue(target.GetHashCode(), out lockWaiters) == false)
				{
					strLockError = "can't find our target in wait attempt for target=" + target + ", info=" + info;
				}
				else if (lockWaiters.Remove(System.Threading.Thread.CurrentThread) == false) 
				{
					strLockError = "can't find this Thread in wait attempt for target=" + target + ", info=" + info;
				}
				else
				{
	                if (lockWaiters.Count == 0)
	                {
	                    lockedObjectWaiter.Remove(target.GetHashCode());
	                }

	                threadWaitingOnLock.Remove(Thread.CurrentThread);
				}
            }

			return strLockError;
        }

		/// <summary>
		/// LockReleased errors are caught so Monitor.Exit still runs; Exit throws
		/// SynchronizationLockException if this thread does not hold the monitor.
		/// </summary>
		public void Dispose ()
		{
            try
            {
                LockReleased();
                if (target is LockHelper)
                {
                    LockHelper lockHelper = target as LockHelper;
                    if (lockHelper.PrintDebug)
                    {
                        TimedLock.logger.InfoFormat("Lock {0} released. info={1}. Thread={2}, ManagedThreadId={3}", lockHelper.Source, info, Thread.CurrentThread.Name, Thread.CurrentThread.ManagedThreadId);
                    }
                }
            }
            catch (Exception e)
            {
                TimedLock.logger.Error("Exception caught: ", e);
            }
			Monitor.Exit (target);
		}
		/// <summary>
		/// Monitor.Pulse and PulseAll require the caller to hold the monitor, that is, to be inside
		/// this lock's using block.
		/// </summary>
		public void Pulse()
		{
			Monitor.Pulse (target);
		}
		public void PulseAll()
		{
			Monitor.PulseAll (target);
		}
		/// <summary>
		/// Monitor.Wait gives up the monitor and takes it back before returning; Untracker marks
		/// the lock released and waiting for that span and acquired again afterwards. The timed
		/// overloads return false when the time ran out, but the monitor is held again in either
		/// case.
		/// </summary>
		public bool WaitSafely()
		{
		    bool val = false;
		    using ( new Untracker( this ) ) {
                val = Monitor.Wait( target );
			}
            return val;
		}
        public bool WaitSafely(TimeSpan duration)
		{
            bool val = false;
            using (new Untracker(this))
            {
                val = Monitor.Wait(target, duration);
            }
            return val;
		}
        /// <summary>
        /// Duration is in milliseconds; Timeout.Infinite (-1) waits without limit.
        /// </summary>
        public bool WaitSafely(int duration)
		{
            bool val = false;
            using (new Untracker(this))
            {
                val = Monitor.Wait(target, duration);
            }
            return val;
		}

        /// <summary>
        /// A convenience method to allow an implementation to be defined at the point of lock release
        /// </summary>
        /// <returns></returns>
        public Unlocker UnLock()
        {
            // The Unlocker gives up the monitor at once and takes it back within 30 seconds when
            // disposed; Monitor.Exit releases one level only, so under nested locks on the target
            // the monitor stays held.
            return new Unlocker( this, target );
        }
	}

    /// <summary>
    /// Brackets a Monitor.Wait in the bookkeeping: construction records a release plus a pending
    /// wait, and Dispose records reacquisition on the current thread.
    /// </summary>
    struct Untracker : IDisposable
    {
        readonly TimedLock timedLock;

        public Untracker( TimedLock timedLock ) 
        {
            this.timedLock = timedLock;
            this.timedLock.LockReleased();
            this.timedLock.RegisterAsWaitingForLock();
        }
        public void Dispose() 
        {
            timedLock.LockAcquired();
        }
    }

    /// <summary>
    /// Gives up a held TimedLock for the body of a using block and takes it back on Dispose, with a
    /// 30-second default timeout. Construction does the release, so it must run on the owning
    /// thread while the lock is held.
    /// </summary>
    public class Unlocker : IDisposable
    {
        readonly TimedLock timedLock;
        object target;
        bool reacquireLock = true;
        TimeSpan reacquireTimeout;

        public Unlocker( TimedLock timedLock, object target ) : this( timedLock, target, new TimeSpan( 0, 0, 30 ) ) { }
        public Unlocker( TimedLock timedLock, object target, TimeSpan reacquireTimeout )
        {
            this.timedLock = timedLock;
            this.target = target;
            this.reacquireTimeout = reacquireTimeout;
            try
            {
                this.timedLock.LockReleased();
            }
            catch (Exception e)
            {
                logger.Error("Exception caught: ", e);
            }
            Monitor.Exit(this.target);
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this logger is ready for the
        /// constructor's catch although it is declared below it.
        /// </summary>
        readonly ILog logger = LogManager.GetLogger<Unlocker>();

        /// <summary>
        /// After this call, Dispose leaves the monitor released.
        /// </summary>
        public void DontReacquireLock()
        {
            this.reacquireLock = false;
        }
        /// <summary>
        /// Registers as a waiter before TryEnter so that a timeout report from another thread can
        /// see this wait; LockAcquired clears the registration again.
        /// </summary>
        public void Dispose()
        {
            if ( ! reacquireLock )
                return;

            bool gotLock;
            
            TimedLock tl = timedLock;
            tl.RegisterAsWaitingForLock();
            gotLock = Monitor.TryEnter(target, reacquireTimeout);

            // On timeout the wait registration is removed and LockTimeoutException is thrown.
            if ( gotLock )
            {
                timedLock.LockAcquired();
            }
            else
            {
                tl.AbortWait();
                throw new LockTimeoutException();
            }
        }
    }

    /// <summary>
    /// Thrown by Lock and by Unlocker.Dispose when the monitor cannot be taken in time; it carries
    /// only a fixed message.
    /// </summary>
    public class LockTimeoutException : Exception
    {
        public LockTimeoutException()
            : base("Timeout waiting for lock")
        {
        }
    }
}
