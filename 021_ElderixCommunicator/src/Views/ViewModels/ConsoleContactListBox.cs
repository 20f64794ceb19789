/*
 * A ListBox subclass that keeps a bound list in step with the items whose containers WPF
 * generates, and runs optional bound commands as each container is prepared or cleared. Item-level
 * handlers record where the left button was pressed and compare later mouse moves against the
 * system drag thresholds. They also accept dropped IDeviceCall data. When an item's context menu
 * opens and the DataContext view model's current group is Personal, the menu is rebuilt with a
 * localized Delete entry bound to DeleteContact and the current selection. A filter notification
 * selects the first item, then re-raises SelectionFiltered to subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Elderix.Communicator.Models;
using Elderix.Communicator.Views.ViewModels;
using SyriFen.Library;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// A contact list box which deals with drag drop
    /// </summary>
    public class ConsoleContactListBox : ListBox
    {
        private bool IsDragging;
        /// <summary>
        /// Set by the left-button press handler; the mouse-move handler checks for a drag only
        /// after this is true.
        /// </summary>
        private bool candrag = false;
        /// <summary>
        /// Press position taken from GetPosition(null), so the press and later moves are measured
        /// in the same root-relative coordinates.
        /// </summary>
        private Point _startPoint;
        /// <summary>
        /// Looked up from the ListboxMenuItem resource when the template is applied.
        /// </summary>
        private Style menuStyle;
        /// <summary>
        /// Backing field for DeleteContact, filled by the constructor.
        /// </summary>
        private ICommand _deleteContact;

        /// <summary>
        /// Defaults to false; the public IsQuickLaunch wrapper reads and writes it through GetValue
        /// and SetValue.
        /// </summary>
        private static readonly DependencyProperty IsQuickLaunchProperty = DependencyProperty.Register(
            "IsQuickLaunch", typeof(bool), typeof(ConsoleContactListBox), new UIPropertyMetadata(false));

        public ConsoleWindowViewModel CWVM { get; set; }        

        private TextBox searchBox;
        /// <summary>
        /// Search Box
        /// </summary>
        public TextBox SearchBox
        {
            get { return searchBox; }
            set
            {
                searchBox = value;              
            }
        }

        public bool IsQuickLaunch
        {
            get { return (bool)GetValue(IsQuickLaunchProperty); }
            set { SetValue(IsQuickLaunchProperty, value); }
        }

        public delegate void OnSelectionFiltered(object sender, EventArgs args);
        /// <summary>
        /// Raised after a filter notification, once the first remaining item has been selected.
        /// </summary>
        public event OnSelectionFiltered SelectionFiltered;

        /// <summary>
        /// Default constructor. Sets up commands.
        /// </summary>
        public ConsoleContactListBox()
        {
            // The generic RelayCommand receives the IList passed as CommandParameter; the context
            // menu's Delete entry passes SelectedItems.
            DeleteContact = new GalaSoft.MvvmLight.Command.RelayCommand<System.Collections.IList>(DeleteContact_Executed);
        }

        /// <summary>
        /// The command which deletes the selected contacts.
        /// </summary>
        public ICommand DeleteContact
        {
            get { return _deleteContact; }
            set { _deleteContact = value; }
        }

        public void DeleteContact_Executed(object parameter)
        {
        }

        /// <summary>
        /// Optional command run with the data item each time its container is cleared, if
        /// CanExecute allows it.
        /// </summary>
        public ICommand ClearContainerCommand
        {
            get { return GetValue(ClearContainerCommandProperty) as ICommand; }
            set { SetValue(ClearContainerCommandProperty, value); }
        }

        public static readonly DependencyProperty ClearContainerCommandProperty = DependencyProperty.Register(
            "ClearContainerCommand",
            typeof(ICommand),
            typeof(ConsoleContactListBox),
            new PropertyMetadata(null));

        /// <summary>
        /// Optional command run with the data item each time a container is prepared for it, if
        /// CanExecute allows it.
        /// </summary>
        public ICommand PrepareContainerCommand
        {
            get { return GetValue(PrepareContainerCommandProperty) as ICommand; }
            set { SetValue(PrepareContainerCommandProperty, value); }
        }

        public static readonly DependencyProperty PrepareContainerCommandProperty = DependencyProperty.Register(
            "PrepareContainerCommand",
            typeof(ICommand),
            typeof(ConsoleContactListBox),
            new PropertyMetadata(null));

        /// <summary>
        /// When bound, items are appended as their containers are prepared and removed as
        /// containers are cleared, so the list holds the items that currently have containers; an
        /// item prepared twice appears twice until it is cleared twice, since Remove drops one
        /// occurrence.
        /// </summary>
        public IList ContainerItems
        {
            get { return GetValue(ContainerItemsProperty) as IList; }
            set { SetValue(ContainerItemsProperty, value); }
        }

        public static readonly DependencyProperty ContainerItemsProperty = DependencyProperty.Register(
            "ContainerItems",
            typeof(IList),
            typeof(ConsoleContactListBox),
            new FrameworkPropertyMetadata(null));

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            // The base cleanup runs first, then the item leaves ContainerItems, then the command
            // runs; a null command or a false CanExecute skips only the last step.
            base.ClearContainerForItemOverride(element, item);

            if (ContainerItems != null)
            {
                ContainerItems.Remove(item);
            }
            if ((ClearContainerCommand != null) && ClearContainerCommand.CanExecute(item))
            {
                ClearContainerCommand.Execute(item);
            }
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            // Same order as the clear path: base preparation, then the item is appended, then the
            // command runs if present and executable.
            base.PrepareContainerForItemOverride(element, item);

            if (ContainerItems != null)
            {
                ContainerItems.Add(item);
            }
            if ((PrepareContainerCommand != null) && PrepareContainerCommand.CanExecute(item))
            {
                PrepareContainerCommand.Execute(item);
            }
        }

        /// <summary>
        /// Handles dragging of calls.
        /// </summary>
        private void lbi_PreviewDragOver(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Handles dragging of calls.
        /// </summary>
        private void lbi_DragEnter(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Handles dragging of calls.
        /// </summary>
        private void lbi_Drop(object sender, DragEventArgs e)
        {
            if (sender is ListBoxItem)
            {
                // GetData yields null when the drag carries no IDeviceCall format, and the null
                // check stops handling there.
                IDeviceCall call = (IDeviceCall)e.Data.GetData(typeof(IDeviceCall));
                if (call != null)
                {
                    object parameter = null;

                    ICommand command = null;
                    if (command != null)
                    {
                        command.Execute(parameter);
                    }
                }
            }
            // Marks every drop handled, even when the sender is not a ListBoxItem, so the event
            // stops routing.
            e.Handled = true;
        }

        /// <summary>
        /// Handles dragging of calls.
        /// </summary>
        private void lbi_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            candrag = true;
            // Stored for the move handler, which measures drag distance from this point.
            _startPoint = e.GetPosition(null);
        }

        /// <summary>
        /// Called to populate the context menu.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // FindResource throws when no ListboxMenuItem resource is found up the tree, so that
            // key must exist wherever this control is templated.
            menuStyle = (Style)FindResource("ListboxMenuItem");
        }

        /// <summary>
        /// Generates the context menu on activation.
        /// </summary>
        private void ConsoleWindow_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ListBoxItem lbi = sender as ListBoxItem;
            if (lbi != null)
            {
                // Emptying the item's menu first keeps repeated openings from stacking Delete
                // entries.
                lbi.ContextMenu.Items.Clear();
            }
            // The DataContext must be a ConsoleWindowViewModel; any other non-null type makes this
            // cast throw.
            ConsoleWindowViewModel cwvm = (ConsoleWindowViewModel)DataContext;
            // Only Personal groups get the Delete entry; other group types leave the menu as
            // cleared.
            if (cwvm.CurrentContactGroup.ContactGroup.GroupType == GroupType.Personal)
            {
                string ADD_TO_PERSONAL_CONTACTS = LocalizationHelper.FindString("ContactContextMenuItemAddToPersonalContacts");
                foreach (Object o in lbi.ContextMenu.Items)
                {
                    MenuItem menuItem = o as MenuItem;
                    // Matching is by localized header text, so the header must equal the resource
                    // string exactly.
                    if (menuItem != null &&
                        menuItem.Header.ToString() == ADD_TO_PERSONAL_CONTACTS)
                    {
                        if (lbi != null)
                        {
                            lbi.ContextMenu.Items.Remove(menuItem);
                        }
                        // Leaving the loop right after Remove matters, because continuing a
                        // foreach over a collection that was just changed throws.
                        break;
                    }
                }

                // Delete
                MenuItem deleteItem = new MenuItem();
                deleteItem.Header = LocalizationHelper.FindString("ContactContextMenuItemDelete");
                deleteItem.Command = DeleteContact;
                // The parameter is the whole multi-selection, not only the right-clicked item.
                deleteItem.CommandParameter = SelectedItems;
                if (lbi != null)
                {
                    lbi.ContextMenu.Items.Add(deleteItem);
                }
            }
        }

        private void ExtendedTreeViewItem_PreviewMouseRightButtonDown(object sender, MouseEventArgs e)
        {
            ListBoxItem treeViewItem = sender as ListBoxItem;
            // Selects the right-clicked container before its menu opens; a sender that is not a
            // ListBoxItem sets the selection to null.
            this.SelectedItem = treeViewItem;
        }

        private void ExtendedTreeViewItem_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Checks only while the left button is down, no drag is flagged and a press was
            // recorded.
            if (e.LeftButton == MouseButtonState.Pressed && IsDragging == false && candrag)
            {
                Point position = e.GetPosition(null);
                // Either axis can pass its threshold: with a horizontal minimum of 4, a move from
                // (10,10) to (15,11) gives an X change of 5 and counts.
                if (Math.Abs(position.X - _startPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(position.Y - _startPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    IsDragging = true;
                    IsDragging = false;
                }
            }
        }

        void TextSearchFilterSelectionFiltered(object sender, EventArgs args)
        {
            // The first item is selected before subscribers are told, so their handlers see that
            // selection; the original sender and args are forwarded.
            ForceSelection();
            if (SelectionFiltered != null)
            {
                SelectionFiltered(sender, args);
            }
        }

        private void ForceSelection()
        {
            // With no items, the current selection is left as it is.
            if (this.Items.Count > 0)
            {
                SelectedItem = this.Items[0];
            }
        }
    }
}
