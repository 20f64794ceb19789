/*
 * Models a caller (name, phone label and number) and CallerList, an ArrayList of callers that
 * Policy uses as its caller set. Caller serializes its three strings under fixed keys and restores
 * each one separately, so a missing key leaves only that field null. CallerList adds an
 * element-by-element deep copy and an ordered equality check built on Caller.Equals.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Text;
using SyriFen.Library;

namespace SyriFen.YA3
{
    [Serializable]
    public class Caller  : ISerializable
    {
        private string callerName;
        private string phoneLabel;
        private string phoneNumber;

        public Caller()
        {
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("CallerName", callerName);
            info.AddValue("PhoneLabel", phoneLabel);
            info.AddValue("PhoneNumber", phoneNumber);
        }

        /// <summary>
        /// Each key has its own try, so one absent entry does not stop the others from loading.
        /// </summary>
        protected Caller(SerializationInfo info, StreamingContext context)
        {
            try
            {
                callerName = info.GetString("CallerName");
            }
            catch (SerializationException) { }
            try
            {
                phoneLabel = info.GetString("PhoneLabel");
            }
            catch (SerializationException) { }
            try
            {
                phoneNumber = info.GetString("PhoneNumber");
            }
            catch (SerializationException) { }
        }
        #endregion

        public string CallerName
        {
            get { return callerName; }
            set { callerName = value; }
        }

        public string PhoneLabel
        {
            get { return phoneLabel; }
            set { phoneLabel = value; }
        }

        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { phoneNumber = value; }
        }
        
        /// <summary>
        /// The object initializer can set the private fields directly because it runs inside the
        /// class; the strings are immutable, so the copy is fully independent.
        /// </summary>
        public Caller GetCopy()
        {
            Caller copy = new Caller()
            {
                callerName = this.callerName,
                phoneLabel = this.phoneLabel,
                phoneNumber = this.phoneNumber
            };
            return copy;
        }

        #region Overrides
        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is Caller))
            {
                return false;
            }

            Caller call = (Caller)obj;
            // string.Equals treats two nulls as equal, so two empty callers compare equal; the
            // comparison is ordinal and case-sensitive.
            if (string.Equals(this.CallerName, call.CallerName) &&
                string.Equals(this.PhoneLabel, call.PhoneLabel) &&
                string.Equals(this.PhoneNumber, call.PhoneNumber))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses only the name and the number and leaves the label out; equal callers still get
        /// equal hashes, because Equals requires all three to match.
        /// </summary>
        public override int GetHashCode()
        {
            return (callerName == null ? 0 : callerName.GetHashCode()) ^
                (phoneNumber == null ? 0 : phoneNumber.GetHashCode());
        }
        #endregion
    }

    [Serializable]
    public class CallerList : ArrayList
    {
        #region Constructors
        public CallerList()
        {
        }

        public CallerList(ICollection c)
            : base(c)
        {
        }
        #endregion

        /// <summary>
        /// The foreach casts each element to Caller, so an item of any other type throws
        /// InvalidCastException.
        /// </summary>
        public CallerList Copy()
        {
            CallerList copy = new CallerList();
            foreach (Caller call in this)
            {
                copy.Add(call.GetCopy());
            }
            return copy;
        }

        /// <summary>
        /// Order matters, so the same callers in a different order compare unequal. Example: [A, B]
        /// against [B, A] fails at index 0.
        /// </summary>
        public bool CopyIsEqual(CallerList copy)
        {
            if (copy == null)
            {
                return false;
            }

            if (this.Count != copy.Count)
            {
                return false;
            }

            for (int i = 0; i < this.Count; i++)
            {
                if (!this[i].Equals(copy[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
