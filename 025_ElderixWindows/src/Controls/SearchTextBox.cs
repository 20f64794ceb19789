/*
 * A text box that searches as the user types. Each text change updates the read-only HasText flag,
 * raises the bubbling Search routed event, puts the caret back and then runs SearchCommand with a
 * null parameter when it can execute. SearchIconClickCommand lets an icon either clear the text or
 * just focus the box. WaterMarkText and WaterMarkTextColor are stored but not read by this class.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GalaSoft.MvvmLight.Command;

namespace Elderix.Windows.Controls
{
    [Description("Type ahead search control.")]
    public partial class SearchTextBox : TextBox
    {
        /// <summary>
        /// HasText is written through this key; HasTextProperty below is the readable identifier
        /// taken from it.
        /// </summary>
        public static DependencyPropertyKey HasTextPropertyKey = DependencyProperty.RegisterReadOnly("HasText", typeof(bool),
                                                                                      typeof(SearchTextBox),
                                                                                      new PropertyMetadata());

        public static DependencyProperty HasTextProperty = HasTextPropertyKey.DependencyProperty;


        public static readonly RoutedEvent SearchEvent = EventManager.RegisterRoutedEvent("Search", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SearchTextBox));

        public static DependencyProperty SearchCommandProperty = DependencyProperty.Register(
            "SearchCommand",
            typeof(ICommand),
            typeof(SearchTextBox));

        public static DependencyProperty WaterMarkTextProperty = DependencyProperty.Register(
            "WaterMarkText",
            typeof(string),
            typeof(SearchTextBox));

        public static DependencyProperty WaterMarkTextColorProperty = DependencyProperty.Register(
            "WaterMarkTextColor",
            typeof(Brush),
            typeof(SearchTextBox));

        public SearchTextBox()
        {
        }

        public bool HasText
        {
            get
            {
                return (bool)GetValue(HasTextProperty);
            }
            private set
            {
                SetValue(HasTextPropertyKey, value);
            }
        }

        public ICommand SearchCommand
        {
            get { return (ICommand) GetValue(SearchCommandProperty); }
            set { SetValue(SearchCommandProperty, value); }
        }

        public string WaterMarkText
        {
            get { return (string) GetValue(WaterMarkTextProperty); }
            set { SetValue(WaterMarkTextProperty, value); }
        }

        public Brush WaterMarkTextColor
        {
            get { return (Brush) GetValue(WaterMarkTextColorProperty); }
            set { SetValue(WaterMarkTextColorProperty, value); }
        }

        public event RoutedEventHandler Search
        {
            add { AddHandler(SearchEvent, value); }
            remove { RemoveHandler(SearchEvent, value); }
        }

        public ICommand SearchIconClickCommand
        {
            // Created on first read and cached, so every caller gets the same command instance.
            get { return searchIconClickCommand ?? (searchIconClickCommand = new RelayCommand(() => this.SearchIconClick())); }
        }

        public void ClearSearch()
        {
            // Setting Text runs OnTextChanged, so clearing also raises Search and the command
            // against the empty text.
            this.Text = string.Empty;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // Only a single edit gives a clear caret position, the end of the inserted text; for
            // example typing one letter at offset 4 gives index 5. With several changes, textIndex
            // keeps its earlier value.
            if (e.Changes != null && e.Changes.Count == 1)
            {
                var change = e.Changes.FirstOrDefault();
                this.textIndex = change.Offset + change.AddedLength;
            }

            base.OnTextChanged(e);
            // Computed after the base call, from the new Text.
            this.HasText = this.Text.Length > 0;

            RaiseSearchEvent();
        }

        private void RaiseSearchEvent()
        {
            var searchEventArgs = new RoutedEventArgs(SearchEvent);
            RaiseEvent(searchEventArgs);

            // Search handlers run first; the caret is then moved to the recorded index, overriding
            // any move they made.
            this.CaretIndex = textIndex;

            // The command receives null as its parameter, so it has to get the search text some
            // other way.
            if (this.SearchCommand != null && this.SearchCommand.CanExecute(null))
            {
                this.SearchCommand.Execute(null);
            }
        }

        /// <summary>
        /// With text, it clears, which raises a search with an empty string, and then focuses;
        /// without text, it only focuses.
        /// </summary>
        private void SearchIconClick()
        {
            if (this.HasText)
            {
                this.ClearSearch();
                this.Focus();
            }
            else
            {
                this.Focus();
            }
        }

        private ICommand searchIconClickCommand;
        /// <summary>
        /// Caret position restored after each search; it starts at 0.
        /// </summary>
        private int textIndex;
    }
}
