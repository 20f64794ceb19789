/*
 * Holds contact information as an ordered key/value dictionary for the UC interface. Add writes
 * each pair into a Dictionary for lookup by key and into two parallel lists that keep insertion
 * order for index access.
 */
using Microsoft.Office.Uc;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Elderix.Communicator.OfficeIntegration
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(ContactInformationDictionary))]
    public class UCContactInformationDictionary : ContactInformationDictionary, IContactInformationDictionary
    {
        private Dictionary<ContactInformationType, object> dict;
        private List<ContactInformationType> m_keys;
        private List<object> m_values;

        public UCContactInformationDictionary()
        {
            dict = new Dictionary<ContactInformationType, object>();
            m_keys = new List<ContactInformationType>();
            m_values = new List<object>();
        }

        internal void Add(ContactInformationType cit, object o)
        {
            // dict.Add runs first and throws ArgumentException on a duplicate key before the lists
            // change, so the three stores stay aligned.
            dict.Add(cit, o);
            m_keys.Add(cit);
            m_values.Add(o);
        }

        #region IContactInformationDictionary Members

        public bool ContainsKey(ContactInformationType _key)
        {
            return dict.ContainsKey(_key);
        }

        public int Count
        {
            get { return dict.Count; }
        }

        public ContactInformationType GetKeyAt(int _index)
        {
            // The index follows insertion order; an out-of-range index throws
            // ArgumentOutOfRangeException.
            return m_keys[_index];
        }

        public object GetValueAt(int _index)
        {
            return m_values[_index];
        }

        public ContactInformationType[] Keys
        {
            // Returns a new array on each read, so callers cannot change the stored key list.
            get { return m_keys.ToArray(); }
        }

        public bool TryGetValue(ContactInformationType _key, out object _value)
        {
            return dict.TryGetValue(_key, out _value);
        }

        public object[] Values
        {
            get { return m_values.ToArray(); }
        }

        public object this[ContactInformationType _key]
        {
            // Throws KeyNotFoundException for a missing key; TryGetValue is the non-throwing path.
            get { return dict[_key]; }
        }

        #endregion
    }
}
