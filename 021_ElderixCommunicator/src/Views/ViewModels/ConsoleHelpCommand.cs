/*
 * An ICommand that can always execute and opens the Console.htm topic from help.chm through the
 * Windows Forms Help class, with no parent control.
 */
using System;
using GalaSoft.MvvmLight;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;

using Elderix.Communicator.Models;
using SyriFen.YA3;
using SyriFen.Library;
using System.Windows.Forms;
using Elderix.Communicator.Views;
using System.Windows;

namespace Elderix.Communicator.Views.ViewModels
{
    internal class ConsoleHelpCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            Help.ShowHelp(null, "help.chm", "Console.htm");
        }
    }
}
