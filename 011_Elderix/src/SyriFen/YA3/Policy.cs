/*
 * Defines a forwarding policy: a named, ordinal-ranked rule with a condition over a CallerList, a
 * destination and an effective-immediately flag. PolicyList adds lookups, ordinal allocation, a
 * deep copy and an ordered comparison. Policies sort by Ordinal, and GetNextOrdinal hands out one
 * more than the current maximum. Deserialization reads each entry separately; Condition alone also
 * accepts a text value, which is matched against localized strings.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using SyriFen.Library;

namespace SyriFen.YA3
{
    [Serializable]
    public class Policy : IComparable, ISerializable
    {
        private string name;
        private PolicyConditionEnum condition;
        private CallerList callers;
        private bool effectiveImmediately;
        private DestinationDEPRECATED destination;
        /// <summary>
        /// The sort key used by CompareTo and the lookup key for GetPolicyByOrdinal.
        /// </summary>
        private int ordinal;

        /// <summary>
        /// Leaves effectiveImmediately false; callers and destination start non-null, which Equals
        /// and GetCopy rely on.
        /// </summary>
        public Policy()
        {
            name = string.Empty;
            condition = PolicyConditionEnum.None;
            callers = new CallerList();
            destination = new DestinationDEPRECATED(string.Empty, string.Empty);
            ordinal = 0;
        }

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", name);
            info.AddValue("Condition", condition);
            info.AddValue("Callers", callers);
            info.AddValue("EffectiveImmediately", effectiveImmediately);
            info.AddValue("DestinationDEPRECATED", destination);
            info.AddValue("Ordinal", ordinal);
        }

        /// <summary>
        /// This constructor does not chain to Policy(), so a missing entry leaves its field at
        /// null, false or 0 rather than at the defaults above.
        /// </summary>
        protected Policy(SerializationInfo info, StreamingContext context)
        {
            try
            {
                name = info.GetString("Name");
            }
            catch (SerializationException) { }
            try
            {
                // Any integer that Enum.IsDefined rejects for PolicyConditionEnum falls back to
                // None.
                int value = info.GetInt32("Condition");
                if (Enum.IsDefined(typeof(PolicyConditionEnum), value))
                {
                    condition = (PolicyConditionEnum)value;
                }
                else
                {
                    condition = PolicyConditionEnum.None;
                }
            }
            catch 
            {
                // default
                condition = PolicyConditionEnum.None;
                // When Condition cannot be read as an Int32, it is read as text and compared
                // exactly with the two localized condition strings; unmatched text keeps None.
                // This GetString is outside any try, so an absent Condition entry ends
                // deserialization with an exception.
                string sCondition = info.GetString("Condition");
                if (sCondition.Equals(LocalizationHelper.FindString("CallForwardProfileServiceCondition")))
                {
                    condition = PolicyConditionEnum.IsOneOf;
                }
                else if (sCondition.Equals(LocalizationHelper.FindString("CallForwardProfileServiceConditionNot")))
                {
                    condition = PolicyConditionEnum.IsNotOneOf;
                }
            }
            try
            {
                // A stored null or a value of another type becomes null through as.
                callers = info.GetValue("Callers", typeof(CallerList)) as CallerList;
            }
            catch (SerializationException) { }
            try
            {
                effectiveImmediately = info.GetBoolean("EffectiveImmediately");
            }
            catch (SerializationException) { }
            try
            {
                destination = info.GetValue("DestinationDEPRECATED", typeof(DestinationDEPRECATED)) as DestinationDEPRECATED;
            }
            catch (SerializationException) { }
            try
            {
                ordinal = info.GetInt32("Ordinal");
            }
            catch (SerializationException) { }
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Orders by Ordinal ascending; a null or non-Policy argument compares as 0, which
            // counts as equal.
            Policy policy = obj as Policy;
            if (policy != null)
            {
                return this.ordinal.CompareTo(policy.Ordinal);
            }
            return 0;
        }

        #endregion

        public Policy GetCopy()
        {
            // Callers are deep-copied through CallerList.Copy, while destination is shared with
            // the original.
            Policy copy = new Policy()
            {
                name = this.name,
                condition = this.condition,
                callers = this.callers.Copy(),
                effectiveImmediately = this.effectiveImmediately,
                destination = this.destination,
                ordinal = this.ordinal
            };
            return copy;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public PolicyConditionEnum Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        public CallerList Callers
        {
            get { return callers; }
            set { callers = value; }
        }

        public bool EffectiveImmediately
        {
            get { return effectiveImmediately; }
            set { effectiveImmediately = value; }
        }

        public DestinationDEPRECATED Destination
        {
            get { return destination; }
            set { destination = value; }
        }

        public int Ordinal
        {
            get { return ordinal; }
            set { ordinal = value; }
        }
        #region Overrides

        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is Policy))
            {
                return false;
            }

            Policy policy = (Policy)obj;
            // Policies with a null Destination or a null Callers never compare equal; callers must
            // match in the same order.
            if (this.Condition == policy.Condition &&
                this.Destination != null &&
                policy.Destination != null &&
                this.Destination.Equals(policy.Destination) &&
                this.EffectiveImmediately == policy.EffectiveImmediately &&
                this.Name == policy.Name &&
                this.Ordinal == policy.Ordinal &&
                this.Callers != null &&
                policy.Callers != null &&
                this.Callers.CopyIsEqual(policy.Callers))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Combines only the name and destination hashes; both fields must be non-null, or this
            // throws.
            return name.GetHashCode() ^ destination.GetHashCode();
        }
        #endregion
    }

    [Serializable]
    public class PolicyList : ArrayList
    {
        #region Constructors
        public PolicyList()
        {
        }

        public PolicyList(ICollection c)
            : base(c)
        {
        }
        #endregion

        public Policy GetPolicyByName(string name)
        {
            // Returns the first exact, case-sensitive Name match, or null.
            foreach (Policy policy in this)
            {
                if (policy.Name.Equals(name))
                {
                    return policy;
                }
            }
            return null;
        }

        public Policy GetPolicyByOrdinal(int ordinal)
        {
            // Returns the first policy with that ordinal, or null; duplicates after the first are
            // never reached.
            foreach (Policy policy in this)
            {
                if (policy.Ordinal == ordinal)
                {
                    return policy;
                }
            }
            return null;
        }

        public int GetNextOrdinal()
        {
            // Starts from 0, so an empty list, or one with only non-positive ordinals, yields 1.
            // Example: ordinals 3 and 7 give 8, and gaps are never reused.
            int ordinal = 0;
            foreach (Policy policy in this)
            {
                if (policy.Ordinal > ordinal)
                {
                    ordinal = policy.Ordinal;
                }
            }
            return (ordinal + 1);
        }

        public PolicyList Copy()
        {
            // Each policy is copied through GetCopy, so the copies' callers are independent but
            // their destinations are shared.
            PolicyList copy = new PolicyList();
            foreach (Policy policy in this)
            {
                copy.Add(policy.GetCopy());
            }
            return copy;
        }

        public bool CopyIsEqual(PolicyList copy)
        {
            // Calls Policy.Equals element by element in order; ForwardProfile.Equals relies on
            // this for its policy comparison.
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
