/*
 * A label that turns into a text box when clicked. While IsEditing is false it offers DisplayText,
 * which falls back to PromptText when Text is empty, and while it is true it offers the
 * PART_EditText box. The dependency-property callbacks raise PropertyChanged for the computed
 * properties, which have no dependency properties of their own, so anything bound to them is told
 * to refresh. BeginEdit must run before CancelEdit, since it stores the text that CancelEdit
 * restores.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Elderix.Windows.Controls
{
    public partial class EditableTextBlockControl : UserControl, INotifyPropertyChanged
    {
        public EditableTextBlockControl()
        {
            InitializeComponent();
        }

        public bool IsEditing
        {
            get { return (bool)this.GetValue(IsEditingProperty); }
            set { this.SetValue(IsEditingProperty, value); }
        }

        public int MaxLength
        {
            get { return (int)this.GetValue(MaxLengthProperty); }
            set { this.SetValue(MaxLengthProperty, value); }
        }

        public string PromptText
        {
            get { return (string)this.GetValue(PromptTextProperty); }
            set { this.SetValue(PromptTextProperty, value); }
        }

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public TextTrimming TextTrimming
        {
            get { return (TextTrimming)this.GetValue(TextTrimmingProperty); }
            set { this.SetValue(TextTrimmingProperty, value); }
        }

        /// <summary>
        /// Gives Text when it holds at least one character and PromptText otherwise; for example
        /// Text "" with PromptText "Name" gives "Name". Its change notice comes from OnTextChanged
        /// and OnPromptTextChanged.
        /// </summary>
        public string DisplayText
        {
            get
            {
                var displayText = this.Text;
                if (string.IsNullOrEmpty(displayText))
                {
                    displayText = this.PromptText;
                }

                return displayText;
            }
        }

        /// <summary>
        /// ShowDisplayText and ShowEditText always hold opposite values, both taken from IsEditing,
        /// and OnIsEditingChanged announces both.
        /// </summary>
        public bool ShowDisplayText
        {
            get { return !this.IsEditing; }
        }

        public bool ShowEditText
        {
            get { return this.IsEditing; }
        }

        /// <summary>
        /// Defaults to false, so the control starts in display mode.
        /// </summary>
        private static readonly DependencyProperty IsEditingProperty = DependencyProperty.Register(
            "IsEditing",
            typeof(bool),
            typeof(EditableTextBlockControl),
            new UIPropertyMetadata(
                false,
                OnIsEditingChanged));

        private static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register(
            "MaxLength",
            typeof(int),
            typeof(EditableTextBlockControl),
            new UIPropertyMetadata(0));

        /// <summary>
        /// PromptText and Text both default to an empty string and notify DisplayText on change,
        /// because DisplayText is computed from each.
        /// </summary>
        private static readonly DependencyProperty PromptTextProperty = DependencyProperty.Register(
            "PromptText",
            typeof(string),
            typeof(EditableTextBlockControl),
            new UIPropertyMetadata(
                string.Empty, 
                OnPromptTextChanged));

        private static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(EditableTextBlockControl),
            new UIPropertyMetadata(
                string.Empty, 
                OnTextChanged));

        private static readonly DependencyProperty TextTrimmingProperty = DependencyProperty.Register(
            "TextTrimming",
            typeof(TextTrimming),
            typeof(EditableTextBlockControl),
            new UIPropertyMetadata(TextTrimming.None));

        /// <summary>
        /// The callback is static and shared by every instance, so the sender is cast with as, and
        /// an object of another type does nothing.
        /// </summary>
        private static void OnIsEditingChanged(
            DependencyObject dependentObject,
            DependencyPropertyChangedEventArgs args)
        {
            var editText = dependentObject as EditableTextBlockControl;
            if (args.NewValue != args.OldValue && editText != null)
            {
                editText.OnPropertyChanged("ShowDisplayText");
                editText.OnPropertyChanged("ShowEditText");
            }
        }

        private static void OnPromptTextChanged(
            DependencyObject dependentObject,
            DependencyPropertyChangedEventArgs args)
        {
            var editText = dependentObject as EditableTextBlockControl;
            if (args.NewValue != args.OldValue && editText != null)
            {
                editText.OnPropertyChanged("DisplayText");
            }
        }

        private static void OnTextChanged(
            DependencyObject dependentObject,
            DependencyPropertyChangedEventArgs args)
        {
            var editText = dependentObject as EditableTextBlockControl;
            if (args.NewValue != args.OldValue && editText != null)
            {
                editText.OnPropertyChanged("DisplayText");
            }
        }

        private void PART_DisplayText_MouseLeftButtonUp(object sender, MouseButtonEventArgs args)
        {
            this.BeginEdit();
        }

        /// <summary>
        /// Return commits and Escape reverts; any other key is left to the box.
        /// </summary>
        private void PART_EditText_KeyDown(object sender, KeyEventArgs args)
        {
            switch (args.Key)
            {
                case Key.Return:
                    this.AcceptEdit();
                    break;
                case Key.Escape:
                    this.CancelEdit();
                    break;
            }
        }

        /// <summary>
        /// Leaving the box commits, so clicking elsewhere keeps the typed text rather than
        /// discarding it.
        /// </summary>
        private void PART_EditText_LostFocus(object sender, RoutedEventArgs args)
        {
            this.AcceptEdit();
        }

        /// <summary>
        /// The current text is saved and copied into the box, with all of it selected, before
        /// IsEditing flips; focus is requested last.
        /// </summary>
        public void BeginEdit()
        {
            this.previousText = this.Text;
            this.PART_EditText.Text = this.Text;
            this.PART_EditText.SelectAll();
            this.IsEditing = true;
            this.PART_EditText.Focus();
        }

        public void CancelEdit()
        {
            // The box text is restored as well, so any AcceptEdit run by the resulting focus loss,
            // now or later, copies back the previous text.
            this.PART_EditText.Text = this.previousText;
            this.IsEditing = false;
            this.Text = this.previousText;
        }

        /// <summary>
        /// Leaves edit mode, then copies the box's text into Text, which raises DisplayText through
        /// OnTextChanged. It may run twice for one edit, on Return and again on focus loss; the
        /// second run writes the same text.
        /// </summary>
        public void AcceptEdit()
        {
            this.IsEditing = false;
            this.Text = this.PART_EditText.Text;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Text saved by BeginEdit; it is null until the first BeginEdit, so CancelEdit before that
        /// sets both the box and Text to null.
        /// </summary>
        private string previousText;
    }
}
