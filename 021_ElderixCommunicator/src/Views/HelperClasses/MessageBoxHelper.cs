/*
 * Shows localized message boxes by building an ElderixMessageBoxViewModel and passing it to the
 * injected dialog factory under the name "MessageBox". Every method returns early when there is no
 * Application.Current, then runs its work on the UI dispatcher with Invoke, so callers on any
 * thread wait until the dialog code has run. Captions, texts and button labels are resource keys
 * resolved through LocalizationHelper. Methods with a "do not show again" option share
 * ApplicationSettings.Default.MessageBoxIgnoreList: a key in that list suppresses the dialog, and
 * a new key is saved to settings immediately. Button methods map the view model's DialogResult
 * values 1, 2 and 3 to ElderixMessageBoxResult values, with None as the fallback.
 */
using Common.Logging;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views.ViewModels;
using SyriFen.Library;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Elderix.Communicator.Views.HelperClasses
{
	/// <summary>
	/// Handle message box 
	/// </summary>
	public class MessageBoxHelper : IMessageBoxHelper
	{
		/// <summary>
		/// Set once by the constructor and used by every method to display the dialog.
		/// </summary>
		private IDialogFactory dialogFactory;

		private readonly ILog logger = LogManager.GetLogger<MessageBoxHelper>();

		/// <summary>
		/// The factory is stored as given, and every later call relies on it to show dialogs.
		/// </summary>
		public MessageBoxHelper(IDialogFactory dialogFactory)
		{
			this.dialogFactory = dialogFactory;
		}

		/// <summary>
		/// e must not be null, because its ToString text is placed in ErrorDetails. messageArgs
		/// fill the placeholders of the localized message.
		/// </summary>
		public void ShowException(string captionKey, string messageKey, Exception e, params object[] messageArgs)
		{
			// Without a running WPF application there is no dispatcher or main window, so nothing
			// is shown.
			if (Application.Current == null)
			{
				return;
			}

			// Invoke runs the lambda synchronously on the UI thread, so the method returns only
			// after the dialog call has finished.
			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = string.Format(LocalizationHelper.FindString(messageKey), messageArgs),
					ErrorDetails = e.ToString(),
					ParentWindow = Application.Current.MainWindow
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
			});
		}

		public void ShowIgnorableMessage(string captionKey, string messageKey, string ignoreSettingKey, params object[] messageArgs)
		{
			if (Application.Current == null)
			{
				return;
			}

			// A key that is already stored means the user opted out earlier, so the call does
			// nothing.
			if (ApplicationSettings.Default.MessageBoxIgnoreList.Contains(ignoreSettingKey))
			{
				return;
			}

			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = string.Format(LocalizationHelper.FindString(messageKey), messageArgs),
					ShowDoNotShowAgain = true,
					ParentWindow = Application.Current.MainWindow
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);

				// DoNotShowAgain is read after ShowDialog returns, so it reflects the user's
				// choice in the dialog. Saving immediately keeps the choice after a restart.
				if (messageBoxDialog.DoNotShowAgain)
				{
					ApplicationSettings.Default.MessageBoxIgnoreList.Add(ignoreSettingKey);
					ApplicationSettings.Default.Save();
				}
			});
		}

		/// <summary>
		/// A stored ignore key makes this return Yes without showing anything. If there is no
		/// application, the result is None.
		/// </summary>
		public ElderixMessageBoxResult ShowIgnorableYesNoMessage(string captionKey, string messageKey, string ignoreSettingKey)
		{
			if (Application.Current == null)
			{
				return ElderixMessageBoxResult.None;
			}

			if (ApplicationSettings.Default.MessageBoxIgnoreList.Contains(ignoreSettingKey))
			{
				return ElderixMessageBoxResult.Yes;
			}

			// The lambda assigns to this captured local, and it stays None if DialogResult is
			// neither 1 nor 2.
			var result = ElderixMessageBoxResult.None;
			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = LocalizationHelper.FindString(messageKey),
					Button1Text = LocalizationHelper.FindString("MessageBoxButtonTextYes"),
					Button2Text = LocalizationHelper.FindString("MessageBoxButtonTextNo"),
					ShowDoNotShowAgain = true,
					ParentWindow = Application.Current.MainWindow
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
				switch (messageBoxDialog.DialogResult)
				{   
					case 1:
						result = ElderixMessageBoxResult.Yes;
						break;
					case 2:
                        result = ElderixMessageBoxResult.No;
						break;
				}

				// The key is stored only when Yes was pressed.
				if (messageBoxDialog.DoNotShowAgain && result == ElderixMessageBoxResult.Yes)
				{
					// A stored key turns every later call into an automatic Yes, so storing it
					// after No would reverse the user's answer.
					ApplicationSettings.Default.MessageBoxIgnoreList.Add(ignoreSettingKey);
					ApplicationSettings.Default.Save();
				}
			});  

			return result;
		}

		/// <summary>
		/// string.Format throws FormatException if the localized text has more placeholders than
		/// messageArgs supplies. For example, a text containing "{1}" with a single argument fails.
		/// </summary>
		public void ShowMessage(string captionKey, string messageKey, params object[] messageArgs)
		{
			if (Application.Current == null)
			{
				return;
			}

			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = string.Format(LocalizationHelper.FindString(messageKey), messageArgs),
					ParentWindow = Application.Current.MainWindow
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
			});
		}

		/// <summary>
		/// Same as the basic overload, but it also passes the text alignment and a window width to
		/// the view model.
		/// </summary>
		public void ShowMessage(string captionKey, string messageKey, TextAlignment textAlignment, double windowWidth, params object[] messageArgs)
		{
			if (Application.Current == null)
			{
				return;
			}

			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = string.Format(LocalizationHelper.FindString(messageKey), messageArgs),
					ParentWindow = Application.Current.MainWindow,
					TextAlignment = textAlignment,
					WindowWidth = windowWidth
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
			});
		}
		/// <summary>
		/// Same as the basic overload, plus the ShowOnTop flag on the view model.
		/// </summary>
		public void ShowMessage(string captionKey, string messageKey, bool showOnTop, params object[] messageArgs)
		{
			if (Application.Current == null)
			{
				return;
			}

			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = string.Format(LocalizationHelper.FindString(messageKey), messageArgs),
					ParentWindow = Application.Current.MainWindow,
					ShowOnTop = showOnTop
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
			});
		}


		/// <summary>
		/// The message is used as given, without localization or string.Format, so braces in it are
		/// safe.
		/// </summary>
		public void ShowMessageString(string captionKey, string message)
		{
			if (Application.Current == null)
			{
				return;
			}

			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = message,
					ParentWindow = Application.Current.MainWindow
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
			});
		}

		/// <summary>
		/// A stored ignore key returns Yes, not Retry or Later, and no dialog appears. Button 1
		/// maps to Retry and button 2 to Later.
		/// </summary>
		public ElderixMessageBoxResult ShowRetryLaterMessage(string captionKey, string messageKey, string ignoreSettingKey, params object[] messageArgs)
		{
			if (Application.Current == null)	
			{
				return ElderixMessageBoxResult.None;
			}

			if (ApplicationSettings.Default.MessageBoxIgnoreList.Contains(ignoreSettingKey))
			{
				return ElderixMessageBoxResult.Yes;
			}

			var result = ElderixMessageBoxResult.None;
			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = string.Format(LocalizationHelper.FindString(messageKey), messageArgs),
					Button1Text = LocalizationHelper.FindString("MessageBoxButtonTextRetry"),
					Button2Text = LocalizationHelper.FindString("MessageBoxButtonTextLater"),
					ShowDoNotShowAgain = true,
					ParentWindow = Application.Current.MainWindow
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
				switch (messageBoxDialog.DialogResult)
				{
					case 1:
						result = ElderixMessageBoxResult.Retry;
						break;
					case 2:
						result = ElderixMessageBoxResult.Later;
						break;
				}

				// Unlike the yes/no variant, the key is stored whichever button was pressed.
				if (messageBoxDialog.DoNotShowAgain)
				{
					ApplicationSettings.Default.MessageBoxIgnoreList.Add(ignoreSettingKey);
					ApplicationSettings.Default.Save();
				}
			});


			return result;
		}



		/// <summary>
		/// Three buttons are mapped in order: 1 to Review, 2 to Apply and 3 to Discard. This dialog
		/// has no ignore list. isButton2Enabled can turn off the Apply button.
		/// </summary>
		public ElderixMessageBoxResult ShowReviewApplyDiscardMessage(string captionKey, string messageKey, bool isButton2Enabled)
		{
			if (Application.Current == null)
			{
				return ElderixMessageBoxResult.None;
			}

			var result = ElderixMessageBoxResult.None;
			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = LocalizationHelper.FindString(messageKey),
					Button1Text = LocalizationHelper.FindString("MessageBoxButtonTextReview"),
					Button2Text = LocalizationHelper.FindString("MessageBoxButtonTextApply"),
					Button3Text = LocalizationHelper.FindString("MessageBoxButtonTextDiscard"),
					ParentWindow = Application.Current.MainWindow
				};

				// Assigned after construction, before ShowDialog, so the dialog opens with the
				// Apply button already in the requested state.
				messageBoxDialog.IsButton2Enabled = isButton2Enabled;

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
				switch (messageBoxDialog.DialogResult)
				{
					case 1:
						result = ElderixMessageBoxResult.Review;
						break;
					case 2:
						result = ElderixMessageBoxResult.Apply;
						break;
					case 3:
						result = ElderixMessageBoxResult.Discard;
						break;
				}

			});

			return result;
		}

		/// <summary>
		/// Leaves the Apply button enabled.
		/// </summary>
		public ElderixMessageBoxResult ShowReviewApplyDiscardMessage(string captionKey, string messageKey)
		{
			return ShowReviewApplyDiscardMessage(captionKey, messageKey, true);
		}

		public ElderixMessageBoxResult ShowYesNoMessage(string captionKey, string messageKey)
		{
			// Resolves to the params overload with a null error detail and an empty messageArgs
			// array.
			return ShowYesNoMessage(captionKey, messageKey, null);
		}

		/// <summary>
		/// ErrorDetails takes errorDetail as given, which may be null. Button 1 maps to Yes and
		/// button 2 to No.
		/// </summary>
		public ElderixMessageBoxResult ShowYesNoMessage(string captionKey, string messageKey, string errorDetail, params object[] messageArgs)
		{
            if (Application.Current == null)
			{
				return ElderixMessageBoxResult.None;
			}
            
			var result = ElderixMessageBoxResult.None;
			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = string.Format(LocalizationHelper.FindString(messageKey), messageArgs),
					ErrorDetails = errorDetail,
					Button1Text = LocalizationHelper.FindString("MessageBoxButtonTextYes"),
					Button2Text = LocalizationHelper.FindString("MessageBoxButtonTextNo"),
					ParentWindow = Application.Current.MainWindow
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
				switch (messageBoxDialog.DialogResult)
				{
					case 1:
						result = ElderixMessageBoxResult.Yes;
						break;
					case 2:
						result = ElderixMessageBoxResult.No;
						break;
				}
			});

			return result;
		}

		/// <summary>
		/// Same as the previous overload, plus the ShowOnTop flag on the view model.
		/// </summary>
		public ElderixMessageBoxResult ShowYesNoMessage(string captionKey, string messageKey, string errorDetail, bool showOnTop, params object[] messageArgs)
		{
			if (Application.Current == null)
			{
				return ElderixMessageBoxResult.None;
			}

			var result = ElderixMessageBoxResult.None;
			DispatcherHelper.UIDispatcher.Invoke(() =>
			{
				var messageBoxDialog = new ElderixMessageBoxViewModel
				{
					Caption = LocalizationHelper.FindString(captionKey),
					InfoDetail = string.Format(LocalizationHelper.FindString(messageKey), messageArgs),
					ErrorDetails = errorDetail,
					Button1Text = LocalizationHelper.FindString("MessageBoxButtonTextYes"),
					Button2Text = LocalizationHelper.FindString("MessageBoxButtonTextNo"),
					ParentWindow = Application.Current.MainWindow,
					ShowOnTop = showOnTop
				};

				dialogFactory.ShowDialog<ElderixMessageBoxViewModel>("MessageBox", messageBoxDialog);
				switch (messageBoxDialog.DialogResult)
				{
					case 1:
						result = ElderixMessageBoxResult.Yes;
						break;
					case 2:
						result = ElderixMessageBoxResult.No;
						break;
				}
			});

			return result;
		}
	}
}
