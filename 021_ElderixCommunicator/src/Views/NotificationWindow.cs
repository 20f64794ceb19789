using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Common.Logging;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// A Window which appears near the taskbar tray with a fadeout effect after given interval.
    /// </summary>
    public class NotificationWindow : Window
    {
        private readonly ILog logger = LogManager.GetLogger<NotificationWindow>();

        #region Public Declarations

        /// <summary>
        /// Window have three (3) precedence.
        /// High 
        /// Normal 
        /// Low
        /// </summary>
        public enum Precedence
        {
            /// <summary>
            /// High
            /// </summary>
            High = 3,

            /// <summary>
            /// Normal
            /// </summary>
            Normal = 2,

            /// <summary>
            /// Low
            /// </summary>
            Low = 1,
        }

        #endregion

        /// <summary>
        /// the FadeOutInterval property.
        /// </summary>
        public static readonly DependencyProperty FadeOutIntervalProperty =
            DependencyProperty.Register("FadeOutInterval", typeof(int), typeof(NotificationWindow), new PropertyMetadata(3));

        /// <summary>
        /// the FadeOut event defenition
        /// </summary>
        public static readonly RoutedEvent FadeOutEvent = EventManager.RegisterRoutedEvent("FadeOut", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NotificationWindow));

        #region Private Declarations

        private Storyboard closingStoryboard;
        private DispatcherTimer fadeTimer;
        private Storyboard openingStoryboard;
        /// <summary>
        /// These are parallel lists shared by every window in one stack: index i of precedenceList
        /// holds the Precedence value of the window at index i of windowList, and 0 marks a free
        /// slot. The parameterless constructor leaves each window with its own empty lists.
        /// </summary>
        private IList<int> precedenceList = new List<int>();
        private IList<Window> windowList = new List<Window>();
        /// <summary>
        /// This holds one more than this window's slot index; 0 means the window was never placed
        /// in a stack.
        /// </summary>
        private int offset;
        private object thisLock = new object();

        #endregion

        /// <summary>
        /// Initializes a new instance of the NotificationWindow class.
        /// </summary>
        public NotificationWindow()
        {
        }

        /// <summary>
        /// Initializes a new instance of the NotificationWindow class.
        /// </summary>
        /// <param name="precedenceList">List of window precedence</param>
        /// <param name="windowList">List of windows</param>
        /// <param name="precedence">Window precedence</param>
        public NotificationWindow(IList<int> precedenceList, IList<Window> windowList, Precedence precedence)
        {
            this.precedenceList = precedenceList;
            this.windowList = windowList;
            // Storing index + 1 keeps 0 for unplaced windows: RemoveWindow(offset - 1) then
            // receives -1 and returns without touching the lists.
            this.offset = this.AddNewWindow(this.precedenceList, this.windowList, precedence) + 1; 
        }

        /// <summary>
        /// Destructor for the NotificationWindow class.
        /// </summary>
        ~NotificationWindow()
        {
            // Storyboard handlers are detached on the dispatcher thread, which owns the
            // storyboards. This is skipped when no application is running.
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (this.closingStoryboard != null)
                    {
                        this.closingStoryboard.Completed -= this.ClosingStoryboardCompleted;
                    }

                    if (this.openingStoryboard != null)
                    {
                        this.openingStoryboard.Completed -= this.OpeningStoryboardCompleted;
                    }
                }));
            }
        }

        #region Public Properties

        /// <summary>
        /// Occurs when the window starts fading out.
        /// </summary>
        public event RoutedEventHandler FadeOut
        {
            add { this.AddHandler(FadeOutEvent, value); }
            remove { this.RemoveHandler(FadeOutEvent, value); }
        }

        /// <summary>
        /// Gets or sets FadeOutInterval.
        /// </summary>
        public int FadeOutInterval
        {
            get { return (int)this.GetValue(FadeOutIntervalProperty); }
            set { this.SetValue(FadeOutIntervalProperty, value); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Attach the window and update the precedence list accordingly.
        /// </summary>
        /// <param name="precedenceList">List of windows precedence.</param>
        /// <param name="windowList">List of windows.</param>
        /// <param name="precedence">Window precedence.</param>
        /// <returns>Window index.</returns>
        public int AddNewWindow(IList<int> precedenceList, IList<Window> windowList, Precedence precedence)
        {
            lock (thisLock)
            {
                int precedenceListLength = this.precedenceList.Count;
                // Count here means that no lower-precedence slot has been found.
                int lastSameOrHighPrecedencePosition = precedenceListLength;

                // This finds the lowest index holding any strictly lower precedence; for Low (1)
                // the loop never runs. Example: with list [3, 1, 2] and a new Normal window, value
                // 1 is found at index 1.
                for (int currPrecedence = (int)precedence - 1; currPrecedence > 0; currPrecedence--)
                {
                    if ((this.precedenceList.IndexOf(currPrecedence) != -1) && (this.precedenceList.IndexOf(currPrecedence) < lastSameOrHighPrecedencePosition))
                    {
                        lastSameOrHighPrecedencePosition = this.precedenceList.IndexOf(currPrecedence);
                    }
                }

                // A free slot (0) always wins, ahead of any replacement or append.
                int firstEmptyPosition = this.precedenceList.IndexOf(0);

                if (firstEmptyPosition != -1)
                {
                    this.precedenceList[firstEmptyPosition] = (int)precedence;
                    this.windowList[firstEmptyPosition] = this;
                    return firstEmptyPosition;
                }
                else if (lastSameOrHighPrecedencePosition == this.precedenceList.Count)
                {
                    // With no free slot and nothing of lower precedence, the window is appended at
                    // the end.
                    this.precedenceList.Add((int)precedence);
                    this.windowList.Add(this);
                    return this.precedenceList.Count - 1;
                }

                // Otherwise the lower-precedence entry is overwritten. Example: list [1, 3] plus a
                // new High window gives [3, 3] and returns 0. The displaced window is only dropped
                // from the lists, not closed.
                this.precedenceList[lastSameOrHighPrecedencePosition] = (int)precedence;
                this.windowList[lastSameOrHighPrecedencePosition] = this;
                return lastSameOrHighPrecedencePosition;
            }
        }

        /// <summary>
        /// Remove the window by making the position empty.
        /// </summary>
        /// <param name="windowIndex">Window index.</param>
        public void RemoveWindow(int windowIndex)
        {
            lock (thisLock)
            {
                // Out-of-range indices, including -1 from an unplaced window, are ignored.
                if (windowIndex < 0 || windowIndex >= this.precedenceList.Count)
                {
                    return;
                }

                // A slot that now holds another window is left untouched.
                if (this.windowList[windowIndex] != this)
                {
                    return;
                }

                // The slot is kept as 0/null rather than removed, so the indices and offsets of
                // the other windows stay valid.
                this.precedenceList[windowIndex] = 0;
                this.windowList[windowIndex] = null;
            }
        }

        /// <summary>
        /// Called when template applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Template parts are optional: without PART_OpeningStoryboard no fade timer starts,
            // and without PART_ClosingStoryboard nothing here closes the window.
            this.openingStoryboard = this.GetTemplateChild("PART_OpeningStoryboard") as Storyboard;
            if (this.openingStoryboard != null)
            {
                this.openingStoryboard.Completed += this.OpeningStoryboardCompleted;
            }

            this.closingStoryboard = this.GetTemplateChild("PART_ClosingStoryboard") as Storyboard;
            if (this.closingStoryboard != null)
            {
                this.closingStoryboard.Completed += this.ClosingStoryboardCompleted;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Handler for an Storyboard.Completed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void ClosingStoryboardCompleted(object sender, EventArgs e)
        {
            Close();
            this.RemoveWindow(this.offset - 1);
        }

        /// <summary>
        /// Occurs when windows is about to close.
        /// </summary>
        /// <param name="e">System.ComponentModel.CancelEventArgs.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The timer is stopped so it cannot raise FadeOut on a closing window, and the slot is
            // then released for the next notification.
            base.OnClosing(e);

            if (this.fadeTimer != null)
            {
                this.fadeTimer.Stop();
                this.fadeTimer = null;
            }

            this.RemoveWindow(this.offset - 1);
        }

        /// <summary>
        /// Called when source initialized.
        /// </summary>
        /// <param name="e">System.EventArgs.</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // The window is aligned to the right edge of the primary screen, less the right
            // margin. Which screen width is used depends on whether the work area starts past the
            // left edge.
            if (SystemParameters.WorkArea.Left > 0)
            {
                this.Left = SystemParameters.PrimaryScreenWidth - this.Width - this.Margin.Right;
            }
            else
            {
                this.Left = SystemParameters.FullPrimaryScreenWidth - this.Width - this.Margin.Right;
            }

            // This window's height and those of the windows in all lower slots are counted.
            // Example: in slot 1 with height 120 and a 100-high window in slot 0, the
            // shift is 220, so Top = screen height - 220 - bottom margin.
            double upwardShift = this.Height;

            // add the height of bottom window.
            if (this.offset > 1 && this.windowList != null)
            {
                try
                {
                    for (int i = 0; i < this.offset - 1; i++)
                    {
                        Window bottomWindow = (this.windowList)[i];
                        if (bottomWindow != null)
                        {
                            upwardShift += bottomWindow.Height;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed lookup is only logged, and the window is then placed by its own
                    // height alone.
                    this.logger.Warn("Failed to add the height of the last window.", ex);
                }
            }

            if (SystemParameters.WorkArea.Top > 0)
            {
                this.Top = SystemParameters.PrimaryScreenHeight - upwardShift - this.Margin.Bottom;
            }
            else
            {
                this.Top = SystemParameters.FullPrimaryScreenHeight - upwardShift - this.Margin.Bottom;

                if (this.WindowStyle == WindowStyle.None)
                {
                    // In this branch, borderless windows are moved down by one caption height.
                    this.Top += SystemParameters.CaptionHeight;
                }
            }
        }

        /// <summary>
        /// Handler for an Storyboard.Completed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OpeningStoryboardCompleted(object sender, EventArgs e)
        {
            // start fading timer, if interval is non-zero and timer not previously created.
            int fadeInterval = this.FadeOutInterval;
            // FadeOutInterval is in whole seconds with a default of 3, and 0 disables auto-fade.
            // The null check keeps a replayed opening storyboard from adding a second timer.
            if (this.fadeTimer == null && fadeInterval != 0)
            {
                this.fadeTimer = new DispatcherTimer();
                this.fadeTimer.Tick += this.HandleFadeTimerTick;
                this.fadeTimer.Interval = new TimeSpan(0, 0, fadeInterval);
                this.fadeTimer.Start();
            }
        }

        /// <summary>
        /// Called when fadeout event raised.
        /// </summary>
        protected virtual void RaiseFadeOutEvent()
        {
            var args = new RoutedEventArgs(FadeOutEvent);
            // FadeOut is raised from PART_RootContent so it bubbles through the template up to the
            // window. If the part is missing, the event is never raised.
            var rootElement = this.GetTemplateChild("PART_RootContent") as FrameworkElement;
            if (rootElement != null)
            {
                rootElement.RaiseEvent(args);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handle the Timer tick for fadeout.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleFadeTimerTick(object sender, EventArgs e)
        {
            if (this.fadeTimer != null)
            {
                // The timer is one-shot: it is stopped and dropped before raising, so FadeOut
                // fires once. The null check ignores a tick that arrives after OnClosing has
                // cleared it.
                this.fadeTimer.Stop();
                this.fadeTimer = null;

                this.RaiseFadeOutEvent();
            }
        }

        #endregion
    }
}
