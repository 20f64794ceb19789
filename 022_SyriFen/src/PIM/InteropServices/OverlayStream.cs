/*
 * Every member that touches the wrapped stream's position or length takes the lock on sync. All
 * overlays over one stream move that stream's single position, so a caller that seeks and then
 * reads must hold its own lock on the same sync object across both calls to be sure no other
 * overlay moved the position in between.
 */
using System;
using System.IO;

namespace SyriFen.PIM.InteropServices
{
    /// <summary>
    /// A read-only view of another stream whose reads and seeks run under a lock on sync, so
    /// readers that share the sync object never interleave inside one call. Closing it leaves the
    /// underlying stream open.
    /// </summary>
    public class OverlayStream : Stream
    {
        private readonly object sync;
        private readonly Stream stream;

        public OverlayStream(object sync, Stream stream)
        {
            // Both arguments are required; a null for either throws ArgumentNullException.
            if (sync == null)
                throw new ArgumentNullException("sync");
            if (stream == null)
                throw new ArgumentNullException("stream");
            this.sync = sync;
            this.stream = stream;
        }

        public override bool CanRead
        {
            get { return stream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return stream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override long Length
        {
            get { lock (sync) return stream.Length; }
        }

        public override long Position
        {
            get { lock (sync) return stream.Position; }
            set { lock (sync) stream.Position = value; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            lock (sync)
                return stream.Read(buffer, offset, count);
        }

        public override int ReadByte()
        {
            lock (sync)
                return stream.ReadByte();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            lock (sync)
                return stream.Seek(offset, origin);
        }

        /// <summary>
        /// Nothing is ever written through this stream, so there is nothing to flush.
        /// </summary>
        public override void Flush()
        {
        }

        /// <summary>
        /// SetLength and Write throw because the view is read-only, and CanWrite reports false to
        /// match.
        /// </summary>
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
