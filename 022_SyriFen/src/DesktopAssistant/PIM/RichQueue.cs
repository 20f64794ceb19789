namespace SyriFen.DesktopAssistant.PIM
{
    using System;
    using System.Collections;
    using SyriFen.Utilities;

	/// <summary>
	/// An item queue.
	/// </summary>
	public class RichQueue
	{
		/// <summary>
		/// Creates a new queue for a known number of items.
		/// </summary>
		/// <param name="total">The queue's capacity.</param>
		public RichQueue(int total)
		{
			this.readers = new Semaphore(0);
			this.writers = new Semaphore(total);
			this.items = new object[total];
			this.offset = 0;
			this.extent = 0;
		}
		readonly LockHelper sync = new LockHelper(LockHelper.ID.SyriFen_DesktopAssistant_PIM_RichQueue_sync);
		Semaphore readers;
		Semaphore writers;
		object[] items;
		int offset;
		int extent;

		void Advance(ref int index)
		{
			// Wraps around the buffer; with capacity 4, index 3 advances to 0.
			index = (index + 1) % this.items.Length;
		}

		/// <summary>
		/// Waits for and dequeues another item.
		/// </summary>
		/// <remarks>
		/// Returns null when <see cref="Close"/> has been called and the queue is empty.
		/// </remarks>
		public object Dequeue()
		{
			// Fails only after Close with nothing left, so remaining items are still drained after
			// closing.
			if (!this.readers.Wait())
			{
				return null;
			}
			object item;
			using (TimedLock.Lock(sync))
			{
				item = this.items[this.offset];
				Advance(ref this.offset);
				// Freeing a slot under the lock keeps the slot release ordered with the offset
				// advance.
				this.writers.Add();
			}
			return item;
		}

		/// <summary>
		/// Enqueues an item.
		/// </summary>
		/// <remarks>
        /// Throws <see cref="QueueDoneException"/> when <see cref="Close"/> has been called.
		/// </remarks>
		public void Enqueue(object item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			this.writers.Wait();
			using (TimedLock.Lock(sync))
			{
				// Signalling readers before storing is safe because the reader's dequeue also
				// takes sync, and so waits for the store.
				if (!this.readers.Add())
				{
                    throw new QueueDoneException();
				}
				this.items[this.extent] = item;
				Advance(ref this.extent);
			}
		}

		public void Close()
		{
			this.readers.Close();
			this.writers.Close();
		}

        /// <summary>
		/// Internal helper class used to control queue access.
		/// </summary>
		public class Semaphore
		{
			readonly LockHelper sync = new LockHelper(LockHelper.ID.Semaphore_sync);
			int count;
			int waits;
			bool disposed;
			
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="count">The initial semaphore semaphore's count.</param>
			public Semaphore(int count)
			{
				this.count = count;
			}

			/// <summary>
			/// Adds to the count and tries to wake up a waiting thread.
			/// </summary>
			/// <returns>False when the instance has been Closed.</returns>
			public bool Add()
			{
				using (TimedLock.Lock(this.sync))
				{
					if (this.disposed)
					{
						return false;
					}
					// Pulses only when a waiter lacks a count; with 2 waiters and count 1 it
					// becomes 2 and one waiter wakes.
					if (this.waits > this.count++)
					{
						sync.Pulse();
					}
				}
				return true;
			}

			/// <summary>
			/// Waits until the count is greater than zero. Unblocks may occur at random.
			/// </summary>
			/// <returns>False when the instance has been closed and there are no counts.</returns>
			public bool Wait()
			{
				using (var timedLock = TimedLock.Lock(this.sync))
				{
					if (this.waits >= this.count)
					{
						if (this.disposed)
						{
							return false;
						}
                        ++this.waits;
                        timedLock.WaitSafely();
                        --this.waits;
						// A wake by Close with no count available ends the wait as false.
						if (this.count <= 0)
						{
							return false;
						}
					}
					--this.count;
					return true;
				}
			}

			/// <summary>
			/// Releases any waiting calls and stops future changes from ocurring.
			/// </summary>
			public void Close()
			{
				using (TimedLock.Lock(this.sync))
				{
					this.disposed = true;
					this.sync.PulseAll();
				}
			}
		}
	}

    /// <summary>
    /// Counter-indexes DataItems against side data.
    /// </summary>
    public class SideIndex
    {
        /// <summary>
        /// Updates the primary index at 'item'.
        /// </summary>
        public void Update(object item, object data)
        {
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			using (TimedLock.Lock(sync))
            {
                if (this.itemHash.Contains(item))
                {
                    var remove = (Entry)this.itemHash[item];
                    this.itemHash.Remove(item);
                    this.dataHash.Remove(remove.data);
                }
				if (data != null)
				{
					var entry = new Entry();
					entry.item = item;
					entry.data = data;
					this.itemHash[item] = entry;
					this.dataHash[data] = entry;
				}
            }
        }

        /// <summary>
        /// Returns the primary index at data.
        /// </summary>
		public object Retrieve(object data)
        {
			object ret;
			using (TimedLock.Lock(sync))
			{
				var entry = (Entry)this.dataHash[data];
				ret = (entry != null ? entry.item : null);
			}
			return ret;
        }

        readonly LockHelper sync = new LockHelper(LockHelper.ID.SideIndex_sync);
        readonly IDictionary itemHash = new Hashtable();
        readonly IDictionary dataHash = new Hashtable();

        class Entry
        {
            public object item;
            public object data;
        }
    }
}
