/*
 * Builds four status pick lists for calendar-driven presence changes and keeps each selection
 * written into a shared CalendarSettings object. The constructor copies the supplied statuses into
 * four separate lists. It adds a "no change" entry (Id 0) to each list and a "previous status"
 * entry (Id -1) to the two exit lists. It then selects the entry whose Id matches each stored
 * setting. Each later selection goes through a setter that stores the chosen Id in the settings at
 * once, so there is no separate save step.
 */
using System.Linq;
using GalaSoft.MvvmLight;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using SyriFen.Library;

namespace Elderix.Communicator.Views.ViewModels
{
    public class CalendarStatusSelectorViewModel : ViewModelBase
    {
        private readonly CalendarSettings calendarSettings;
        /// <summary>
        /// Kept so FindStatus can fall back to the same instance that sits at index 0 of every
        /// list, which keeps the selection identical to a list item.
        /// </summary>
        private readonly Status noStatus;

        private Status selectedBusyStatus;
        private Status selectedExitBusyStatus;
        private Status selectedOutOfOfficeStatus;
        private Status selectedExitOutOfOfficeStatus;

        public CalendarStatusSelectorViewModel(ThreadSafeObservableCollection<Status> statusList,
            CalendarSettings calendarSettings)
        {
            this.calendarSettings = calendarSettings;

            // Offered only in the two exit lists, so an Id of -1 stored for busy or out-of-office
            // finds no match there and falls back to no change.
            var previousStatus = new Status(LocalizationHelper.FindString("CalendarConfigurationPreviousStatus"))
                {Id = -1};
            noStatus = new Status(LocalizationHelper.FindString("NoStatusChange")) {Id = 0};

            // Each list is its own copy, so the entries inserted here do not alter the caller's
            // statusList.
            BusyStatusList = new ThreadSafeObservableCollection<Status>(statusList);
            BusyStatusList.Insert(0, noStatus);

            ExitBusyStatusList = new ThreadSafeObservableCollection<Status>(statusList);
            ExitBusyStatusList.Insert(0, noStatus);
            ExitBusyStatusList.Insert(1, previousStatus);

            OutOfOfficeStatusList = new ThreadSafeObservableCollection<Status>(statusList);
            OutOfOfficeStatusList.Insert(0, noStatus);

            ExitOutOfOfficeStatusList = new ThreadSafeObservableCollection<Status>(statusList);
            ExitOutOfOfficeStatusList.Insert(0, noStatus);
            ExitOutOfOfficeStatusList.Insert(1, previousStatus);

            // Must run last, because it needs calendarSettings and all four lists. Every selected
            // field starts null and FindStatus never returns null, so each assignment here passes
            // the Equals check and writes its Id back. For example, a stored BusyStatusId of 7
            // with no status of Id 7 is rewritten to 0.
            SetSelectedStatuses();
        }


        public Status SelectedBusyStatus
        {
            get { return selectedBusyStatus; }
            set
            {
                if (!Equals(value, selectedBusyStatus))
                {
                    selectedBusyStatus = value;
                    calendarSettings.BusyStatusId = selectedBusyStatus.Id;
                    RaisePropertyChanged("SelectedBusyStatus");
                }
            }
        }

        public Status SelectedExitBusyStatus
        {
            get { return selectedExitBusyStatus; }
            set
            {
                if (!Equals(value, selectedExitBusyStatus))
                {
                    selectedExitBusyStatus = value;
                    calendarSettings.AfterBusyStatusId = selectedExitBusyStatus.Id;
                    RaisePropertyChanged("SelectedExitBusyStatus");
                }
            }
        }

        public Status SelectedOutOfOfficeStatus
        {
            get { return selectedOutOfOfficeStatus; }
            set
            {
                if (!Equals(value, selectedOutOfOfficeStatus))
                {
                    selectedOutOfOfficeStatus = value;
                    calendarSettings.OutOfOfficeStatusId = selectedOutOfOfficeStatus.Id;
                    RaisePropertyChanged("SelectedOutOfOfficeStatus");
                }
            }
        }

        public Status SelectedExitOutOfOfficeStatus
        {
            get { return selectedExitOutOfOfficeStatus; }
            set
            {
                if (!Equals(value, selectedExitOutOfOfficeStatus))
                {
                    selectedExitOutOfOfficeStatus = value;
                    calendarSettings.AfterOutOfOfficeStatusId = selectedExitOutOfOfficeStatus.Id;
                    RaisePropertyChanged("SelectedExitOutOfOfficeStatus");
                }
            }
        }

        public ThreadSafeObservableCollection<Status> BusyStatusList { get; private set; }

        public ThreadSafeObservableCollection<Status> ExitBusyStatusList { get; private set; }

        public ThreadSafeObservableCollection<Status> OutOfOfficeStatusList { get; private set; }

        public ThreadSafeObservableCollection<Status> ExitOutOfOfficeStatusList { get; private set; }

        /// <summary>
        /// Hides object.Equals(object, object) for Status arguments in this class. Two nulls are
        /// equal and one null is unequal; otherwise only the Ids are compared, so a different
        /// object with the same Id causes no update.
        /// </summary>
        private static bool Equals(Status first, Status second)
        {
            if (first == null || second == null)
            {
                return first == null && second == null;
            }

            return first.Id == second.Id;
        }

        /// <summary>
        /// Takes the first item with the Id, so noStatus at index 0 wins any tie on Id 0.
        /// </summary>
        private Status FindStatus(ThreadSafeObservableCollection<Status> statusList, long statusId)
        {
            Status returnStatus =
                statusList.Where(status => status.Id == statusId)
                    .FirstOrDefault();
            return returnStatus ?? noStatus;
        }

        private void SetSelectedStatuses()
        {
            SelectedBusyStatus = FindStatus(BusyStatusList, calendarSettings.BusyStatusId);
            SelectedExitBusyStatus = FindStatus(ExitBusyStatusList, calendarSettings.AfterBusyStatusId);
            SelectedOutOfOfficeStatus = FindStatus(OutOfOfficeStatusList, calendarSettings.OutOfOfficeStatusId);
            SelectedExitOutOfOfficeStatus = FindStatus(ExitOutOfOfficeStatusList,
                calendarSettings.AfterOutOfOfficeStatusId);
        }
    }
}
