/*
 * Every public call first goes through OnUI, so both dictionaries are read and written only on the
 * UI thread whenever a UI dispatcher exists. GetWindowType resolves and caches a window class,
 * CreateView makes an instance and wraps it in WindowAdapter when needed, and CreateTrackedView
 * files it under a key until it closes. Open reuses the first tracked window of a single-instance
 * key or shows a new one through the modal dialog service. ShowDialog always makes a new window
 * and lets a visible main window own it.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Common.Logging;
    using GalaSoft.MvvmLight.Threading;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;
    using Ninject.Parameters;

    /// <summary>
    /// Opens the windows that <see cref="DialogWindows"/> names. The window class is found in this
    /// assembly by the view name (the name itself, or with "Window" or "Elderix" around it); its view
    /// model is bound through the modal dialog service. Open windows are kept by view name (and view
    /// instance), so a single-instance window is brought forward instead of opened twice. Every
    /// window is made on the UI thread, whichever thread asks.
    /// </summary>
    public class DialogFactory : IDialogFactory
    {
        private readonly ILog logger = LogManager.GetLogger<DialogFactory>();
        private readonly IModalDialogService modalDialogService;
        private readonly IViewModelFactory viewModelFactory;
        /// <summary>
        /// Key is the view name or "name/instanceID". Each list holds the key's open windows in
        /// creation order. A closed window leaves its list, but the key stays, possibly with an
        /// empty list.
        /// </summary>
        private readonly Dictionary<string, IList<Window>> openWindows = new Dictionary<string, IList<Window>>();
        /// <summary>
        /// Caches only successful lookups; a name with no window class is searched again on every
        /// call.
        /// </summary>
        private readonly Dictionary<string, Type> windowTypes = new Dictionary<string, Type>();

        public DialogFactory(IModalDialogService modalDialogService, IViewModelFactory viewModelFactory)
        {
            this.modalDialogService = modalDialogService;
            this.viewModelFactory = viewModelFactory;
        }

        public bool DialogWindowExist(string viewName)
        {
            // Matches the bare name and every instance key of it, so "Chat" matches "Chat" and
            // "Chat/7" but not "ChatLog". The Count check is needed because keys outlive their
            // windows.
            return OnUI(() => this.openWindows.Any(w => (w.Key == viewName || w.Key.StartsWith(viewName + "/")) && w.Value.Count > 0));
        }

        public IModalWindow CreateView(string viewName)
        {
            return OnUI(() =>
            {
                // GetWindowType only returns non-abstract window types with a public parameterless
                // constructor, so this call can rely on one.
                var window = (Window)Activator.CreateInstance(this.GetWindowType(viewName));
                // The window made here is not tracked in openWindows; only CreateTrackedView
                // tracks it.
                return window as IModalWindow ?? new WindowAdapter(window);
            });
        }

        public void Show(string viewName, bool singleInstance)
        {
            // A null view model makes Open show the window with whatever data context the window
            // sets for itself.
            this.Show<object>(viewName, (object)null, singleInstance, false);
        }

        public void Show<TDialogViewModel>(string viewName, TDialogViewModel viewModel, bool singleInstance)
        {
            this.Show(viewName, viewModel, singleInstance, false);
        }

        public void Show<TDialogViewModel>(string viewName, TDialogViewModel viewModel, bool singleInstance, bool forceShow)
        {
            // The key is the view name, so all windows of this name share one slot for
            // single-instance reuse.
            OnUI(() => this.Open(viewName, viewName, singleInstance, forceShow, true, () => viewModel));
        }

        public void Show<TDialogViewModel>(string viewName, string viewInstanceID, bool singleInstance, bool forceShow, params IParameter[] viewModelParameters)
        {
            // The factory is called only if Open makes a new window; a reused single-instance
            // window keeps its view model.
            OnUI(() => this.Open(viewName, Key(viewName, viewInstanceID), singleInstance, forceShow, true, () => this.viewModelFactory.CreateViewModel<TDialogViewModel>(viewModelParameters)));
        }

        public bool? ShowDialog<TDialogViewModel>(string viewName, TDialogViewModel viewModel)
        {
            return OnUI(() => this.ShowDialog(viewName, viewModel, null));
        }

        public bool? ShowDialog<TDialogViewModel>(string viewName, TDialogViewModel viewModel, WindowState windowState)
        {
            return OnUI(() => this.ShowDialog(viewName, viewModel, (WindowState?)windowState));
        }

        public Window ShowNoActivateMinimized<TDialogViewModel>(string viewName, TDialogViewModel viewModel, bool singleInstance)
        {
            // activate is false, so a reused minimized window stays minimized, and a new one
            // starts minimized without taking focus.
            return OnUI(() => this.Open(viewName, viewName, singleInstance, false, false, () => viewModel, WindowState.Minimized));
        }

        public void ShowNoActivate<TDialogViewModel>(string viewName, string viewInstanceID, bool singleInstance, bool forceShow, params IParameter[] viewModelParameters)
        {
            OnUI(() => this.Open(viewName, Key(viewName, viewInstanceID), singleInstance, forceShow, false, () => this.viewModelFactory.CreateViewModel<TDialogViewModel>(viewModelParameters)));
        }

        /// <summary>
        /// For example, ("Chat", "7") gives "Chat/7"; a null or empty id gives "Chat".
        /// </summary>
        private static string Key(string viewName, string viewInstanceID)
        {
            return string.IsNullOrEmpty(viewInstanceID) ? viewName : viewName + "/" + viewInstanceID;
        }

        private static T OnUI<T>(Func<T> action)
        {
            var dispatcher = DispatcherHelper.UIDispatcher;
            // Runs inline when no UI dispatcher is set or the caller is already on the UI thread;
            // otherwise Invoke blocks the caller until the UI thread has run the action and
            // returns its result.
            return dispatcher == null || dispatcher.CheckAccess() ? action() : (T)dispatcher.Invoke(action);
        }

        private static void OnUI(Action action)
        {
            // Lets void work use the same marshalling by returning a dummy null.
            OnUI<object>(() => { action(); return null; });
        }

        /// <summary>
        /// Shows the window for the key, or, for a single instance, brings the open one forward
        /// (forceShow also shows it when hidden). The view model is made only for a new window.
        /// </summary>
        private Window Open<TDialogViewModel>(string viewName, string key, bool singleInstance, bool forceShow, bool activate, Func<TDialogViewModel> createViewModel, WindowState? windowState = null)
        {
            IList<Window> windows;
            // Only the first window of the list is reused. A key can hold several windows when
            // calls without singleInstance add to it.
            if (singleInstance && this.openWindows.TryGetValue(key, out windows) && windows.Count > 0)
            {
                var window = windows[0];
                // A hidden window stays hidden unless forceShow is set; showing a visible one
                // again changes nothing.
                if (forceShow || window.IsVisible)
                {
                    window.Show();
                }

                // Restored only when activating, so the no-activate paths leave a minimized window
                // minimized.
                if (window.WindowState == WindowState.Minimized && activate)
                {
                    window.WindowState = WindowState.Normal;
                }

                // The existing view model is told to activate instead of a new one being made.
                var windowViewModel = window.DataContext as WindowViewModel;
                if (windowViewModel != null)
                {
                    windowViewModel.Activate();
                }

                if (activate)
                {
                    window.Activate();
                }

                return window;
            }

            // The new window is tracked before its view model is created and before it is shown.
            var view = this.CreateTrackedView(viewName, key);
            // When false, the window appears without taking focus.
            view.ShowActivated = activate;
            if (windowState.HasValue)
            {
                view.WindowState = windowState.Value;
            }

            // Without a view model the window keeps the data context it sets for itself.
            var viewModel = createViewModel();
            if ((object)viewModel == null)
            {
                view.Show();
            }
            else
            {
                this.modalDialogService.Show(view, viewModel);
            }

            // Callers get the real Window even when the view was wrapped in an adapter.
            return ToWindow(view);
        }

        private bool? ShowDialog<TDialogViewModel>(string viewName, TDialogViewModel viewModel, WindowState? windowState)
        {
            // There is no single-instance check here, so a second call while a dialog is open
            // opens another one under the same key.
            var view = this.CreateTrackedView(viewName, viewName);
            if (windowState.HasValue)
            {
                view.WindowState = windowState.Value;
            }

            // A visible main window owns the dialog, so the dialog stays in front of it.
            var mainWindow = Application.Current != null ? Application.Current.MainWindow : null;
            // The ReferenceEquals check keeps a window from being made its own owner, which WPF
            // does not allow.
            if (mainWindow != null && mainWindow.IsVisible && !ReferenceEquals(mainWindow, ToWindow(view)))
            {
                view.Owner = mainWindow;
            }

            return this.modalDialogService.ShowDialog(view, viewModel);
        }

        private IModalWindow CreateTrackedView(string viewName, string key)
        {
            // This nested OnUI call runs inline, since callers are already on the UI thread.
            var view = this.CreateView(viewName);
            var window = ToWindow(view);
            IList<Window> windows;
            if (!this.openWindows.TryGetValue(key, out windows))
            {
                windows = new List<Window>();
                this.openWindows.Add(key, windows);
            }

            windows.Add(window);
            // The handler captures this list and this window, so closing removes exactly this
            // entry; the key itself stays in the dictionary.
            window.Closed += (sender, e) => windows.Remove(window);

            // Notification windows stack themselves against the other open windows of their kind.
            var singleInstanceWindow = window as ISingleInstanceWindow;
            if (singleInstanceWindow != null)
            {
                // The list is shared, not copied, so the window sees later openings and closings
                // of its kind.
                singleInstanceWindow.WindowList = windows;
            }

            return view;
        }

        private Type GetWindowType(string viewName)
        {
            Type type;
            if (!this.windowTypes.TryGetValue(viewName, out type))
            {
                // For "Console" the candidates are Console, ConsoleWindow, ElderixConsole,
                // ElderixConsoleWindow and Console again; for "ConsoleWindow" the last one is
                // "Console". Only simple type names are compared, namespaces are ignored.
                var candidates = new[] { viewName, viewName + "Window", "Elderix" + viewName, "Elderix" + viewName + "Window", viewName.Replace("Window", string.Empty) };
                type = typeof(DialogWindows).Assembly.GetTypes()
                    .Where(t => typeof(Window).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                    .OrderBy(t => Array.IndexOf(candidates, t.Name))
                    .FirstOrDefault(t => candidates.Contains(t.Name));
                if (type == null)
                {
                    this.logger.ErrorFormat("No window for the view {0}.", viewName);
                    // The failure is not cached, so each later call for this name scans the
                    // assembly again and throws again.
                    throw new ArgumentException("No window for the view " + viewName, "viewName");
                }

                this.windowTypes.Add(viewName, type);
            }

            return type;
        }

        private static Window ToWindow(IModalWindow view)
        {
            var adapter = view as WindowAdapter;
            // Any view that is not an adapter came from CreateView as a Window implementing
            // IModalWindow, so the cast holds for views made here.
            return adapter != null ? adapter.Window : (Window)view;
        }

        /// <summary>
        /// Lets the modal dialog service show a window that does not declare IModalWindow.
        /// </summary>
        private class WindowAdapter : IModalWindow
        {
            public WindowAdapter(Window window)
            {
                this.Window = window;
            }

            /// <summary>
            /// Subscribing through the adapter subscribes on the wrapped window itself, so the
            /// service and CreateTrackedView watch the same event.
            /// </summary>
            public event EventHandler Closed
            {
                add { this.Window.Closed += value; }
                remove { this.Window.Closed -= value; }
            }

            public Window Window { get; private set; }

            public bool? DialogResult
            {
                get { return this.Window.DialogResult; }
                set { this.Window.DialogResult = value; }
            }

            public object DataContext
            {
                get { return this.Window.DataContext; }
                set { this.Window.DataContext = value; }
            }

            public Window Owner
            {
                get { return this.Window.Owner; }
                set { this.Window.Owner = value; }
            }

            public bool ShowActivated
            {
                get { return this.Window.ShowActivated; }
                set { this.Window.ShowActivated = value; }
            }

            public WindowState WindowState
            {
                get { return this.Window.WindowState; }
                set { this.Window.WindowState = value; }
            }

            public bool IsVisible
            {
                get { return this.Window.IsVisible; }
            }

            public bool Activate()
            {
                return this.Window.Activate();
            }

            public void Show()
            {
                this.Window.Show();
            }

            public bool? ShowDialog()
            {
                return this.Window.ShowDialog();
            }

            public void Close()
            {
                this.Window.Close();
            }
        }
    }
}
