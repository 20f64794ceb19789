/*
 * Static factory that lets code outside this assembly create the internal Act types. It can create
 * a PIM source around a given service provider, and address book, calendar and schedule items. The
 * private constructor prevents instances. Each method hands its arguments to the matching
 * constructor.
 */
using System;
using Elderix.Communicator.Models;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
    /// <summary>
    /// Summary description for TestFacility.
    /// </summary>
    public sealed class TestFacility
    {
        private TestFacility()
        {

        }

        public static IPIMSource CreateSource(IActServiceProvider service)
        {
            // This constructor first runs the parameterless one, which subscribes to
            // Tools.ActUpdateContacts and creates an ActServiceProvider, then replaces that
            // provider with service.
            return new PIMSource(service);
        }

        public static IAddressBookItem CreateAddressBookItem(string firstName, string lastName, string company, string id, IPhone[] phones, IEmail[] emails, IContactPresence[] messengers, IFolder parent)
        {
            // Passes String.Empty and DateTime.MinValue for the two constructor arguments this
            // factory does not take.
            return new AddressBookItem(firstName, String.Empty, lastName, company, id, DateTime.MinValue, phones, emails, messengers, parent);
        }

        public static ICalendarItem CreateCalendarItem(IFolder parent, string subject, string content, DateTime date, bool exists, string id, IEmail[] recipients, IEmail organizer)
        {
            return new CalendarItem(parent, subject, content, date, exists, id, recipients, organizer);
        }

        public static IScheduleItem CreateScheduleItem(IFolder parent, string subject, string content, DateTime date, bool exists, string id, IEmail[] recipients)
        {
            return new ScheduleItem(parent, subject, content, date, exists, id, recipients);
        }
    }//class
}
