using System;
using System.Collections;

namespace SyriFen.Library.SoftPhone
{
	/// <summary>
	/// SharedQueue creates a thread-safe wrapper around a Queue object.
	/// </summary>
	public class SharedQueue
	{
		private Queue			m_q = Queue.Synchronized( new Queue() );
		private Semaphore		m_sem = new Semaphore(0);
		private object			m_dequeueLock = new object();

		public void Enqueue( object o )
		{
			// The item is enqueued before Signal, so a thread woken by the signal finds it already
			// queued.
			m_q.Enqueue(o);
			m_sem.Signal();
		}

		public object Dequeue()
		{
			lock ( m_dequeueLock )
			{
				while ( m_q.Count < 1 )		// Wait until something is available on the queue.
				{
					while ( !m_sem.Wait() )
					{
					}
				}

				return m_q.Dequeue();		// Return and remove it.
			}
		}

		/// <summary>
		/// Null means empty, but also a queued null, so the two cannot be told apart.
		/// </summary>
		public object Peek()		// Look at top object on the queue. (Non-blocking)
		{ 
			if ( m_q.Count > 0 )
				return m_q.Peek();
			else
				return null;
		} 

		public void Clear()
		{
			m_q.Clear();
		}

		public int Count
		{
			get { return m_q.Count; }
		}
	}
}
