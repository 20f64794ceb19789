/*
 * Backs a window for editing a phone's button configuration. The constructor wires up the contact
 * search and pages the buttons through a UIListPager. It also adds empty read-only buttons
 * according to the phone model. Assigning PhoneConfiguration subscribes weakly to each button's
 * IsDirty, so the window's IsDirty tells whether any button has changed. Cancel, Save and Apply
 * hand the phone connection service work to the thread pool. Cancel and Save also unsubscribe and
 * close the window, while Apply reloads the configuration on the UI thread. For a speed-dial
 * button, the search box text is the button's number.
 */
using Common.Logging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.Collections;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Models;
using GalaSoft.MvvmLight.Command;
using Elderix.Phone.Programming;
using SyriFen.YA3.Services.PhoneConnectionService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Elderix.Communicator.Views.ViewModels
{
    internal class PhoneConfigurationWindowViewModel : WindowViewModel, IWeakEventListener
    {
        private readonly ILog logger = LogManager.GetLogger<ConsoleWindowViewModel>();

        private IPhoneConnectionService phoneConnectionService;
        private IList<ButtonConfiguration> readOnlyButtons;
        private UIListPager buttonsPager;
        private PhoneConfiguration phoneConfiguration;
        private ThreadSafeObservableCollection<Function> supportedFunctions;
        private ContactSearchViewModel searchViewModel;
        private bool isDirty;
        private ICommand cancelCommand;
        private ICommand saveCommand;
        private ICommand applyCommand;
        private ICommand itemSelectedCommand;
        private ButtonConfiguration selectedButton;

        public PhoneConfigurationWindowViewModel(IPhoneConnectionService phoneConnectionService, ContactSearchViewModel searchViewModel, PhoneConfiguration phoneConfiguration)
        {
            this.phoneConnectionService = phoneConnectionService;
            this.SearchViewModel = searchViewModel;
            // The search is set to fill in a number instead of dialing. ItemSelected reads
            // FilterText right after a selection and copies it to the selected button.
            this.searchViewModel.SeparateResultsOnNumber = true;
            this.searchViewModel.DialOnSelection = false;
            this.searchViewModel.FillNumberOnSelection = true;

            // The setter subscribes to the buttons and may set SelectedButton, whose setter writes
            // searchViewModel.FilterText. That is why SearchViewModel is assigned first.
            this.PhoneConfiguration = phoneConfiguration;

            this.ReadOnlyButtons = new List<ButtonConfiguration>();

            this.ButtonsPager = new UIListPager();
            this.ButtonsPager.ItemsSource = this.PhoneConfiguration.ButtonConfigurations;

            // With no model, the page size and read-only buttons keep their defaults and IsDirty
            // is not computed.
            if (phoneConfiguration.Model == null)
            {
                return;
            }

            // For example, 5 keys per column and 2 columns per page give 10 buttons per page.
            this.ButtonsPager.PageSize = phoneConfiguration.Model.KeysPerColumn * phoneConfiguration.Model.ColumnsPerPage;

            // Adds one empty ButtonConfiguration per read-only row in each column. For example, 2
            // columns with 1 read-only row give 2 entries.
            for (int column = 0; column < phoneConfiguration.Model.ColumnsPerPage; column++)
            {
                for (int row = 0; row < phoneConfiguration.Model.ReadOnlyRows; row++)
                {
                    this.ReadOnlyButtons.Add(new ButtonConfiguration());
                }
            }

            // The window starts dirty if the loaded configuration already holds changed buttons.
            this.IsDirty = this.HasAnyButtonChanged();
        }

        public IList<ButtonConfiguration> ReadOnlyButtons
        {
            get
            {
                return this.readOnlyButtons;
            }

            set
            {
                if (this.readOnlyButtons == value)
                {
                    return;
                }

                this.readOnlyButtons = value;
                this.RaisePropertyChanged("ReadOnlyButtons");
            }
        }

        public UIListPager ButtonsPager
        {
            get
            {
                return this.buttonsPager;
            }

            set
            {
                if (this.buttonsPager != value)
                {
                    this.buttonsPager = value;
                    this.RaisePropertyChanged("ButtonsPager");
                }
            }
        }

        public PhoneConfiguration PhoneConfiguration
        {
            get
            {
                return this.phoneConfiguration;
            }

            set
            {
                if (this.phoneConfiguration != value)
                {
                    this.phoneConfiguration = value;
                    // SupportedFunctions is refreshed before PhoneConfiguration is raised, so
                    // bindings see the new function list together with the new configuration.
                    this.SupportedFunctions = this.phoneConfiguration.SupportedFunctions;
                    this.RaisePropertyChanged("PhoneConfiguration");
                    foreach (var button in this.phoneConfiguration.ButtonConfigurations)
                    {
                        // A weak listener filtered to IsDirty, so the buttons do not keep this
                        // view model alive. RemoveListeners undoes these subscriptions for the
                        // current configuration.
                        PropertyChangedEventManager.AddListener(button, this, "IsDirty");

                        // The first line key is selected only when no button is selected yet.
                        // Apply clears SelectedButton before reassigning so this default can
                        // apply.
                        if (button.IsLineKey && this.SelectedButton == null)
                        {
                            this.SelectedButton = button;
                        }
                    }
                }
            }
        }

        public List<Function> LineTypeFunctions
        {
            get
            {
                return PhoneConfiguration.LineTypeFunctions;
            }
        }

        public ThreadSafeObservableCollection<Function> SupportedFunctions
        {
            get
            {
                return this.supportedFunctions;
            }

            set
            {
                if (this.supportedFunctions == value)
                {
                    return;
                }

                this.supportedFunctions = value;
                this.RaisePropertyChanged("SupportedFunctions");
            }
        }

        public ContactSearchViewModel SearchViewModel
        {
            get
            {
                return this.searchViewModel;
            }

            set
            {
                if (this.searchViewModel != value)
                {
                    this.searchViewModel = value;
                    this.RaisePropertyChanged("SearchViewModel");
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }

            set
            {
                if (this.isDirty != value)
                {
                    this.isDirty = value;
                    this.RaisePropertyChanged("IsDirty");
                }
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    this.cancelCommand = new RelayCommand(() => { this.Cancel(); });
                }

                return this.cancelCommand;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (this.saveCommand == null)
                {
                    this.saveCommand = new RelayCommand(() => { this.Save(); });
                }

                return this.saveCommand;
            }
        }

        public ICommand ApplyCommand
        {
            get
            {
                if (this.applyCommand == null)
                {
                    this.applyCommand = new RelayCommand(() => { this.Apply(); });
                }

                return this.applyCommand;
            }
        }

        /// <summary>
        /// Per IWeakEventListener, true means the event was handled. Events from any other manager
        /// are logged and return false.
        /// </summary>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                this.HandlePropertyChanged(sender, e as PropertyChangedEventArgs);
                return true;
            }

            this.logger.ErrorFormat("Crashing in PhoneConfigurationWindowViewModel.ReceiveWeakEvent ({0},{1})", managerType.Name, sender.GetType().Name);

            return false;
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty or null name means all properties changed, so that case also triggers a
            // recheck.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IsDirty")
            {
                this.IsDirty = this.HasAnyButtonChanged();
            }
        }

        private bool HasAnyButtonChanged()
        {
            // All buttons are rescanned instead of only the sender. The flag therefore clears only
            // when no button is still dirty.
            IList<ButtonConfiguration> dirtyButtons = this.PhoneConfiguration.ButtonConfigurations.ThreadSafeWhere(b => b.IsDirty).ToList();
            return dirtyButtons != null && dirtyButtons.Any();
        }

        private void RemoveListeners()
        {
            foreach (var button in this.phoneConfiguration.ButtonConfigurations)
            {
                PropertyChangedEventManager.RemoveListener(button, this, "IsDirty");
            }
        }

        private void Cancel()
        {
            // The revert runs in the background and the close request is raised at once, without
            // waiting for it.
            ThreadPool.QueueUserWorkItem(o => { this.phoneConnectionService.RevertChangedButtons(this.phoneConfiguration); });
            RaiseCloseRequest(false);
            RemoveListeners();
        }

        private void Save()
        {
            // A speed-dial number typed in the search box is written back to the button before the
            // configuration is sent.
            if (this.selectedButton != null && this.selectedButton.IsSpeedDial)
            {
                this.selectedButton.Number = this.SearchViewModel.FilterText;
            }

            // The window closes only if the send reports no error. The RemoveListeners call below
            // runs at once on the calling thread, before the background send finishes.
            ThreadPool.QueueUserWorkItem(o =>
            {
                bool hasError;
                this.phoneConnectionService.DoSetPhoneConfigurationByExtension(this.phoneConfiguration, out hasError);
                
                if (!hasError)
                {
                    // The callback runs on a pool thread, so the close request is marshalled to
                    // the UI dispatcher.
                    DispatcherHelper.UIDispatcher.Invoke(() => RaiseCloseRequest(true));
                }
            });
            
            RemoveListeners();
        }

        private void Apply()
        {
            if (this.selectedButton != null && this.selectedButton.IsSpeedDial)
            {
                this.selectedButton.Number = this.SearchViewModel.FilterText;
            }

            ThreadPool.QueueUserWorkItem(o =>
            {
                bool hasError;
                this.phoneConnectionService.DoSetPhoneConfigurationByExtension(this.phoneConfiguration, out hasError);

                if (!hasError)
                {
                    // After a successful apply, the configuration is reloaded and assigned through
                    // the setter on the UI thread, which subscribes to the new buttons. The key at
                    // the same position in the new configuration becomes the selected one.
                    DispatcherHelper.UIDispatcher.Invoke(() =>
                    {
                        // Records the position, not the object, because the reloaded configuration
                        // has new button instances. If the third button was selected, index 2 is
                        // reselected. If the new list is shorter, ElementAtOrDefault gives null
                        // and the setter's default choice stays.
                        int selectedIndex = this.selectedButton == null ? -1 : this.phoneConfiguration.ButtonConfigurations.ToList().IndexOf(this.selectedButton);
                        this.SelectedButton = null;
                        this.PhoneConfiguration = this.phoneConnectionService.GetPhoneConfigurationByExtension(this.phoneConfiguration.Extension);
                        if (selectedIndex >= 0)
                        {
                            ButtonConfiguration reloadedButton = this.phoneConfiguration.ButtonConfigurations.ElementAtOrDefault(selectedIndex);
                            if (reloadedButton != null)
                            {
                                this.SelectedButton = reloadedButton;
                            }
                        }
                    });
                }
            });            
        }

        public ICommand ItemSelectedCommand
        {
            get
            {
                if (this.itemSelectedCommand == null)
                {
                    // The command parameter is the index of the chosen search result, passed on to
                    // the search view model.
                    this.itemSelectedCommand = new RelayCommand<int>(this.ItemSelected);
                }
                
                return this.itemSelectedCommand;
            }
        }

        private void ItemSelected(int index)
        {
            // The search view model handles the selection first, which updates FilterText and
            // SelectedContact. The contact and label are copied only when a contact was resolved,
            // and the number is always copied.
            this.SearchViewModel.ItemSelectedCommand.Execute(index);
            string number = this.SearchViewModel.FilterText;
            IContact selectedContact = this.SearchViewModel.SelectedContact;
            if (this.selectedButton != null)
            {
                if (selectedContact != null)
                {
                    this.selectedButton.ResolvedContact = selectedContact;
                    this.selectedButton.Label = ContactViewModelBase.GetDisplayName(selectedContact);
                }

                this.selectedButton.Number = number;
            }
        }

        public ButtonConfiguration SelectedButton
        {
            get
            {
                return this.selectedButton;
            }

            set
            {
                if (this.selectedButton == value)
                {
                    return;
                }

                this.selectedButton = value;
                // For no button or a non-speed-dial button the search box is cleared. A speed-dial
                // button loads its number into the search box and cancels any pending search
                // selection.
                if (this.selectedButton == null || !this.selectedButton.IsSpeedDial)
                {
                    this.searchViewModel.FilterText = string.Empty;
                }
                else
                {
                    this.searchViewModel.FilterText = this.selectedButton.Number;
                    this.searchViewModel.CancelSelection();
                }

                this.RaisePropertyChanged("SelectedButton");
            }
        }
    }
}
