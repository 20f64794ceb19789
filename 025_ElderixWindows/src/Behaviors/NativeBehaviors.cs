using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Elderix.Standard;
using Elderix.Windows.Behaviors;
using Elderix.Windows.Interactivity;
using Elderix.Windows.Interop;

namespace Elderix.Windows.Behaviors
{
    /// <summary>
    /// Provides a mechanism to associate the firing of a specific .NET event to the
    /// execution of an ICommand.
    /// </summary>
    public class EventToCommandBehavior : NativeBehavior<FrameworkElement>
    {
        /// <summary>
        /// The DependencyProperty to be used for the Command property
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command",
            typeof(ICommand),
            typeof(EventToCommandBehavior),
            new PropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// The DependencyProperty to be used for the CommandParameter property
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            "CommandParameter",
            typeof(object),
            typeof(EventToCommandBehavior),
            new PropertyMetadata(null, OnParameterChangeRequiringIsEnabledUpdate));

        /// <summary>
        /// The DependencyProperty to be used for the EventToCommand property
        /// </summary>
        public static readonly DependencyProperty EventToCommandBehaviorProperty = DependencyProperty.RegisterAttached(
            "EventToCommandBehavior",
            typeof(EventToCommandBehavior),
            typeof(EventToCommandBehavior),
            new PropertyMetadata(null, OnBehaviorChanged));

        /// <summary>
        /// The DependencyProperty to be used for the EventName property
        /// </summary>
        public static readonly DependencyProperty EventNameProperty = DependencyProperty.Register(
            "EventName",
            typeof(string),
            typeof(EventToCommandBehavior),
            new PropertyMetadata(null, OnEventNameChanged));

        /// <summary>
        /// The DependencyProperty to be used for the HandleIsEnabled property
        /// </summary>
        public static readonly DependencyProperty HandleIsEnabledProperty = DependencyProperty.Register(
            "HandleIsEnabled",
            typeof(bool),
            typeof(EventToCommandBehavior),
            new PropertyMetadata(false, OnParameterChangeRequiringIsEnabledUpdate));

        /// <summary>
        /// The DependencyProperty to be used for the PassEventArgsToCommand property
        /// </summary>
        public static readonly DependencyProperty PassEventArgsToCommandProperty = DependencyProperty.Register(
            "PassEventArgsToCommand",
            typeof(bool),
            typeof(EventToCommandBehavior),
            new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets the ICommand that should execute upon event invocation
        /// </summary>
        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }

            set
            {
                SetValue(CommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the parameter that will be passed to the ICommand when executed
        /// </summary>
        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }

            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the EventToCommandBehavior property.
        /// </summary>
        public static EventToCommandBehavior GetEventToCommandBehavior(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException(nameof(dependencyObject));
            }

            return (EventToCommandBehavior)dependencyObject.GetValue(EventToCommandBehaviorProperty);
        }

