using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elderix.Communicator.Models;
using Newtonsoft.Json;
using SyriFen.Search.Engine;

namespace SyriFen.Search.PIMSearch
{
    /// <summary>
    /// A PIM's contacts as documents for the PIM index: each contact is one document whose
    /// "Phone" field holds its numbers as digits, and whose stored info gives the contact back
    /// as a PIMContact when a search finds it.
    /// </summary>
    public abstract class PIMDataSource : IDataSource
    {
        private IContact current;

        /// <summary>The next contact of the PIM, or null at the end.</summary>
        public abstract IContact GetNextContact();

        /// <summary>The PIM's own id of a contact, used to show it in the PIM.</summary>
        protected abstract string GetPimID(IContact contact);

        /// <summary>Shows the contact with this PIM id in its PIM.</summary>
        public abstract void ShowContact(string pimID);

        public virtual bool Init()
        {
            return true;
        }

        public virtual bool InitSTA(string[] folders)
        {
            return Init();
        }

        bool IDataSource.Init(string[] folders)
        {
            return Init();
        }

        public virtual void Close()
        {
        }

        public virtual bool AllowConcurrentAccess
        {
            get { return true; }
        }

        public string DocName
        {
            get { return GetPimID(current); }
        }

        public string DocDisplayName
        {
            get { return (current.FirstName + " " + current.LastName).Trim(); }
        }

        public DateTime DocModifiedDate
        {
            get { return DateTime.Now; }
        }

        public DateTime DocCreatedDate
        {
            get { return DateTime.Now; }
        }

        public string DocText
        {
            get { return string.Join(" ", current.FirstName, current.LastName, current.CompanyName); }
        }

        public string DocFields
        {
            get
            {
                var info = new PIMContactInfo
                {
                    FirstName = current.FirstName,
                    LastName = current.LastName,
                    CompanyName = current.CompanyName,
                    Phones = current.Phones.Select(p => p.Number).ToArray()
                };
                var fields = new StringBuilder();
                fields.Append("Phone").Append('\0').Append(string.Join(" ", info.Phones.Select(Digits))).Append('\0');
                fields.Append("Info").Append('\0').Append(JsonConvert.SerializeObject(info)).Append('\0').Append('\0');
                return fields.ToString();
            }
        }

        public int GetNextDoc()
        {
            current = GetNextContact();
            return current != null ? 0 : -1;
        }

        public virtual int Rewind()
        {
            return 0;
        }

        /// <summary>The contact a search found, rebuilt from the info stored with it.</summary>
        public object GetDocumentFromID(string docName, string info)
        {
            if (info == null) return null;
            var stored = JsonConvert.DeserializeObject<PIMContactInfo>(info);
            var contact = new PIMContact { PimID = docName, FirstName = stored.FirstName, LastName = stored.LastName, CompanyName = stored.CompanyName };
            foreach (string number in stored.Phones)
                contact.Phones.Add(new Phone { Number = number });
            return contact;
        }

        public object AssociateDocumentToItem(object doc, object item, int score)
        {
            return doc;
        }

        private static string Digits(string number)
        {
            return new string((number ?? string.Empty).Where(char.IsDigit).ToArray());
        }

        private class PIMContactInfo
        {
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string CompanyName { get; set; }
            public string[] Phones { get; set; }
        }
    }

    /// <summary>A contact found in the PIM index. Its ID is "-1": it is known by its PimID.</summary>
    public class PIMContact : Contact
    {
        public PIMContact()
        {
            ID = "-1";
            ContactType = ContactType.PIM;
        }

        public string PimID { get; set; }
    }

    /// <summary>
    /// Searches the PIM index for a phone number, in digits; a leading '*' finds the numbers
    /// that end with the rest.
    /// </summary>
    public class PIMFilter : ISearchFilter
    {
        public string PhoneNumber { get; set; }

        public string SearchString
        {
            get { return "Phone:" + (PhoneNumber ?? string.Empty).Replace(" ", "\\ "); }
        }

        public uint[] InclusionRules
        {
            get { return new uint[0]; }
        }

        public bool Ascending
        {
            get { return false; }
        }

        public bool IsInternalNumber
        {
            get { return false; }
        }

        public bool AssociateResults
        {
            get { return false; }
        }

        public object SearchItem
        {
            get { return PhoneNumber; }
        }

        public SearchType SearchType
        {
            get { return SearchType.Field; }
        }
    }
}
