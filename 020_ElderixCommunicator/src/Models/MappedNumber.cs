namespace Elderix.Communicator.Models
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the matched stored contact number from our contact directory and its digits after translation modification.
    /// </summary>
    [Serializable]
    public class MappedNumber : ISerializable
    {
        /// <summary>
        /// All values start null or false.
        /// </summary>
        public MappedNumber()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MappedNumber"/> class.
        /// </summary>
        /// <param name="storedNumber">The original number from the contact directory.</param>
        /// <param name="digitsToDial">The number that is translated from the <see cref="IContact"/> translation mechanism.</param>
        /// <param name="confirmed">Indicates whether or not this mapping has been confirmed by the user.</param>
        public MappedNumber(string storedNumber, string digitsToDial, bool confirmed)
        {
            this.StoredNumber = storedNumber;
            this.DigitsToDial = digitsToDial;
            this.Confirmed = confirmed;
        }

        /// <summary>
        /// Used only for serialization.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> object to be filled with data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> for this serialization operation.</param>
        protected MappedNumber(SerializationInfo info, StreamingContext context)
        {
            // If any key is missing or has the wrong type, all three values are reset together, so
            // a partly read entry never mixes stored and default values.
            try
            {
                StoredNumber = info.GetString("StoredNumber");
                DigitsToDial = info.GetString("DigitsToDial");
                Confirmed = info.GetBoolean("Confirmed");
            }
            catch (Exception)
            {
                this.StoredNumber = null;
                DigitsToDial = null;
                Confirmed = false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not this stored number replacement has been confirmed.
        /// </summary>
        public bool Confirmed
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the number that is translated using the <see cref="IContact"/> translation mechanism.
        /// </summary>
        public string DigitsToDial
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the original stored number from the contact directory.
        /// </summary>
        public string StoredNumber
        {
            get; set;
        }

        /// <summary>
        /// These key names must match the ones read by the serialization constructor, or every
        /// value comes back reset.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("StoredNumber", this.StoredNumber);
            info.AddValue("DigitsToDial", this.DigitsToDial);
            info.AddValue("Confirmed", this.Confirmed);
        }
    }
}
