/*
 * View model for one toolbar soft button, tying a slot index to a ButtonItems value and resolving
 * both against the owning ConsoleWindowViewModel. ButtonCommand and ButtonCommandParameter map the
 * ButtonItems value to a command on the model or its CallActions, and to the model's SelectedCall
 * for call-handling buttons. The slot index drives the F-key label and tooltip, while the
 * ButtonItems value drives the localized name and the no-action check that depends on the model's
 * PBX queries. Changing Command also moves this button's entry in the model's
 * buttonItemsToToolStripButton map, and both setters raise PropertyChanged for the dependent
 * bindings.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using System.ComponentModel;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;

using Elderix.Communicator.Models;
using SyriFen.YA3;
using SyriFen.Library;
using Elderix.Communicator.Views;
using System.Windows.Media;
using System.Windows;

namespace Elderix.Communicator.Views.ViewModels
{
    public class SoftButton : INotifyPropertyChanged
    {
        /// <summary>
        /// Resource manager to be used
        /// </summary>
        private static readonly System.Resources.ResourceManager resourceManager = ResourceHelper.GetResourceManager();
        /// <summary>
        /// Shared by every button, so one help command and one always-disabled command serve all
        /// slots.
        /// </summary>
        private static readonly ICommand helpCommand = new ConsoleHelpCommand();
        private static readonly ICommand noActionCommand = new NoActionCommand();

        private ConsoleWindowViewModel model;
        private int index;
        private ButtonItems command;

        /// <summary>
        /// The model must not be null, because the command, parameter, Command setter and no-action
        /// members all dereference it.
        /// </summary>
        public SoftButton(ConsoleWindowViewModel model, int index, ButtonItems command)
        {
            this.model = model;
            this.index = index;
            this.command = command;
        }

        public ICommand ButtonCommand
        {
            get
            {
                // Drop and End resolve to the same HangUpCommand; values not listed give null,
                // which leaves the button without a command.
                switch (command)
                {
                    case ButtonItems.Answer:          return model.CallActions.AnswerCommand;
                    case ButtonItems.Conference:      return model.ConferenceCommand;
                    case ButtonItems.Drop:            return model.CallActions.HangUpCommand;
                    case ButtonItems.DialPad:         return model.LaunchDialpadCommand;
                    case ButtonItems.End:             return model.CallActions.HangUpCommand;
                    case ButtonItems.Help:            return helpCommand;
                    case ButtonItems.Hold:            return model.CallActions.HoldCommand;
                    case ButtonItems.None:            return noActionCommand;
                    case ButtonItems.PickUp:          return model.CallActions.DirectedPickUpCommand;
                    case ButtonItems.Split:           return model.CallActions.SplitCommand;
                    case ButtonItems.Swap:            return model.CallActions.TradeCommand;
                    case ButtonItems.SupervisedXfer:  return model.SupervisedTransferCommand;
                    case ButtonItems.TransferWfms:    return model.BlindTransferCommand;
                    case ButtonItems.Cancel:          return model.CancelConsultationCommand;
                    case ButtonItems.Complete:        return model.CallActions.CompleteTransferCommand;
                    case ButtonItems.HoldTransferTo:  return model.TransferToHoldCommand;
                    case ButtonItems.ToVMail:         return model.TransferToVoiceMailCommand;
                    default:
                        break;
                }
                return null;
            }
        }

        public object ButtonCommandParameter
        {
            get
            {
                // Help, DialPad and None take no parameter; the selected call is read each time a
                // binding evaluates this getter.
                switch (command)
                {
                    // Following commands need pass the conversation(call) argument.
                    case ButtonItems.Answer:
                    case ButtonItems.PickUp:
                    case ButtonItems.Drop:
                    case ButtonItems.End:
                    case ButtonItems.Hold:
                    case ButtonItems.TransferWfms:
                    case ButtonItems.SupervisedXfer:
                    case ButtonItems.ToVMail:
                    case ButtonItems.HoldTransferTo:
                    case ButtonItems.Cancel:
                    case ButtonItems.Complete:
                    case ButtonItems.Conference:
                    case ButtonItems.Split:
                    case ButtonItems.Swap:
                        {
                            return model.SelectedCall;
                        }
                    default:
                        break;
                }
                return null;
            }
        }

        public int Index
        {
            get 
            { 
                return index; 
            }
            set
            {
                // An unchanged index returns before any notification is raised.
                if (index == value)
                {
                    return;
                }
                index = value;
                OnPropertyChanged("Index");
                OnPropertyChanged("ButtonText");
                OnPropertyChanged("ToolTip");
                OnPropertyChanged("Command");
            }
        }

        public string ButtonText
        {
             get 
             {
                 // Slots 0 to 11 are labelled F1 to F12, so index 11 gives "F12"; index 12 or more
                 // gives an empty label.
                 if (index > 11)
                 {
                     return string.Empty;
                 }
                 return "F" + (index + 1); 
             }
        }

        public ButtonItems Command
        {
            get { return command; }
            set
            {
                if (command == value)
                {
                    return;
                }
                // The map is locked so that removing and registering happen as one step. The old
                // key is removed only when it still points at this button, so any other button
                // registered under that key keeps its entry.
                lock (model.buttonItemsToToolStripButton)
                {
                    if (model.buttonItemsToToolStripButton[command] == this)
                    {
                        model.buttonItemsToToolStripButton.Remove(command);
                    }
                    // Registering under the new value replaces any button already mapped to it.
                    model.buttonItemsToToolStripButton[value] = this;
                }
                command = value;
                // Notifications come after the field update, so listeners read the new value.
                OnPropertyChanged("ButtonCommand");
                OnPropertyChanged("ImageSource");
                OnPropertyChanged("ToolTip");
                OnPropertyChanged("Command");
            }
        }

        public ImageSource ImageSource
        {
            get { return GetImageSource(false); }
        }
        public ImageSource ImageSourceDisabled
        {
            get { return GetImageSource(true); }
        }

        public ImageSource GetImageSource(bool disabled)
        {
            return null;
        }

        public string Name
        {
            get
            {
                // Builds the key from the enum name, so Hold gives
                // consolewindow_command_name_Hold; commands flagged as no-action use the None key
                // instead.
                string resourceName = "consolewindow_command_name_" + ((isCommandNoAction()) ? ButtonItems.None : command);
                return LocalizationHelper.FindString(resourceName);
            }
        }

        public string ToolTip
        {
            get
            {
                string formatString = LocalizationHelper.FindString("consolewindow_button_tooltip_format");
                // The format receives the one-based slot as text and the localized name, so index
                // 0 is passed as "1".
                return string.Format(formatString, string.Empty + (index + 1), Name);
            }
        }        

        /// <summary>
        /// Determine whether the command is disabled because the PBX doesn't support the command.
        /// </summary>
        /// <returns>True the command was disabled and false otherwise</returns>
        public bool isCommandNoAction()
        {
            // None is always no-action; HoldTransferTo is no-action unless IsPbx5K is true, Split
            // is no-action unless IsPbxIs3300 is true, and every other value is not.
            if (command == ButtonItems.None)
            {
                return true;
            }
            else if (command == ButtonItems.HoldTransferTo)
            {
                return !model.IsPbx5K();
            }
            else if (command == ButtonItems.Split 
                && !model.IsPbxIs3300())
            {
                return true;
            }
            return false;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            // Raises the event only when a handler is attached.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
