using System.Threading;

namespace SyriFen.Library.SoftPhone
{
	/// <summary>
	/// Implements a counting Semaphore. This is used by the SharedQueue object to make dequeue blocking (until something is on the queue).
	/// </summary>
	public class Semaphore
	{
		private int m_count;

		public Semaphore( int initialCount )
		{
			m_count = initialCount;
		}

		public bool Wait()
		{ 
			Monitor.Enter(this);
			while ( m_count < 0 )
			{
				// Monitor.Wait releases the lock while waiting and retakes it before returning.
				if ( !Monitor.Wait(this) )
				{
					Monitor.Exit(this);
					return false; 
				}
			}
			m_count--;
			Monitor.Exit(this);
			return true; 
		} 

		public void Signal()
		{ 
			Monitor.Enter(this);
			m_count++;
			// Pulse must run while the lock is held; it wakes at most one waiting thread.
			Monitor.Pulse(this);
			Monitor.Exit(this);
		} 
	}
}
