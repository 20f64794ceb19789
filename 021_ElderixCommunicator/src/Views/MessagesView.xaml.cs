/*
 * Hosts a Windows Media Player ActiveX control inside a WinForms host element and hands it to the
 * MessagesViewModel whenever that view model is set as the data context. The constructor builds
 * the player and sets it up for manual, non-looping playback. If COM creation fails, the player
 * stays null and the view runs without it. The DataContext setter also points the XAML's
 * ObjectDataProvider at the current context. The timeline slider's drag events tell the view model
 * when a seek starts and when it ends.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Common.Logging;
using Elderix.Communicator.Helpers;
using Elderix.Communicator.Services;
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for MessagesView.xaml
    /// </summary>
    public partial class MessagesView : ContentBase
    {
        /// <summary>
        /// Null when the COM control could not be created; each later use checks for null first.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer mediaPlayer = null;
        public MessagesView()
        {
            // The outer catch logs any other failure, including one from InitializeComponent,
            // instead of letting construction throw.
            try
            {
                InitializeComponent();
                try
                {
                    mediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
                    // BeginInit and EndInit bracket the setup and the assignment to the winForm
                    // host, so the control finishes initializing as one batch.
                    mediaPlayer.BeginInit();
                    mediaPlayer.Name = "MediaPlayer";
                    mediaPlayer.Enabled = true;
                    winForm.Child = mediaPlayer;
                    mediaPlayer.EndInit();
                }
                catch(System.Runtime.InteropServices.COMException e)
                {
                    // Only a COM failure is handled here, leaving the view usable without
                    // playback; any other exception goes to the outer handler.
                    mediaPlayer = null;
                    var logger = LogManager.GetLogger(typeof(MessagesView));
                    logger.Error("Failed to create MediaPlayer instance, Windows media player is not installed, Exception : ", e);
                }
                // Created is false until the control's window exists, so the settings below are
                // skipped for a player that never came up.
                if (mediaPlayer != null && mediaPlayer.Created)
                {
                    // Invisible mode hides the player's own controls, so playback is driven only
                    // through the view model and the timeline slider.
                    mediaPlayer.uiMode = "invisible";
                    mediaPlayer.enableContextMenu = false;
                    mediaPlayer.settings.autoStart = false; // do not play until told to play (manual play/pause)
                    mediaPlayer.settings.setMode("shuffle", false);
                    mediaPlayer.settings.setMode("loop", false); // do not loop, playback controlled by phone
                    mediaPlayer.settings.setMode("autoRewind", true); // after we play back and then reset the position to 0, we need this to auto rewind next time we click play 
                }
            }
            catch (Exception e)
            {
                var logger = LogManager.GetLogger(typeof(MessagesView));
                logger.Error(e);
            }
        }

        /// <summary>
        /// The new modifier hides ContentBase.DataContext, so this setter runs only when the
        /// property is assigned through a MessagesView reference, as CreateView does.
        /// </summary>
        public new object DataContext
        {
            get
            {
                return base.DataContext;
            }
            set
            {
                // A value that is not a MessagesViewModel is ignored and the previous context is
                // kept; the provider below is still refreshed.
                var bindableDataContext = value as MessagesViewModel;
                if (bindableDataContext != null)
                {
                    if (mediaPlayer != null)
                    {
                        bindableDataContext.MediaPlayer = this.mediaPlayer;
                    }
                    base.DataContext = bindableDataContext;
                }

                // Need to create an ObjectDataProvider so that we can use the ViewModel from the .Xaml file
                var objectDataProvider = this.TryFindResource("ViewModelDS") as System.Windows.Data.ObjectDataProvider;
                if (objectDataProvider != null)
                {
                    // This reads DataContext after the assignment, so the provider gets the new
                    // view model, or the previous one if the value was rejected.
                    objectDataProvider.ObjectInstance = this.DataContext;
                }
            }
        }
        public override ContentBase CreateView(IViewModelFactory viewModelFactory)
        {
            // The base call runs for its side effects; its result is discarded and a fresh view is
            // returned instead.
            base.CreateView(viewModelFactory);

            return new MessagesView { DataContext = viewModelFactory.CreateMessagesViewModel(true) };
        }

       


        private void TimelineSlider_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            var dataContext = DataContext as MessagesViewModel;
            // A cancelled drag does not commit a position; otherwise the slider's value at release
            // is passed on.
            if (dataContext != null && !e.Canceled) { dataContext.CompletePositionChange(TimelineSlider.Value); }
        }

        private void TimelineSlider_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Paired with CompletePositionChange in the DragCompleted handler.
            var dataContext = DataContext as MessagesViewModel;
            if (dataContext != null) { dataContext.StartPositionChange(); }
        }
    }
}
