/*
 * Describes call-forwarding profiles. Each ForwardProfile bundles a name or string-resource tag,
 * do-not-disturb and auto-answer flags, a LineForwardInfo, five forward destinations and a list of
 * caller-based policies. ForwardProfileList adds name lookups, a deep copy and an ordered
 * comparison. CallForwardingProfilesInfo carries the active profile, a default destination, the
 * profile list and a destination list through serialization. Each serialization constructor here
 * reads every entry in its own try, so data missing an entry still loads. Name and
 * StringResourceTag are coupled: setting either one rewrites the other, so the order in which they
 * are assigned decides the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SyriFen.Library;
using SyriFen.Telephony;

namespace SyriFen.YA3
{
    #region ForwardProfile
    [Serializable]
    public class ForwardProfile : IComparable, ISerializable
    {
        /// <summary>
        /// A non-empty tag makes TranslateName reset name to the fixed text; an empty tag leaves
        /// name alone.
        /// </summary>
        private string stringResourceTag;
        public string StringResourceTag
        {
            get { return stringResourceTag; }
            // Setting any tag, including an empty one, overwrites name with the fixed text.
            set 
            {
                stringResourceTag = value;
                name = "ForwardProfile - Needs Translation";
            }
        }
        private string name;
        public string Name
        {
            get { return this.name; }
            // Assigning the current name again returns early and keeps the tag; any other value
            // replaces name and clears stringResourceTag.
            set 
            {
                if (name.Equals(value)) 
                {
                    return; 
                }
                name = value;
                stringResourceTag = string.Empty;
            }
        }
        private bool doNotDisturb;
        public bool DND
        {
            get { return doNotDisturb; }
            set { doNotDisturb = value; }
        }
        private bool autoAnswer;
        public bool AutoAnswer
        {
            get { return autoAnswer; }
            set { autoAnswer = value; }
        }
        /// <summary>
        /// The setter replaces the object wholesale, whereas RevertFrom updates the existing
        /// object's State and Rings.
        /// </summary>
        private LineForwardInfo lineForwardInfo;     
        public LineForwardInfo LineForwardInfo
        {
            get { return lineForwardInfo; }
            set { lineForwardInfo = value; }
        }

        private DestinationDEPRECATED unconditionalDestination;
        public DestinationDEPRECATED UnconditionalDestination
        {
            get { return unconditionalDestination; }
            set { unconditionalDestination = value; }
        }
        private DestinationDEPRECATED naExternalDestination;
        public DestinationDEPRECATED NaExternalDestination
        {
            get { return naExternalDestination; }
            set { naExternalDestination = value; }
        }
        private DestinationDEPRECATED naInternalDestination;
        public DestinationDEPRECATED NaInternalDestination
        {
            get { return naInternalDestination; }
            set { naInternalDestination = value; }
        }
        private DestinationDEPRECATED busyExternalDestination;
        public DestinationDEPRECATED BusyExternalDestination
        {
            get { return busyExternalDestination; }
            set { busyExternalDestination = value; }
        }
        private DestinationDEPRECATED busyInternalDestination;
        public DestinationDEPRECATED BusyInternalDestination
        {
            get { return busyInternalDestination; }
            set { busyInternalDestination = value; }
        }
       
        private bool policiesActive;
        public bool PoliciesActive
        {
            get { return policiesActive; }
            set { policiesActive = value; }
        }
        /// <summary>
        /// Equals and GetCopy call methods on this list directly.
        /// </summary>
        private PolicyList policies;
        public PolicyList Policies
        {
            get { return policies; }
            set { policies = value; }
        }

        /// <summary>
        /// Gives every reference field a non-null value so that Equals, GetCopy and TranslateName
        /// can use them directly; the serialization constructor chains here to get the same
        /// defaults.
        /// </summary>
        public ForwardProfile()
        {
            LineForwardInfo = new LineForwardInfo(LineForwardState.None);
            UnconditionalDestination = new DestinationDEPRECATED(string.Empty, string.Empty);
            BusyInternalDestination = new DestinationDEPRECATED(string.Empty, string.Empty);
            BusyExternalDestination = new DestinationDEPRECATED(string.Empty, string.Empty);
            NaInternalDestination = new DestinationDEPRECATED(string.Empty, string.Empty);
            NaExternalDestination = new DestinationDEPRECATED(string.Empty, string.Empty);

            doNotDisturb = false;
            autoAnswer = false; 
            policiesActive = false;
            policies = new PolicyList();
            name = string.Empty;
            stringResourceTag = string.Empty;
        }

        /// <summary>
        /// With a non-empty tag, name is reset to the fixed text; a profile without a tag keeps its
        /// own name. Each non-null destination then translates its own name.
        /// </summary>
        public void TranslateName()
        {
            if (!string.IsNullOrEmpty(stringResourceTag))
            {
                string tagTemplate = "ForwardProfile - Needs Translation";
                name = tagTemplate;
            }

            if (busyExternalDestination != null) busyExternalDestination.TranslateName();
            if (busyInternalDestination != null) busyInternalDestination.TranslateName();
            if (naExternalDestination != null) naExternalDestination.TranslateName();
            if (naInternalDestination != null) naInternalDestination.TranslateName();
            if (unconditionalDestination != null) unconditionalDestination.TranslateName();
            // no translation of the policy name which is user supplied
        }

        #region ISerializable Members

        /// <summary>
        /// These keys must match the ones read back in the serialization constructor; the read
        /// order there differs, which has no effect because lookups go by key.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("stringResourceTag", stringResourceTag);
            info.AddValue("name", name);
            info.AddValue("dnd", doNotDisturb);
            info.AddValue("autoAnswer", autoAnswer);
            info.AddValue("lineForwardInfo", lineForwardInfo);
            info.AddValue("unconditionalDestination", unconditionalDestination);
            info.AddValue("naExternalDestination", naExternalDestination);
            info.AddValue("naInternalDestination", naInternalDestination);
            info.AddValue("busyExternalDestination", busyExternalDestination);
            info.AddValue("busyInternalDestination", busyInternalDestination);
            info.AddValue("policiesActive", policiesActive);
            info.AddValue("policies", policies);
        }

        protected ForwardProfile(SerializationInfo info, StreamingContext context)
            : this()
        {
            // each field is read separately so that missing fields do not prevent loading
            try
            {
                stringResourceTag = info.GetString("stringResourceTag");
            }
            catch (SerializationException)
            {
            }
            try
            {
                name = info.GetString("name");
            }
            catch (SerializationException)
            {
            }
            try
            {
                doNotDisturb = info.GetBoolean("dnd");
            }
            catch (SerializationException)
            {
            }
            try
            {
                autoAnswer = info.GetBoolean("autoAnswer");
            }
            catch (SerializationException) { }
            try
            {
                // GetValue followed by as yields null if the stored value is null or of another
                // type, which replaces the default set by this(); only an absent key keeps the
                // default.
                lineForwardInfo = info.GetValue("lineForwardInfo", typeof(LineForwardInfo)) as LineForwardInfo;
            }
            catch (SerializationException)
            {
            }
            try
            {
                unconditionalDestination = info.GetValue("unconditionalDestination", typeof(DestinationDEPRECATED)) as DestinationDEPRECATED;
            }
            catch (SerializationException)
            {
            }
            try
            {
                naExternalDestination = info.GetValue("naExternalDestination", typeof(DestinationDEPRECATED)) as DestinationDEPRECATED;
            }
            catch (SerializationException)
            {
            }
            try
            {
                naInternalDestination = info.GetValue("naInternalDestination", typeof(DestinationDEPRECATED)) as DestinationDEPRECATED;
            }
            catch (SerializationException)
            {
            }
            try
            {
                busyInternalDestination = info.GetValue("busyInternalDestination", typeof(DestinationDEPRECATED)) as DestinationDEPRECATED;
            }
            catch (SerializationException)
            {
            }
            try
            {
                busyExternalDestination = info.GetValue("busyExternalDestination", typeof(DestinationDEPRECATED)) as DestinationDEPRECATED;
            }
            catch (SerializationException)
            {
            }
            try
            {
                policiesActive = info.GetBoolean("policiesActive");
            }
            catch (SerializationException)
            {
            }
            try
            {
                policies = info.GetValue("policies", typeof(PolicyList)) as PolicyList;
            }
            catch (SerializationException)
            {
            }
        }

        #endregion

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Copies source into this profile in place, keeping this profile's own LineForwardInfo
        /// object and updating only its State and Rings. Destinations and the policy list are
        /// shared with source, not copied. StringResourceTag is set before Name, so a tag survives
        /// only when source.Name equals the fixed text the tag setter writes. Example: tag "X" with
        /// name "Home" ends as name "Home" and an empty tag.
        /// </summary>
        public void RevertFrom(ForwardProfile source)
        {
            StringResourceTag = source.StringResourceTag;
            Name = source.Name;
            DND = source.DND;
            AutoAnswer = source.AutoAnswer;
            BusyInternalDestination = source.BusyInternalDestination;
            BusyExternalDestination = source.BusyExternalDestination;
            NaInternalDestination = source.NaInternalDestination;
            NaExternalDestination = source.NaExternalDestination;
            UnconditionalDestination = source.UnconditionalDestination;
            LineForwardInfo.State = source.LineForwardInfo.State;
            LineForwardInfo.Rings = source.LineForwardInfo.Rings;
            PoliciesActive = source.PoliciesActive;
            Policies = source.Policies;
        }

        /// <summary>
        /// Returns a new profile whose Policies are deep-copied through PolicyList.Copy and whose
        /// destinations are shared references. Its LineForwardInfo is a fresh object carrying only
        /// State and Rings, so its forward strings stay empty. Inside the nested initializer,
        /// LineForwardInfo refers to this profile's object, not the new one's. StringResourceTag is
        /// assigned before Name, so the same tag-clearing rule as in RevertFrom applies.
        /// </summary>
        public ForwardProfile GetCopy()
        {
            ForwardProfile fp = new ForwardProfile()
            {
                StringResourceTag = this.StringResourceTag,
                Name = this.Name,
                DND = this.DND,
                BusyInternalDestination = this.BusyInternalDestination,
                BusyExternalDestination = this.BusyExternalDestination,
                NaInternalDestination = this.NaInternalDestination,
                NaExternalDestination = this.NaExternalDestination,
                UnconditionalDestination = this.UnconditionalDestination,
                LineForwardInfo = new LineForwardInfo()
                {
                    State = LineForwardInfo.State,
                    Rings = LineForwardInfo.Rings
                }
            };
            fp.AutoAnswer = this.AutoAnswer;
            fp.PoliciesActive = this.PoliciesActive;
            fp.Policies = Policies.Copy();
            return fp;
        }

        public override int GetHashCode()
        {
            // XORs the hash of name with that of lineForwardInfo; both must be non-null, or this
            // throws NullReferenceException.
            return name.GetHashCode() ^ lineForwardInfo.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is ForwardProfile))
            {
                return false;
            }

            ForwardProfile fp = (ForwardProfile)obj;
            // Of LineForwardInfo, only State takes part, so two profiles that differ only in Rings
            // or in the forward strings compare equal. Destinations use their own Equals, and
            // policies are compared element by element in order. StringResourceTag and Name must
            // be non-null on this profile, or the call throws.
            if (
                this.StringResourceTag.Equals(fp.StringResourceTag) &&
                this.Name.Equals(fp.Name) &&
                this.BusyInternalDestination.Equals(fp.BusyInternalDestination) &&
                this.BusyExternalDestination.Equals(fp.BusyExternalDestination) &&
                this.NaInternalDestination.Equals(fp.NaInternalDestination) &&
                this.NaExternalDestination.Equals(fp.NaExternalDestination) &&
                this.UnconditionalDestination.Equals(fp.UnconditionalDestination) &&
                this.LineForwardInfo.State == fp.LineForwardInfo.State &&
                this.DND == fp.DND &&
                this.AutoAnswer == fp.AutoAnswer &&
                this.PoliciesActive == fp.PoliciesActive &&
                this.Policies.CopyIsEqual(fp.Policies))
            {
                return true;
            }
            return false;
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Orders by Name using the culture-sensitive string.CompareTo; an argument that is not
            // a ForwardProfile throws InvalidCastException at the cast.
            return this.Name.CompareTo(((ForwardProfile)obj).Name);
        }

        #endregion
    }
    #endregion

    #region ProfileDEPRECATED List
    [Serializable]
    public class ForwardProfileList : ArrayList
    {
        #region Constructors
        public ForwardProfileList()
        {
        }

        public ForwardProfileList(ICollection c)
            : base(c)
        {
        }
        #endregion

        public ForwardProfile GetProfileWithName(string name)
        {
            // Returns the first profile whose Name matches exactly and case-sensitively, or null
            // when none does.
            foreach (ForwardProfile fp in this)
            {
                if (fp.Name.Equals(name))
                {
                    return fp;
                }
            }
            return null;
        }

        //! Useful for checking for duplicate profile names
        public int CountProfilesWithName(string name)
        {
            int count = 0;
            // Both sides are lowered with the current culture, so "Home" and "HOME" both count; a
            // null name throws here.
            string copy = name.ToLower();
            foreach (ForwardProfile profile in this)
            {
                if (profile.Name.ToLower().Equals(copy))
                {
                    ++count;
                }
            }
            return count;
        }

        public ForwardProfileList Copy()
        {
            // Each profile is copied through ForwardProfile.GetCopy, so every copy has the reduced
            // LineForwardInfo and the shared destinations that GetCopy produces.
            ForwardProfileList copy = new ForwardProfileList();
            foreach (ForwardProfile profile in this)
            {
                copy.Add(profile.GetCopy());
            }
            return copy;
        }

        /// <summary>
        /// Calls ForwardProfile.Equals element by element in list order; the same profiles in
        /// another order compare unequal.
        /// </summary>
        public bool CopyIsEqual(ForwardProfileList copy)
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
    #endregion

    #region CallForwardingProfilesInfo

    [Serializable]
    public class CallForwardingProfilesInfo : ISerializable
    {
        /// <summary>
        /// Code outside this assembly cannot call this constructor; the two list fields still get
        /// their initializers.
        /// </summary>
        internal CallForwardingProfilesInfo() { }

        #region ISerializable Members

        /// <summary>
        /// Keys must match the serialization constructor; each profile inside the list serializes
        /// through ForwardProfile.GetObjectData.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ActiveProfile", ActiveProfile);
            info.AddValue("DefaultDestination", defaultDestination);
            info.AddValue("ForwardProfileList", forwardProfileList);
            info.AddValue("DestinationsListDEPRECATED", destinations);
        }

        /// <summary>
        /// Field initializers run before this body, so a missing ForwardProfileList or
        /// DestinationsListDEPRECATED entry leaves an empty list, while a missing ActiveProfile or
        /// DefaultDestination stays null.
        /// </summary>
        protected CallForwardingProfilesInfo(SerializationInfo info, StreamingContext context)
        {
            try
            {
                ActiveProfile = info.GetValue("ActiveProfile", typeof(ForwardProfile)) as ForwardProfile;
            }
            catch (SerializationException) { }
            try
            {
                defaultDestination = info.GetValue("DefaultDestination", typeof(DestinationDEPRECATED)) as DestinationDEPRECATED;
            }
            catch (SerializationException) { }
            try
            {
                forwardProfileList = info.GetValue("ForwardProfileList", typeof(ForwardProfileList)) as ForwardProfileList;
            }
            catch (SerializationException) { }
            try
            {
                destinations = info.GetValue("DestinationsListDEPRECATED", typeof(DestinationsListDEPRECATED)) as DestinationsListDEPRECATED;
            }
            catch (SerializationException) { }
        }

        #endregion

        private ForwardProfile activeProfile;

        public ForwardProfile ActiveProfile
        {
            get { return activeProfile; }
            set { activeProfile = value; }
        }

        private DestinationDEPRECATED defaultDestination;
        public DestinationDEPRECATED DefaultDestination
        {
            get { return defaultDestination; }
            set { defaultDestination = value; }
        }
        
        private ForwardProfileList forwardProfileList = new ForwardProfileList();

        public ForwardProfileList ForwardProfileList
        {
            get { return forwardProfileList; }
            set { forwardProfileList = value; }
        }
        
        private DestinationsListDEPRECATED destinations = new DestinationsListDEPRECATED();


        public DestinationsListDEPRECATED Destinations
        {
            get { return destinations; }
            set { destinations = value; }
        }

    }


    #endregion


}
