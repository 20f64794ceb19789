using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Elderix.Windows.Controls
{
	/// <summary>
	/// A <see cref="UserControl"/> containing a <see cref="TextBlock"/> and <see cref="TextBox"/> 
	/// which can be changed based on the <see cref="EditOnClick"/>, <see cref="EditOnRightClick"/>, <see cref="IsInEditMode"/> 
	/// and <see cref="IsEditable"/> dependency property values.  This allows the user to swap between a TextBlock 
	/// and a TextBox on demand.
	/// <para>TextBox Layout:</para>
	/// An enter event will remove the TextBox and display the TextBlock.  
	/// </summary>
	public partial class EditableTextBlock : UserControl
	{
		#region Dependency Properties Declarations

		/// <summary>
		/// Identifies the DisplayText dependency property.
		/// </summary>
		public static readonly DependencyProperty DisplayTextProperty =
			DependencyProperty.Register("DisplayText", typeof(string), typeof(EditableTextBlock), new PropertyMetadata(string.Empty));

		/// <summary>
		/// Identifies the DisplayToolTip dependency property.
		/// </summary>
		public static readonly DependencyProperty DisplayToolTipProperty =
			DependencyProperty.Register("DisplayToolTip", typeof(string), typeof(EditableTextBlock), new PropertyMetadata(null));

		/// <summary>
		/// Identifies the EditOnClick dependency property.
		/// </summary>
		public static readonly DependencyProperty EditOnClickProperty =
			DependencyProperty.Register("EditOnClick", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(true));

		/// <summary>
		/// Identifies the EditOnRightClick dependency property.
		/// </summary>
		public static readonly DependencyProperty EditOnRightClickProperty =
			DependencyProperty.Register("EditOnRightClick", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(true));

		/// <summary>
		/// Identifies the IsEditable dependency property.
		/// </summary>
		public static readonly DependencyProperty IsEditableProperty =
			DependencyProperty.Register("IsEditable", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(true));

		/// <summary>
		/// Identifies the IsInEditMode dependency property.
		/// </summary>
		public static readonly DependencyProperty IsInEditModeProperty =
			DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(false, IsInEditModeChanged));

		/// <summary>
		/// Identifies the IsValueRequired dependency property.
		/// </summary>
		public static readonly DependencyProperty IsValueRequiredProperty =
			DependencyProperty.Register("IsValueRequired", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(false));

		/// <summary>
		/// Identifies the MaxLength dependency property.
		/// </summary>
		public static readonly DependencyProperty MaxLengthProperty =
			DependencyProperty.Register("MaxLength", typeof(int), typeof(EditableTextBlock), new PropertyMetadata(0));

		/// <summary>
		/// Identifies the Text dependency property.
		/// </summary>
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlock), new PropertyMetadata(string.Empty, TextPropertyChanged));

		/// <summary>
		/// Identifies the TextTrimming dependency property.
		/// </summary>
		public static readonly DependencyProperty TextTrimmingProperty =
			DependencyProperty.Register("TextTrimming", typeof(TextTrimming), typeof(EditableTextBlock), new PropertyMetadata(TextTrimming.None));

		/// <summary>
		/// Identifies the WaterMarkText dependency property.
		/// </summary>
		public static readonly DependencyProperty WaterMarkTextProperty =
			DependencyProperty.Register("WaterMarkText", typeof(string), typeof(EditableTextBlock), new PropertyMetadata(string.Empty));

		#endregion

		#region Private Members

		/// <summary>
		/// The child TextBox within the DataTemplate.
		/// </summary>
		private TextBox childTextBox;

		/// <summary>
		/// The original text before being changed.
		/// </summary>
		private string originalText;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EditableTextBlock"/> class.
		/// </summary>
		public EditableTextBlock()
		{
			InitializeComponent();

			// Focusable lets the control itself take keyboard focus. The null focus visual removes
			// the dashed rectangle WPF would otherwise draw around it.
			Focusable = true;
			FocusVisualStyle = null;
		}

		#endregion

		#region Dynamic Public Properties

		/// <summary>
		/// A writable property indicating the text displayed when the control
		/// is not in edit mode.
		/// </summary>
		public string DisplayText
		{
			get { return (string) GetValue(DisplayTextProperty); }
			set { SetValue(DisplayTextProperty, value); }
		}

		/// <summary>
		/// A tooltip to be shown over the display text.  Use if the display text
		/// is trimmed.
		/// </summary>
		public string DisplayToolTip
		{
			get { return (string) GetValue(DisplayToolTipProperty); }
			set { SetValue(DisplayToolTipProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control allows 
		/// you to turn on the text editor on left click.
		/// </summary>
		public bool EditOnClick
		{
			get { return (bool) GetValue(EditOnClickProperty); }
			set { SetValue(EditOnClickProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control allows 
		/// you to turn on the text editor on right click.
		/// </summary>
		public bool EditOnRightClick
		{
			get { return (bool) GetValue(EditOnRightClickProperty); }
			set { SetValue(EditOnRightClickProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control is editable.
		/// </summary>
		public bool IsEditable
		{
			get { return (bool) GetValue(IsEditableProperty); }
			set { SetValue(IsEditableProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control
		/// is in edit mode.
		/// </summary>
		public bool IsInEditMode
		{
			// Reads false whenever IsEditable is false, even if true is stored. Bindings,
			// including the template's edit-mode trigger, read the stored value directly and
			// bypass this getter.
			get { return IsEditable && (bool) GetValue(IsInEditModeProperty); }
			set
			{
				// Calls are ignored while IsEditable is false, so code cannot open the editor on a
				// control that is not editable.
				if (IsEditable)
				{
					SetValue(IsInEditModeProperty, value);
					if (childTextBox != null)
					{
						// Reselects the text when an editor already exists. A newly created editor
						// selects its text in TextBox_Loaded instead.
						childTextBox.SelectAll();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control
		/// requires a text value.  If set to true, the textbox will remain
		/// open until either the escape key is hit or the cancel,
		/// which would revert back to its pre-edit value, or a value
		/// is entered.
		/// </summary>
		public bool IsValueRequired
		{
			get { return (bool) GetValue(IsValueRequiredProperty); }
			set { SetValue(IsValueRequiredProperty, value); }
		}

		/// <summary>
		/// A writable dependency property indicating the max length of text box.
		/// </summary>
		public int MaxLength
		{
			get { return (int) GetValue(MaxLengthProperty); }
			set { SetValue(MaxLengthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text to display and edit.
		/// </summary>
		public string Text
		{
			get { return (string) GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether text is clipped, 
		/// and where ellipses are to be placed when clipping. 
		/// The default is no text clipping.
		/// </summary>
		public TextTrimming TextTrimming
		{
			get { return (TextTrimming)GetValue(TextTrimmingProperty); }
			set { SetValue(TextTrimmingProperty, value); }
		}

		/// <summary>
		/// Gets or sets the watermark text to display.
		/// </summary>
		public string WaterMarkText
		{
			get { return (string) GetValue(WaterMarkTextProperty); }
			set { SetValue(WaterMarkTextProperty, value); }
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application 
		/// code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>.
		/// In simplest terms, this means the method is called just before a UI element displays 
		/// in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// An empty required value opens the editor as soon as the template is applied.
			if (string.IsNullOrEmpty(Text) && IsValueRequired)
			{
				IsInEditMode = true;
			}
		}

		#endregion

		#region Private Events

		/// <summary>
		/// Is fired when the IsInEditMode property is changed.
		/// </summary>
		/// <param name="d">The source object.</param>
		/// <param name="e">
		/// A <see cref="DependencyPropertyChangedEventArgs"/> that 
		/// contains the event data.
		/// </param>
		private static void IsInEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var editableTextBlock = d as EditableTextBlock;
			var newValue = e.NewValue as bool?;

			if (editableTextBlock != null)
			{
				// While this control has a validation error, edit mode is forced back on, so a
				// false value never sticks. The nested set fires this callback once more with
				// true, which changes nothing and ends the loop.
				if (Validation.GetHasError(editableTextBlock))
				{
					editableTextBlock.IsInEditMode = true;
				}
				else
				{
					if (newValue == true)
					{
						// The snapshot is taken on entering edit mode. Escape and an empty
						// required value revert to it.
						editableTextBlock.originalText = editableTextBlock.Text;
					}
				}
			}
		}

		/// <summary>
		/// Is fired when the Text property is changed.
		/// </summary>
		/// <param name="d">The source object.</param>
		/// <param name="e">
		/// A <see cref="DependencyPropertyChangedEventArgs"/> that 
		/// contains the event data.
		/// </param>
		private static void TextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var editableTextBlock = d as EditableTextBlock;

			// A null Text fails the string test and leaves DisplayText unchanged.
			if (editableTextBlock != null && e.NewValue is string)
			{
				// Update display text.
				editableTextBlock.DisplayText = e.NewValue as string;
			}
		}

		/// <summary>
		/// Fires when the childTextBox has been loaded and can now be accessed.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">
		/// A <see cref="RoutedEventArgs"/> that 
		/// contains the event data.
		/// </param>
		private void TextBox_Loaded(object sender, RoutedEventArgs e)
		{
			// The edit template builds a new TextBox each time edit mode turns on, so this
			// reference is replaced on every load. Focusing it and selecting all lets typing
			// replace the old text at once.
			childTextBox = sender as TextBox;

			if (childTextBox != null)
			{
				childTextBox.Focus();
				childTextBox.SelectAll();
			}
		}

		/// <summary>
		/// Fires when KeyDown is hit while in edit mode.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">
		/// A <see cref="KeyEventArgs"/> that 
		/// contains the event data.
		/// </param>
		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				// Enter does nothing while a required value is empty, and the editor stays open.
				if (IsValueRequired && string.IsNullOrEmpty(Text))
				{
					return;
				}

				// The TextBox binding updates Text on every keystroke, so Text already holds the
				// typed value here.
				if (originalText != Text)
				{
					// Check if there was an error before allowing the edit flag to be turned off.
					if (Validation.GetHasError(this))
					{
						// A changed value with a validation error keeps the editor open and marks
						// the key handled. An unchanged value closes without this check.
						e.Handled = true;
					}
					else
					{
						IsInEditMode = false;
					}
				}
				else
				{
					IsInEditMode = false;
				}
			}
			else if (e.Key == Key.Escape)
			{
				// Text is restored before edit mode is cleared, so the pre-edit value can clear
				// any validation error first. With the error still set, IsInEditModeChanged would
				// reopen the editor.
				Text = originalText;
				IsInEditMode = false;
			}
		}

		/// <summary>
		/// Fires when the textbox has lost focus; which will close the editor.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">
		/// A <see cref="RoutedEventArgs"/> that 
		/// contains the event data.
		/// </param>
		private void TextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			// Moving focus away from an empty required value reverts it and keeps the editor open.
			if (string.IsNullOrEmpty(Text) && IsValueRequired)
			{
				Text = originalText;
				IsInEditMode = true;
				return;
			}

			// Just in case we ran a cancel.
			if (originalText == null)
			{
				// With no snapshot, losing focus leaves edit mode as it is.
				return;
			}

			if (originalText != Text && IsInEditMode)
			{
				// A changed value with a validation error keeps the editor open after focus moves
				// away.
				if (!Validation.GetHasError(this))
				{
					IsInEditMode = false;
				}
			}
			else
			{
				IsInEditMode = false;
			}
		}

		/// <summary>
		/// Fires when the mouse is clicked on the TextBlock, it will become
		/// a TextBox, assuming it is editable.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">
		/// A <see cref="MouseButtonEventArgs"/> that 
		/// contains the event data.
		/// </param>
		private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// && binds tighter than ||, so EditOnClick false blocks every button, and a right
			// click also needs EditOnRightClick. Example: EditOnClick true and EditOnRightClick
			// false opens the editor on a left click only.
			if (!EditOnClick || e.RightButton == MouseButtonState.Pressed && !EditOnRightClick)
			{
				return;
			}

			// Has no effect when IsEditable is false, because the setter ignores it.
			IsInEditMode = true;
		}

		#endregion
	}
}
