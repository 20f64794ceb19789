namespace SyriFen.PIM.OutlookEx
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using Common.Logging;
    using InteropServices;
    using Elderix.Communicator.Models;
    using Elderix.OutlookContracts;
    using IItem = SyriFen.PIM.IItem;

    /// <summary>
    /// A stream of Collection data from the Addressing_2010 assembly.
    /// </summary>
    public class CollectionStream : IEnumerable<IItem>
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<CollectionStream>();
        
        /// <summary>
        /// Count of contacts in the stream.
        /// </summary>
        private readonly int count;
        
        /// <summary>
        /// The stream reader.
        /// </summary>
        private readonly BinaryReader reader;
        
        /// <summary>
        /// Indicates addressing library version is later than or equal to Office 2010.
        /// </summary>
        private readonly bool is2010;
        
        /// <summary>
        /// Object acting as a lock around reads from underlying stream.
        /// </summary>
        private readonly object sync = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionStream"/> class.
        /// </summary>
        /// <param name="stream">
        /// The stream from which the data can be read.
        /// </param>
        /// <param name="is2010">
        /// Indicates addressing library version is later than or equal to Office 2010.
        /// </param>
        public CollectionStream(Stream stream, bool is2010)
        {
            // Reads go through OverlayStream, which is given the sync object shared with any
            // copies made by the copy constructor.
            this.reader = new BinaryReader(new OverlayStream(this.sync, stream));
            this.is2010 = is2010;
            // The header order is: a length-prefixed block, a second length-prefixed block, 12
            // fixed bytes, then the item count. All of it must be consumed before any items can be
            // read.
            var length = this.reader.ReadInt32();
            this.reader.ReadBytes(length); //// Binary
            this.reader.ReadBytes(this.reader.ReadInt32()); //// Some binary
            this.reader.ReadBytes(12);
            this.count = this.reader.ReadInt32();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionStream"/> class from
        /// an existing <see cref="CollectionStream"/>.
        /// </summary>
        /// <param name="data">
        /// The stream from which the data can be read.
        /// </param>
        public CollectionStream(object data)
        {
            // Copies share the same reader and position, so reading through one copy advances the
            // others. Any other argument leaves reader null and count 0.
            if (data is CollectionStream)
            {
                var tmp = data as CollectionStream;
                this.is2010 = tmp.is2010;
                this.reader = tmp.reader;
                this.sync = tmp.sync;
                this.count = tmp.count;
            }
        }

        /// <summary>
        /// Return a list from the collection stream.
        /// </summary>
        /// <returns>A list from the stream data.</returns>
        public IList<IItem> GetAllItemsinStream()
        {
            IList<IItem> returnValue = new List<IItem>();
            try
            {
                // Each record is read in order, so a failure partway through one record misaligns
                // every later record.
                for (var index = 0; index < this.count; index++)
                {
                    OutlookItem oitem = null;
                    try
                    {
                        // A leading zero Int32 is followed by 4 extra bytes. GetEnumerator does
                        // the same check.
                        if (this.reader.ReadInt32() == 0)
                        {
                            this.reader.ReadBytes(4);
                        }

                        // The first skip is a byte-length field; the second is a byte count times
                        // two, a UTF-16 sized field. For example, a count byte of 5 skips 10
                        // bytes.
                        this.reader.ReadBytes(this.reader.ReadByte());
                        this.reader.ReadBytes(this.reader.ReadByte() * 2);
                        var idData = this.reader.ReadBytes(this.reader.ReadInt32());
                        // The trailing block is 40 bytes, or 44 bytes when is2010 is set.
                        this.reader.ReadBytes(40 + (this.is2010 ? 4 : 0));
                        oitem = PIMSource.Proxy.GetItemByBytes(idData);
                    }
                    catch (COMException ex)
                    {
                        this.logger.Error(ex);
                    }
                    catch (IOException ex)
                    {
                        this.logger.Error(ex);
                    }
                    catch (FaultException ex)
                    {
                        this.logger.Error(ex);
                    }

                    if (oitem != null)
                    {
                        returnValue.Add(Tools.ContractItemToIItem(oitem));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception ends the loop, and the items read so far are still returned.
                this.logger.Error(ex.Message);
            }

            return returnValue;
        }

        /// <summary>
        /// For each item in the collection stream, return an item wrapper.
        /// </summary>
        /// <returns>An enumerator.</returns>
        public IEnumerator<IItem> GetEnumerator()
        {
            // Enumeration reads from the shared reader, so a stream can be enumerated only once,
            // and this cannot be combined with GetAllItemsinStream.
            if (this.count != 0)
            {
                for (var index = 0; index < this.count; index++)
                {
                    OutlookItem item = null;
                    try
                    {
                        if (this.reader.ReadInt32() == 0)
                        {
                            this.reader.ReadBytes(4);
                        }

                        this.reader.ReadBytes(this.reader.ReadByte());
                        this.reader.ReadBytes(this.reader.ReadByte() * 2);
                        var idData = this.reader.ReadBytes(this.reader.ReadInt32());
                        this.reader.ReadBytes(40 + (this.is2010 ? 4 : 0));
                        item = PIMSource.Proxy.GetItemByBytes(idData);
                    }
                    catch (COMException ex)
                    {
                        this.logger.Error(ex);
                    }
                    catch (IOException ex)
                    {
                        this.logger.Error(ex);
                    }
                    catch (FaultException ex)
                    {
                        this.logger.Error(ex);
                    }

                    if (item != null)
                    {
                        // Items are created with a null folder, so the wrappers produced here have
                        // no Folder.
                        yield return ItemFactory.CreateItem(item, null);
                    }
                }
            }
        }

        /// <summary>
        /// For each item in the collection stream, return an item wrapper.
        /// </summary>
        /// <returns>An enumerator.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