        /// <summary>
        /// Gets or sets the EventToCommandBehavior property.
        /// </summary>
        public static void SetEventToCommandBehavior(DependencyObject dependencyObject, EventToCommandBehavior value)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException(nameof(dependencyObject));
            }

            dependencyObject.SetValue(EventToCommandBehaviorProperty, value);
        }

        /// <summary>
        /// Gets or sets the name of the event being hooked into
        /// </summary>
        public string EventName
        {
            get
            {
                return (string)GetValue(EventNameProperty);
            }

            set
            {
                SetValue(EventNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if we should keep track of whether associated
        /// ICommand is in an executable state, and disable the behavior if
        /// <see cref="ICommand.CanExecute"/> is false.
        /// </summary>
        public bool HandleIsEnabled
        {
            get
            {
                return (bool)GetValue(HandleIsEnabledProperty);
            }

            set
            {
                SetValue(HandleIsEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the EventArgs object of the .NET event
        /// being hooked should be forwarded in as a parameter of the ICommand. If set,
        /// it takes precedence over <see cref="CommandParameter"/>.
        /// </summary>
        public bool PassEventArgsToCommand
        {
            get
            {
                return (bool)GetValue(PassEventArgsToCommandProperty);
            }

            set
            {
                SetValue(PassEventArgsToCommandProperty, value);
            }
        }

        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();
            // An empty or null EventName hooks nothing; setting it later hooks the event through
            // OnEventNameChanged.
            AddEventHandler(EventName);
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            base.OnDetaching();
            // The handler removed is the one for the current EventName. A changed name was already
            // rewired in OnEventNameChanged.
            RemoveEventHandler(EventName);
        }

        private void CommonEventHandler(object sender, EventArgs args)
        {
            if (Command == null)
            {
                return;
            }

            // Precedence rule: the event args win when PassEventArgsToCommand is set, then a
            // non-null CommandParameter, then null. CanExecute always receives the same argument
            // that Execute would.
            if (PassEventArgsToCommand)
            {
                if (Command.CanExecute(args))
                {
                    Command.Execute(args);
                }
            }
            else if (CommandParameter != null)
            {
                if (Command.CanExecute(CommandParameter))
                {
                    Command.Execute(CommandParameter);
                }
            }
            else
            {
                if (Command.CanExecute(null))
                {
                    Command.Execute(null);
                }
            }
        }

        private void OnCommandCanExecuteChanged(object sender, EventArgs args)
        {
            UpdateElementIsEnabled();
        }

        private static void OnCommandChanged(object behavior, DependencyPropertyChangedEventArgs args)
        {
            var currentBehavior = behavior as EventToCommandBehavior;
            if (currentBehavior != null && args.OldValue != args.NewValue)
            {
                // The CanExecuteChanged subscription moves from the old command to the new one, so
                // only the current command drives IsEnabled.
                if (args.OldValue is ICommand oldCommand)
                {
                    oldCommand.CanExecuteChanged -= currentBehavior.OnCommandCanExecuteChanged;
                }

                if (args.NewValue is ICommand newCommand)
                {
                    newCommand.CanExecuteChanged += currentBehavior.OnCommandCanExecuteChanged;
                }

                // The enabled state is refreshed at once, because the new command's CanExecute may
                // differ from the old one's.
                currentBehavior.UpdateElementIsEnabled();
            }
        }

        private static void OnEventNameChanged(object behavior, DependencyPropertyChangedEventArgs args)
        {
            // Before the behavior is attached, only the stored value changes; OnAttached hooks the
            // event named at that time.
            if (behavior is EventToCommandBehavior currentBehavior && currentBehavior.AssociatedObject != null && args.OldValue != args.NewValue)
            {
                string oldEventName = args.OldValue as string;
                if (!string.IsNullOrEmpty(oldEventName))
                {
                    currentBehavior.RemoveEventHandler(oldEventName);
                }

                string newEventName = args.NewValue as string;
                if (!string.IsNullOrEmpty(newEventName))
                {
                    currentBehavior.AddEventHandler(newEventName);
                }
            }
        }

        private static void OnParameterChangeRequiringIsEnabledUpdate(object behavior, DependencyPropertyChangedEventArgs args)
        {
            var currentBehavior = behavior as EventToCommandBehavior;
            if (currentBehavior != null && args.OldValue != args.NewValue)
            {
                // This callback also runs when HandleIsEnabled is turned on, so IsEnabled is
                // synced immediately rather than at the next CanExecuteChanged.
                currentBehavior.UpdateElementIsEnabled();
            }
        }

        private void AddEventHandler(string eventName)
        {
            if (string.IsNullOrEmpty(eventName))
            {
                return;
            }

            Type type = AssociatedObject.GetType();
            // GetEvent only finds public events of the runtime type. An EventName the associated
            // object does not expose leaves eventInfo null, and the next line throws.
            var eventInfo = type.GetEvent(eventName);
            Type eventHandlerType = eventInfo.EventHandlerType;
            var methodInfo = typeof(EventToCommandBehavior).GetMethod("CommonEventHandler", BindingFlags.NonPublic | BindingFlags.Instance);
            // CreateDelegate binds CommonEventHandler(object, EventArgs) to whatever handler type
            // the event declares. This works because a method whose parameter is the EventArgs
            // base type may stand in for any handler whose second argument derives from it, such
            // as RoutedEventHandler. A handler type whose signature is not compatible makes this
            // call throw.
            var eventDelegate = Delegate.CreateDelegate(eventHandlerType, this, methodInfo);
            var eventInfoAddEventHandler = eventInfo.GetAddMethod();
            var addHandlerParameters = new object[] { eventDelegate };
            eventInfoAddEventHandler.Invoke(AssociatedObject, addHandlerParameters);
        }

        private void RemoveEventHandler(string eventName)
        {
            if (string.IsNullOrEmpty(eventName))
            {
                return;
            }

            Type type = AssociatedObject.GetType();
            var eventInfo = type.GetEvent(eventName);
            Type eventHandlerType = eventInfo.EventHandlerType;
            var methodInfo = typeof(EventToCommandBehavior).GetMethod("CommonEventHandler", BindingFlags.NonPublic | BindingFlags.Instance);
            // A second delegate built from the same target and method compares equal to the one
            // added in AddEventHandler, so the remove accessor finds and detaches it even though
            // it is a different instance.
            var eventDelegate = Delegate.CreateDelegate(eventHandlerType, this, methodInfo);
            var eventInfoRemoveEventHandler = eventInfo.GetRemoveMethod();
            var removeHandlerParameters = new object[] { eventDelegate };
            eventInfoRemoveEventHandler.Invoke(AssociatedObject, removeHandlerParameters);
        }

        private void UpdateElementIsEnabled()
        {
            if (AssociatedObject != null && HandleIsEnabled && Command != null)
            {
                // IsEnabled is judged with CommandParameter, since event args only exist while the
                // event is being raised. Clearing HandleIsEnabled leaves IsEnabled at its last
                // value.
                AssociatedObject.IsEnabled = Command.CanExecute(CommandParameter);
            }
        }
    }

    /// <summary>
    /// Provides a native Windows frameless window behavior.
    /// </summary>
    public class FramelessWindowBehavior : NativeBehavior<Window>
    {
        /// <summary>
        /// The DependencyProperty to be used for the CaptionHeight property.
        /// </summary>
        public static readonly DependencyProperty CaptionHeightProperty =
            DependencyProperty.Register(
                "CaptionHeight",
                typeof(double),
                typeof(FramelessWindowBehavior),
                new PropertyMetadata(
                    SystemParameters.CaptionHeight,
                    OnPropertyChangeRequiringRepaint,
                    CoerceNonNegativeDouble));

        /// <summary>
        /// The DependencyProperty to be used for the FixedHeight property.
        /// </summary>
        public static readonly DependencyProperty FixedHeightProperty =
            DependencyProperty.Register(
                "FixedHeight",
                typeof(bool),
                typeof(FramelessWindowBehavior),
                new PropertyMetadata(false));

        /// <summary>
        /// The DependencyProperty to be used for the FixedWidth property.
        /// </summary>
        public static readonly DependencyProperty FixedWidthProperty =
            DependencyProperty.Register(
                "FixedWidth",
                typeof(bool),
                typeof(FramelessWindowBehavior),
                new PropertyMetadata(false));

        /// <summary>
        /// The DependencyProperty to be used for the FramelessWindowBehavior property.
        /// </summary>
        public static readonly DependencyProperty FramelessWindowBehaviorProperty =
            DependencyProperty.RegisterAttached(
                "FramelessWindowBehavior",
                typeof(FramelessWindowBehavior),
                typeof(FramelessWindowBehavior),
                new PropertyMetadata(null, OnBehaviorChanged));

        /// <summary>
        /// The DependencyProperty to be used for the HitTestable property.
        /// </summary>
        public static readonly DependencyProperty HitTestableProperty =
            DependencyProperty.RegisterAttached(
                "HitTestable",
                typeof(bool),
                typeof(FramelessWindowBehavior),
                new PropertyMetadata(false));

        /// <summary>
        /// The DependencyProperty to be used for the ResizeBorderProperty.
        /// </summary>
        public static readonly DependencyPropertyKey ResizeBorderPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "ResizeBorder",
                typeof(Thickness),
                typeof(FramelessWindowBehavior),
                new UIPropertyMetadata(new Thickness(
                    SystemParameters.ResizeFrameVerticalBorderWidth,
                    SystemParameters.ResizeFrameHorizontalBorderHeight,
                    SystemParameters.ResizeFrameVerticalBorderWidth,
                    SystemParameters.ResizeFrameHorizontalBorderHeight)));

        /// <summary>
        /// The DependencyProperty to be used for the ResizeBorderProperty.
        /// </summary>
        public static readonly DependencyProperty ResizeBorderProperty =
            ResizeBorderPropertyKey.DependencyProperty;

        /// <summary>
        /// The DependencyProperty to be used for the ResizeGripSize property.
        /// </summary>
        public static readonly DependencyProperty ResizeGripSizeProperty =
            DependencyProperty.Register(
                "ResizeGripSize",
                typeof(int),
                typeof(FramelessWindowBehavior),
                new UIPropertyMetadata(8));

        /// <summary>
        /// The DependencyProperty to be used for the RoundCorners property.
        /// </summary>
        public static readonly DependencyProperty RoundCornersProperty =
            DependencyProperty.Register(
                "RoundCorners",
                typeof(bool),
                typeof(FramelessWindowBehavior),
                new UIPropertyMetadata(
                    false,
                    OnPropertyChangeRequiringRepaint));

        /// <summary>
        /// The DependencyProperty to be used for the RoundCornerRadius property.
        /// </summary>
        public static readonly DependencyProperty RoundCornerRadiusProperty =
            DependencyProperty.Register(
                "RoundCornerRadius",
                typeof(double),
                typeof(FramelessWindowBehavior),
                new UIPropertyMetadata(
                    0d,
                    OnPropertyChangeRequiringRepaint,
                    CoerceNonNegativeDouble));

        /// <summary>
        /// The DependencyProperty to be used for the SettingWindowRegion property.
        /// </summary>
        public static readonly DependencyProperty SettingWindowRegionProperty =
            DependencyProperty.Register(
                "SettingWindowRegion",
                typeof(bool),
                typeof(FramelessWindowBehavior),
                new UIPropertyMetadata(false));

        private const SWP SetWindowPositionFlags = SWP.DRAWFRAME | SWP.NOACTIVATE | SWP.NOMOVE | SWP.NOOWNERZORDER | SWP.NOSIZE | SWP.NOZORDER;

        private DpiHelper dpiHelper;
        private WindowState? lastMenuState = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FramelessWindowBehavior"/> class.
        /// </summary>
        public FramelessWindowBehavior()
        {
            this.dpiHelper = new DpiHelper();
        }

        /// <summary>
        /// Gets or sets the height of the window caption in relation to the window's coordinate system.
        /// </summary>
        public double CaptionHeight
        {
            get
            {
                return (double)this.GetValue(CaptionHeightProperty);
            }

            set
            {
                this.SetValue(CaptionHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window has a fixed height that cannot be resized.
        /// </summary>
        public bool FixedHeight
        {
            get
            {
                return (bool)this.GetValue(FixedHeightProperty);
            }

            set
            {
                this.SetValue(FixedHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window has a fixed width that cannot be resized.
        /// </summary>
        public bool FixedWidth
        {
            get
            {
                return (bool)this.GetValue(FixedWidthProperty);
            }

            set
            {
                this.SetValue(FixedWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the FramelessWindowBehavior property.
        /// </summary>
        public static FramelessWindowBehavior GetFramelessWindowBehavior(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException(nameof(dependencyObject));
            }

            return (FramelessWindowBehavior)dependencyObject.GetValue(FramelessWindowBehaviorProperty);
        }

        /// <summary>
        /// Gets or sets the FramelessWindowBehavior property.
        /// </summary>
        public static void SetFramelessWindowBehavior(DependencyObject dependencyObject, FramelessWindowBehavior value)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException(nameof(dependencyObject));
            }

            dependencyObject.SetValue(FramelessWindowBehaviorProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether hit testing is enabled for the element.
        /// </summary>
        public static bool GetHitTestable(UIElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            return (bool)element.GetValue(HitTestableProperty);
        }

        /// <summary>
        /// Sets a value indicating whether hit testing is enabled for the element.
        /// </summary>
        public static void SetHitTestable(UIElement element, bool hitTestVisible)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }

            element.SetValue(HitTestableProperty, hitTestVisible);
        }

        /// <summary>
        /// Gets the resize border thickness; i.e. the amount of added space along the edge of the 
        /// window that can be used for resizing.
        /// </summary>
        public Thickness ResizeBorder
        {
            get
            {
                return (Thickness)this.GetValue(ResizeBorderProperty);
            }
        }

        /// <summary>
        /// Gets or sets the resizing grip size in pixels.
        /// </summary>
        public int ResizeGripSize
        {
            get
            {
                return (int)this.GetValue(ResizeGripSizeProperty);
            }

            set
            {
                this.SetValue(ResizeGripSizeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the corners should be rounded.
        /// </summary>
        public bool RoundCorners
        {
            get
            {
                return (bool)this.GetValue(RoundCornersProperty);
            }

            set
            {
                this.SetValue(RoundCornersProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the round corner radius when <see cref="RoundCorners"/> is set to true.
        /// Negative values are not allowed.
        /// </summary>
        public double RoundCornerRadius
        {
            get
            {
                return (double)this.GetValue(RoundCornerRadiusProperty);
            }

            set
            {
                this.SetValue(RoundCornerRadiusProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window region is being set.
        /// </summary>
        public bool SettingWindowRegion
        {
            get { return (bool)this.GetValue(SettingWindowRegionProperty); }
            set { this.SetValue(SettingWindowRegionProperty, value); }
        }

        internal DpiHelper DpiHelper
        {
            get
            {
                this.ReadPreamble();
                return this.dpiHelper;
            }
        }

        /// <summary>
        /// Gets or sets the window state last applied to the system menu.
        /// </summary>
        public WindowState? LastMenuState
        {
            get
            {
                this.ReadPreamble();
                return this.lastMenuState;
            }
            set
            {
                this.WritePreamble();
                this.lastMenuState = value;
                this.WritePostscript();
            }
        }

        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Closing += AssociatedObject_Closing;
            // On a tablet, maximizing keeps its default size and position because the min/max hook
            // is not added.
            if (!this.IsRunningOnTablet)
            {
                AddHandler(WM.GETMINMAXINFO, this.OnGetMinMaxInfo);
            }

            AddHandler(WM.NCACTIVATE, this.OnNonClientActivate);
            AddHandler(WM.NCCALCSIZE, this.OnNonClientCalculateSize);
            AddHandler(WM.NCHITTEST, this.OnNonClientHitTest);
            AddHandler(WM.NCRBUTTONUP, this.OnNonClientRightButtonUp);
            AddHandler(WM.WINDOWPOSCHANGING, this.OnWindowPositionChanging);
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            base.OnDetaching();

            // The same tablet check is used here so the handlers removed match the ones added in
            // OnAttached.
            if (!this.IsRunningOnTablet)
            {
                RemoveHandler(WM.GETMINMAXINFO, this.OnGetMinMaxInfo);
            }

            RemoveHandler(WM.NCACTIVATE, this.OnNonClientActivate);
            RemoveHandler(WM.NCCALCSIZE, this.OnNonClientCalculateSize);
            RemoveHandler(WM.NCHITTEST, this.OnNonClientHitTest);
            RemoveHandler(WM.NCRBUTTONUP, this.OnNonClientRightButtonUp);
            RemoveHandler(WM.WINDOWPOSCHANGING, this.OnWindowPositionChanging);
        }

        private bool IsRunningOnTablet
        {
            get { return NativeMethods.GetSystemMetrics(SM.TABLETPC) != 0; }
        }

        /// <inheritdoc />
        protected override void OnWindowHooked()
        {
            base.OnWindowHooked();
            // The first menu update uses the WPF WindowState, because the window handle has only
            // just become available.
            UpdateSystemMenu(AssociatedObject.WindowState);
        }

        private void AssociatedObject_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // In some cases, we can get an exception when detaching.  This makes sure that we only cancel once.
            // For example, the system menu can still be opened and it will attempt to send messages to the window after
            // it is closed.
            try
            {
                if (!e.Cancel)
                {
                    this.OnDetaching();
                }
            }
            catch (Exception)
            {
                // An exception thrown while detaching cancels the close instead of propagating out
                // of the Closing event.
                e.Cancel = true;
            }
        }

        private IntPtr OnGetMinMaxInfo(IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (AssociatedObject.WindowStyle == WindowStyle.None)
            {
                System.Windows.Forms.Screen hmon = System.Windows.Forms.Screen.FromHandle(this.WindowHandle);
                var mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

                // Screen.FromHandle picks the monitor holding the window, so maximizing fills that
                // monitor's working area rather than the primary one. ptMaxPosition is the working
                // area's offset from the monitor's own bounds, not a desktop coordinate. For
                // example, with bounds (0,0)-(1920,1080) and a 60-pixel taskbar on the left, the
                // working area starts at x 60, so ptMaxPosition is (60,0) and ptMaxSize.x is 1860.
                if (hmon != null)
                {
                    // Default maximized width and height of the window.
                    mmi.ptMaxPosition.x = Math.Abs(hmon.WorkingArea.Left - hmon.Bounds.Left);
                    mmi.ptMaxPosition.y = Math.Abs(hmon.WorkingArea.Top - hmon.Bounds.Top);

                    mmi.ptMaxSize.x = Math.Abs(hmon.WorkingArea.Right - hmon.WorkingArea.Left);
                    // MaxWidth can only shrink the maximized size, and MinWidth can only raise the
                    // minimum tracking size. The infinity checks skip the default MaxWidth of
                    // positive infinity, which would not fit in an int.
                    if (!double.IsInfinity(AssociatedObject.MaxWidth))
                    {
                        mmi.ptMaxSize.x = Math.Min(mmi.ptMaxSize.x, (int)AssociatedObject.MaxWidth);
                    }

                    if (!double.IsInfinity(AssociatedObject.MinWidth))
                    {
                        mmi.ptMinTrackSize.x = Math.Max(mmi.ptMinTrackSize.x, (int)AssociatedObject.MinWidth);
                    }

                    mmi.ptMaxSize.y = Math.Abs(hmon.WorkingArea.Bottom - hmon.WorkingArea.Top);
                    if (!double.IsInfinity(AssociatedObject.MaxHeight))
                    {
                        mmi.ptMaxSize.y = Math.Min(mmi.ptMaxSize.y, (int)AssociatedObject.MaxHeight);
                    }

                    if (!double.IsInfinity(AssociatedObject.MinHeight))
                    {
                        mmi.ptMinTrackSize.y = Math.Max(mmi.ptMinTrackSize.y, (int)AssociatedObject.MinHeight);
                    }

                    // mmi is a copy of the native structure, so none of the changes above take
                    // effect until it is written back to lParam.
                    Marshal.StructureToPtr(mmi, lParam, true);
                    // The handler only takes over when the window is borderless and a monitor was
                    // found; otherwise the message keeps its default processing.
                    handled = true;
                }
            }

            return IntPtr.Zero;
        }

        private IntPtr OnNonClientActivate(IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // An lParam of -1 tells DefWindowProc to update the activation state without
            // repainting the non-client frame, which a borderless window does not show.
            IntPtr result = NativeMethods.DefWindowProc(this.WindowHandle, WM.NCACTIVATE, wParam, new IntPtr(-1));
            handled = true;
            return result;
        }

        [SuppressMessage("Microsoft.Security", "CA2114:MethodSecurityShouldBeASupersetOfType", Justification = "Standard Microsoft writing technique")]
        private IntPtr OnNonClientCalculateSize(IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Hide the Non-Client area that is actually painted by Windows
            handled = true;
            // Returning zero for a handled WM.NCCALCSIZE keeps the proposed rectangle as the
            // client area, so the whole window rectangle becomes client space.
            return IntPtr.Zero;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.InteropServices.Marshal.PtrToStructure(System.IntPtr,System.Type)", Justification = "Unavoidable")]
        private IntPtr OnNonClientHitTest(IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            var mousePosition = new Point(lParam.GetXFromlParam(), lParam.GetYFromlParam());
            Rect windowPosition = AssociatedObject.GetWindowRect();
            HT hitTestValue = HT.NOWHERE;

            // don't perform resize calculation if the window cannot be resized
            if (this.AssociatedObject.ResizeMode != ResizeMode.NoResize)
            {
                // Resize borders are tested before the caption band, so a point in a top corner or
                // on the top edge resizes instead of dragging.
                hitTestValue = this.ResizeBorderHitTest(windowPosition, mousePosition);
            }

            // The caption is the strip CaptionHeight tall along the top of the window rectangle.
            // It is only tried when no resize border matched.
            if (hitTestValue == HT.NOWHERE &&
                mousePosition.X >= windowPosition.Left &&
                mousePosition.X <= windowPosition.Right &&
                mousePosition.Y >= windowPosition.Top &&
                mousePosition.Y <= windowPosition.Top + this.CaptionHeight)
            {
                hitTestValue = HT.CAPTION;

                // Now change coordinate spaces to help with hit testing against
                // elements inside the window. We want to compare points in device
                // independent units in the coordinate space of the window.
                var windowSpacePoint = mousePosition;
                // The screen point is moved to the window's origin before scaling. For example, a
                // cursor at (510,215) over a window at (500,200) becomes (10,15) in device pixels,
                // and DevicePixelsToLogical then converts it to the units the visual tree uses.
                windowSpacePoint.Offset(-windowPosition.X, -windowPosition.Y);
                windowSpacePoint = this.DpiHelper.DevicePixelsToLogical(this.AssociatedObject, windowSpacePoint);

                // native buttons control should be able to accept mouse events, and should
                // block the default WM_NCHITTEST behavior (which would act as if the user
                // clicked on the title bar)
                if (this.HitTestUIElements(windowSpacePoint))
                {
                    // An element marked HitTestable inside the caption band takes the click, so
                    // buttons placed in a custom title bar work instead of starting a window drag.
                    hitTestValue = HT.NOWHERE;
                }
            }

            // Only a real hit is reported as handled. NOWHERE lets the message go on to default
            // processing, so client-area clicks reach WPF as usual.
            handled = hitTestValue != HT.NOWHERE;
            return new IntPtr((int)hitTestValue);
        }

        private IntPtr OnNonClientRightButtonUp(IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // show the system menu on WM_NCRBUTTONUP, as if it was default Windows behavior
            if ((int)HT.CAPTION == wParam.ToInt32())
            {
                // For this message lParam carries screen coordinates, which TrackPopupMenuEx
                // expects directly.
                ShowSystemMenu(new Point(lParam.GetXFromlParam(), lParam.GetYFromlParam()));
            }

            // The message is not marked handled, so default processing still runs after the menu
            // closes.
            handled = false;
            return IntPtr.Zero;
        }

        private static void OnPropertyChangeRequiringRepaint(DependencyObject behavior, DependencyPropertyChangedEventArgs args)
        {
        }

        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.InteropServices.Marshal.PtrToStructure(System.IntPtr,System.Type)", Justification = "Unavoidable")]
        private IntPtr OnWindowPositionChanging(IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Passing null makes UpdateSystemMenu read the state from the native window placement
            // instead of Window.WindowState.
            this.UpdateSystemMenu(null);
            handled = false;
            return IntPtr.Zero;
        }

        private static object CoerceNonNegativeDouble(DependencyObject behavior, object value)
        {
            double test = (double)value;
            if (test < 0)
            {
                // A negative value makes SetValue throw instead of being clamped to zero.
                throw new ArgumentException("The property cannot be set to a negative value.");
            }

            return value;
        }

        private WindowState GetNativeWindowState()
        {
            var windowPlacement = NativeMethods.GetWindowPlacement(WindowHandle);
            // Any other showCmd, including hidden, counts as Normal.
            switch (windowPlacement.showCmd)
            {
                case SW.SHOWMAXIMIZED:
                    return WindowState.Maximized;
                case SW.SHOWMINIMIZED:
                    return WindowState.Minimized;
                default:
                    return WindowState.Normal;
            }
        }

        private bool HitTestUIElements(Point clientMousePosition)
        {
            bool foundElement = false;

            // The filter callback sets foundElement when it meets a UIElement with HitTestable set
            // and stops the walk. The result callback stops at the first result. HitTestable is
            // read on each element itself and is not inherited from a parent.
            VisualTreeHelper.HitTest(
                AssociatedObject, // visual
                target =>
                {
                    var element = target as UIElement;
                    if (element != null && GetHitTestable(element))
                    {
                        foundElement = true;
                        return HitTestFilterBehavior.Stop;
                    }

                    return HitTestFilterBehavior.Continue;
                },
                result => HitTestResultBehavior.Stop, // result callback
                new PointHitTestParameters(clientMousePosition));

            return foundElement;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Too complicated to refactor at this point.")]
        private HT ResizeBorderHitTest(Rect windowPosition, Point mousePosition)
        {
            // ResizeBorder is read-only and keeps its default from the system resize frame sizes;
            // nothing shown here assigns it.
            Thickness border = this.ResizeBorder;
            bool fixedHeight = this.FixedHeight;
            bool fixedWidth = this.FixedWidth;
            var hitTestValue = HT.NOWHERE;

            // These are px from the border to begin actual resizing
            if (mousePosition.X >= windowPosition.Left &&
                mousePosition.X <= windowPosition.Left + border.Left &&
                mousePosition.Y >= windowPosition.Top &&
                mousePosition.Y <= windowPosition.Top + border.Top)
            {
                // In a corner, fixedHeight is checked first and leaves only horizontal sizing,
                // while fixedWidth leaves only vertical sizing. When both are set, the corner
                // still reports the horizontal edge.
                if (fixedHeight)
                {
                    hitTestValue = HT.LEFT;
                }
                else if (fixedWidth)
                {
                    hitTestValue = HT.TOP;
                }
                else
                {
                    hitTestValue = HT.TOPLEFT;
                }
            }
            else if (
                mousePosition.X <= windowPosition.Right &&
                mousePosition.X >= windowPosition.Right - border.Right &&
                mousePosition.Y >= windowPosition.Top &&
                mousePosition.Y <= windowPosition.Top + border.Top)
            {
                if (fixedHeight)
                {
                    hitTestValue = HT.RIGHT;
                }
                else if (fixedWidth)
                {
                    hitTestValue = HT.TOP;
                }
                else
                {
                    hitTestValue = HT.TOPRIGHT;
                }
            }
            else if (
                mousePosition.X >= windowPosition.Left &&
                mousePosition.X <= windowPosition.Left + border.Left &&
                mousePosition.Y <= windowPosition.Bottom &&
                mousePosition.Y >= windowPosition.Bottom - border.Bottom)
            {
                if (fixedHeight)
                {
                    hitTestValue = HT.LEFT;
                }
                else if (fixedWidth)
                {
                    hitTestValue = HT.BOTTOM;
                }
                else
                {
                    hitTestValue = HT.BOTTOMLEFT;
                }
            }
            else if (
                mousePosition.X <= windowPosition.Right &&
                mousePosition.X >= windowPosition.Right - border.Right - this.ResizeGripSize &&
                mousePosition.Y <= windowPosition.Bottom &&
                mousePosition.Y >= windowPosition.Bottom - border.Bottom - this.ResizeGripSize)
            {
                // Only this corner zone is widened by ResizeGripSize. With a 4-pixel border and
                // the default grip size of 8, it reaches 12 pixels in from both the right and
                // bottom edges.
                if (fixedHeight)
                {
                    hitTestValue = HT.RIGHT;
                }
                else if (fixedWidth)
                {
                    hitTestValue = HT.BOTTOM;
                }
                else
                {
                    hitTestValue = HT.BOTTOMRIGHT;
                }
            }
            else if ((mousePosition.X >= windowPosition.Left) && (mousePosition.X <= windowPosition.Left + border.Left))
            {
                // The edge strips are tested after every corner and in the order left, top, right,
                // bottom. Because each is an else-if, a point in the left strip of a fixed-width
                // window yields NOWHERE even if it also lies in another strip.
                if (!fixedWidth)
                {
                    hitTestValue = HT.LEFT;
                }
            }
            else if ((mousePosition.Y >= windowPosition.Top) && (mousePosition.Y <= windowPosition.Top + border.Top))
            {
                if (!fixedHeight)
                {
                    hitTestValue = HT.TOP;
                }
            }
            else if ((mousePosition.X <= windowPosition.Right) && (mousePosition.X >= windowPosition.Right - border.Right))
            {
                if (!fixedWidth)
                {
                    hitTestValue = HT.RIGHT;
                }
            }
            else if (
                (mousePosition.Y <= windowPosition.Bottom) &&
                (mousePosition.Y >= windowPosition.Bottom - border.Bottom) &&
                !fixedHeight)
            {
                // Each edge test checks only one axis, so the caller must pass a point that
                // already lies within the window.
                hitTestValue = HT.BOTTOM;
            }

            return hitTestValue;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.InteropServices.Marshal.PtrToStructure(System.IntPtr,System.Type)", Justification = "Unavoidable")]
        private void ShowSystemMenu(Point point)
        {
            // get the current system menu
            IntPtr systemMenu = NativeMethods.GetSystemMenu(this.WindowHandle, false);

            if (IntPtr.Zero != systemMenu)
            {
                // display the menu and get the user's choice
                uint menuItem = NativeMethods.TrackPopupMenuEx(systemMenu, TPM.LEFTBUTTON | TPM.RETURNCMD, (int)point.X, (int)point.Y, this.WindowHandle, IntPtr.Zero);

                // dispatch the appropriate WM_SYSCOMMAND
                if (0 != menuItem)
                {
                    // With the RETURNCMD flag, TrackPopupMenuEx returns the chosen command instead
                    // of sending it, and zero means the menu was dismissed. The command is posted
                    // so the window handles it after the menu call has returned.
                    NativeMethods.PostMessage(this.WindowHandle, WM.SYSCOMMAND, new IntPtr(menuItem), IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Updates the system menu to reflect the state of the window before showing it
        /// </summary>
        /// <param name="assumeState">if non-null, specifies the state to use instead of the current state</param>
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.InteropServices.Marshal.PtrToStructure(System.IntPtr,System.Type)", Justification = "Unavoidable")]
        private void UpdateSystemMenu(WindowState? assumeState)
        {
            // get the current window state
            WindowState state = assumeState ?? this.GetNativeWindowState();

            // LastMenuState skips rewriting the menu when the state is unchanged. This matters
            // because every WM.WINDOWPOSCHANGING calls this method.
            if (this.LastMenuState == null || this.LastMenuState != state)
            {
                this.LastMenuState = state;

                // get the state of the window resizing features
                IntPtr systemMenu = NativeMethods.GetSystemMenu(this.WindowHandle, false);
                // CanMinimize allows minimizing but not maximizing or sizing. Only CanResize and
                // CanResizeWithGrip allow maximizing and sizing, which is why canSize equals
                // canMaximize.
                var canMinimize = this.AssociatedObject.ResizeMode != ResizeMode.NoResize;
                var canMaximize = this.AssociatedObject.ResizeMode == ResizeMode.CanResize || this.AssociatedObject.ResizeMode == ResizeMode.CanResizeWithGrip;
                var canSize = canMaximize;

                if (IntPtr.Zero != systemMenu)
                {
                    switch (state)
                    {
                        // A maximized window cannot be moved, sized or maximized again, so only
                        // Restore and, when the mode allows it, Minimize stay enabled.
                        case WindowState.Maximized:
                            NativeMethods.EnableMenuItem(systemMenu, SC.RESTORE, MF.ENABLED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.MOVE, MF.DISABLED | MF.GRAYED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.SIZE, MF.DISABLED | MF.GRAYED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.MINIMIZE, canMinimize ? MF.ENABLED : MF.DISABLED | MF.GRAYED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.MAXIMIZE, MF.DISABLED | MF.GRAYED);
                            break;

                        // From minimized, Restore is always offered, and Maximize only when the
                        // resize mode allows it.
                        case WindowState.Minimized:
                            NativeMethods.EnableMenuItem(systemMenu, SC.RESTORE, MF.ENABLED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.MOVE, MF.DISABLED | MF.GRAYED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.SIZE, MF.DISABLED | MF.GRAYED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.MINIMIZE, MF.DISABLED | MF.GRAYED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.MAXIMIZE, canMaximize ? MF.ENABLED : MF.DISABLED | MF.GRAYED);
                            break;

                        case WindowState.Normal:
                            NativeMethods.EnableMenuItem(systemMenu, SC.RESTORE, MF.DISABLED | MF.GRAYED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.MOVE, MF.ENABLED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.SIZE, canSize ? MF.ENABLED : MF.DISABLED | MF.GRAYED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.MINIMIZE, canMinimize ? MF.ENABLED : MF.DISABLED | MF.GRAYED);
                            NativeMethods.EnableMenuItem(systemMenu, SC.MAXIMIZE, canMaximize ? MF.ENABLED : MF.DISABLED | MF.GRAYED);
                            break;
                    }
                }
            }
        }
    }
}
