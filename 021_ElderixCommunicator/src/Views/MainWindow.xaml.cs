using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionContracts;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;
using Elderix.Windows.Behaviors;
using SyriFen.Telephony;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Implements a class representing the visual main Window of the application. 
    /// </summary>
    /// <remarks>
    /// This is the main view for the application and will show or hide
    /// the different visual child windows as required.
    /// </remarks>
    public partial class MainWindow : Window, IVisibilityModalDialog
    {

        #region Fields

        /// <summary>
        /// The routed event raised when the location of the window changes.
        /// </summary>
        public static readonly RoutedEvent LocationChangedEvent = EventManager.RegisterRoutedEvent(
            "LocationChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MainWindow));

        /// <summary>
        /// Get a logger reference for the MainWindow class
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<MainWindow>();

        /// <summary>
        /// The tear off window created by the current drag operation.
        /// </summary>
        private TearOffWindow newTearOffWindow;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the content provider drag source.
        /// </summary>
        /// <value>The content provider drag source.</value>
        public IDragSource ContentProviderDragSource { get; private set; }

        /// <summary>
        /// Gets the content provider drop target.
        /// </summary>
        /// <value>The content provider drop target.</value>
        public IDropTarget ContentProviderDropTarget { get; private set; }

        /// <summary>
        /// Gets the video control.
        /// </summary>
        /// <value>The video control.</value>
        public System.Windows.Forms.Control VideoControl { get; private set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            // DataContext is set before InitializeComponent so that bindings resolve against the
            // view model as the XAML loads.
            this.DataContext = ServiceLocator.Get<MainWindowViewModel>();
            if (this.DataContext is IWindowViewModel)
            {
                (this.DataContext as IWindowViewModel).VisibilityRequest += this.HandleVisibilityRequest;
            }

            this.ContentProviderDragSource = new DragSource<IMainContentProvider>(
                this.GetContentProviderSupportedDragEffects,
                this.GetContentProviderData,
                this.GiveContentProviderFeedback,
                this.QueryContentProviderContinueDrag,
                this.ContentProviderDropCompleted);
            this.ContentProviderDropTarget = new DropTarget<IMainContentProvider>(
                this.GetContentProviderDropEffects, this.DropContentProvider);

            // Created here so that a line initialized at any time after construction can be handed
            // a video surface. Its native handle is made on first access to Handle, on the thread
            // that reads it.
            this.VideoControl = new System.Windows.Forms.Control();

            this.InitializeComponent();
            // The resource exists only after InitializeComponent, so this must follow it. It
            // points the provider at the same view model used as DataContext.
            var viewModelDs = this.TryFindResource("ViewModelDS") as System.Windows.Data.ObjectDataProvider;
            if (viewModelDs != null)
            {
                viewModelDs.ObjectInstance = this.DataContext;
            }

            this.Loaded += this.HandleLoaded;

            Messenger.Default.ThreadSafeRegister<NavigationListLoadedMessage>(this, this.HandleNavigationListLoaded);
            Messenger.Default.ThreadSafeRegister<TearOffWindowClosedMessage>(this, this.HandleTearOffWindowClosed);
            Messenger.Default.ThreadSafeRegister<SipSoftPhoneDestinationLineInitializedMessage>(
                this, this.SipSoftPhoneDestinationLineInitialized);

            var mainWindowvm = this.DataContext as MainWindowViewModel;
            // In Lync mode the window starts hidden and stays off the taskbar.
            if (mainWindowvm != null && mainWindowvm.IsLyncMode)
            {
                this.Hide();
                this.ShowInTaskbar = false;
            }
        }
        #endregion Constructors

        #region Properties
        private IMainContentProvider TearOffWindowContentProvider
        {
            get;
            set;
        }
        #endregion Properties

        #region Methods

        /// <inheritdoc />
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            this.Hide();
        }

        /// <inheritdoc />
        public void HandleVisibilityRequest(object sender, VisibilityRequestEventArgs args)
        {
            // A null Visibility means no change. Hidden and Collapsed both hide.
            if (args.Visibility == Visibility.Visible)
            {
                this.Show();
            }
            else if (args.Visibility.HasValue)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// This intercepts and suppresses the default behavior
        /// of allowing the window to be closed when we kill the
        /// main window via this.Hide()
        /// </summary>
        /// <param name="e">The cancellation event argument</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Every close request is cancelled and the window is only hidden. Termination goes
            // through HandleWindowCanceled.
            e.Cancel = true;
            this.Hide();
        }

        private void HandleWindowCanceled(object sender, RoutedEventArgs e)
        {
            var vm = this.DataContext as MainWindowViewModel;
            // The title bar's cancel ends the application only when the view model asks for it;
            // otherwise nothing happens here.
            if (vm != null && vm.IsTerminatingOnViewClose)
            {
                vm.TerminateApplicationCommand.Execute(null);
            }
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            this.logger.Info("Main window is loaded");
            var source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                // The HwndSource exists only once the window is loaded, which is why the hook is
                // added here and not in the constructor.
                source.AddHook(this.HandleMessages);
            }
        }

        private void HandleNavigationListLoaded(NavigationListLoadedMessage message)
        {
            var extensionsProvider = ServiceLocator.Get<IExtensionsProvider>();

            this.logger.Info("Loading the torn off windows.");
            foreach (var tearOff in ApplicationSettings.Default.TearOffWindows.Values)
            {
                if (tearOff == null)
                {
                    continue;
                }

                // Entries whose content ID matches no provider are skipped, but they stay in the
                // saved settings.
                var contentProvider = extensionsProvider.ContentProviders.FirstOrDefault(p => p.ID == tearOff.ContentID);
                if (contentProvider != null)
                {
                    // The provider is cloned so the torn-off window gets its own instance and the
                    // one in the main list stays in place. The property ends up holding the last
                    // restored clone.
                    TearOffWindowContentProvider = (IMainContentProvider)contentProvider.Clone();

                    var newWindow = new TearOffWindow(TearOffWindowContentProvider);
                    // Owning the tear-off keeps it above the main window and minimizes it along
                    // with the main window.
                    newWindow.Owner = this;
                    newWindow.Top = tearOff.Top;
                    newWindow.Left = tearOff.Left;
                    newWindow.Height = tearOff.Height;
                    newWindow.Width = tearOff.Width;
                    newWindow.WindowState = tearOff.WindowState;
                    // Docking is attached before Show, so the window snaps to the main window from
                    // its first appearance.
                    if (ApplicationSettings.Default.TearOffWindowsDocked.Contains(tearOff.ContentID))
                    {
                        SnapToBehavior.AddChild(this, newWindow);
                    }

                    newWindow.Show();
                }
            }
        }
        private void Window_LocationChanged(object sender, EventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(MainWindow.LocationChangedEvent);
            RaiseEvent(newEventArgs);
        }

        private IntPtr HandleMessages(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Posted when the program is started again. In Lync mode the window stays hidden and
            // the message is left unhandled.
            if (msg == NativeMethods.Win32Interop.m_ActivateFirstInstanceMessage)
            {
                var vm = this.DataContext as MainWindowViewModel;

                // Create a flag to store the details that the window is in lync mode.
                var isLyncMode = false;
                if (vm != null)
                {
                    isLyncMode = vm.IsLyncMode;
                }

                // If in lync mode, avoid showing the window (should show only on outbound calls/IM events).
                if (!isLyncMode)
                {
                    this.Show();
                    
                    // Add the Restore Functionality. i.e if the window is minimized, it must be restored to normal. 
                    if (this.WindowState == WindowState.Minimized) 
                    { 
                        this.WindowState = WindowState.Normal; 
                    }

                    // Switch back to normal from compact
                    if (vm != null && vm.ApplicationSettings.UseCompactMode)
                    {
                        var cVm = ServiceLocator.Get<CompactMainWindowViewModel>() as CompactMainWindowViewModel;
                        if (cVm != null)
                        {
                            cVm.NormalModeCommand.Execute(null);
                        }
                    }
                    
                    this.Activate();
                    // Marked handled only when the window was actually brought forward.
                    handled = true;
                    if (vm != null)
                    {
                        vm.ShowChangePasswordWindow();
                    }
                }
            }
            // Runs only for the activation message. The
            // window is matched by type name, so renaming EditDialStringWindow stops the match
            // silently.
            if (msg == NativeMethods.Win32Interop.m_ActivateFirstInstanceMessage)
            {
                foreach (var window in Application.Current.Windows)
                {
                    if (window.GetType().Name == EditDialWindowName)
                        NativeMethods.Win32Interop.SetForegroundWindow(new WindowInteropHelper((Window)window).Handle);
                }
            }
            return IntPtr.Zero;
        }

        private const string EditDialWindowName = "EditDialStringWindow";

        /// <summary>
        /// Content provider drop completed.
        /// </summary>
        /// <param name="contentProvider">Content provider.</param>
        private void ContentProviderDropCompleted(IMainContentProvider contentProvider)
        {
            // Clearing this lets the next drag out of the list create a new tear-off window.
            if (this.newTearOffWindow != null)
            {
                this.newTearOffWindow = null;
            }
        }

        /// <summary>
        /// Drops the content provider into the target.
        /// </summary>
        /// <param name="contentProvider">Content provider.</param>
        /// <param name="e">The drag event.</param>
        private void DropContentProvider(IMainContentProvider contentProvider, DragEventArgs e)
        {
            var listBox = e.Source as ListBox;
            if (listBox != null)
            {
                Point target = e.GetPosition(listBox);
                var targetItem = GetDataObjectFromPoint<ListBoxItem>(listBox, target);
                // A drop on an item inserts before that item. A drop on empty list space appends.
                if (targetItem != null)
                {
                    (this.DataContext as MainWindowViewModel).InsertContentProviderBefore(
                        contentProvider, targetItem.Content as IMainContentProvider);
                }
                else
                {
                    (this.DataContext as MainWindowViewModel).AppendContentProvider(contentProvider);
                }
            }
        }

        /// <summary>
        /// Gets the supported content provider drag effects.
        /// </summary>
        /// <returns>The supported content provider drag effects.</returns>
        /// <param name="contentProvider">The content provider.</param>
        private DragDropEffects GetContentProviderSupportedDragEffects(IMainContentProvider contentProvider)
        {
            if (contentProvider == null)
            {
                return DragDropEffects.None;
            }
            return DragDropEffects.All;
        }

        /// <summary>
        /// Gets the drop target effects for the specified content provider.
        /// </summary>
        /// <returns>The drop effects.</returns>
        /// <param name="contentProvider">Content provider.</param>
        private DragDropEffects GetContentProviderDropEffects(IMainContentProvider contentProvider)
        {
            // A drop into the list only ever moves; a null provider can be neither dragged nor
            // dropped.
            if (contentProvider == null)
            {
                return DragDropEffects.None;
            }
            return DragDropEffects.Move;
        }

        /// <summary>
        /// Gets the content provider data.
        /// </summary>
        /// <returns>The content provider data.</returns>
        /// <param name="contentProvider">Content provider.</param>
        private object GetContentProviderData(IMainContentProvider contentProvider)
        {
            return contentProvider;
        }

        /// <summary>
        /// Hit-tests at point, then walks up the visual parents until a T is found or source is
        /// reached. For example, a hit on a TextBlock inside a ListBoxItem returns that
        /// ListBoxItem. A miss, or leaving the visual tree, returns null.
        /// </summary>
        private static T GetDataObjectFromPoint<T>(UIElement source, Point point) where T : UIElement
        {
            if (source != null)
            {
                UIElement element = source.InputHitTest(point) as UIElement;
                if (element == null)
                {
                    return default(T);
                }
                if (typeof(T).IsAssignableFrom(element.GetType()))
                {
                    return (T)element;
                }
                while (element != source)
                {
                    if (element == null)
                    {
                        return default(T);
                    }

                    element = VisualTreeHelper.GetParent(element) as UIElement;
                    if (element != null && typeof(T).IsAssignableFrom(element.GetType()))
                    {
                        return (T)element;
                    }
                }
            }
            return default(T);
        }

        /// <summary>
        /// Shows the arrow cursor while a content provider is dragged outside the list.
        /// </summary>
        /// <param name="contentProvider">The dragging content provider</param>
        /// <param name="e">The give feedback event arguments</param>
        private void GiveContentProviderFeedback(IMainContentProvider contentProvider, GiveFeedbackEventArgs e)
        {
            NativeMethods.Win32Interop.POINT cursorPosition;
            if (!NativeMethods.Win32Interop.GetCursorPos(out cursorPosition))
            {
                return;
            }

            // The Win32 cursor position is in screen pixels. It is converted to this window's
            // coordinates before hit-testing.
            Point mousePosition = this.PointFromScreen(new Point(cursorPosition.X, cursorPosition.Y));
            var target = GetDataObjectFromPoint<ListBox>(this, mousePosition);
            // The arrow is forced only while a tear-off window exists and the cursor is off the
            // list. Otherwise the default drag cursor stays.
            if (target != this.ContentProviderList && this.newTearOffWindow != null)
            {
                Mouse.SetCursor(Cursors.Arrow);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the message that the tear off window was closed.
        /// </summary>
        /// <param name="message">The message reference.</param>
        private void HandleTearOffWindowClosed(TearOffWindowClosedMessage message)
        {
            // Forgetting the entry lets the same content be torn off again in a later drag.
            ApplicationSettings.Default.TearOffWindows.Remove(message.ContentID);
            ApplicationSettings.Default.Save();
        }

        /// <summary>
        /// Handles the message the line is initalized.
        /// </summary>
        /// <param name="message">The message reference.</param>
        private void SipSoftPhoneDestinationLineInitialized(SipSoftPhoneDestinationLineInitializedMessage message)
        {
            // The message may arrive off the UI thread. The handle is read inside the UI dispatch,
            // so the control's native window belongs to the UI thread.
            DispatcherHelper.CheckBeginInvokeOnUI(
                () =>
                {
                    var sipSoftPhoneDestinationLine = message.DestinationLine as SipSoftPhoneDestinationLine;
                    if (sipSoftPhoneDestinationLine != null)
                    {
                        sipSoftPhoneDestinationLine.SetWindowHandle(this.VideoControl.Handle);
                    }
                });
        }

        /// <summary>
        /// Creates a tear off window when the content provider is dragged out of the list and moves it with the cursor.
        /// </summary>
        /// <param name="contentProvider">The dragging content provider</param>
        /// <param name="e">Drag drop event arguments</param>
        private void QueryContentProviderContinueDrag(IMainContentProvider contentProvider, QueryContinueDragEventArgs e)
        {
            NativeMethods.Win32Interop.POINT cursorPosition;
            if (!NativeMethods.Win32Interop.GetCursorPos(out cursorPosition))
            {
                return;
            }

            Point mousePosition = this.PointFromScreen(new Point(cursorPosition.X, cursorPosition.Y));
            var target = GetDataObjectFromPoint<ListBox>(this, mousePosition);
            if (target != this.ContentProviderList)
            {
                // A window is created once per drag, and only if this content is not already torn
                // off; this also keeps the settings Add below from meeting a duplicate key. Later
                // callbacks in the same drag only move the existing window.
                if (this.newTearOffWindow == null && !ApplicationSettings.Default.TearOffWindows.Keys.Contains(contentProvider.ID))
                {
                    TearOffWindowContentProvider = (IMainContentProvider)contentProvider.Clone();

                    this.newTearOffWindow = new TearOffWindow(TearOffWindowContentProvider);
                    this.newTearOffWindow.Owner = this;
                    this.newTearOffWindow.Left = cursorPosition.X;
                    this.newTearOffWindow.Top = cursorPosition.Y;

                    // Captured before Show, so the saved size is the window's initial size and the
                    // position is the drop-time cursor position.
                    var tearOff = new TearOffData
                                      {
                                          ContentID = contentProvider.ID,
                                          Height = this.newTearOffWindow.Height,
                                          Left = this.newTearOffWindow.Left,
                                          Top = this.newTearOffWindow.Top,
                                          Width = this.newTearOffWindow.Width,
                                          WindowState = this.newTearOffWindow.WindowState
                                      };
                    // Saved immediately, so the tear-off is remembered even if the drag is later
                    // cancelled.
                    ApplicationSettings.Default.TearOffWindows.Add(contentProvider.ID, tearOff);
                    ApplicationSettings.Default.Save();
                    this.newTearOffWindow.Show();
                }

                if (this.newTearOffWindow != null)
                {
                    this.newTearOffWindow.Left = cursorPosition.X;
                    this.newTearOffWindow.Top = cursorPosition.Y;
                }
            }
        }

        #endregion Methods
    }
}
