/*
 * Bounded circular queue of 16 slots linking one producer and one consumer thread. Dequeue blocks
 * until an item arrives or the queue closes, and Enqueue blocks while all slots are full. Close
 * wakes a waiter and stops further enqueues, but items already stored can still be read.
 */
using System;
using System.Threading;
using SyriFen.Utilities;

namespace SyriFen.PIM
{
    internal class ItemRichQueue
    {
        public object Dequeue()
        {
            // Serializes readers before taking the shared lock; writers use writingSync the same
            // way, so each side takes its own lock first.
            using (TimedLock rs = TimedLock.Lock(readingSync, "Dequeue"))
            {
                using (TimedLock sync = TimedLock.Lock(this.sync, "Dequeue"))
                {
                    // Waits only while open; after Close it falls through and returns null once
                    // empty.
                    while (open && length <= 0)
                        sync.WaitSafely();

                    if (length > 0)
                    {
                        object item = items[offset];
                        Move(ref offset);
                        length--;
                        // Wakes a writer waiting for a free slot.
                        this.sync.Pulse();
                        return item;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        public bool Enqueue(object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            using (TimedLock ws = TimedLock.Lock(writingSync, "Enqueue"))
            {
                using (TimedLock sync = TimedLock.Lock(this.sync, "Enqueue"))
                {
                    // Full when length reaches 16; waits for a Dequeue or Close.
                    while (open && length >= items.Length)
                        sync.WaitSafely();
                    // Returns false after Close even if a slot is free, which tells the producer
                    // to stop.
                    if (open)
                    {
                        items[extent] = item;
                        Move(ref extent);
                        length++;
                        this.sync.Pulse();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        public bool CanEnqueue
        {
            get
            {
                using (TimedLock sync = TimedLock.Lock(this.sync, "CanEnqueue"))
                {
                    return open;
                }
            }
        }

        public void Close()
        {
            using (TimedLock sync = TimedLock.Lock(this.sync, "Close"))
            {
                open = false;
                // Wakes a waiting reader or writer so it sees the queue closed.
                this.sync.Pulse();
            }
        }

        private void Move(ref int n)
        {
            // Wraps around the buffer: with 16 slots, 15 moves to (15 + 1) % 16 = 0.
            n = (n + 1) % items.Length;
        }

        private readonly object[] items = new object[16];
        private readonly LockHelper sync = new LockHelper(LockHelper.ID.RichQueue_sync);
        private readonly LockHelper readingSync = new LockHelper(LockHelper.ID.RichQueue_readingSync);
        private readonly LockHelper writingSync = new LockHelper(LockHelper.ID.RichQueue_writingSync);
        private int offset;
        private int extent;
        private int length;
        private bool open = true;
    }
}
